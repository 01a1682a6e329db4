/*
 * Holds one record of the cHlUradovaHL SQL object as DB-typed fields. It loads the record from the
 * first row of the dataset returned for a Guid and writes back only the editable fields. Fields
 * whose columns SetReadonlyColumns locks, such as cisloHlaseni, uzel, cisUzlu and datumVzniku, are
 * loaded but never copied into the save row. Most properties check read and write access by column
 * name; Prilohy, Uzel, CisUzlu and CisloHlaseniReditelske do not.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework {
  [Serializable()]
  public class cHlUradovaHL : SmallHistoricObject {
  	/// <summary>
  	/// ServerLoad does not set prilohy and ServerSave does not write it; only the Prilohy setter
  	/// changes it.
  	/// </summary>
  	private DBInt prilohy;
  	private DBInt uzel;
  	private DBString cisUzlu;
  	/// <summary>
  	/// Filled from the column EXT_UniHotline_cislo_hlaseni_firma, not from a column with its own
  	/// name.
  	/// </summary>
  	private DBInt cisloHlaseniReditelske;
  	private DBInt cisloHlaseni;
  	private DBString predmet;
  	private DBString popis;
  	private DBGuid cModul_id;
  	private DBGuid cUzivatel_id_Registroval;
  	private DBGuid cZamestnanec_id_Nahlasil;
  	private DBString verze;
  	private DBGuid cUzel_id_Organizace;
  	private DBString kodVyrizeni;
  	private DBString kodModulu;
  	private DBString zpusobVyrizeni;
  	private DBString odpoved;
  	private DBBool jePostoupena;
  	private DBDateTime datumVzniku;

    public cHlUradovaHL(DBGuid sId) : base(sId) {
    }

    public override String SQLObjectName {
      get { return "cHlUradovaHL"; }
    }

    /// <summary>
    /// With at least one row, each field is built from the column's text through the DB type's
    /// explicit string conversion. With no rows, ID and every loaded field are reset to
    /// null-converted values instead of throwing, so a missing record leaves an empty object.
    /// </summary>
    public override void ServerLoad (String Guid) {
      System.Data.DataSet Results = LoadDataset(Guid);

      // Only the first row is used; any further rows are ignored.
      if (Results.Tables[0].Rows.Count > 0)
      {
        ID = Results.Tables[0].Rows[0]["id"].ToString();
        // Values pass through ToString first, so a DBNull column reaches the conversion as an
        // empty string.
        cisloHlaseni = (DBInt)Results.Tables[0].Rows[0]["cisloHlaseni"].ToString();
        predmet = (DBString)Results.Tables[0].Rows[0]["predmet"].ToString();
        popis = (DBString)Results.Tables[0].Rows[0]["popis"].ToString();
        cModul_id = (DBGuid)Results.Tables[0].Rows[0]["cModul_id"].ToString();
        cUzivatel_id_Registroval = (DBGuid)Results.Tables[0].Rows[0]["cUzivatel_id_Registroval"].ToString();
        cZamestnanec_id_Nahlasil = (DBGuid)Results.Tables[0].Rows[0]["cZamestnanec_id_Nahlasil"].ToString();
        verze = (DBString)Results.Tables[0].Rows[0]["verze"].ToString();
        cUzel_id_Organizace = (DBGuid)Results.Tables[0].Rows[0]["cUzel_id_Organizace"].ToString();
        zpusobVyrizeni = (DBString)Results.Tables[0].Rows[0]["zpusobVyrizeni"].ToString();
        kodVyrizeni = (DBString)Results.Tables[0].Rows[0]["kodVyrizeni"].ToString();
        odpoved = (DBString)Results.Tables[0].Rows[0]["odpoved"].ToString();
        jePostoupena = (DBBool)Results.Tables[0].Rows[0]["jePostoupena"].ToString();
        cisloHlaseniReditelske = (DBInt)Results.Tables[0].Rows[0]["EXT_UniHotline_cislo_hlaseni_firma"].ToString();
        kodModulu = (DBString)Results.Tables[0].Rows[0]["kodModulu"].ToString();
        cisUzlu = (DBString)Results.Tables[0].Rows[0]["cisUzlu"].ToString();
        uzel = (DBInt)Results.Tables[0].Rows[0]["uzel"].ToString();
          datumVzniku = (DBDateTime)Results.Tables[0].Rows[0]["datumVzniku"].ToString();
      }
      else 
      {
        this.ID = null;
        cisloHlaseni = (DBInt)(string)null;
        predmet = (DBString)(string)null;
        popis = (DBString)(string)null;
        cModul_id = (DBGuid)(string)null;
        cUzivatel_id_Registroval = (DBGuid)(string)null;
        cZamestnanec_id_Nahlasil = (DBGuid)(string)null;
        verze = (DBString)(string)null;
        cUzel_id_Organizace = (DBGuid)(string)null;
        zpusobVyrizeni = (DBString)(string)null;
        kodVyrizeni = (DBString)(string)null;
        odpoved = (DBString)(string)null;
        jePostoupena = (DBBool)(string)null;
        cisloHlaseniReditelske = (DBInt)(string)null;
        kodModulu = (DBString)(string)null;
        cisUzlu = (DBString)(string)null;
        uzel = (DBInt)(string)null;
          datumVzniku = (DBDateTime)(string)null;
      }
    }

    /// <summary>
    /// Fills the first row of the FillEmpty dataset and saves it. ID is not set here, and
    /// cisloHlaseni, cisloHlaseniReditelske, kodModulu, cisUzlu, uzel and datumVzniku are left out
    /// of the row.
    /// </summary>
    public override void ServerSave () {
      CYVETO.Sys.Data.DataSetMain ObjDataSet = FillEmpty ();
      DataRow DRow;
      DRow = ObjDataSet.Tables[0].Rows[0];
    	DRow ["predmet"] = predmet.Value;
    	DRow ["popis"] = popis.Value;
    	DRow ["cModul_id"] = cModul_id.Value;
    	DRow ["cUzivatel_id_Registroval"] = cUzivatel_id_Registroval.Value;
    	DRow ["cZamestnanec_id_Nahlasil"] = cZamestnanec_id_Nahlasil.Value;
    	DRow ["verze"] = verze.Value;
    	DRow ["cUzel_id_Organizace"] = cUzel_id_Organizace.Value;
    	DRow ["kodVyrizeni"] = kodVyrizeni.Value;
    	DRow ["zpusobVyrizeni"] = zpusobVyrizeni.Value;
    	DRow ["odpoved"] = odpoved.Value;
    	DRow ["jePostoupena"] = jePostoupena.Value;
      base.SaveDataSet (ObjDataSet);
    }

      /// <summary>
      /// Calls the base first, then locks more columns. Every listed column must exist in table 0:
      /// Columns[name] returns null for an unknown name, and setting ReadOnly on null throws
      /// NullReferenceException. Several of them, such as popisModul, registroval, nahlasil,
      /// nazevUzlu and osobniCislo, have no field in this class.
      /// </summary>
      protected override void SetReadonlyColumns(System.Data.DataSet ObjDataSet)
      {
          base.SetReadonlyColumns(ObjDataSet);
          ObjDataSet.Tables[0].Columns["cisloHlaseni"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["prilohy"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["kodModulu"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["popisModul"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["registroval"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["nahlasil"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["nazevUzlu"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["EXT_UniHotline_cislo_hlaseni_firma"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["cisUzlu"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["uzel"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["osobniCislo"].ReadOnly = true;
          ObjDataSet.Tables[0].Columns["datumVzniku"].ReadOnly = true;
      }

    /// <summary>
    /// No access check here: reads and writes always go straight to the field.
    /// </summary>
    public DBInt Prilohy {
          get { return prilohy; }
          set { prilohy = value; }
      }

    public DBInt Uzel {
          get { return uzel; }
          set { uzel = value; }
      }

    /// <summary>
    /// Because ServerSave never writes cisUzlu, setting it changes only the object in memory.
    /// </summary>
    public DBString CisUzlu {
          get { return cisUzlu; }
          set { cisUzlu = value; }
      }

    /// <summary>
    /// Also not saved by ServerSave, so a new value lasts only until the next load.
    /// </summary>
    public DBInt CisloHlaseniReditelske {
          get { return cisloHlaseniReditelske; }
          set { cisloHlaseniReditelske = value; }
      }

    /// <summary>
    /// Same pattern for every checked property: a denied read returns the type's AccessDeny value
    /// instead of throwing, and a denied write is silently dropped, leaving the field unchanged.
    /// </summary>
    public DBInt CisloHlaseni {
    		get { if (IsAccessRead ("cisloHlaseni")) return cisloHlaseni; else return DBInt.AccessDeny; }
    		set { if (IsAccessWrite ("cisloHlaseni")) cisloHlaseni = value; }
    	}

    public DBString Predmet {
    		get { if (IsAccessRead ("predmet")) return predmet; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("predmet")) predmet = value; }
    	}

    public DBString Popis {
    		get { if (IsAccessRead ("popis")) return popis; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("popis")) popis = value; }
    	}

    public DBGuid CModul_id {
    		get { if (IsAccessRead ("cModul_id")) return cModul_id; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cModul_id")) cModul_id = value; }
    	}

    public DBGuid CUzivatel_id_Registroval {
    		get { if (IsAccessRead ("cUzivatel_id_Registroval")) return cUzivatel_id_Registroval; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cUzivatel_id_Registroval")) cUzivatel_id_Registroval = value; }
    	}

    public DBGuid CZamestnanec_id_Nahlasil {
    		get { if (IsAccessRead ("cZamestnanec_id_Nahlasil")) return cZamestnanec_id_Nahlasil; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cZamestnanec_id_Nahlasil")) cZamestnanec_id_Nahlasil = value; }
    	}

    public DBString Verze {
    		get { if (IsAccessRead ("verze")) return verze; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("verze")) verze = value; }
    	}

    public DBGuid CUzel_id_Organizace {
    		get { if (IsAccessRead ("cUzel_id_Organizace")) return cUzel_id_Organizace; else return DBGuid.AccessDeny; }
    		set { if (IsAccessWrite ("cUzel_id_Organizace")) cUzel_id_Organizace = value; }
    	}

    public DBString KodVyrizeni {
    		get { if (IsAccessRead ("kodVyrizeni")) return kodVyrizeni; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("kodVyrizeni")) kodVyrizeni = value; }
    	}

    public DBString KodModulu {
    		get { if (IsAccessRead ("kodModulu")) return kodModulu; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("kodModulu")) kodModulu = value; }
    	}

    public DBString ZpusobVyrizeni {
    		get { if (IsAccessRead ("zpusobVyrizeni")) return zpusobVyrizeni; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("zpusobVyrizeni")) zpusobVyrizeni = value; }
    	}

    public DBString Odpoved {
    		get { if (IsAccessRead ("odpoved")) return odpoved; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("odpoved")) odpoved = value; }
    	}

    public DBBool JePostoupena {
    		get { if (IsAccessRead ("jePostoupena")) return jePostoupena; else return DBBool.AccessDeny; }
    		set { if (IsAccessWrite ("jePostoupena")) jePostoupena = value; }
    	}

    /// <summary>
    /// datumVzniku is loaded but not saved, so setting it changes only the object in memory.
    /// </summary>
    public DBDateTime DatumVzniku {
          get { if (IsAccessRead("datumVzniku")) return datumVzniku; else return DBDateTime.AccessDeny; }
          set { if (IsAccessWrite("datumVzniku")) datumVzniku = value; }
    	}
    }
}
