/*
 * Keeps the register of logged-in sessions in a shared state-server table keyed by session id,
 * plus an in-memory dictionary of per-session transaction timing. Initialize must run first: it
 * creates the table, installs the state-server object and starts a three-minute timer. Each timer
 * tick calls deleteInactiveUsers, which marks rows active or inactive by idle time and fully
 * removes long-idle inactive sessions through AkcePriDeleteKillUser. NewUser adds a row,
 * UpdateUser refreshes lastActivity as a heartbeat, and KillUser forces an immediate removal.
 * Changes to the session table take a lock on the type object, while the transaction dictionary is
 * locked on itself.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Timers;
    using System.Xml;
    using System.Threading;

    using CYVETO;
    using CYVETO.Prizpusobeni;
    using CYVETO.Sys;

    /// <summary>
    /// Static-only registry of active sessions. Every operation on the session table goes through
    /// CYVETO.Sys.StateServer by table name rather than through a table held in this class, so the
    /// state server holds the shared state between callers and timer ticks.
    /// </summary>
    public sealed class cActiveUsersStack
    {
        /// <summary>
        /// Name of the state-server table holding one row per session. The columns read or written
        /// here are id, login, lastLogin, lastActivity, lastVersion, active, dbName, dbServerName,
        /// cUzivatel_id, zamestnanec, stredisko, nazevStrediska, domain, computer and username.
        /// </summary>
        public const string JmenoStateTabulky = "stsAktivniUzivatel";
        public const string StateServer_userTransactions_tableName = "stsUserTransactions";
        public const string StateServer_userTransactions_columnName = "userTransactions";

        /// <summary>
        /// Passes the whole session table through from the state server. The internal loops
        /// (synchronize, deleteInactiveUsers) read it the same way, but they write changes back
        /// with SetValue or DeleteDataRow, never into the returned table.
        /// </summary>
        public static DataTable GetActiveUsers()
        {
            DataTable copy = CYVETO.Sys.StateServer.GetDataTableCopy(JmenoStateTabulky);
            return copy;
        }

        /// <summary>
        /// Looks up one session row by converting the DBGuid to a Guid. Callers in this class test
        /// the result against null before reading columns.
        /// </summary>
        public static DataRow GetActiveUserRow(DBGuid sId)
        {
            return CYVETO.Sys.StateServer.GetDataRow(JmenoStateTabulky, sId.ToGuid());
        }

        /// <summary>
        /// Takes the session's transaction entry out of the dictionary and stores its longest
        /// transaction only if that transaction ran for more than 30 seconds. The entry is removed
        /// whether or not anything is saved. If SetUserTransactionsInfo was never called the
        /// dictionary is null and nothing happens. AkcePriDeleteKillUser calls this as the first
        /// cleanup step when a session ends.
        /// </summary>
        public static void RemoveAndSaveUserTransactionsInfo(Guid sessionId)
        {
            // This check runs without the lock and is a quick exit. It is repeated inside the lock
            // because another thread may remove the same key between the two checks.
            if (dicUserTransactionsInfo != null && dicUserTransactionsInfo.ContainsKey(sessionId))
            {
                CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair userTransactions = null;
                lock (dicUserTransactionsInfo)
                {
                    if (dicUserTransactionsInfo != null && dicUserTransactionsInfo.ContainsKey(sessionId))
                    {
                        userTransactions =
                            dicUserTransactionsInfo[sessionId];
                        // The entry is taken out while the lock is held. The slower duration
                        // check, XML serialization and save that follow run after the lock is
                        // released, so other sessions' dictionary access is not held up by them.
                        dicUserTransactionsInfo.Remove(sessionId);
                    }
                }
                if (userTransactions != null)
                {
                    CYVETODataProviders.Utils.CYVETOTransactionInfo ti;
                    // Only the longest transaction of the pair is considered. The last transaction
                    // is dropped along with the entry.
                    ti = userTransactions.LongestTransaction;
                    // The start time is TransactionStart, falling back to TransactionInit when
                    // TransactionStart is null. The end time is TransactionEnd, or the current
                    // time when the transaction has not finished. Example: start 10:00:00 with no
                    // end and a current time of 10:00:45 gives 45 s, which is saved. Start
                    // 10:00:00 with end 10:00:20 gives 20 s, which is discarded.
                    if (
                        (ti.TransactionStart == null ? ti.TransactionInit : ti.TransactionStart.GetValueOrDefault()).HasValue
                        &&

                        (
                            (ti.TransactionEnd == null ? DateTime.Now : ti.TransactionEnd.GetValueOrDefault())
                            -
                            (ti.TransactionStart == null ? ti.TransactionInit : ti.TransactionStart.GetValueOrDefault()).Value
                        ).TotalSeconds > 30
                    )
                    {
                        cUserTransactions userTransaction = new cUserTransactions(sessionId);

                        // CallsCount holds the number of recorded class/method calls. The value -1
                        // marks a null or empty list, so it can be told apart from a real count.
                        if (ti.ListOfClassesAndMethods != null && ti.ListOfClassesAndMethods.Count > 0)
                        {
                            userTransaction.CallsCount = ti.ListOfClassesAndMethods.Count;
                        }
                        else
                        {
                            userTransaction.CallsCount = -1;
                        }

                        if (
                            (ti.TransactionStart == null ? ti.TransactionInit : ti.TransactionStart.GetValueOrDefault()).
                                HasValue
                            )
                        {
                            // The duration is computed again in seconds as a decimal. For an
                            // unfinished transaction DateTime.Now is read anew here, so the stored
                            // value can be slightly larger than the one tested above.
                            userTransaction.Duration =
                                Convert.ToDecimal(
                                    ((ti.TransactionEnd == null ? DateTime.Now : ti.TransactionEnd.GetValueOrDefault()) -
                                    (ti.TransactionStart == null ? ti.TransactionInit : ti.TransactionStart.GetValueOrDefault())
                                        .
                                        Value)
                                        .TotalSeconds);
                        }
                        else
                        {
                            userTransaction.Duration = -1;
                        }

                        // Saved is the transaction end, or the current time for an unfinished
                        // transaction. This matches the end point used for Duration.
                        userTransaction.Saved = ti.TransactionEnd == null ? DateTime.Now : ti.TransactionEnd.GetValueOrDefault();

                        // The login name is looked up from ServerSession at save time. This step
                        // comes before the session's ServerSession data is deleted later in the
                        // cleanup.
                        userTransaction.LoginName =
                            ServerSession.GetUserLoginName(sessionId);
                        // The complete longest-transaction object is kept as XML, so call details
                        // beyond CallsCount and Duration are preserved.
                        userTransaction.UserTransaction =
                            CYVETOXmlSerializer
                                .Serialize
                                <CYVETODataProviders.Utils.CYVETOTransactionInfo>(ti);

                        userTransaction.ServerSave(
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Registers or replaces the transaction pair for a session. The indexer overwrites any
        /// earlier pair for the same id. The first call creates the dictionary, and until then the
        /// other methods treat the null dictionary as having no entries.
        /// </summary>
        public static void SetUserTransactionsInfo(Guid sessionId, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair userTransactions)
        {
            if (dicUserTransactionsInfo == null)
            {
                dicUserTransactionsInfo = new Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair>();
            }

            lock (dicUserTransactionsInfo)
            {
                dicUserTransactionsInfo[sessionId] = userTransactions;
            }
        }

        //Pokud sessionId == Guid.Empty, vraci kopie vsech pridanych
        public static Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair>
            GetUserTransactions(DBGuid sessionId)
        {
            // The result stays null, not an empty dictionary, in three cases: the dictionary does
            // not exist, it is empty, or the requested session is not in it. Callers must test for
            // null.
            Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair> userTransactions = null;

            // A null DBGuid selects all sessions. Any other value selects only that one session.
            if (sessionId.IsNull)
            {
                if (dicUserTransactionsInfo != null
                    && dicUserTransactionsInfo.Count > 0)
                {
                    lock (dicUserTransactionsInfo)
                    {
                        if (dicUserTransactionsInfo != null
                            && dicUserTransactionsInfo.Count > 0)
                        {
                            // Each pair is cloned while the lock is held, so the caller gets a
                            // snapshot that later SetUserTransactionsInfo calls do not change.
                            userTransactions = new Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair>();

                            foreach (KeyValuePair<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair> ti in dicUserTransactionsInfo)
                            {
                                userTransactions.Add(ti.Key, ti.Value.Clone());
                            }
                        }
                    }
                }
            }
            else
            {
                if (dicUserTransactionsInfo != null
                    && dicUserTransactionsInfo.ContainsKey(sessionId.ToGuid()))
                {
                    lock (dicUserTransactionsInfo)
                    {
                        if (dicUserTransactionsInfo != null
                            && dicUserTransactionsInfo.ContainsKey(sessionId.ToGuid()))
                        {
                            userTransactions = new Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair>();

                            // Single-session form: the returned dictionary holds exactly one
                            // cloned entry under the requested id.
                            userTransactions.Add(sessionId.ToGuid(), dicUserTransactionsInfo[sessionId.ToGuid()].Clone());
                        }
                    }
                }
            }

            return userTransactions;
        }

        /// <summary>
        /// Returns a table with the session table's columns and zero or one row. Clone on the copy
        /// gives the schema without data, and ImportRow adds the matching row if there is one. A
        /// malformed sessionid makes the Guid constructor throw, and that exception goes to the
        /// caller.
        /// </summary>
        public static DataTable GetActiveUser(string sessionid)
        {
            DataRow dr = null;
            DataTable tbl = CYVETO.Sys.StateServer.GetDataTableCopy(JmenoStateTabulky).Clone();
            Guid uid = new Guid(sessionid);
            dr = GetActiveUserRow(uid);
            if (dr != null)
            {
                tbl.ImportRow(dr);
            }

            return tbl;
        }

        /// <summary>
        /// Sweep timer. Initialize attaches synchronize_timer and sets a 180000 ms interval (3
        /// minutes). It does not run until Initialize is called.
        /// </summary>
        private static System.Timers.Timer syncTimer = new System.Timers.Timer();
        /// <summary>
        /// Cleared by the first NewUser call, so avStartUp runs for only one session over the
        /// process lifetime.
        /// </summary>
        private static bool init = true;
        /// <summary>
        /// Checked on each timer tick before the sweep. This class never assigns it, so every tick
        /// runs deleteInactiveUsers.
        /// </summary>
        private static bool kill = true;

        /// <summary>
        /// Per-session transaction timing keyed by session id. SetUserTransactionsInfo creates it
        /// lazily. Readers lock on the instance itself, not on the type lock used for the session
        /// table.
        /// </summary>
        private static Dictionary<Guid, CYVETODataProviders.Utils.CYVETOTransactionInfo_LastLongestPair> dicUserTransactionsInfo = null;

        /// <summary>
        /// Set inside the lock before any initialization work starts, so the body of Initialize
        /// runs at most once even if it throws.
        /// </summary>
        private static bool probehlaInicializaceBezSessionID_begin = false;
        /// <summary>
        /// Set in the finally block, so later Initialize calls skip the lock entirely. Because it
        /// is set even after a failure, a failed initialization is never retried.
        /// </summary>
        private static bool probehlaInicializaceBezSessionID_finally = false;

        /// <summary>
        /// Timer callback. It sweeps idle sessions and then runs synchronize. Every exception is
        /// caught here so nothing escapes the timer thread. The outer handlers also cover a failure
        /// inside the inner logging call itself.
        /// </summary>
        private static void synchronize_timer(object source, ElapsedEventArgs e)
        {
            try
            {
                try
                {
                    if (kill)
                    {
                        deleteInactiveUsers();
                    }
                    
                    synchronize();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    CYVETO.Sys.SharedFramework.ResetAbort();
                }
                catch (Exception ex)
                {
                    // Newlines in the exception text are replaced with "|" so each trace entry
                    // stays on one line.
                    CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(Environment.NewLine, "|") + "-" + ex.Message.Replace(Environment.NewLine, "|"), "OneObject.cs", AvTrace.TraceType.Error, "c0a452b2-e9d7-4efc-9870-dcf11a1749e5");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            catch (Exception w)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(w);
            }
        }

        /// <summary>
        /// Collects one entry for each distinct database server + database name found among active
        /// sessions. id_listDB keeps the first session id seen for each key, at the same index as
        /// its key in iahListDB. The key joins the two names with no separator, e.g. "SRV1" + "DB"
        /// gives "SRV1DB".
        /// </summary>
        private static void synchronize()
        {

            // je treba ziskat seznam DB, ke kterym je treba se pripojit
            ArrayList iahListDB = new ArrayList();
            ArrayList id_listDB = new ArrayList();

            int i = 0;
            DataTable tbl = CYVETO.Sys.StateServer.GetDataTableCopy(cActiveUsersStack.JmenoStateTabulky);
            for (i = 0; i < tbl.Rows.Count; i++)
            {
                string id_ = tbl.Rows[i]["id"].ToString();
                string iah_ = tbl.Rows[i]["dbServerName"].ToString() + tbl.Rows[i]["dbName"].ToString();
                // pridat do seznamu
                if (!iahListDB.Contains(iah_))
                {
                    iahListDB.Add(iah_);
                    id_listDB.Add(id_);
                }
            }
        }

        /// <summary>
        /// Builds the performance-counter instance name. If server.config exists in the application
        /// folder and its first servisConfiguration element has a name attribute, that value is
        /// used. Otherwise the current short time string is used, so two starts in different
        /// minutes get different names. XML load errors go to the caller.
        /// </summary>
        public static string UdelejNazevProInstanciPerformanceCounteru()
        {
            string sString = DateTime.Now.ToShortTimeString();
            if (File.Exists(Enviroment.GetAppPath() + "\\server.config"))
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.Load(Enviroment.GetAppPath() + "\\server.config");
                if (xmlDoc.GetElementsByTagName("servisConfiguration").Count > 0)
                {
                    XmlNodeList nl = xmlDoc.GetElementsByTagName("servisConfiguration");
                    if (nl[0].Attributes["name"] != null)
                    {
                        sString = nl[0].Attributes["name"].Value;
                    }
                }
            }

            return sString;
        }

        /// <summary>
        /// Registers the server counter category under the instance name. Any failure, including a
        /// bad server.config, is written to the error log and not rethrown, so counter setup never
        /// blocks startup.
        /// </summary>
        private static void nahodCitace()
        {
            try
            {
                string nazevInstance = UdelejNazevProInstanciPerformanceCounteru();
                AvPerformanceCounterCategory.InicializujKategoriiServerovychCitacu(nazevInstance);
            }
            catch (Exception ex)
            {
                CYVETOError.ErrorLog(ex, null, DateTime.Now, "OneObject", "", "NewUser", ex.GetType().ToString(), ex.Message, (DBInt)(string)null, "-", "-", (DBGuid)"", (DBString)"-", "-");
            }
        }

        /// <summary>
        /// One-time server setup. It uses double-checked flags: the finally flag lets later callers
        /// skip the lock, and the begin flag inside the lock stops a second run. It takes the same
        /// type lock as NewUser, DeleteUser, UpdateUser and the sweep, so those calls wait until
        /// setup finishes. The order of steps is: create the table, install the state-server
        /// object, start the timer, initialize counters, and optionally start timed templates.
        /// </summary>
        public static void Initialize()
        {
            if (!probehlaInicializaceBezSessionID_finally)
            {
                lock (typeof(cActiveUsersStack))
                {
                    if (!probehlaInicializaceBezSessionID_begin)
                    {
                        probehlaInicializaceBezSessionID_begin = true;
                        try
                        {
                            // An exception here is not caught locally. It leaves Initialize, but
                            // the finally flag is still set, so neither the timer nor the counters
                            // are ever started.
                            CYVETO.Sys.StateServer.InitializeTable(JmenoStateTabulky);
                            try
                            {
                                // Diagnostic lines go to odhlasovani.txt only when
                                // LogujOdhlasovani is on. Each write is wrapped in an empty catch
                                // so a logging failure cannot interrupt initialization.
                                if (Enviroment.LogujOdhlasovani)
                                {
                                    File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                       string.Format(
                                                           "CYVETO.CYVETOFramework.cActiveUsersStack.Initialize now: {0} | UserName: {1}\r\n",
                                                           DateTime.Now, Environment.UserName));
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                try
                                {
                                    if (Enviroment.LogujOdhlasovani)
                                    {
                                        File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                           string.Format(
                                                               "CYVETO.CYVETOFramework.cActiveUsersStack.Initialize BEGIN: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4}\r\n",
                                                               DateTime.Now, CYVETOAplication.Instance == null,
                                                               CYVETOAplication.Instance.StateServerObjekt == null,
                                                               CYVETOAplication.Instance.StateServerNastaven, Environment.UserName));
                                    }
                                }
                                catch
                                {
                                }

                                // A failure while installing the state-server object is logged in
                                // the catch below and initialization continues with the timer.
                                CYVETOAplication.Instance.SetStateServerObject(new CYVETO.Sys.StateServer());

                                try
                                {
                                    if (Enviroment.LogujOdhlasovani)
                                    {
                                        File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                           string.Format(
                                                               "CYVETO.CYVETOFramework.cActiveUsersStack.Initialize END: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4}\r\n",
                                                               DateTime.Now, CYVETOAplication.Instance == null,
                                                               CYVETOAplication.Instance.StateServerObjekt == null,
                                                               CYVETOAplication.Instance.StateServerNastaven, Environment.UserName));
                                    }
                                }
                                catch
                                {
                                }
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    if (Enviroment.LogujOdhlasovani)
                                    {
                                        File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                           string.Format(
                                                               "CYVETO.CYVETOFramework.cActiveUsersStack.Initialize ERROR: SetStateServerObject now: {0} | CYVETO.Prizpusobeni.CYVETOAplication.Instance == null: {1} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerObjekt == null: {2} | CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven: {3} | UserName: {4} | ex.Message: {5}\r\n",
                                                               DateTime.Now, CYVETOAplication.Instance == null,
                                                               CYVETOAplication.Instance.StateServerObjekt == null,
                                                               CYVETOAplication.Instance.StateServerNastaven, Environment.UserName,
                                                               ex.Message));
                                    }
                                }
                                catch
                                {
                                }

                                CYVETOError.ZalogujExceptionANikdyNespadni(ex);
                            }

                            // The handler is attached only here, and this code runs once, so each
                            // tick calls synchronize_timer exactly once.
                            syncTimer.Elapsed += new ElapsedEventHandler(synchronize_timer);
                            syncTimer.Interval = 180000;
                            syncTimer.Enabled = true;
                            syncTimer.Start();

                            try
                            {
                                // Counter setup errors are logged and do not stop the optional
                                // template initialization that follows.
                                nahodCitace();
                            }
                            catch (Exception ex)
                            {
                                CYVETOError.ZalogujExceptionANikdyNespadni(ex);
                            }

                            // Timed templates are initialized only when the
                            // AvTrace.CasovaneSablony switch is set.
                            if (CYVETO.Sys.AvTrace.CasovaneSablony)
                            {
                                CasovanaSablona.Inicializuj();
                            }
                        }
                        finally
                        {
                            probehlaInicializaceBezSessionID_finally = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs avStartUp once, for the first session that reaches it. It is reached only from
        /// NewUser, which already holds the type lock, so the init check and reset are not raced.
        /// </summary>
        private static void initialize(string sessionid)
        {
            if (init)
            {
                init = false;
                avStartUp(sessionid);
            }
        }

        private static void avStartUp(DBGuid sessionid)
        {
        }

        /// <summary>
        /// Registers a session in the shared table. A null sessionid is ignored silently. If the
        /// row obtained for this id already has an id value, the session is treated as already
        /// registered and nothing changes, which also avoids a second counter increment. Any
        /// failure is written to the error log and rethrown as OnlyErrorLogException, whose message
        /// starts with the step text in krok.
        /// </summary>
        public static void NewUser(string sessionid, string login, string userid, string zamestnanec, string stredisko, string nazevStrediska, string domain, string computer, string username)
        {
            lock (typeof(cActiveUsersStack))
            {
                string krok = "Nikde";
                try
                {
                    if (sessionid == null)
                    {
                        return;
                    }

                    initialize(sessionid);

                    DataRow dr = CYVETO.Sys.StateServer.GetDataRow(JmenoStateTabulky, sessionid, true);
                    // A DBNull id means the row is new and has not been filled yet.
                    if (dr["id"] != DBNull.Value)
                    {
                        return;
                    }

                    // new Guid throws for a malformed id. That exception goes through the catch
                    // below and is rethrown.
                    dr["id"] = new Guid(sessionid);
                    dr["login"] = login;
                    dr["lastLogin"] = DateTime.Now;
                    dr["lastActivity"] = DateTime.Now;
                    // A new session starts as active with version 1. The sweep recomputes active
                    // later from lastActivity.
                    dr["lastVersion"] = 1;
                    dr["active"] = 1;

                    // The session's database name and server name are stored in dbName and
                    // dbServerName, which synchronize groups on.
                    CYVETODataProviders.Utils.SessionConnectPublicInfo connectInfo =
                        CYVETODataProviders.CYVETODataProviderServerOnly.GetSessionConnectInfo(new Guid(sessionid));
                    dr["dbName"] = connectInfo.DBName;
                    dr["dbServerName"] = connectInfo.DBServerName;
                    dr["cUzivatel_id"] = userid;
                    dr["zamestnanec"] = zamestnanec;
                    dr["stredisko"] = stredisko;
                    dr["nazevStrediska"] = nazevStrediska;
                    dr["domain"] = domain;
                    dr["computer"] = computer;
                    dr["username"] = username;

                    // The filled row is written back to the state server here. Until then the
                    // changes exist only in the row object.
                    CYVETO.Sys.StateServer.InsertUpdateDataRow(JmenoStateTabulky, dr);

                    if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
                    {
                        AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Increment();
                    }

                    // krok keeps "Nikde" for failures before this point. After this assignment, an
                    // error message carries this label instead, so the message shows whether the
                    // failure happened during the employee log call.
                    krok = "ConnectionStack.AddUserCommandMaxInfo(sessionid)";
                    cZamestnanecLogSingl.PrihodZamestnanceDoLogu((DBGuid)sessionid, domain, computer);
                }
                catch (Exception ex)
                {
                    CYVETOError.ErrorLog(ex, null, DateTime.Now, "OneObject", "", "NewUser", ex.GetType().ToString(), ex.Message, (DBInt)(string)null, "-", "-", (DBGuid)sessionid, (DBString)"-", "-");
                    throw new CYVETO.CYVETOFramework.Exceptions.OnlyErrorLogException(krok + " - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Copies user details into the ref arguments. It returns true even when no row exists, and
        /// in that case the ref values are left as the caller passed them. It returns false only on
        /// an exception, such as a sessionid that is not a valid Guid.
        /// </summary>
        public static bool GetUserInfo(string sessionid, ref string login, ref string username, ref string zamestnanec, ref string computer, ref string domain)
        {
            try
            {
                Guid uid = new Guid(sessionid);
                DataRow dr = CYVETO.Sys.StateServer.GetDataRow(JmenoStateTabulky, uid);
                if (dr != null)
                {
                    username = dr["username"].ToString();
                    computer = dr["computer"].ToString();
                    zamestnanec = dr["zamestnanec"].ToString();
                    login = dr["login"].ToString();
                    domain = dr["domain"].ToString();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Has three possible results: the stored login, "Nezjištěno" when there is no row for the
        /// session, or null when an exception occurs (for example a malformed sessionid).
        /// </summary>
        public static string GetLogin(string sessionid)
        {
            string login = "Nezjištěno";
            try
            {
                Guid uid = new Guid(sessionid);
                DataRow dr = CYVETO.Sys.StateServer.GetDataRow(JmenoStateTabulky, uid);
                if (dr != null)
                {
                    login = dr["login"].ToString();
                }
                return login;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Removes the session row and its ServerSession data under the type lock, then decrements
        /// the logged-in counter. If a delete throws, the decrement is skipped. The error is logged
        /// and swallowed.
        /// </summary>
        public static void DeleteUser(string sessionid)
        {
            lock (typeof(cActiveUsersStack))
            {
                try
                {
                    Guid uid = new Guid(sessionid);
                    CYVETO.Sys.StateServer.DeleteDataRow(JmenoStateTabulky, uid);
                    ServerSession.Delete(sessionid);
                    if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
                    {
                        AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Decrement();
                    }
                }
                catch (Exception ex)
                {
                    CYVETOError.ZalogujExceptionANikdyNespadni(ex);
                }
            }
        }

        public static void UlozSessionInfo(string sessionid)
        {
        }

        /// <summary>
        /// Runs the end-of-session cleanup in a fixed order: save long transactions, kill the
        /// session's data-store processes, store session info, close the employee log entry, and
        /// remove access rights. Each step except the employee log call has its own try, so one
        /// failing step does not stop the others. Console lines with the server time mark the start
        /// and end.
        /// </summary>
        public static void AkcePriDeleteKillUser(string sessionid, bool nasilne)
        {
            DateTime zacatek = Enviroment.ServerInfo.Now;
            Console.WriteLine(zacatek.ToLongTimeString() + " - begin ukoncovani uzivatele");

            try
            {
                // A malformed sessionid makes the Guid constructor throw here. The error is traced
                // and the remaining steps still run.
                RemoveAndSaveUserTransactionsInfo(new Guid(sessionid));
            }
            catch (Exception ex)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: RemoveUserTransactionsInfo: ERROR: " + ex.Message, null, sessionid);
                }
                catch
                {
                }
            }

            try
            {
                string procesy = null;
                string zdroj = "AkcePriDeleteKillUser";
                DBGuid sid = (DBGuid)sessionid;
                CYVETODataCommunication.KillProcessInDataStore(procesy, zdroj, sid, true, false);
            }
            catch (Exception ex)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: UkonciVsechnySQLProcesyZaSessionID: ERROR: " + ex.Message, null, sessionid);
                }
                catch
                {
                }
            }

            try
            {
                UlozSessionInfo(sessionid);
            }
            catch (Exception ex)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: UlozSessionInfo: ERROR: " + ex.Message, null, sessionid);
                }
                catch
                {
                }
            }

            // This call has no try of its own. An exception here leaves the method, skips
            // RemoveAccessRights, and reaches the caller. In the sweep that caller is the timer
            // handler's catch.
            cZamestnanecLogSingl.UkonciZamestnanceVLogu((DBGuid)sessionid, nasilne);

            try
            {
                CYVETO.CYVETOFramework.Security.AccessRightsStack.RemoveAccessRights();
            }
            catch (Exception ex)
            {
                try
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("AkcePriDeleteKillUser: RemoveAccessRights: ERROR: " + ex.Message, null, sessionid);
                }
                catch
                {
                }
            }

            Console.WriteLine(Enviroment.ServerInfo.Now.ToLongTimeString() + " - end ukoncovani uzivatele");
        }

        /// <summary>
        /// Forces removal of a session. It clears active and sets lastActivity to
        /// DateTime.MinValue, so the idle time now minus MinValue far exceeds any
        /// DeleteUserMinutes. The sweep that runs at once then takes the full removal path for this
        /// row. Nothing happens if the row does not exist.
        /// </summary>
        public static void KillUser(string sessionid)
        {
            try
            {
                Guid uid = new Guid(sessionid);
                DataRow dr = CYVETO.Sys.StateServer.GetDataRow(JmenoStateTabulky, uid);
                if (dr != null)
                {
                    CYVETO.Sys.StateServer.SetValue(JmenoStateTabulky, "active", uid, 0);
                    CYVETO.Sys.StateServer.SetValue(JmenoStateTabulky, "lastActivity", uid, DateTime.MinValue);
                    deleteInactiveUsers();
                }
            }
            catch (Exception ex)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(ex);

                CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(Environment.NewLine, "|") + "-" + ex.Message.Replace(Environment.NewLine, "|"), "OneObject.cs", AvTrace.TraceType.Error, sessionid);
            }
        }

        /// <summary>
        /// Sweeps idle sessions. It runs only on the server side (not when Session.IsClient) and
        /// under the type lock. Each row falls into one of three cases by idle time: removal, mark
        /// inactive, or mark active. Example with DeleteUserMinutes 10 and an interval of 3: idle 2
        /// min gives active 1, idle 5 min gives active 0, and a later sweep with idle 11 min and
        /// active false removes the session.
        /// </summary>
        private static void deleteInactiveUsers()
        {
            if (!Session.IsClient)
            {
                lock (typeof(cActiveUsersStack))
                {
                    // The interval is in minutes. For example, an IntervalProClientRefreshEvent of
                    // 60000 gives 3.
                    double interval = UserFunction.IntervalProClientRefreshEvent / 20000; // minut
                    double deleteMinutes = AvTrace.DeleteUserMinutes;
                    int i = 0;
                    DateTime dtInc;

                    DataTable tbl = CYVETO.Sys.StateServer.GetDataTableCopy(cActiveUsersStack.JmenoStateTabulky);
                    CYVETO.Sys.StateServer.TempZalogujTabulku(tbl, "deleteInactiveUsers");

                    // Walks the copy from the last row to the first. Deletions go to the state
                    // server, not to this copy, so the indexes used in the loop stay valid.
                    for (i = tbl.Rows.Count - 1; i >= 0; i--)
                    {
                        dtInc = Convert.ToDateTime(tbl.Rows[i]["lastActivity"].ToString());

                        TimeSpan promenna = DateTime.Now - dtInc;

                        string id = tbl.Rows[i]["id"].ToString();
                        // A DBNull active counts as false, so such a row can be removed as soon as
                        // its idle time passes DeleteUserMinutes.
                        bool active = false;
                        if (tbl.Rows[i]["active"] != DBNull.Value)
                        {
                            active = (bool)tbl.Rows[i]["active"];
                        }
                        // An active row past DeleteUserMinutes is not removed on this pass. When
                        // DeleteUserMinutes is at least the interval, the branch below marks it
                        // inactive, and a later tick removes it.
                        if (promenna.TotalMinutes > deleteMinutes && !active)
                        {
                            // Session cleanup runs first, before the database procedure and before
                            // the state-server row and ServerSession data are deleted.
                            cActiveUsersStack.AkcePriDeleteKillUser(id, true);

                            try
                            {
                                try
                                {
                                    // The login name and employee id are gathered only for the
                                    // diagnostic log line. If a lookup throws, its exception
                                    // message is logged in place of the value.
                                    string sLoginName = "null";
                                    try
                                    {
                                        DBString loginName = ServerSession.GetUserLoginName(id);
                                        if (!loginName.IsNull)
                                        {
                                            sLoginName = loginName.ToString();
                                        }
                                    }
                                    catch (Exception ex2)
                                    {
                                        sLoginName = ex2.Message;
                                    }

                                    string sczamestn_id = "null";
                                    try
                                    {
                                        DBGuid czamestn_id = ServerSession.GetCZamestnanec_id(id);
                                        if (!czamestn_id.IsNull)
                                        {
                                            sczamestn_id = czamestn_id.ToString();
                                        }
                                    }
                                    catch (Exception ex2)
                                    {
                                        sczamestn_id = ex2.Message;
                                    }

                                    if (Enviroment.LogujOdhlasovani)
                                    {
                                        File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                           string.Format(
                                                               "deleteInactiveUsers sid: {0} | now: {1} | lastActivity: {2} | inactiveTime: {3} | delmin: {4} | inactmin: {5} | i: {6} | loginName: {7} | cZamestnanec_id: {8} | MachineName: {9} | UserName: {10} | GetAppPath: {11} | CurrentDirectory: {12}\r\n",
                                                               id, DateTime.Now, dtInc, promenna, deleteMinutes, interval, i, sLoginName, sczamestn_id,
                                                               Environment.MachineName, Environment.UserName,
                                                               Enviroment.GetAppPath(), Environment.CurrentDirectory));
                                    }
                                }
                                catch
                                {
                                    // Fallback log line without the login and employee fields,
                                    // used when building the full line failed.
                                    try
                                    {
                                        if (Enviroment.LogujOdhlasovani)
                                        {
                                            File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                                               string.Format(
                                                                   "deleteInactiveUsers sid: {0} | now: {1} | lastActivity: {2} | inactiveTime: {3} | delmin: {4} | inactmin: {5} | i: {6} | MachineName: {7} | UserName: {8} | GetAppPath: {9} | CurrentDirectory: {10}\r\n",
                                                                   id, DateTime.Now, dtInc, promenna, deleteMinutes, interval, i, Environment.MachineName, Environment.UserName,
                                                                   Enviroment.GetAppPath(), Environment.CurrentDirectory));
                                        }
                                    }
                                    catch { }
                                }

                                string machine = Environment.MachineName;
                                machine = machine + ", " + Environment.UserName;
                                machine = machine + ", " + Enviroment.GetAppPath();

                                // Arguments for dsp_AktivniUzivatel_delete: the session id as
                                // id_2, and the machine, OS user and application path in detail
                                // and ap_server. A failure of the procedure is logged, and the
                                // local removal below still runs.
                                Hashtable htArgument = new Hashtable();
                                htArgument.Add("id_2", id);
                                htArgument.Add("zaplikace", "true");
                                htArgument.Add("detail", machine);

                                htArgument.Add("ap_server", string.Format("{0}, {1}", Environment.MachineName, Enviroment.GetAppPath()));

                                cBaseDataCommunication.SpustSQLProceduru("dsp_AktivniUzivatel_delete", id, null
                                    ,
                                    htArgument
                                );
                            }
                            catch (Exception e)
                            {
                                CYVETOError.ZalogujExceptionANikdyNespadni(e);

                                CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(Environment.NewLine, "|") + "-" + e.Message.Replace(Environment.NewLine, "|"), "OneObject.cs", AvTrace.TraceType.Error, id);
                            }

                            // These removals are outside the try. An exception here ends the whole
                            // sweep for the remaining rows and goes to the timer handler.
                            CYVETO.Sys.StateServer.DeleteDataRow(cActiveUsersStack.JmenoStateTabulky, id);

                            CYVETODataProviders.CYVETODataProviderServerOnlyCache.Instance.RemoveSessionConnectInfoFromCollection(new Guid(id));

                            ServerSession.Delete(id);
                            if (AvPerformanceCounterCategory.Pc_prihlasehiUzivatele != null)
                            {
                                AvPerformanceCounterCategory.Pc_prihlasehiUzivatele.Decrement();
                            }
                        }
                        else if (promenna.TotalMinutes > interval)
                        {
                            // Writes 0 only when the stored value is DBNull or true, so rows
                            // already marked inactive are not written again on every tick.
                            if (tbl.Rows[i]["active"] == DBNull.Value || (bool)tbl.Rows[i]["active"])
                            {
                                CYVETO.Sys.StateServer.SetValue(cActiveUsersStack.JmenoStateTabulky, "active", id, 0);
                            }
                        }
                        else
                        {
                            // The idle time is within the interval, so the session counts as live.
                            // It writes 1 only when the stored value is DBNull or false.
                            if (tbl.Rows[i]["active"] == DBNull.Value || !(bool)tbl.Rows[i]["active"])
                            {
                                CYVETO.Sys.StateServer.SetValue(cActiveUsersStack.JmenoStateTabulky, "active", id, 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Heartbeat for a session. Under the type lock it sets lastActivity to the current time,
        /// which keeps the row out of the inactive and removal branches of the sweep. On
        /// installations where JsemNaProseku is true it also extends the employee's attendance
        /// record. Errors are logged and traced but not rethrown.
        /// </summary>
        public static void UpdateUser(string sessionid)
        {
            lock (typeof(cActiveUsersStack))
            {
                try
                {
                    Guid uid = new Guid(sessionid);
                    try
                    {
                        if (Enviroment.LogujOdhlasovani)
                        {
                            File.AppendAllText(Path.Combine(Enviroment.GetAppPath(), "odhlasovani.txt"),
                                               string.Format(
                                                   "UpdateUser now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                                                   DateTime.Now, sessionid,
                                                   Environment.MachineName, Environment.UserName,
                                                   Enviroment.GetAppPath(), Environment.CurrentDirectory));
                        }
                    }
                    catch
                    {
                    }

                    // A malformed sessionid has already thrown at the Guid constructor above. In
                    // that case the timestamp is not updated.
                    CYVETO.Sys.StateServer.SetValue(cActiveUsersStack.JmenoStateTabulky, "lastActivity", uid, DateTime.Now);

                    if (Enviroment.JsemNaProseku())
                    {
                        updateDochazka(uid);
                    }
                }
                catch (Exception ex)
                {
                    CYVETOError.ZalogujExceptionANikdyNespadni(ex);

                    CYVETO.Sys.AvTrace.WriteToTrace("ETACU:" + ex.ToString().Replace(Environment.NewLine, "|") + "-" + ex.Message.Replace(Environment.NewLine, "|"), "OneObject.cs", AvTrace.TraceType.Error, sessionid);
                }
            }
        }

        /// <summary>
        /// Extends the employee's open attendance record while their session is active. It first
        /// finds the attendance automat rule valid at the current server time. If exactly one rule
        /// matches, it loads today's records for the employee with the rule's cinnost. The first
        /// such record is extended if it is unchanged, set to end automatically, and its DatumDo is
        /// already past.
        /// </summary>
        private static void updateDochazka(Guid sid)
        {
            // The employee id comes from the client session when running as a client, and from the
            // server session store otherwise. A null id ends the method without querying.
            DBGuid cZamestnanecId = (DBGuid)(string)null;
            if (Session.IsClient)
            {
                cZamestnanecId = Session.Current.CZamestnanec_id;
            }
            else
            {
                cZamestnanecId = ServerSession.GetCZamestnanec_id(sid);
            }

            if (!cZamestnanecId.IsNull)
            {
                DateTime now = Enviroment.ServerInfo.Now;
                // The same timestamp fills both bounds, so the filter selects rules whose validity
                // window contains the current moment. The yyyy-MM-dd HH:mm:ss format keeps the
                // string independent of culture settings.
                string filtrDochazkaAutomaty = String.Format(
                    "cZamestnanec_id = '{0}' and [HL].platnostOd <= '{1}' and [HL].platnostDo >= '{1}'"
                    , cZamestnanecId
                    , now.ToString("yyyy-MM-dd HH:mm:ss")
                    );
                DataTable dtResults = CYVETODataCommunication.GetDataTableFromDataStore(
                    "cVisOfficeDochazkaAutomatAgenda"
                , (DBGuid)sid
                , null
                , filtrDochazkaAutomaty
                , null, null
                );

                // Defaults to true when no rule row exists. When a row exists, bool.TryParse sets
                // it to false if the column text is not "True" or "False".
                bool ukonceniAutomaticky = true;
                if (dtResults.Rows.Count > 0)
                {
                    bool.TryParse(dtResults.Rows[0]["ukonceniAutomaticky"].ToString(), out ukonceniAutomaticky);
                }
                // With zero rules, or with more than one, nothing is changed.
                if (dtResults.Rows.Count == 1)
                {
                    // Selects the employee's records whose datumOd falls on today's date, compared
                    // as dates without time via fnc_getDateFromDateTime.
                    String filtrDochazka = String.Format(
                        "HL.cZamestnanec_id = '{0}' and dbo.fnc_getDateFromDateTime(datumOd) = dbo.fnc_getDateFromDateTime('{1}')"
                        , cZamestnanecId
                        , now.ToString("yyyy-MM-dd HH:mm:ss")
                        );

                    DataTable dtResults2 = CYVETODataCommunication.GetDataTableFromDataStore(
                    "cVisOfficeDochazkaAgenda", (DBGuid)sid
                    , null
                    , filtrDochazka
                    , null, null
                    );
                    // Narrows today's records in memory to those whose cinnost equals the rule's
                    // cinnost. Only the first match is loaded.
                    DataRow[] drs = dtResults2.Select(
                        String.Format(
                            "cinnost = '{0}'"
                            , dtResults.Rows[0]["cinnost"])
                        );
                    CYVETO.LanbeVan.Vis.cVisOfficeDochazka dochazka = new CYVETO.LanbeVan.Vis.cVisOfficeDochazka((DBGuid)sid);

                    if (dtResults2.Rows.Count > 0
                        &&
                        drs.Length > 0
                    )
                    {
                        dochazka.ServerLoad(
                            drs[0]["id"].ToString()
                        );

                        // Records flagged by ZmenaData are left untouched.
                        if (!dochazka.ZmenaData.IsTrue)
                        {
                            if (ukonceniAutomaticky)
                            {
                                // Example: DatumDo 14:00 and now 14:10 gives a new DatumDo
                                // computed from now with the o1h shift, then a save. DatumDo 15:00
                                // and now 14:10 gives no change.
                                if (((DateTime)dochazka.DatumDo).CompareTo(now) < 0)
                                {
                                    dochazka.DatumDo = CYVETO.LanbeVan.Vis.cVisOfficeUtils.ProdluzDatumOCas(now, CYVETO.LanbeVan.Vis.cVisOfficeUtils.CasPosunu.o1h);
                                    dochazka.ServerSave();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
