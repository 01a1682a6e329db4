/*
 * Stores a directed link between two GUIDs, pred and post, in _eKodyTypuProjektuVazba. ServerLoad
 * reads both GUIDs from the first loaded row. ServerSave refuses a link whose reverse is already
 * stored, then writes both GUIDs through FillEmpty and SaveDataSet. SetReadonlyColumns locks eight
 * further pred/post columns of the dataset.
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
public class cKodyTypuProjektuVazba : CYVETO.EDS.Base.cIsprofinCommunication
{
    // Sloupce dataového zdroje
    private DBGuid eKodyTypuProjektu_ID_pred;
    private DBGuid eKodyTypuProjektu_ID_post;

    public cKodyTypuProjektuVazba(DBGuid sId)
        : base(sId)
    {
    }

    // Implementace abstraktních metod ------------------------------------------
    override public string SQLObjectName
    {
        get
        {
            return "_eKodyTypuProjektuVazba";
        }
    }

    public override void ServerLoad(string Guid)
    {
        DataSet objDS = LoadDataset(Guid);

        this.ID = objDS.Tables[0].Rows[0]["id"].ToString();

        eKodyTypuProjektu_ID_pred =
            (DBGuid)objDS.Tables[0].Rows[0]["eKodyTypuProjektu_ID_pred"].ToString();
        eKodyTypuProjektu_ID_post =
            (DBGuid)objDS.Tables[0].Rows[0]["eKodyTypuProjektu_ID_post"].ToString();
    }

    public override void ServerSave()
    {
        // The reverse-link check runs only when pred has non-empty text. With an empty pred, the
        // link is saved without the check.
        if (eKodyTypuProjektu_ID_pred.Value.ToString() != "")
        {
            // Counts stored rows whose pred equals this post and whose post equals this pred.
            // Example: saving A→B while B→A is stored builds the filter pred='B' AND post='A', the
            // count is 1, and the save is refused. Only this direct two-record loop is detected.
            int iCounter = CYVETO.CYVETOFramework.CYVETODataCommunication.
            GetResultRowCountFromDataStore(
                SQLObjectName,
                this.SessionId,
                " eKodyTypuProjektu_ID_pred='" +
                eKodyTypuProjektu_ID_post.Value.ToString() +
                "' AND eKodyTypuProjektu_ID_post='" +
                eKodyTypuProjektu_ID_pred.Value.ToString() + "'",
                null);

            if (iCounter != 0)
            {
                // Thrown before FillEmpty, so nothing is written when the reverse link exists.
                throw new OnlyMessageBoxException(
                    "Cyklická reference není přípustná.");
            }
        }

        DataSetMain objDS = FillEmpty();
        DataRow dr = objDS.Tables[0].Rows[0];

        dr["eKodyTypuProjektu_ID_pred"] = eKodyTypuProjektu_ID_pred.Value;
        dr["eKodyTypuProjektu_ID_post"] = eKodyTypuProjektu_ID_post.Value;

        //uloz data s easy historii
        this.SaveDataSet(objDS);
    }


    // Nastavení Readonly sloupců.
    override protected void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
    {
        // Applies the base settings first, then locks the eight pred/post columns, none of which
        // ServerSave writes.
        base.SetReadonlyColumns(ObjDataSet);

        ObjDataSet.Tables[0].Columns["kod_typProjektu_pred"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["popis_pred"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["kod_typProjektu_post"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["popis_post"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["urcenoPro_pred"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["urcenoPro_post"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["urcenoPro_pred_long"].ReadOnly = true;
        ObjDataSet.Tables[0].Columns["urcenoPro_post_long"].ReadOnly = true;
    }

    /// <summary>
    /// Both properties are keyed on the column names, like the fields. Refused reads give
    /// AccessDeny and refused writes are dropped.
    /// </summary>
    public DBGuid EKodyTypuProjektu_ID_pred
    {
        get
        {
            if (this.IsAccessRead("eKodyTypuProjektu_ID_pred")) 
                return eKodyTypuProjektu_ID_pred;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyTypuProjektu_ID_pred")) 
                eKodyTypuProjektu_ID_pred = value;
        }
    }
    
    public DBGuid EKodyTypuProjektu_ID_post
    {
        get
        {
            if (this.IsAccessRead("eKodyTypuProjektu_ID_post")) 
                return eKodyTypuProjektu_ID_post;
            else return (DBGuid)DBGuid.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("eKodyTypuProjektu_ID_post")) 
                eKodyTypuProjektu_ID_post = value;
        }
    }
}
}
