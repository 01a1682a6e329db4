#region Using directives

using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;
using CYVETO.Sys.Data;

#endregion
namespace CYVETO.CYVETOFramework
{
  [Serializable]
  public class SmallHistoricObject: SmallBaseObject
  {
    private DataSetMain vzorProZpetneNacteni;
    /// <summary>
    /// Text appended to the "Nový záznam" label when a creation history item is built.
    /// </summary>
    private string textikKNovemuZaznamu = "";
    private bool autoSaveHistory = true;
    private DBBool deleted = false;

    protected SmallHistoricObject()
    {
    }

    public SmallHistoricObject(DBGuid sId)
      : base(sId)
    {
    }

    #region Propierty
    /// <summary>Jmeno sql objektu v databazi pro historii.</summary>
    public virtual string SQLObjectNameOfHistory
    {
      get
      {
        return "";
      }
    }
    /// <summary>Jmeno sql objektu v databazi pro pridani do historie do tabulky SQLObjectNameOfHistory.</summary>
    public virtual string SQLObjectNameForHistory
    {
      get
      {
        return SQLObjectName;
      }
    }

    /// <summary>
    /// Specifikuje, zda má historie u objektu automaticky ukládat změny
    /// </summary>
    public virtual bool AutoSaveHistory
    {
      get { return this.autoSaveHistory; }
      set { this.autoSaveHistory = value; }
    }
    //Pokud není zjišteno změna, pak neukládat
    public virtual bool NeukladatPokudNeniZjistenaZmena
    {
      get { return false; }
    }

    //Příznak, který určuje, zda se má v historii u tabulky určit, z tabulky SQLObjectNameOfHistory najít nejvyšší pořadové číslo změny dané happeningSession.
    public virtual bool UseHistoryVratMaxPoradoveCisloZmeny
    {
      get { return false; }
    }

    [DefaultValue("")]
    /// <summary>Napíše tento text za stávající text u zaznamu.</summary>
    public string TextikKNovemuZaznamu
    {
      set
      {
        this.textikKNovemuZaznamu = value;
      }
      get
      {
        return this.textikKNovemuZaznamu;
      }
    }

    public virtual DBBool Deleted
    {
      get
      {
        return this.deleted;
      }
      set
      {
        this.deleted = value;
      }
    }

    internal DataSetMain VzorProZpetneNacteni
    {
      set
      {
        this.vzorProZpetneNacteni = value;
      }
      get
      {
        return this.vzorProZpetneNacteni;
      }
    }

    #endregion

    /// <!-- Anotace: Nacita z databaze -->     
    /// <param name="uid">Guid objektu na serveru.</param
    ///            
    protected override DataSetMain LoadDataset(string uid)
    {
      // A dataset set in advance is returned as is, without a database read and without refreshing
      // the deleted flag.
      DataSetMain ds = this.vzorProZpetneNacteni;
      if (ds == null)
      {
        ds = base.LoadDataset(uid);

        // The deleted flag is read only when the table has that column and a row; a missing or
        // null value ends up as false.
        if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Contains("deleted"))
          if (ds.Tables[0].Rows[0]["deleted"] != DBNull.Value)
            this.deleted = ds.Tables[0].Rows[0]["deleted"].ToString();
        if (deleted.IsNull)
          deleted = false;
      }
      return ds;

    }

    /// <remarks>u aktuálních objektů nezahajovat automatickou transakci (zahájenou u historie), protože se v ní vyskytuje chyba s vložením stejného GUID</remarks>
    protected virtual bool zahajovatAutomatickyTransakci
    {
      get
      {
        return true;
      }
    }

