/*
 * Holds one link row of _eKodyUcelovyZnakKodyRadku that pairs two GUIDs. ServerLoad loads it from
 * the first row, and ServerSave writes it through FillEmpty and SaveDataSet. The class derives
 * from cIsprofinCommunicationBezHistorie rather than cIsprofinCommunication, runs no reverse-link
 * check and bumps no cache version.
 */
namespace CYVETO.EDS.Ciselniky
{

using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys.Data;

using CYVETO.EDS.DataStore.Storeprocedure;

[Serializable()]
public class cKodyUcelovyZnakKodyRadku : CYVETO.EDS.Base.cIsprofinCommunicationBezHistorie
{
    // Sloupce dataového zdroje
    private DBGuid eKodyUcelovyZnak_ID;
    private DBGuid eKodyRadku_ID;

    public cKodyUcelovyZnakKodyRadku(DBGuid sId) : base(sId) {}

    // Implementace abstraktních metod ------------------------------------------
    override public string SQLObjectName
    {
        get
        {
            return "_eKodyUcelovyZnakKodyRadku";
        }
    }

    /// <summary>
    /// Needs at least one row. The id and both GUID cells are turned into strings before
    /// conversion, so NULL cells arrive as empty strings.
    /// </summary>
    public override void ServerLoad(string Guid)
    {
        DataSet objDS = LoadDataset(Guid);

        this.ID = objDS.Tables[0].Rows[0]["id"].ToString();

        eKodyUcelovyZnak_ID =
            (DBGuid)objDS.Tables[0].Rows[0]["eKodyUcelovyZnak_ID"].ToString();
        eKodyRadku_ID =
            (DBGuid)objDS.Tables[0].Rows[0]["eKodyRadku_ID"].ToString();
    }

    /// <summary>
    /// Only the two GUID fields are written; the ID is not set in the row here.
    /// </summary>
    public override void ServerSave()
    {
        DataSetMain objDS = FillEmpty();
        DataRow dr = objDS.Tables[0].Rows[0];

        dr["eKodyUcelovyZnak_ID"] = eKodyUcelovyZnak_ID.Value;
        dr["eKodyRadku_ID"] = eKodyRadku_ID.Value;
        
        this.SaveDataSet(objDS);
    }

    /// <summary>
    /// Refused reads return AccessDeny, and refused writes leave the field unchanged.
    /// </summary>
    public DBGuid EKodyUcelovyZnak_ID
    {
        get
        {
            if (this.IsAccessRead("eKodyUcelovyZnak_ID")) return eKodyUcelovyZnak_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyUcelovyZnak_ID")) eKodyUcelovyZnak_ID = value;
        }
    }

    public DBGuid EKodyRadku_ID
    {
        get
        {
            if (this.IsAccessRead("eKodyRadku_ID")) return eKodyRadku_ID;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyRadku_ID")) eKodyRadku_ID = value;
        }
    }
}
}
