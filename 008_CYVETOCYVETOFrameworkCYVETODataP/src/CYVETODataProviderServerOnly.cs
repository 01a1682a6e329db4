/*
 * Picks a data provider anew for each call and passes load, save, delete, general, transaction,
 * process-kill and login requests to it. The static dejProvider asks the cache singleton for the
 * state-server provider when that is requested. Otherwise it uses the server and database that
 * LoginSave registered for the session, falling back to the non-logged-user settings or to the
 * default connection. Every request built by pozadavek carries the session id, or DBNull when
 * there is no session. LoginSave has to run before session-bound calls can reach the right
 * database, and LoginDelete unregisters the session after deleting its login record.
 */
using System;
using System.Collections.Generic;
using System.Data;

using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

namespace CYVETO.CYVETOFramework.CYVETODataProviders
{
    /// <summary>
    /// Serverova cast datove vrstvy: nacte, ulozi a smaze DataSet objektu, preda obecne pozadavky
    /// a ridi transakce a prihlaseni. Databazi (a tedy provider z CYVETODataProviderServerOnlyCache)
    /// urcuje session: jeji server a databaze se ulozi pri prihlaseni (LoginSave).
    /// </summary>
    public class CYVETODataProviderServerOnly
    {
        #region Promenne
        /// <summary>
        /// Null for the no-session constructor until LoginSave assigns the new session id.
        /// </summary>
        private DBGuid sessionId;
        private bool checkRights;
        /// <summary>
        /// Only the bool-only constructor sets this; the session constructors leave it false, so
        /// their calls reach the state server only when the session's own info says so.
        /// </summary>
        private bool connectToStateServer;
        #endregion

        #region Konstruktory
        public CYVETODataProviderServerOnly(DBGuid sessionId)
            : this(sessionId, true)
        {
        }

        public CYVETODataProviderServerOnly(DBGuid sessionId, bool checkRights)
        {
            this.sessionId = sessionId;
            this.checkRights = checkRights;
        }

        /// <summary>
        /// Bez session (prihlaseni, ukonceni procesu); connectToStateServer = pripojeni stavoveho serveru.
        /// </summary>
        public CYVETODataProviderServerOnly(bool connectToStateServer)
        {
            this.sessionId = DBGuid.Null;
            this.connectToStateServer = connectToStateServer;
        }
        #endregion

        public DBGuid SessionId
        {
            get { return sessionId; }
        }

        public bool CheckRights
        {
            get { return checkRights; }
        }

        #region Session
        /// <summary>
        /// Server a databaze session; null pro neznamou session.
        /// </summary>
        public static SessionConnectPublicInfo GetSessionConnectInfo(Guid sessionId)
        {
            SessionConnectInfoContainer info = GetSessionConnectDetailInfo(sessionId);
            return info == null ? null : info.SessionConnectInfoObject;
        }

        public static SessionConnectInfoContainer GetSessionConnectDetailInfo(Guid sessionId)
        {
            return CYVETODataProviderServerOnlyCache.Instance.GetSessionConnectInfoFromCollection(sessionId);
        }

        public static bool DisposeItExistsCYVETODataProviderInTransactionInCollectionAndThrowException(DBGuid sessionId)
        {
            return CYVETODataProviderServerOnlyCache.Instance.DisposeItExistsCYVETODataProviderInTransactionInCollectionAndThrowException(sessionId);
        }

