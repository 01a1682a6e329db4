/*
 * Holds one accounting-year record: its validity dates, state, transfer flags, the transferring
 * user and date, a note and an approval flag. ServerLoad copies the first row of the dataset
 * loaded for a Guid into the fields. ServerSave fills a fresh dataset row from them, trims the
 * validity dates to whole days and passes the dataset to SaveDataSet. Every public property checks
 * access by its column name. A read without access returns the type's AccessDeny value, and a
 * write without access is dropped silently.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework {
  /// <summary>
  /// Class implements Účetní Rok
  /// </summary>
  [Serializable]
  public class cUcetniRok : SmallBaseObject {
    private DBDateTime platiOd;     // Účetní rok platí od
    private DBDateTime platiDo;		  // platí do
    private DBString stav;			    // stav roku
    private DBBool prenesen;		    // přenesen do dalšího roku E/N
    private DBBool prenesenaUcOsnova;	// přenesena účetní osnova E/N
    private DBGuid cUzivatel_id;     // id uživatele provádějící převod, platné pouze pokud došlo k převodu (prenesen==E nebo prenesenaUcOsnova==E)
    private DBDateTime datumPrenosu;// datum převodu
    private DBString poznamka;      // přenesen uživ.   pole není použito, není ve všech souborech dbf (workaround)
    private DBBool schvalenaRocniUzaverka; // schválena roční závěrka

    /// <summary>
    /// A new object starts in state "N" with the annual closing not approved; the other fields keep
    /// their defaults.
    /// </summary>
    public cUcetniRok(DBGuid sId)
      : base(sId) {
      this.stav = "N";
      this.schvalenaRocniUzaverka = DBBool.False;
    }

    public override string SQLObjectName {
      get {
        return "cUcetniRok";
      }
    }

    #region Load save
    public override void ServerLoad(string Guid) {
      DataSet ds = LoadDataset(Guid);

      // Only the first row of the first table is used, so an empty result makes Rows[0] throw.
      // Each value goes through ToString into the matching DB type.
      ID = ds.Tables[0].Rows[0]["id"].ToString();

      platiOd = ds.Tables[0].Rows[0]["platiOd"].ToString();
      platiDo = ds.Tables[0].Rows[0]["platiDo"].ToString();
      stav = ds.Tables[0].Rows[0]["stav"].ToString();
      prenesen = ds.Tables[0].Rows[0]["prenesen"].ToString();
      prenesenaUcOsnova = ds.Tables[0].Rows[0]["prenesenaUcOsnova"].ToString();
      schvalenaRocniUzaverka = ds.Tables[0].Rows[0]["schvalenaRocniUzaverka"].ToString();
      cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
      datumPrenosu = ds.Tables[0].Rows[0]["datumPrenosu"].ToString();
      poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
    }
    public override void ServerSave() {
      CYVETO.Sys.Data.DataSetMain ds;

      ds = FillEmpty();
      // Pouze zástupce - nezadávají se
      ds.Tables[0].Columns["stavLong"].ReadOnly = true;
      ds.Tables[0].Columns["login"].ReadOnly = true;

      DataRow row = ds.Tables[0].Rows[0];
      row["platiOd"] = platiOd.Value;
      row["platiDo"] = platiDo.Value;
      row["stav"] = stav.Value;
      row["prenesen"] = prenesen.Value;
      row["prenesenaUcOsnova"] = prenesenaUcOsnova.Value;
      row["schvalenaRocniUzaverka"] = schvalenaRocniUzaverka.Value;
      row["cUzivatel_id"] = cUzivatel_id.Value;
      row["datumPrenosu"] = datumPrenosu.Value;
      row["poznamka"] = poznamka.Value;

      // The dates are normalised through the property setters: platiOd drops its time, and platiDo
      // becomes the last second of its day, so any time on a given day turns into 23:59:59 of that
      // day. Without write access the setter does nothing, and the raw value is kept.
      if (!platiOd.IsNull) {
        this.PlatiOd = platiOd.ToDateTime().Date;
      }
      if (!platiDo.IsNull) {
        this.PlatiDo = platiDo.ToDateTime().Date.AddDays(1).AddSeconds(-1);
      }
      // The row was filled before normalisation, so both dates are written again to carry the
      // adjusted values.
      row["platiOd"] = platiOd.Value;
      row["platiDo"] = platiDo.Value;

      SaveDataSet(ds);
    }
    #endregion

    public DBDateTime PlatiOd {
      get {
        // Read access is checked on every get; the field itself is untouched, and only the
        // returned value changes to AccessDeny.
        if (IsAccessRead("platiOd")) { return platiOd; } else { return DBDateTime.AccessDeny; }
      }

      set {
        // A write without access leaves the old value in place and raises no error, so callers
        // cannot tell it was ignored.
        if (IsAccessWrite("platiOd")) {
          platiOd = value;
        }
      }
    }

    public DBDateTime PlatiDo {
      get {
        if (IsAccessRead("platiDo")) { return platiDo; } else { return DBDateTime.AccessDeny; }
      }

      set {
        if (IsAccessWrite("platiDo")) {
          platiDo = value;
        }
      }
    }

    public DBString Stav {
      get {
        if (IsAccessRead("stav")) { return stav; } else { return DBString.AccessDeny; }
      }

      set {
        if (IsAccessWrite("stav")) {
          stav = value;
        }
      }
    }

    public DBBool Prenesen {
      get {
        if (IsAccessRead("prenesen")) { return prenesen; } else { return DBBool.AccessDeny; }
      }

      set {
        if (IsAccessWrite("prenesen")) {
          prenesen = value;
        }
      }
    }

    public DBBool PrenesenaUcOsnova {
      get {
        if (IsAccessRead("prenesenaUcOsnova")) { return prenesenaUcOsnova; } else { return DBBool.AccessDeny; }
      }

      set {
        if (IsAccessWrite("prenesenaUcOsnova")) {
          prenesenaUcOsnova = value;
        }
      }
    }

    /// <summary>
    /// The stored user id is returned as is, whether or not a transfer has taken place.
    /// </summary>
    public DBGuid CUzivatel_id {
      get {
        if (IsAccessRead("cUzivatel_id")) { return cUzivatel_id; } else { return DBGuid.AccessDeny; }
      }

      set {
        if (IsAccessWrite("cUzivatel_id")) {
          cUzivatel_id = value;
        }
      }
    }

    public DBDateTime DatumPrenosu {
      get {
        if (IsAccessRead("datumPrenosu")) { return datumPrenosu; } else { return DBDateTime.AccessDeny; }
      }

      set {
        if (IsAccessWrite("datumPrenosu")) {
          datumPrenosu = value;
        }
      }
    }

    public DBString Poznamka {
      get {
        if (IsAccessRead("poznamka")) { return poznamka; } else { return DBString.AccessDeny; }
      }

      set {
        if (IsAccessWrite("poznamka")) {
          poznamka = value;
        }
      }
    }

    public DBBool SchvalenaRocniUzaverka {
       get {
        if (IsAccessRead("schvalenaRocniUzaverka")) { return schvalenaRocniUzaverka; } else { return DBBool.AccessDeny; }
      }

      set {
        if (IsAccessWrite("schvalenaRocniUzaverka")) {
          schvalenaRocniUzaverka = value;
        }
      }
    }

  }
}
