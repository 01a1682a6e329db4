/*
 * Stores a login and password for the cPassword SQL object, with history kept in
 * cPasswordHistorie. The password is hashed on save only if it was set after the last load.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.RegistrZamestnancu {
  [Serializable()]
  public class cPassword : SmallHistoricObject {
  	private DBString login;
  	private DBString heslo;
  	/// <summary>
  	/// True after ServerLoad, when heslo holds the stored hash. The Heslo setter clears it, and a
  	/// newly built object starts with false.
  	/// </summary>
  	private bool hesloJeHash;

    public cPassword(DBGuid sId) : base(sId) {
    }

    public override String SQLObjectName {
      get { return "cPassword"; }
    }

    public override String SQLObjectNameOfHistory {
      get { return "cPasswordHistorie"; }
    }

    public override void ServerLoad (String Guid) {
      System.Data.DataSet Results = LoadDataset (Guid);
      ID = Results.Tables[0].Rows[0]["id"].ToString();
    	login = (DBString)Results.Tables[0].Rows[0]["login"].ToString();
    	heslo = (DBString)Results.Tables[0].Rows[0]["heslo"].ToString();
    	hesloJeHash = true;
    }

    public override void ServerSave () {
      CYVETO.Sys.Data.DataSetMain ObjDataSet = FillEmpty ();
      DataRow DRow;
      
      DRow = ObjDataSet.Tables[0].Rows[0];

      // A newly set heslo must be Cipher-encrypted text: it is decrypted to plain text, then
      // hashed with login as the second argument, so login must be set before saving.
      Cipher c = new Cipher();
      DBString heslo_hash = heslo;
      if (!hesloJeHash) {
        DBString heslo_plny = (DBString)c.Decrypt(heslo.ToString());
        PasswordTools PassHesh = new PasswordTools();
        heslo_hash = (DBString)PassHesh.GetHash(heslo_plny.ToString(), login.ToString());
      }

    	DRow ["login"] = login.Value;
    	DRow ["heslo"] = heslo_hash.Value;

      base.SaveDataSet (ObjDataSet);
    }

    public DBString Login {
    		get { if (IsAccessRead ("login")) return login; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("login")) login = value; }
    	}

    public DBString Heslo {
    		get { if (IsAccessRead ("heslo")) return heslo; else return DBString.AccessDeny; }
    		set { if (IsAccessWrite ("heslo")) { heslo = value; hesloJeHash = false; } }
    	}
  }
}
