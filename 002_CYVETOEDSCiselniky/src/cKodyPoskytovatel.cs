/*
 * Loads and saves one row of _eKodyPoskytovatel. ServerLoad fills eight string fields and two date
 * fields from the first row returned by LoadDataset. The properties guard each field by its column
 * name. ServerSave copies the fields into the row from FillEmpty and stores it with SaveDataSet.
 * Unlike cKodyFunkceStatu, saving bumps no cache version and no column is made read-only.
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
public class cKodyPoskytovatel : CYVETO.EDS.Base.cIsprofinCommunication
{
    // Sloupce dataového zdroje
    private DBString poskytovatel;
    private DBString ulice;
    private DBString cisloPopisne;
    private DBString cisloOrientacni;
    private DBString cisloEvidencni;
    private DBString obec;
    private DBString dorucovaciPosta;
    private DBString psc;

    private DBDateTime platnostOd;
    private DBDateTime platnostDo;

    /// <summary>
    /// Only forwards the identifier; the fields are set by ServerLoad or by the setters.
    /// </summary>
    public cKodyPoskytovatel(DBGuid sId) : base(sId) {}

    // Implementace abstraktních metod ------------------------------------------
    override public string SQLObjectName
    {
        get
        {
            // Returned as the data source name; unlike cKodyFunkceStatu, ServerSave does not pass
            // it anywhere else.
            return "_eKodyPoskytovatel";
        }
    }

    /// <summary>
    /// Expects at least one row, since Rows[0] throws on an empty result. The ID comes from the
    /// lowercase id column, and each cell is turned into a string before conversion, so NULL cells
    /// become empty strings.
    /// </summary>
    public override void ServerLoad(string Guid)
    {
        DataSet objDS = LoadDataset(Guid);

        this.ID = objDS.Tables[0].Rows[0]["id"].ToString();

        poskytovatel = (DBString)objDS.Tables[0].Rows[0]["poskytovatel"].ToString();
        ulice = (DBString)objDS.Tables[0].Rows[0]["ulice"].ToString();
        cisloPopisne = (DBString)objDS.Tables[0].Rows[0]["cisloPopisne"].ToString();
        cisloOrientacni = (DBString)objDS.Tables[0].Rows[0]["cisloOrientacni"].ToString();
        cisloEvidencni = (DBString)objDS.Tables[0].Rows[0]["cisloEvidencni"].ToString();
        obec = (DBString)objDS.Tables[0].Rows[0]["obec"].ToString();
        dorucovaciPosta = (DBString)objDS.Tables[0].Rows[0]["dorucovaciPosta"].ToString();
        psc = (DBString)objDS.Tables[0].Rows[0]["psc"].ToString();
        
        // Dates are converted from the cell's text form, so the DBDateTime conversion sees what
        // DateTime.ToString produces under the current culture.
        platnostOd = (DBDateTime)objDS.Tables[0].Rows[0]["platnostOd"].ToString();
        platnostDo = (DBDateTime)objDS.Tables[0].Rows[0]["platnostDo"].ToString();
    }

    /// <summary>
    /// Writes the Value of all ten fields into the row FillEmpty prepares, then saves it through
    /// SaveDataSet. The ID is not written into the row here.
    /// </summary>
    public override void ServerSave()
    {
        DataSetMain objDS = FillEmpty();
        DataRow dr = objDS.Tables[0].Rows[0];

        dr["poskytovatel"] = poskytovatel.Value;
        dr["ulice"] = ulice.Value;
        dr["cisloPopisne"] = cisloPopisne.Value;
        dr["cisloOrientacni"] = cisloOrientacni.Value;
        dr["cisloEvidencni"] = cisloEvidencni.Value;
        dr["obec"] = obec.Value;
        dr["dorucovaciPosta"] = dorucovaciPosta.Value;
        dr["psc"] = psc.Value;

		dr["platnostOd"] = platnostOd.Value;
		dr["platnostDo"] = platnostDo.Value;

        //uloz data s easy historii
        this.SaveDataSet(objDS);
    }

    /// <summary>
    /// Reads return the AccessDeny sentinel when IsAccessRead refuses the column, and refused
    /// writes are ignored without an error. Every property below follows this pattern.
    /// </summary>
    public DBString Poskytovatel
    {
        get
        {
            if (this.IsAccessRead("poskytovatel")) return poskytovatel;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("poskytovatel")) poskytovatel = value;
        }
    }

    public DBString Ulice
    {
        get
        {
            if (this.IsAccessRead("ulice")) return ulice;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("ulice")) ulice = value;
        }
    }

    public DBString CisloPopisne
    {
        get
        {
            if (this.IsAccessRead("cisloPopisne")) return cisloPopisne;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("cisloPopisne")) cisloPopisne = value;
        }
    }

    public DBString CisloOrientacni
    {
        get
        {
            if (this.IsAccessRead("cisloOrientacni")) return cisloOrientacni;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("cisloOrientacni")) cisloOrientacni = value;
        }
    }

    public DBString CisloEvidencni
    {
        get
        {
            if (this.IsAccessRead("cisloEvidencni")) return cisloEvidencni;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("cisloEvidencni")) cisloEvidencni = value;
        }
    }

    public DBString Obec
    {
        get
        {
            if (this.IsAccessRead("obec")) return obec;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("obec")) obec = value;
        }
    }

    public DBString DorucovaciPosta
    {
        get
        {
            if (this.IsAccessRead("dorucovaciPosta")) return dorucovaciPosta;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("dorucovaciPosta")) dorucovaciPosta = value;
        }
    }

    public DBString Psc
    {
        get
        {
            if (this.IsAccessRead("psc")) return psc;
            else return (DBString)DBString.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("psc")) psc = value;
        }
    }

    /// <summary>
    /// Both date properties are keyed on the column names platnostOd and platnostDo, the same names
    /// that ServerLoad and ServerSave use.
    /// </summary>
    public DBDateTime PlatnostOd
    {
        get
        {
            if (this.IsAccessRead("platnostOd")) return platnostOd;
            else return (DBDateTime)DBDateTime.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("platnostOd")) platnostOd = value;
        }
    }

    public DBDateTime PlatnostDo
    {
        get
        {
            if (this.IsAccessRead("platnostDo")) return platnostDo;
            else return (DBDateTime)DBDateTime.AccessDeny;
        }
        set
        {
            if (this.IsAccessWrite("platnostDo")) platnostDo = value;
        }
    }
}
}
