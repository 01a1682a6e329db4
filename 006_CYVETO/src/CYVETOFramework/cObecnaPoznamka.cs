/*
 * Business object for one general note in cObecnaPoznamka, with DB-typed fields for title, text,
 * creation date, read and delete flags, parent table name, link id and user id. ServerLoad fills
 * these fields from the first row of the dataset that LoadDataset returns for an id. Each column
 * value arrives as a string and is converted to the field's DB type. ServerSave copies each
 * field's Value into the first row of the dataset from FillEmpty and hands that dataset to
 * SaveDataSet.
 */
using CYVETO.Sys.Data;
using System.Data;

namespace CYVETO.CYVETOFramework
{
  [System.Serializable()]
  public class cObecnaPoznamka : SmallBaseObject
  {
    private DBString nadpis;
    private DBString poznamka;
    private DBDateTime datumVytvoreni;
    private DBBool allRead;
    private DBBool allDelete;
    private DBString parentTable;
    private DBGuid cLink_id;
    private DBGuid cUzivatel_id;

    public cObecnaPoznamka(DBGuid sId)
      : base(sId)
		{
		}

    #region Get and set

    public DBString Nadpis
    {
      get { return nadpis; }
      set { nadpis = value; }
    }
    public DBString Poznamka
    {
      get { return poznamka; }
      set { poznamka = value; }
    }
    public DBDateTime DatumVytvoreni
    {
      get { return datumVytvoreni; }
      set { datumVytvoreni = value; }
    }
    public DBBool AllRead
    {
      get { return allRead; }
      set { allRead = value; }
    }
    public DBBool AllDelete
    {
      get { return allDelete; }
      set { allDelete = value; }
    }
    public DBString ParentTable
    {
      get { return parentTable; }
      set { parentTable = value; }
    }
    public DBGuid CLink_id
    {
      get { return cLink_id; }
      set { cLink_id = value; }
    }
    public DBGuid CUzivatel_id
    {
      get { return cUzivatel_id; }
      set { cUzivatel_id = value; }
    }
    #endregion
    
    /// <summary>
    /// Vrací SQLName objektu, pro který je třída vytvořena.
    /// </summary>
    public override string SQLObjectName
    {
      get { return "cObecnaPoznamka"; }
    }

    #region Serverove metody pro objekt

    /// <summary>
    /// Metoda slouzi k dotazeni informaci do BO z DB
    /// </summary>
    public override void ServerLoad(string Guid)
    {
      DataSet ds = LoadDataset(Guid);

      // Only row 0 of the first table is read. An id with no matching row makes Rows[0] throw
      // IndexOutOfRangeException before any field is set.
      this.ID = ds.Tables[0].Rows[0]["id"].ToString();
      // ToString turns a DBNull column into an empty string before the implicit conversion to the
      // DB type.
      this.nadpis = ds.Tables[0].Rows[0]["nadpis"].ToString();
      this.poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
      this.datumVytvoreni = ds.Tables[0].Rows[0]["datumVytvoreni"].ToString();
      this.allRead = ds.Tables[0].Rows[0]["allRead"].ToString();
      this.allDelete = ds.Tables[0].Rows[0]["allDelete"].ToString();
      this.parentTable = ds.Tables[0].Rows[0]["parentTable"].ToString();
      this.cLink_id = ds.Tables[0].Rows[0]["cLink_id"].ToString();
      this.cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
    }

    public override void ServerSave()
    {
      DataSetMain ds = FillEmpty();

      // Nastaveni read only
      ds.Tables[0].Columns["privatni"].ReadOnly = true;
      ds.Tables[0].Columns["uzivatelJmeno"].ReadOnly = true;

      // priradime vlastnosti do radku
      DataRow r = ds.Tables[0].Rows[0];
      // The row receives each wrapper's Value, not the wrapper object itself.
      r["nadpis"] = this.nadpis.Value;
      r["poznamka"] = this.poznamka.Value;
      r["datumVytvoreni"] = this.datumVytvoreni.Value;
      r["allRead"] = this.allRead.Value;
      r["allDelete"] = this.allDelete.Value;
      r["parentTable"] = this.parentTable.Value;
      r["cLink_id"] = this.cLink_id.Value;
      r["cUzivatel_id"] = this.cUzivatel_id.Value;

      SaveDataSet(ds);

    }

    #endregion
  }
}
