/*
 * Maps one row of the cStrediskaVyberObj SQL object to five DB-typed fields. It loads them from
 * the first row returned for a Guid and writes all five back on save. Every property checks read
 * and write access by column name.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.Sys.Data;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework {
  [Serializable()]
  public class cStrediskaVyber : SmallBaseObject {

  	private DBString cislo;
  	private DBString nazev;
  	private DBString sestava;
  	private DBGuid cStredisko_id;
  	private DBGuid cUzivatel_id;

    public cStrediskaVyber(DBGuid sId) : base (sId) {
    }

    public override String SQLObjectName {
      get { return "cStrediskaVyberObj"; }
    }

    /// <summary>
    /// Reads Rows[0] without checking the row count, so a Guid with no matching row throws
    /// IndexOutOfRangeException instead of clearing the fields.
    /// </summary>
    public override void ServerLoad (String Guid) {
      System.Data.DataSet Results = LoadDataset (Guid);

      ID = Results.Tables[0].Rows[0]["id"].ToString();
    	// Each value goes through ToString, so a DBNull column arrives as an empty string before
    	// the DB-type conversion.
    	cislo = (DBString)Results.Tables[0].Rows[0]["cislo"].ToString();
    	nazev = (DBString)Results.Tables[0].Rows[0]["nazev"].ToString();
    	sestava = (DBString)Results.Tables[0].Rows[0]["sestava"].ToString();
    	cStredisko_id = (DBGuid)Results.Tables[0].Rows[0]["cStredisko_id"].ToString();
    	cUzivatel_id = (DBGuid)Results.Tables[0].Rows[0]["cUzivatel_id"].ToString();
    }

    /// <summary>
    /// Copies every field into the first row of the FillEmpty dataset; ID is not written here.
    /// </summary>
    public override void ServerSave () {
      CYVETO.Sys.Data.DataSetMain ObjDataSet = FillEmpty ();
      DataRow DRow;
      DRow = ObjDataSet.Tables[0].Rows[0];
    	DRow ["cislo"] = cislo.Value;
    	DRow ["nazev"] = nazev.Value;
    	DRow ["sestava"] = sestava.Value;
    	DRow ["cStredisko_id"] = cStredisko_id.Value;
    	DRow ["cUzivatel_id"] = cUzivatel_id.Value;
      base.SaveDataSet (ObjDataSet);
    }

    /// <summary>
    /// A denied read returns DBString.AccessDeny, and a denied write is ignored without error.
    /// </summary>
    public DBString Cislo {
    		get { if (IsAccessRead ("cislo")) return cislo; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("cislo")) cislo = value; }
    	}

    public DBString Nazev {
    		get { if (IsAccessRead ("nazev")) return nazev; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("nazev")) nazev = value; }
    	}

    public DBString Sestava {
    		get { if (IsAccessRead ("sestava")) return sestava; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("sestava")) sestava = value; }
    	}

    public DBGuid CStredisko_id {
    		get { if (IsAccessRead ("cStredisko_id")) return cStredisko_id; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cStredisko_id")) cStredisko_id = value; }
    	}

    public DBGuid CUzivatel_id {
    		get { if (IsAccessRead ("cUzivatel_id")) return cUzivatel_id; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cUzivatel_id")) cUzivatel_id = value; }
    	}
  }
}
