/*
 * Represents a user account stored in cUzivatel, with login, password, validity dates, names,
 * titles and links to a cStredisko and a cZamestnanec record, and records its changes in
 * cUzivatelHistorie through SmallHistoricObject. ServerLoad fills the fields from the row that
 * LoadDataset returns, which also sets Deleted. ServerSave first checks a deleted user with
 * dsp_IsUzivatelPouzit and replaces the password with a hash. It then fills a FillEmpty row and
 * passes it to SmallHistoricObject.SaveDataSet, which runs the save and the history inside one
 * transaction. UpravHistoryPredSave takes the password entry out of that history.
 */
#region Using directives

using System;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys;
using CYVETO.Sys.Data;

#endregion
namespace CYVETO.CYVETOFramework
{
  [Serializable]
  public class cUzivatel : SmallHistoricObject
  {
    private DBString login;
    private DBString heslo;
    private DBDateTime platnostOd;
    private DBDateTime platnostDo;
    private DBBool generalMail;
    private DBGuid cStredisko_id;
    private DBGuid cZamestnanec_id;
    private DBString titulPred;
    private DBString jmeno;
    private DBString prijmeni;
    private DBString titulZa;
    private DBString osobniCislo;
    #region Constructors and destructors
    public cUzivatel(DBGuid sId): base(sId)
    {
    }
    #endregion
    #region Propierty
    public override string SQLObjectName
    {
      get
      {
        return "cUzivatel";
      }
    }
    /// <summary>
    /// Being non-empty, this makes CreateNewHistoricItem create items for cUzivatelHistorie instead
    /// of cHistoryGeneral.
    /// </summary>
    public override string SQLObjectNameOfHistory
    {
      get
      {
        return "cUzivatelHistorie";
      }
    }
    #endregion
    #region Metody

    /// <!-- Anotace: Nacita z databaze -->     
    /// <param name="uid">Guid objektu na serveru.</param
    /// />     
    public override void ServerLoad(string Guid)
    {
      DataSetMain ds = this.LoadDataset(Guid);
      // When no row is found, the fields keep their previous values and no exception is raised.
      if (ds.Tables[0].Rows.Count > 0)
      {
        this.ID = ds.Tables[0].Rows[0]["id"].ToString();
        this.login = ds.Tables[0].Rows[0]["login"].ToString();
        this.heslo = ds.Tables[0].Rows[0]["heslo"].ToString();
        this.platnostOd = ds.Tables[0].Rows[0]["platnostOd"].ToString();
        this.platnostDo = ds.Tables[0].Rows[0]["platnostDo"].ToString();
        this.generalMail = ds.Tables[0].Rows[0]["generalMail"].ToString();
        this.cStredisko_id = ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
        this.titulPred = ds.Tables[0].Rows[0]["titulPred"].ToString();
        this.cZamestnanec_id = ds.Tables[0].Rows[0]["cZamestnanec_id"].ToString();
        this.jmeno = ds.Tables[0].Rows[0]["jmeno"].ToString();
        this.prijmeni = ds.Tables[0].Rows[0]["prijmeni"].ToString();
        this.titulZa = ds.Tables[0].Rows[0]["titulZa"].ToString();
        this.osobniCislo = ds.Tables[0].Rows[0]["osobniCislo"].ToString();
      }
    }
    /// <summary>
    /// Does work only when Deleted is true, and only from ServerSave; the logical delete in
    /// SmallHistoricObject.ServerDelete saves through SmallBaseObject directly and never comes
    /// here.
    /// </summary>
    private void checkBeforeSave()
    {
      if (this.Deleted.IsTrue)
      {
        try
        {
          string command = "dsp_IsUzivatelPouzit";
          DBGuid SessionId = this.SessionId;
          CYVETODataCommunication.CYVETODataProviderParameters parametry = new CYVETODataCommunication.CYVETODataProviderParameters("cUzivatel_id", this.ID.ToString());
          // A normal return from the procedure lets the save go on.
          CYVETODataCommunication.ExecuteRequestInDataStore(command, SessionId, null, null, parametry);
        }
        catch (Exception e)
        {
          // A failure whose message names the [dbo].[cUzivatelHistorie] table is ignored and the
          // save continues; any other error is rethrown as an OnlyMessageBoxException carrying the
          // same message.
          if (!e.Message.Contains("[dbo].[cUzivatelHistorie]"))
          {
            throw new OnlyMessageBoxException(e.Message);
          }
        }
      }
    }
    /// <!-- Anotace: Ulozi. -->     
    public override void ServerSave()
    {
      this.checkBeforeSave();

      DataSetMain ds = this.FillEmpty();
      DataRow dr = ds.Tables[0].Rows[0];
      Cipher crypt = new Cipher();
      DBString failedPassword = (string)null;

      // The heslo field must hold text that Cipher can decrypt; the decrypted value is the input
      // for Password.
      failedPassword = crypt.Decrypt(this.heslo.ToString());

      Password _password = new Password(failedPassword);
      // The hash is assigned through the Heslo setter, so when IsAccessWrite("heslo") is false the
      // field is not replaced and the row below receives the value it held before hashing.
      this.Heslo = _password.Hash;
      dr["login"] = this.login.Value;
      dr["heslo"] = this.heslo.Value;
      dr["platnostOd"] = this.platnostOd.Value;
      dr["platnostDo"] = this.platnostDo.Value;
      dr["generalMail"] = this.generalMail.Value;
      dr["cStredisko_id"] = this.cStredisko_id.Value;
      dr["titulPred"] = this.titulPred.Value;
      dr["jmeno"] = this.jmeno.Value;
      dr["prijmeni"] = this.prijmeni.Value;
      dr["titulZa"] = TitulZa.Value;
      dr["osobniCislo"] = this.osobniCislo.Value;
      dr["cZamestnanec_id"] = this.cZamestnanec_id.Value;
      // Deleted comes from SmallHistoricObject, where LoadDataset reads it from the row, and it is
      // saved together with the other columns.
      dr["deleted"] = this.Deleted.Value;
      // For a null ID the heslo column stays writable; otherwise it is marked read-only before the
      // dataset is passed on, and this flag is the only difference between the two branches.
      if (this.ID == null)
      {
        ds.Tables[0].Columns["heslo"].ReadOnly = false;
        // base here is SmallHistoricObject.SaveDataSet, which builds the history and calls
        // UpravHistoryPredSave; because NeukladatPokudNeniZjistenaZmena is not overridden and
        // returns false, that method always saves the row.
        base.SaveDataSet(ds);
      }
      else
      {
        ds.Tables[0].Columns["heslo"].ReadOnly = true;
        base.SaveDataSet(ds);
      }
    }

