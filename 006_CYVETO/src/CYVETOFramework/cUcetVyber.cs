/*
 * Maps one row of cUcetVyberObj onto a SmallBaseObject: a number, a name, a sestava text and links
 * to a cUcet and a cUzivatel record. ServerLoad copies the first returned row into typed fields.
 * ServerSave writes them into an empty row from FillEmpty and hands it to SaveDataSet. Every
 * property checks per-column access rights on the way in and out.
 */
#region Using directives

using System;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;
using CYVETO.Sys.Data;


#endregion
namespace CYVETO.CYVETOFramework
{
  [Serializable]
  public class cUcetVyber : SmallBaseObject
  {
    private DBString cislo;
    private DBString nazev;    
    private DBString sestava;
    private DBGuid cUcet_id;
    private DBGuid cUzivatel_id;
    #region Constructors and destructors
    public cUcetVyber(DBGuid sId)
      : base(sId)
    {
    }
    #endregion
    #region Propierty
    public override string SQLObjectName
    {
      get
      {
        return "cUcetVyberObj";
      }
    }
    #endregion
    #region Metody
    
    /// <!-- Anotace: Nacita z databaze -->     
    /// <param name="uid">Guid objektu na serveru.</param
    /// />     
    public override void ServerLoad(string Guid)
    {
      // Rows[0] is read without a count check, so a load that returns no rows throws
      // IndexOutOfRangeException instead of leaving the fields as they were, as cUzivatel does.
      DataSetMain ds = this.LoadDataset(Guid);
      this.ID = ds.Tables[0].Rows[0]["id"].ToString();
      this.cislo = ds.Tables[0].Rows[0]["cislo"].ToString();
      this.nazev = ds.Tables[0].Rows[0]["nazev"].ToString();
      this.cUcet_id = ds.Tables[0].Rows[0]["cUcet_id"].ToString();
      this.cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
      this.sestava = ds.Tables[0].Rows[0]["sestava"].ToString();
    }

    /// <!-- Anotace: Ulozi. -->     
    public override void ServerSave()
    {
      // The id column is not assigned here; only the five data columns are copied from the fields
      // into the row FillEmpty supplies.
      DataSetMain ds = this.FillEmpty();
      DataRow dr = ds.Tables[0].Rows[0];

      dr["cislo"] = this.cislo.Value;
      dr["nazev"] = this.nazev.Value;
      dr["cUcet_id"] = this.cUcet_id.Value;
      dr["cUzivatel_id"] = this.cUzivatel_id.Value;
      dr["sestava"] = this.sestava.Value;

      base.SaveDataSet(ds); 
    }
    
    #endregion
    #region Property
    public DBString Cislo
    {
      get
      {
        // Each getter passes the lowercase column name to IsAccessRead and returns that type's
        // AccessDeny value when reading is not allowed, so callers get a sentinel rather than an
        // exception.
        if (this.IsAccessRead("cislo"))
          return this.cislo;
        else
          return DBString.AccessDeny;
      }
      set
      {
        // A write without access is dropped silently: no exception is raised and the field keeps
        // its old value.
        if (this.IsAccessWrite("cislo"))
        {
          this.cislo = value;
        }
      }
    }

    public DBString Nazev
    {
      get
      {
        if (this.IsAccessRead("nazev"))
          return this.nazev;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("nazev"))
        {
          this.nazev = value;
        }
      }
    }
    
    public DBString Sestava
    {
      get
      {
        if (this.IsAccessRead("sestava"))
          return this.sestava;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("sestava"))
        {
          this.sestava = value;
        }
      }
    }

    /// <summary>
    /// The two link columns follow the same pattern with DBGuid.AccessDeny as the refusal value.
    /// </summary>
    public DBGuid CUcet_id
    {
      get
      {
        if (this.IsAccessRead("cUcet_id"))
          return this.cUcet_id;
        else
          return DBGuid.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("cUcet_id"))
        {
          this.cUcet_id = value;
        }
      }
    }

    public DBGuid CUzivatel_id
    {
      get
      {
        if (this.IsAccessRead("cUzivatel_id"))
          return this.cUzivatel_id;
        else
          return DBGuid.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("cUzivatel_id"))
        {
          this.cUzivatel_id = value;
        }
      }
    }
    #endregion   
  }
}
