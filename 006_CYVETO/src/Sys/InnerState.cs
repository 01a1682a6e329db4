/*
 * Keeps named database tables cached in memory as a shared, process-wide state store and writes
 * changes back to the database on a timer. Each table is loaded once by getDataTableFromSQL,
 * sorted by its id column and held in a static Hashtable. Row reads and writes lock on the class
 * type and raise a changed flag, which a 20-second timer checks before calling saveAllTables.
 * Saving only happens once InitializeTable has started that timer, which it does once per process.
 * Semaphores are rows of the cSemafor table, read and written through innerStateServerSingl_Proxy,
 * whose state character and expiration time gate named jobs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.Attribute;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using Timer = System.Timers.Timer;
using static CYVETO.CYVETOFramework.CYVETODataCommunication;
using System.IO;
using CYVETO.Sys.Data;

namespace CYVETO.Sys
{
  [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETOFramework.Attribute.ServerMode.StateServerAttribute)]
  internal class innerStateServerSingl
  {
    private static Timer saveTimer = new Timer();

    [MethodSingl]
    public void InitializeTable(string tableName)
    {
      // Loads the table into the cache if it is not there yet, so later calls find it without a
      // database round trip.
      getDataTableFromSQL(tableName);
      nastartujTajmr();
    }
    private static void zapisSeDoAdmZurnal()
    {
      // The init record is written to the admin journal only when AvTrace.TestujuAppleDatabazi is
      // false.
      if (!AvTrace.TestujuAppleDatabazi)
      {
        string timeInfo = Environment.MachineName;
        timeInfo += ", " + Environment.UserName;
        timeInfo += ", " + Enviroment.GetAppPath();
        insertIntoADMZurnal("STATE SERVER init", null, timeInfo);
      }
    }
    private static void nastartujTajmr()
    {
      // pannaTajmr is true only until the first call, so the Elapsed handler is attached once and
      // repeated InitializeTable calls do not start a second save loop.
      if (pannaTajmr)
      {
        pannaTajmr = false;
        saveTimer.Elapsed += new System.Timers.ElapsedEventHandler(synchronize_timer);
        // Interval is in milliseconds, so pending changes reach the database at most about 20
        // seconds after they are made.
        saveTimer.Interval = 20000;
        saveTimer.Enabled = true;
        saveTimer.Start();
        zapisSeDoAdmZurnal();
      }
    }


    /// <summary>
    /// Copies of rows removed by DeleteDataRow, keyed by their id, so GetDeletedUser can still
    /// report who was removed after the row itself is gone from the cache.
    /// </summary>
    private static Dictionary<DBGuid, DataRow> deletedUsers = new Dictionary<DBGuid, DataRow>();

    [MethodSingl]
    public DataSet GetDataRow(string tableName, object klic)
    {
      DataTable tabulka = getDataTableFromSQL(tableName);
      lock (typeof(innerStateServerSingl))
      {
        // FindRows searches on the view's sort key, which getDataTableFromSQL sets to id, so klic
        // must be an id value; only the first match is used.
        DataRowView[] drvs = tabulka.DefaultView.FindRows(klic);
        DataRow dr = null;

        if ((drvs != null) && (drvs.Length > 0))
        {
          dr = drvs[0].Row;
        }
        // dr stays null when nothing matches; that null is passed on to getDataSetFromDataRow.
        return StateServer.getDataSetFromDataRow(dr);
      }

    }
    [MethodSingl]
    public DataSet GetDataRow(string tableName, object klic, bool new_row)
    {
      DataTable tabulka = getDataTableFromSQL(tableName);
      lock (typeof(innerStateServerSingl))
      {
        DataRowView[] drvs = tabulka.DefaultView.FindRows(klic);
        DataRow dr = null;
        if ((drvs != null) && (drvs.Length > 0))
        {
          dr = drvs[0].Row;
        }
        if (dr == null && new_row)
        {
          // NewRow creates a detached row holding the table's defaults without adding it to the
          // table, so nothing is cached until the caller sends the filled row back through
          // InsertUpdateDataRow.
          dr = tabulka.NewRow();
        }
        return StateServer.getDataSetFromDataRow(dr);
      }

    }
    [MethodSingl]
    public void SetValue(string tableName, string columnName, object klic, object value)
    {
      DataTable tabulka = getDataTableFromSQL(tableName);
      DataRowView[] drvs;
      lock (typeof(innerStateServerSingl))
      {
        // When no row has this key, nothing is written and the changed flag stays as it was.
        drvs = tabulka.DefaultView.FindRows(klic);
        if ((drvs != null) && (drvs.Length > 0))
        {
          drvs[0].Row[columnName] = value;
          // Logování LogoutTime, doplnit lze další tabulky a nastavit si dle potřeby
          if (tableName == "stsAktivniUzivatel")
          {
            // Any failure while writing the log line is swallowed, so the value set above stands
            // regardless.
            try
            {
              if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani)
              {
                System.IO.File.AppendAllText(Path.Combine(CYVETO.CYVETOFramework.Enviroment.GetAppPath(), "odhlasovani.txt"), string.Format("SetValue now: {0} | tableName: {1} | columnName: {2} | klic: {3} | value: {4} | drvs.Length: {5} | MachineName: {6} | UserName: {7} | GetAppPath: {8} | CurrentDirectory: {9}\r\n",
          DateTime.Now, tableName, columnName, klic, value, drvs.Length, Environment.MachineName, Environment.UserName, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), Environment.CurrentDirectory));
              }
            }
            catch { }
          }

          // Marks the cache dirty so the next timer tick writes it to the database.
          necoSeZmenilo = true;
        }
      }
    }
    [MethodSingl]
    public void InsertUpdateDataRow(string tableName, DataSet ds)
    {
      DataRow dr = StateServer.getDataRowFromDataSet(ds);
      DataTable tabulka = getDataTableFromSQL(tableName);
      // The incoming row is matched to the cache by its id column, which is also the view's sort
      // key.
      object _id = dr["id"];
      lock (typeof(innerStateServerSingl))
      {
        DataRowView[] drvs = tabulka.DefaultView.FindRows(_id);
        DataRow drNew = null;
        if ((drvs != null) && (drvs.Length > 0))
        {
          drNew = drvs[0].Row;
          foreach (DataColumn column in tabulka.Columns)
          {
            // Every column of the cached table is copied by name, so the incoming row must carry
            // each of them; the DataRow indexer throws on an unknown column.
            drNew[column.ColumnName] = dr[column.ColumnName];
          }
        }
        else
        {
          drNew = tabulka.NewRow();
          foreach (DataColumn column in tabulka.Columns)
          {
            drNew[column.ColumnName] = dr[column.ColumnName];
          }
          tabulka.Rows.Add(drNew);
        }
      }
      necoSeZmenilo = true;
    }
    [MethodSingl]
    public void DeleteDataRow(string tableName, Object _id)
    {
      DataTable tabulka = getDataTableFromSQL(tableName);
      object __id = _id;
      lock (typeof(innerStateServerSingl))
      {
        DataRowView[] drvs = tabulka.DefaultView.FindRows(__id);
        if ((drvs != null) && (drvs.Length > 0))
        {
          // The copy is taken before Delete because a deleted row's current values can no longer
          // be read.
          DataRow kopie = tabulka.NewRow();
          kopie.ItemArray = drvs[0].Row.ItemArray;
          // Dictionary.Add throws if this id is already stored.
          deletedUsers.Add((DBGuid)_id.ToString(), kopie);
          // Delete only marks the row, so saveAllTables can still find it through
          // GetChanges(DataRowState.Deleted) and delete it in the database.
          drvs[0].Row.Delete();
        }
      }
      necoSeZmenilo = true;
    }

    [MethodSingl]
    public DeletedUserInfo GetDeletedUser(DBGuid _id)
    {
      DeletedUserInfo uziv;
      lock (typeof(innerStateServerSingl))
      {
        if (deletedUsers.ContainsKey(_id))
        {
          DataRow dr = deletedUsers[_id];
          uziv = new DeletedUserInfo
          {
            UserName = dr["username"].ToString(),
            Login = dr["login"].ToString(),
            LogoutTime = (DateTime)dr["lastActivity"]
          };
        }
        else
        {
          // Null means the id was never deleted through DeleteDataRow since this process started.
          uziv = null;
        }
      }
      return uziv;
    }

    [MethodSingl]
    public DataSet GetDataTableCopy(string tableName)
    {
      DataTable tabulka = getDataTableFromSQL(tableName);

      // Returns a copy of the whole DataSet holding the table, so changes made by the caller do
      // not reach the cache.
      return tabulka.DataSet.Copy();
    }

    [MethodSingl]
    public void DeletAllTables()
    {
      // The next access to any table reloads it from the database through getDataTableFromSQL.
      deletAllTables();
    }

    //Semafor
    /// <summary>
    /// Nastaví semafor do stavu state, pokud je právě ve stavu currenState
    /// </summary>
    /// <param name="key"></param>
    /// <param name="state">Nastavovaný stav</param>
    /// <param name="currenState">Očekávaný současný stav</param>
    /// <param name="lifetime">Doba platnosti nastaveného stavu</param>
    /// <param name="note"></param>
    /// <returns>true, pokud byl semafor v očekávaném stavu a byl nastaven</returns>
    [MethodSingl]
    public Boolean NastavSemafor(StateServer.SemaforKey key, StateServer.SemaforState state, StateServer.SemaforState currenState, TimeSpan lifetime, String note)
    {
      StateServer.SemaforState ssRet = NastavSemaforVizPuvodni(key, state, currenState, lifetime, note);
      // NastavSemaforVizPuvodni returns the state found before any change, and the new state is
      // written only when that equals currenState, so equality means the caller's update took
      // effect.
      return ssRet == currenState;
    }

    /// <summary>
    /// Serializes the read-compare-write sequence below so that two callers cannot both see the
    /// expected state and both take the semaphore.
    /// </summary>
    private static readonly object semaforZamek = new object();

    [MethodSingl]
    public StateServer.SemaforState NastavSemaforVizPuvodni(StateServer.SemaforKey key, StateServer.SemaforState state, StateServer.SemaforState currenState, TimeSpan lifetime, String note)
    {
      StateServer.SemaforState ssRet;
      string id = keyToId(key);

      lock (semaforZamek)
      {
        // new_row is true, so a key with no row yet yields a fresh detached row whose state is
        // null and reads as Neznamy.
        DataSet dsSemafor = innerStateServerSingl_Proxy.GetDataRow("cSemafor", id.ToLower(), true);

        DataRow dr = dsSemafor.Tables[0].Rows[0];

        bool zmenaStavu = false;
        // An expired state other than Neznamy is cleared. Example: state X with expiration 10:00
        // checked at 10:05 is treated as Neznamy, so a caller expecting Neznamy can take the
        // semaphore.
        if ((dr["expiration"] != DBNull.Value) && (((DateTime)dr["expiration"]) < Enviroment.ServerInfo.Now) && (dr["state"] != DBNull.Value) && (dr["state"].ToString()[0] != ((char)(StateServer.SemaforState.Neznamy))))
        {
          dr["state"] = DBNull.Value;
          zmenaStavu = true;
        }

        // State is stored as the enum's character and read back as the first character of the
        // column text, then cast back to the enum.
        ssRet = (StateServer.SemaforState)(dr["state"] is DBNull ? (int)(char)StateServer.SemaforState.Neznamy : dr["state"].ToString()[0]);

        if (ssRet == currenState)
        {
          dr["id"] = id.ToLower();
          dr["state"] = (char)state;
          dr["note"] = note;
          // Each successful set starts a fresh lifetime counted from the server's current time.
          dr["expiration"] = Enviroment.ServerInfo.Now + lifetime;
          innerStateServerSingl_Proxy.InsertUpdateDataRow("cSemafor", dsSemafor);
        }
        else if (zmenaStavu)
        {
          // The expected state did not match but the old state had expired, so Neznamy is written
          // back to record the expiry in the table.
          dr["state"] = (char)StateServer.SemaforState.Neznamy;
          innerStateServerSingl_Proxy.InsertUpdateDataRow("cSemafor", dsSemafor);
        }
      }
      return ssRet;
    }

    /// <summary>
    /// Maps each semaphore key to the fixed id of its cSemafor row; a key missing from this table
    /// makes keyToId throw.
    /// </summary>
    private static object[][] keyAndId = new[] {  
        new object[] { StateServer.SemaforKey.EDS_Import, "b8fa080a-e387-4321-8cc9-3fa5a23f0862"},
        new object[] { StateServer.SemaforKey.EDS_OdlozenyImport, "ef8d7f9f-4ed7-4b8f-965a-bf4e510cb190"},
        new object[] { StateServer.SemaforKey.Semafor_test, "fa718db3-a6c5-49d4-b045-521cdc9086d2"},
        new object[] { StateServer.SemaforKey.IISSP_Import, "0efa1144-1186-4f6f-bea3-ce8d43ee9dcd"},
        new object[] { StateServer.SemaforKey.EDS_PrenosBanka, "926372BE-C4B9-4E08-BF1C-B085F9D68696"},
        new object[] { StateServer.SemaforKey.SynchroDat, "09B0A492-BA3E-402B-9BCD-8CF6CEDA205C"},
        new object[] { StateServer.SemaforKey.VS_MesicniPridaniNaroku, "ee951d61-c07d-4989-b915-6c9f715b7c11"},
        new object[] { StateServer.SemaforKey.Prenosy, "382163dd-c59d-4dcc-8ca6-bd69851554ba"}
      };

    private static string keyToId(StateServer.SemaforKey key)
    {
      string idRet = null;
      // Linear search; the first entry whose key matches wins.
      foreach (object[] polozkaSeznamu in keyAndId)
      {
        if ((StateServer.SemaforKey)(polozkaSeznamu[0]) == key)
        {
          idRet = polozkaSeznamu[1].ToString();
          break;
        }
      }
      if (String.IsNullOrEmpty(idRet))
      {
        throw new Exception("Byl použit nezaregistrovaný StateServer.SemaforKey enum. Registraci provedete zápisem do CYVETO.Sys.innerStateServerSingl.keyAndId.");
      }
      return idRet;
    }

    [MethodSingl]
    public StateServer.SemaforResult ZjistiSemafor(StateServer.SemaforKey key)
    {

      // This call passes no new_row flag, so an unknown key yields an empty result and the
      // semaphore reads as Neznamy with an empty note.
      DataSet ds = innerStateServerSingl_Proxy.GetDataRow("cSemafor", keyToId(key));

      DataRow dr = null;
      if ((ds != null) && (ds.Tables[0].Rows.Count > 0)) { dr = ds.Tables[0].Rows[0]; }

      // Same expiry rule as in NastavSemaforVizPuvodni, but here the expired state is saved as
      // Neznamy straight away rather than first cleared to null.
      if ((dr != null) && (dr["expiration"] != DBNull.Value) && (((DateTime)dr["expiration"]) < Enviroment.ServerInfo.Now) && (dr["state"] != DBNull.Value) && (dr["state"].ToString()[0] != ((char)(StateServer.SemaforState.Neznamy))))
      {
        dr["state"] = (char)StateServer.SemaforState.Neznamy;
        innerStateServerSingl_Proxy.InsertUpdateDataRow("cSemafor", ds);
      }

      StateServer.SemaforState stateSemaforu = (StateServer.SemaforState)(dr != null && !(dr["state"] is DBNull) ? (int)dr["state"].ToString()[0] : (int)(char)StateServer.SemaforState.Neznamy);

      string note = dr == null || dr["note"] is DBNull ? "" : dr["note"].ToString();

      return new StateServer.SemaforResult() { State = stateSemaforu, Note = note };
    }

    [MethodSingl]
    public string TestRychlosti(string retezec)
    {
      // Returns its argument unchanged and touches no state.
      return retezec;
    }

    private static string myPseudoSessionID = Guid.NewGuid().ToString();

    private static void synchronize_timer(object source, System.Timers.ElapsedEventArgs e)
    {
      try
      {
        if (necoSeZmenilo)
        {
          // The flag is cleared before saving, so a change made while the save runs sets it again
          // and is written on the next tick.
          necoSeZmenilo = false;
          saveAllTables();
        }
      }
      catch (System.Threading.ThreadAbortException)
      {
        // A ThreadAbortException is raised again at the end of its catch block unless the abort is
        // reset, so it has its own handler here.
        SharedFramework.ResetAbort();
      }
      catch (Exception exc)
      {
        // Any other failure is logged and the timer keeps running.
        CYVETOError.ZalogujExceptionANikdyNespadni(exc);
      }
    }

    private static void deletAllTables()
    {
      // Nothing to do if no table has ever been loaded.
      if (seznamTabulek != null)
      {
        lock (typeof(innerStateServerSingl))
        {
          seznamTabulek.Clear();

          CYVETODataProviderRequestParams requestParams = new CYVETODataProviderRequestParams();
          requestParams.ObjectName = "dsp_StateTables_delete";
          requestParams.CommandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Procedure;

          CYVETODataProviderServerOnly DPassemblyData = new CYVETODataProviderServerOnly(true);
          DPassemblyData.ExecuteNonQuery(requestParams);
        }
      }
    }

    private static void saveAllTables()
    {
      if (seznamTabulek != null)
      {
        // Tables are saved one at a time, each under the type lock, so readers and writers wait
        // only while one table is being saved.
        foreach (DictionaryEntry tabulka in seznamTabulek)
        {
          string jmeno = (string)tabulka.Key;
          DataSetMain ds = (DataSetMain)((DataTable)tabulka.Value).DataSet;

          CYVETODataProviderServerOnly DPassemblyData = new CYVETODataProviderServerOnly(true);

          lock (typeof(innerStateServerSingl))
          {
            if (CYVETO.CYVETOFramework.Enviroment.LogujOdhlasovani)
            {
              System.IO.File.AppendAllText(Path.Combine(CYVETO.CYVETOFramework.Enviroment.GetAppPath(), "odhlasovani.txt"), string.Format("saveAllTables now: {0} | table: {1} | GetAppPath: {2} | CurrentDirectory: {3}\r\n",
          DateTime.Now, jmeno, CYVETO.CYVETOFramework.Enviroment.GetAppPath(), Environment.CurrentDirectory));
            }
            // GetChanges(Deleted) gives only the rows marked deleted; their ids must be read from
            // the Original version because deleted rows have no current values.
            DataTable dt = ds.Tables[jmeno].GetChanges(DataRowState.Deleted);

            if (dt != null)
            {
              try
              {
                foreach (DataRow dr in dt.Rows)
                {
                  // Deleted rows are removed from the database one by one before SaveDataSet runs;
                  // a failure here is logged and the save below still goes ahead.
                  DPassemblyData.Delete(jmeno, (DBGuid)(Guid)dr["id", DataRowVersion.Original], "innerStateServerSingl", null);
                }
              }
              catch (System.Threading.ThreadAbortException)
              {
                SharedFramework.ResetAbort();
              }
              catch (Exception exc)
              {
                CYVETOError.ZalogujExceptionANikdyNespadni(exc);
              }
            }

            try
            {

              //Uložení do databáze
              DPassemblyData.SaveDataSet(jmeno, ref ds, "innerStateServerSingl", jmeno, false);
              // AcceptChanges clears the row states, so rows saved now are not written again and
              // deleted rows are dropped from the table.
              ds.AcceptChanges();
            }
            catch (System.InvalidOperationException ex)    //Pokud se kombinoval serverSide s stateSevrem
            {
              // AcceptChanges is skipped on this path, so the table's pending changes stay in
              // place.
              bool tmp = ds.EnforceConstraints;
              ds.EnforceConstraints = false;
              ds.EnforceConstraints = tmp;

              DataRow dr = ds.Tables[jmeno].NewRow();
              ds.Tables[jmeno].Rows.Add(dr);
              dr.Delete();

              CYVETOError.ZalogujExceptionANikdyNespadni(ex);
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps a table name to its cached DataTable; created on first use by getDataTableFromSQL.
    /// </summary>
    private static Hashtable seznamTabulek;
    private static bool pannaTajmr = true;

    private static bool necoSeZmenilo = false;
    private static bool nezkousetZnovaPripojeniDoDatabaze = false;

    private static DataTable getDataTableFromSQL(string jmenoTabulky)
    {

      // The cache is created lazily on first access.
      if (seznamTabulek == null) seznamTabulek = new Hashtable();

      DataSet dsp = new DataSetMain();

      if (!seznamTabulek.Contains(jmenoTabulky))
      {

        CYVETODataProviderServerOnly DPassemblyData = new CYVETODataProviderServerOnly(true);

        lock (typeof(innerStateServerSingl))
        {
          // Only the database load is done under the type lock.
          dsp = DPassemblyData.LoadDataSet(jmenoTabulky, (DBGuid)(string)null, "innerStateServerSingl", null, null, null);
        }

        dsp.Tables[0].TableName = jmenoTabulky;
        // FindRows in the row methods depends on this sort; without it the view has no key to
        // search on.
        dsp.Tables[0].DefaultView.Sort = "id";
        lock (typeof(innerStateServerSingl)) seznamTabulek.Add(jmenoTabulky, dsp.Tables[0]);
      }
      // Every caller shares this one DataTable instance, which is why row changes elsewhere lock
      // on the class type.
      return (DataTable)seznamTabulek[jmenoTabulky];
    }
    private static void insertIntoADMZurnal(String udalost, String parametry, String poznamka)
    {

      CYVETODataProviderParameters filter = new CYVETODataProviderParameters();
      filter.Add("udalost", udalost);
      filter.Add("parametry", parametry);
      filter.Add("poznamka", poznamka);

      CYVETODataProviderServerOnly DPassemblyData = new CYVETODataProviderServerOnly(true);
      CYVETODataProviderRequestParams requestParams = new CYVETODataProviderRequestParams();
      requestParams.CommandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Procedure;
      requestParams.ObjectName = "adm_zurnal_insert";
      requestParams.Parameters = filter;

      // Writes one journal record through the adm_zurnal_insert procedure, with the event name,
      // parameters and note as arguments.
      DPassemblyData.ExecuteNonQuery(requestParams);
    }
  }

  /// <summary>
  /// Serializable, so GetDeletedUser's result can be passed across the remoting boundary by value.
  /// </summary>
  [Serializable]
  public class DeletedUserInfo
  {
    public string UserName { get; set; }
    public string Login { get; set; }
    /// <summary>
    /// Filled from the deleted row's lastActivity column.
    /// </summary>
    public DateTime LogoutTime { get; set; }
  }

}