    //Pokud se maji vkladat do tabulek s historii zmen tak to co jste prave ulozili se do ni vlozi.
    protected override void SaveDataSet(DataSetMain objDataSet)
    {
      bool zjistenaZmena = false;
      SmallHistoricItemCollection history = null;
      if (this.AutoSaveHistory)
      {
        history = SmallHistoricObjectUtils.CreateHistory(this, objDataSet, out zjistenaZmena);
        this.UpravHistoryPredSave(ref history);
      }

      // The body runs when a change was found, when the skip-if-unchanged switch is off, for a new
      // object, when history is off, or when a history collection with items exists; only an
      // unchanged object with history built but empty items is skipped.
      if (zjistenaZmena || !NeukladatPokudNeniZjistenaZmena || this.jeToNovyObjekt || !this.AutoSaveHistory || (history != null && history.Items != null))
      {
        // The record save and its history rows share one transaction, so a failing history insert
        // rolls back the record as well; subclasses that return false here leave transaction
        // handling to the caller.
        if (zahajovatAutomatickyTransakci)
          this.BeginTransaction();
        try
        {
          base.SaveDataSet(objDataSet);
          this.saveHistory(history);
          if (zahajovatAutomatickyTransakci)
            this.CommitTransaction();
        }
        catch
        {
          if (zahajovatAutomatickyTransakci)
            RollbackTransaction();

          // The original exception is rethrown after rollback so callers still see the real cause.
          throw;
        }
      }
    }

    /// <summary>
    /// Does nothing when no history was built or the collection holds no items.
    /// </summary>
    private void saveHistory(SmallHistoricItemCollection historie)
    {
      if (historie != null && historie.Items != null)
      {
        DBString UserLogin = (DBString)(string)null, UserLoginZastupovany = (DBString)(string)null;
        DBGuid UserId = (DBGuid)(string)null, UserIdZastupovany = (DBGuid)(string)null;
        string historieObjektu = null;
        string textSQL = null;
        for (int i = 0; i < historie.Items.Length; i++)
        {
          SmallHistoricItem item = historie.Items[i];
          if (string.IsNullOrEmpty(item.IDObjektu))
            item.IDObjektu = this.ID;
          // Items for the shared general history table are batched into one statement; items for a
          // dedicated table, or a lone general item, are saved one by one.
          if (item.SQLObjectName != "cHistoryGeneral" || historie.Items.Length == 1)
          {
            item.ServerSave();
          }
          else
          {
            // User and table details are read once, when the first batched item is met, and reused
            // for every later row.
            if (string.IsNullOrEmpty(textSQL))
            {
              historieObjektu = item.TableName.ToString();
              UserLogin = ServerSession.GetUserLoginName(this.SessionId);
              UserId = ServerSession.GetUserID(this.SessionId);
              UserLoginZastupovany = ServerSession.GetUserLoginNameZastupovany(this.SessionId);
              UserIdZastupovany = ServerSession.GetUserIDZastupovany(this.SessionId);
            }
            string StaraHodnota = "null";
            if (item.StaraHodnota != null)
            {
              StaraHodnota = item.StaraHodnota.ToString();
              // Values are cut to 256 characters and single quotes are doubled, so "O'Neil"
              // becomes 'O''Neil' inside the literal.
              StaraHodnota = "'" + StaraHodnota.Substring(0, System.Math.Min(StaraHodnota.Length, 256)).Replace("'", "''") + "'";
            }
            string NovaHodnota = "null";
            if (item.NovaHodnota != null)
            {
              NovaHodnota = item.NovaHodnota.ToString();
              NovaHodnota = "'" + NovaHodnota.Substring(0, System.Math.Min(NovaHodnota.Length, 256)).Replace("'", "''") + "'";
            }
            if (!string.IsNullOrEmpty(textSQL))
              textSQL += " union all ";
            // Each item adds one select row; rows are joined with union all and sent as one text
            // value to the fill procedure.
            textSQL += "select '" + (item.IDObjektu ?? "").Replace("'", "''") + "', " + StaraHodnota + ", " + NovaHodnota + ", " + item.PoradoveCisloZmeny.ToString() + ", '" + (item.Property ?? "").Replace("'", "''") + "', '" + item.Time.ToString("yyyy-MM-dd HH:mm:ss.fff") + "', getdate(), " + (UserLogin.IsNull ? "null" : "'" + UserLogin.ToString().Replace("'", "''") + "'") + ", " + (UserId.IsNull ? "null" : "'" + UserId.ToString() + "'") + ", " + (UserLoginZastupovany.IsNull ? "null" : "'" + UserLoginZastupovany.ToString().Replace("'", "''") + "'") + ", " + (UserIdZastupovany.IsNull ? "null" : "'" + UserIdZastupovany.ToString() + "'") + ", 1";

          }
        }
        // Nothing is sent when every item went through its own save.
        if (!string.IsNullOrEmpty(textSQL))
        {
          CYVETODataCommunication.CYVETODataProviderParameters DODparameters = new CYVETODataCommunication.CYVETODataProviderParameters();
          DODparameters.Add("object", historieObjektu);
          DODparameters.Add("values", textSQL);
          CYVETODataCommunication.ExecuteRequestInDataStore("dsp_cHistoryGeneralFill_insert", this.SessionId, null, null, DODparameters);
        }
      }
    }