        /// <summary>
        /// Provider pro session: podle jejiho serveru a databaze; session, ktera se neprihlasila v tomto
        /// procesu, pouzije nastaveni pro neprihlasene uzivatele, jinak prvni pripojeni z CYVETODb.config.xml.
        /// </summary>
        private static ISSWDataProvider dejProvider(DBGuid sId, bool stateServer)
        {
            CYVETODataProviderServerOnlyCache cache = CYVETODataProviderServerOnlyCache.Instance;
            // The caller's state-server flag is checked first and takes precedence over any
            // session info.
            if (stateServer)
                return cache.GetCYVETODataProvider(null, null, sId, true);

            // A Null session skips the lookup and takes the same path as a session that LoginSave
            // never registered.
            SessionConnectPublicInfo info = sId.IsNull ? null : GetSessionConnectInfo(sId.ToGuid());
            if (info == null)
            {
                // Example: with no registered session and non-logged-user settings configured, the
                // provider comes from those settings; without them, it comes from the default
                // connection's server and database name.
                if (cache.DefinedCYVETODataProvidersConnectionParamsCollection.GetNonLoggedUsersSettings() != null)
                    return cache.GetCYVETODataProvider(null, null, sId, false, true);
                CYVETODataProviderConnectionParams def = cache.DefinedCYVETODataProvidersConnectionParamsCollection.GetDefault();
                return cache.GetCYVETODataProvider(def.DBServerName, def.DBName, sId);
            }
            // A registered session can itself be marked for the state server or for the
            // non-logged-user settings; its stored server and database are used only when neither
            // flag is set.
            if (info.StateServer)
                return cache.GetCYVETODataProvider(null, null, sId, true);
            if (info.UseSettingsForNonLoggedUsers)
                return cache.GetCYVETODataProvider(null, null, sId, false, true);
            return cache.GetCYVETODataProvider(info.DBServerName, info.DBName, sId);
        }

        private ISSWDataProvider dejProvider()
        {
            return dejProvider(sessionId, connectToStateServer);
        }
        #endregion

        #region Obecne pozadavky
        public CYVETODataProviderReturnValue GetData(CYVETODataProviderRequestParams parameters)
        {
            return dejProvider().GetData(parameters);
        }

        public CYVETODataProviderReturnValue GetRowsCount(CYVETODataProviderRequestParams parameters)
        {
            return dejProvider().GetRowsCount(parameters);
        }

        public void ExecuteNonQuery(CYVETODataProviderRequestParams parameters)
        {
            dejProvider().ExecuteNonQuery(parameters);
        }

        /// <summary>
        /// Ukonci bezici prikazy session parameters.SessionId (nebo vsech session).
        /// </summary>
        public bool KillProcess(CYVETODataProviderKillProcessParams parameters)
        {
            // The provider is chosen from the session named in the parameters, not this instance's
            // session, so one instance can reach another session's database.
            return dejProvider(parameters.SessionId, connectToStateServer).KillProcess(parameters);
        }
        #endregion

        #region Load, Save, Delete
        private CYVETODataProviderRequestParams pozadavek(string objectName, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum commandType, string className, string methodName)
        {
            CYVETODataProviderRequestParams request = new CYVETODataProviderRequestParams();
            request.ObjectName = objectName;
            request.CommandType = commandType;
            request.ClassName = className;
            request.BaseMethodName = methodName;
            // The sessionid parameter is always present; without a session it holds DBNull.
            request.SetParam("sessionid", sessionId.IsNull ? (object)DBNull.Value : sessionId.ToGuid());
            return request;
        }

        /// <summary>
        /// Nacte objekt prikazem dsp_&lt;objectName&gt;_select s @id (nebo @uid, kdyz id neni Guid); s id, ktere
        /// zadny zaznam nema, vrati jen strukturu tabulky.
        /// </summary>
        public DataSetMain LoadDataSet(string objectName, DBGuid id, string className, string uid, string where, CYVETODataProviderRequestAdditionalParams additionalParams)
        {
            CYVETODataProviderRequestParams request = pozadavek(objectName, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Select, className, "LoadDataSet");
            // The additional parameters are set first and id, uid and where after them, so those
            // three keep the values computed here if SetParam replaces earlier entries.
            if (additionalParams != null)
                foreach (KeyValuePair<string, object> kp in additionalParams) request.SetParam(kp.Key, kp.Value);
            // A Null id is sent as DBNull; uid and where are added only when they are not empty.
            request.SetParam("id", id.IsNull ? (object)DBNull.Value : id.ToString());
            if (!string.IsNullOrEmpty(uid))
                request.SetParam("uid", uid);
            if (!string.IsNullOrEmpty(where))
                request.SetParam("where", where);
            return dejProvider().GetData(request).ResultDataset;
        }