    public override void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
    {
      if (history == null)
        return;
      // Asks the collection to drop its Heslo entry before saveHistory writes the items.
      history.RemoveItem("Heslo");
    }

    #endregion
    #region Property
    /// <summary>
    /// Every property here follows one pattern: a read needs IsAccessRead on the lowercase column
    /// name and otherwise returns the type's AccessDeny value, and a write without IsAccessWrite is
    /// ignored without error.
    /// </summary>
    public DBString Login
    {
      get
      {
        if (this.IsAccessRead("login"))
          return this.login;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("login"))
        {
          this.login = value;
        }
      }
    }

    /// <summary>
    /// After a ServerSave with write access, this field holds the Password hash rather than the
    /// value that was set.
    /// </summary>
    public DBString Heslo
    {
      get
      {
        if (this.IsAccessRead("heslo"))
          return this.heslo;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("heslo"))
        {
          this.heslo = value;
        }
      }
    }

    public DBDateTime PlatnostOd
    {
      get
      {
        if (this.IsAccessRead("platnostOd"))
          return this.platnostOd;
        else
          return DBDateTime.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("platnostOd"))
        {
          this.platnostOd = value;
        }
      }
    }

    public DBDateTime PlatnostDo
    {
      get
      {
        if (this.IsAccessRead("platnostDo"))
          return this.platnostDo;
        else
          return DBDateTime.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("platnostDo"))
        {
          this.platnostDo = value;
        }
      }
    }

    public DBBool GeneralMail
    {
      get
      {
        if (this.IsAccessRead("generalMail"))
          return this.generalMail;
        else
          return DBGuid.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("generalMail"))
        {
          this.generalMail = value;
        }
      }
    }

    public DBGuid CStredisko_id
    {
      get
      {
        if (this.IsAccessRead("cStredisko_id"))
          return this.cStredisko_id;
        else
          return DBGuid.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("cStredisko_id"))
        {
          this.cStredisko_id = value;
        }
      }
    }

    public DBGuid CZamestnanec_id
    {
      get
      {
        if (this.IsAccessRead("cZamestnanec_id"))
          return this.cZamestnanec_id;
        else
          return DBGuid.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("cZamestnanec_id"))
        {
          this.cZamestnanec_id = value;
        }
      }
    }

    public DBString TitulPred
    {
      get
      {
        if (this.IsAccessRead("titulPred"))
          return this.titulPred;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("titulPred"))
        {
          this.titulPred = value;
        }
      }
    }

    public DBString Jmeno
    {
      get
      {
        if (this.IsAccessRead("jmeno"))
          return this.jmeno;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("jmeno"))
        {
          this.jmeno = value;
        }
      }
    }

    public DBString Prijmeni
    {
      get
      {
        if (this.IsAccessRead("prijmeni"))
          return this.prijmeni;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("prijmeni"))
        {
          this.prijmeni = value;
        }
      }
    }

    public DBString TitulZa
    {
      get
      {
        if (this.IsAccessRead("titulZa"))
          return this.titulZa;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("titulZa"))
        {
          this.titulZa = value;
        }
      }
    }

    public DBString OsobniCislo
    {
      get
      {
        if (this.IsAccessRead("osobniCislo"))
          return this.osobniCislo;
        else
          return DBString.AccessDeny;
      }
      set
      {
        if (this.IsAccessWrite("osobniCislo"))
        {
          this.osobniCislo = value;
        }
      }
    }
    #endregion
  }
}