    //ServerDelete bude pouze logicky pro rozsireni delete na logicky, jinak HardDelete má stejný kód
    /// <!-- Anotace: Zrusi z databaze. -->     
    /// <param name="guid">Guid objektu na serveru.</param
    /// />
    /// 
    public override void ServerDelete(string guid)
    {
      // A new object is loaded first so the access check and the flag save work on the stored
      // record.
      if (this.JeToNovyObjekt)
        ClientLoad(guid);
      if (this.IsAccessDeny("delete"))
        throw new AccessDeniedException("Chyba: Přístup odmítnut.");

      // Deleting only marks the record: the deleted flag is written through the base save, which
      // bypasses history and the automatic transaction of this class.
      this.deleted = true;
      DataSetMain ds = FillEmpty();
      DataRow dr = ds.Tables[0].Rows[0];
      dr["deleted"] = this.deleted.Value;
      base.SaveDataSet(ds);
    }

    /// <summary>Smazani z databaze</summary>
    public void ServerHardDelete()
    {
      this.ServerHardDelete(this.ID);
    }

    /// <!-- Anotace: Zrusi z databaze. -->     
    /// <param name="guid">Guid objektu na serveru.</param
    /// />
    public override void ServerHardDelete(string guid)
    {
      // The base delete is the physical removal; the override of ServerDelete here is the logical
      // one.
      base.ServerDelete(guid);
    }
    /// <!-- Anotace: Zrusi z databaze. -->     
    /// <param name="guid">Guid objektu na serveru.</param
    /// />
    public virtual void ClientHardDelete(string guid)
    {
      if (Session.IsClient)
      {
        // as in ClientDelete: the proxy receives only the object, so a missing ID is taken from guid
        if (ID == null)
          ID = guid;
        CYVETO.CYVETOFramework.cBaseDataCommunicationSingle_Proxy.HardDelete(this);
      }
      else
        ServerHardDelete(guid);
    }

    // Upravi history predtim nez se ulozi. Usetri se tim ukladani.
    public virtual void UpravHistoryPredSave(ref SmallHistoricItemCollection history)
    {
    }

    /// <summary>
    /// Builds a one-item history marking creation under the parent's ID, with change number 1 and
    /// the extra text appended to the label.
    /// </summary>
    public virtual SmallHistoricItemCollection ZalozeniObjektuVHistorii(SmallBaseObject parentO)
    {
      SmallHistoricItemCollection spics = new SmallHistoricItemCollection();
      SmallHistoricItem spic = this.CreateNewHistoricItem();
      spic.IDObjektu = parentO.ID;
      spic.Property = "Nový záznam" + this.textikKNovemuZaznamu;
      spic.PoradoveCisloZmeny = 1;
      spic.Time = Enviroment.ServerInfo.Now;
      spics.AddItem(spic);
      return spics;
    }

    public virtual SmallHistoricItem CreateNewHistoricItem()
    {
      string SQLObjNameHistory = "";
      // An empty history object name falls back to the shared general history table.
      if (!this.SQLObjectNameOfHistory.Equals("") && this.SQLObjectNameOfHistory != null)
      {
        SQLObjNameHistory = this.SQLObjectNameOfHistory;
      }
      else
      {
        SQLObjNameHistory = "cHistoryGeneral";
      }
      SmallHistoricItem SMObj = new SmallHistoricItem(SessionId, SQLObjNameHistory);
      SMObj.TableName = this.SQLObjectNameForHistory;
      return SMObj;
    }


  }
}