        /// <summary>
        /// Ulozi radky tabulky tableName (jinak prvni tabulky): pridane prikazem dsp_&lt;objectName&gt;_insert
        /// (prazdne id dostane novy Guid), zmenene dsp_&lt;objectName&gt;_update, smazane dsp_&lt;objectName&gt;_delete.
        /// Sloupce ReadOnly se neukladaji. S vlastniTransakce = true probehne vse v jedne transakci.
        /// </summary>
        public void SaveDataSet(string objectName, ref DataSetMain dataSet, string className, string tableName, bool vlastniTransakce)
        {
            // Without tableName only the first table is saved, and any other tables in the DataSet
            // are ignored.
            DataTable table = string.IsNullOrEmpty(tableName) ? dataSet.Tables[0] : dataSet.Tables[tableName];
            // Jeden provider pro celou transakci i bez session (ta jinak provider v transakci neuklada).
            ISSWDataProvider provider = dejProvider();
            // When vlastniTransakce is false no transaction is begun here, so each statement
            // stands alone unless the caller opened one on the same provider.
            if (vlastniTransakce)
                provider.BeginTransaction(new CYVETODataProviderTranParams());
            try
            {
                bool maId = table.Columns.Contains("id");
                // These states select inserted, changed and deleted rows and skip unchanged ones;
                // the loop runs over a copied list, so assigning ids inside it does not affect the
                // iteration.
                foreach (DataRow dr in new List<DataRow>(table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted)))
                {
                    CYVETODataProviderRequestParams request;
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        request = pozadavek(objectName, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Delete, className, "SaveDataSet");
                        // A deleted row's current values cannot be read, so the id comes from its
                        // Original version.
                        request.SetParam("id", dr["id", DataRowVersion.Original].ToString());
                    }
                    else
                    {
                        // Example: an added row whose id is DBNull or empty text gets a new Guid,
                        // stored as a Guid in a Guid-typed column and as its string in any other;
                        // existing ids are kept.
                        if (dr.RowState == DataRowState.Added && maId && (dr["id"] == DBNull.Value || dr["id"].ToString() == ""))
                            dr["id"] = table.Columns["id"].DataType == typeof(Guid) ? (object)Guid.NewGuid() : Guid.NewGuid().ToString();
                        request = pozadavek(objectName, dr.RowState == DataRowState.Added
                            ? CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Insert
                            : CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Update, className, "SaveDataSet");
                        foreach (DataColumn dc in table.Columns)
                        {
                            // ReadOnly columns are left out, except id, which is always sent with
                            // every insert and update.
                            if (dc.ReadOnly && dc.ColumnName != "id") continue;
                            request.SetParam(dc.ColumnName, dr[dc]);
                        }
                    }
                    // This method does not call AcceptChanges, so the rows still show their
                    // changed states when it returns.
                    provider.ExecuteNonQuery(request);
                }
                if (vlastniTransakce)
                    provider.CommitTransaction();
            }
            catch
            {
                // Rollback happens only for a transaction begun here; the bare throw rethrows the
                // original exception with its stack trace in either case.
                if (vlastniTransakce)
                    provider.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Smaze zaznam prikazem dsp_&lt;objectName&gt;_delete (@id, jinak @uid).
        /// </summary>
        public void Delete(string objectName, DBGuid id, string className, string uid)
        {
            CYVETODataProviderRequestParams request = pozadavek(objectName, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Delete, className, "Delete");
            // With a Null id the uid text is also sent as @id, and uid is added as its own
            // parameter when it is not empty.
            request.SetParam("id", id.IsNull ? (object)uid : id.ToString());
            if (!string.IsNullOrEmpty(uid))
                request.SetParam("uid", uid);
            dejProvider().ExecuteNonQuery(request);
        }
        #endregion

        #region Transakce
        public void BeginTransaction(CYVETODataProviderTranParams parameters, string className)
        {
            // Begin, commit and rollback each resolve the provider again through dejProvider, so
            // they reach the same transaction only if that lookup returns the same provider for
            // this session every time.
            dejProvider().BeginTransaction(parameters);
        }

        public void CommitTransaction(string className)
        {
            dejProvider().CommitTransaction();
        }

        public void RollbackTransaction(string className)
        {
            dejProvider().RollbackTransaction();
        }
        #endregion

        #region Login
        private static ISSWDataProvider dejProviderProLogin(string dbServerName, string dbName)
        {
            // Login calls use the given server and database with no session, bypassing the session
            // lookup in dejProvider.
            return CYVETODataProviderServerOnlyCache.Instance.GetCYVETODataProvider(dbServerName, dbName, DBGuid.Null);
        }

        /// <summary>
        /// Prazdna tabulka prihlaseni (cLogin) databaze dbName na dbServerName.
        /// </summary>
        public DataSetMain LoginLoadSchema(string dbServerName, string dbName)
        {
            CYVETODataProviderRequestParams request = pozadavek("cLogin", CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Select, "cLogin", "LoginLoadSchema");
            // A freshly generated id matches no record, so the select returns only the table
            // structure.
            request.SetParam("id", Guid.NewGuid().ToString());
            return dejProviderProLogin(dbServerName, dbName).GetData(request).ResultDataset;
        }

        /// <summary>
        /// Prihlasi: prikaz dsp_cLogin_insert overi login a hash hesla a vrati id nove session, ktere se
        /// zapise do radku i do SessionId; session si pamatuje server a databazi.
        /// </summary>
        public void LoginSave(string dbServerName, string dbName, ref DataSetMain dataSet)
        {
            DataRow dr = dataSet.Tables[0].Rows[0];
            CYVETODataProviderRequestParams request = pozadavek("cLogin", CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Insert, "cLogin", "LoginSave");
            foreach (DataColumn dc in dataSet.Tables[0].Columns)
            {
                // The id column is skipped because the session id comes back from the insert, in
                // the first column of the first row.
                if (dc.ColumnName == "id") continue;
                request.SetParam(dc.ColumnName, dr[dc]);
            }
            DataSetMain vysledek = dejProviderProLogin(dbServerName, dbName).GetData(request).ResultDataset;
            // An empty reply, a missing table or a missing row counts as a failed login and throws
            // before the row or sessionId changes.
            if (vysledek == null || vysledek.Tables.Count == 0 || vysledek.Tables[0].Rows.Count == 0)
                throw new Exception("Přihlášení se nezdařilo.");
            string id = vysledek.Tables[0].Rows[0][0].ToString();
            if (dataSet.Tables[0].Columns.Contains("id"))
                dr["id"] = dataSet.Tables[0].Columns["id"].DataType == typeof(Guid) ? (object)new Guid(id) : id;
            sessionId = id;
            // This registration is what lets later dejProvider calls for this session reach the
            // same server and database.
            CYVETODataProviderServerOnlyCache.Instance.AddSessionConnectInfoToCollection(new SessionConnectPublicInfo(dbServerName, dbName), sessionId.ToGuid());
        }

        /// <summary>
        /// Odhlasi session: smaze jeji zaznam prihlaseni a zapomene jeji pripojeni.
        /// </summary>
        public void LoginDelete()
        {
            CYVETODataProviderRequestParams request = pozadavek("cLogin", CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Delete, "cLogin", "LoginDelete");
            request.SetParam("id", sessionId.ToString());
            // The login record is deleted through the session's own provider before its connect
            // info is removed; in the reverse order, dejProvider would fall back to the
            // non-logged-user or default connection.
            dejProvider().ExecuteNonQuery(request);
            CYVETODataProviderServerOnlyCache.Instance.RemoveSessionConnectInfoFromCollection(sessionId.ToGuid());
        }
        #endregion
    }
}
