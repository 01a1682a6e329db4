/*
 * Maps one row of the server object cGSSestava onto typed fields. ServerLoad fills the fields from
 * the first row of the loaded dataset, ServerSave writes them into an empty dataset from FillEmpty
 * and saves it, and the public properties check read and write access per column.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using static CYVETO.Prizpusobeni.CYVETOAplication;

namespace CYVETO.LanbeVan.GeneratorSestav
{
    /// <summary>
    /// Trida reprezentujici strukturu tabulky cGSSestava
    /// </summary>
    [Serializable]
    public class cGSSestava : SmallBaseObject
  {
    private DBString nazev;
    private DBString popis;
    private DBGuid cGSSkupina_id;
    private DBString path;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sId">Essential identifier</param>
    public cGSSestava(DBGuid sId) : base(sId)
    {
    }

    /// <summary>
    /// Name of SQLObject on server
    /// </summary>
    public override string SQLObjectName
    {
        get { return "cGSSestava"; }
    }

    /// <summary>
    /// Load from server
    /// </summary>
    /// <param name="Guid">ID of the Object</param>
    public override void ServerLoad(string Guid)
    {
      // Reads only row 0 of the first table, so a load that returns no rows throws here.
      DataSet data = LoadDataset(Guid);
      this.ID = data.Tables[0].Rows[0]["id"].ToString();
      this.nazev = data.Tables[0].Rows[0]["nazev"].ToString();
      this.popis = data.Tables[0].Rows[0]["popis"].ToString();
      this.cGSSkupina_id = data.Tables[0].Rows[0]["cGSSkupina_id"].ToString();
      this.path = data.Tables[0].Rows[0]["path"].ToString();
    }

     /// <summary>
     /// Save to server
     /// </summary>
     public override void ServerSave()
     {
       // Only the four data columns are set in the row; the ID is not written here.
       CYVETO.Sys.Data.DataSetMain data = FillEmpty();
       DataRow row = data.Tables[0].Rows[0];
       row["nazev"] = this.nazev.Value;
       row["popis"] = this.popis.Value;
       row["cGSSkupina_id"] = this.cGSSkupina_id.Value;
       row["path"] = this.path.Value;
       SaveDataSet(data);
     }

    /// <summary>
    /// A denied read returns the AccessDeny value instead of the field, and a denied write is
    /// ignored without error. ServerLoad and ServerSave use the fields directly and skip these
    /// checks.
    /// </summary>
    public DBString Nazev
    {
        get { if (this.IsAccessRead("nazev")) return this.nazev; else return DBString.AccessDeny; }
        set { if (this.IsAccessWrite("nazev")) this.nazev = value; }
    }
        
    public DBString Popis
    {
        get { if (this.IsAccessRead("popis")) return this.popis; else return DBString.AccessDeny; }
        set { if (this.IsAccessWrite("popis")) this.popis = value; }
    }

    public DBGuid CGSSkupina_id
    {
        get { if (this.IsAccessRead("cGSSkupina_id")) return this.cGSSkupina_id; else return DBGuid.AccessDeny; }
        set { if (this.IsAccessWrite("cGSSkupina_id")) this.cGSSkupina_id = value; }
    }

    public DBString Path
    {
        get { if (this.IsAccessRead("path")) return this.path; else return DBString.AccessDeny; }
        set { if (this.IsAccessWrite("path")) this.path = value; }
    }
  }
}
