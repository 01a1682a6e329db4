/*
 * Serves data requests on PostgreSQL through Npgsql. proved resolves each request name against
 * cached catalog metadata, then either calls the database function or builds a generic table
 * statement, and vykonejDotaz runs every statement into a DataSetMain. One connection per instance
 * is opened on demand and closed after each query unless a database transaction is open.
 * BeginTransaction, CommitTransaction and RollbackTransaction share a nesting counter in
 * transactionInfo, and for a non-null session the outermost Begin registers the provider in the
 * session cache until commit or rollback removes it. Function and table metadata live in static
 * dictionaries keyed by server, database and name, shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.Sys.Data;

namespace CYVETO.DBCore.DAO.UI
{
    /// <summary>
    /// Datovy provider nad PostgreSQL (Npgsql). Prikaz dsp_&lt;Objekt&gt;_&lt;select|insert|update|delete&gt;
    /// (nebo jiny nazev procedury) se vola jako databazova funkce stejneho jmena ve schematu dbo, existuje-li;
    /// jinak se prikaz dsp_&lt;Objekt&gt;_&lt;sloveso&gt; provede obecne nad tabulkou &lt;Objekt&gt; (sloupec id je klic).
    /// Text SQL z kodu (@where, @select) zustava, jak je napsan; prevadi se jen zapis, ktery PostgreSQL
    /// nevyjadri ([jmena] v hranatych zavorkach, convert(typ, ...), with (nolock)).
    /// </summary>
    public class CYVETOSqlDataProvider : ISSWDataProvider
    {
        #region Konstanty
        /// <summary>
        /// Parametry, ktere ridi obecny prikaz nad tabulkou a nejsou hodnotami sloupcu.
        /// </summary>
        private static readonly string[] ridiciParametry = new string[] { "id", "uid", "sessionid", "where", "select", "clearfrom", "order" };

        /// <summary>
        /// Prefix of the connection's application_name: nazevAplikace appends the lowercase session
        /// id, and KillProcess matches on this prefix to find the backends of this application.
        /// </summary>
        private const string prefixAplikace = "CYVETO:";

        /// <summary>
        /// The objekt group is greedy, so it takes everything up to the last underscore before the
        /// verb: dsp_Order_Item_select gives objekt Order_Item and sloveso select, matching without
        /// regard to case.
        /// </summary>
        private static readonly Regex regexDsp = new Regex(@"^dsp_(?<objekt>.+)_(?<sloveso>select|insert|update|delete)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        #endregion

        #region Promenne
        private CYVETODataProviderConnectionParams connectionParams;
        private DBGuid sessionId;
        /// <summary>
        /// Created and opened lazily by otevriSpojeni; it is disposed after each query unless a
        /// transaction holds it.
        /// </summary>
        private NpgsqlConnection connection;
        /// <summary>
        /// Non-null only while a database transaction is open; every command is attached to it, and
        /// zavriSpojeniMimoTransakci keeps the connection alive while it is set.
        /// </summary>
        private NpgsqlTransaction transaction;
        private CYVETOTransactionInfo transactionInfo;
        /// <summary>
        /// SQL text of the last failed query, recorded in vykonejDotaz and returned by
        /// GetLastExecErrorRequestText.
        /// </summary>
        private string lastExecErrorRequestText;
        #endregion

        #region Konstruktory
        /// <summary>
        /// Runs once, before the first instance is created; the switch applies to Npgsql across the
        /// whole application domain, not just to this provider.
        /// </summary>
        static CYVETOSqlDataProvider()
        {
            // Hodnoty DateTime jdou do sloupcu timestamp bez ohledu na Kind (jako u SQL Serveru).
            AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        }

        /// <summary>
        /// Only stores the parameters; no connection is opened until the first query or
        /// BeginTransaction. A null sessionId is allowed and only skips the session-cache
        /// registration and error recording.
        /// </summary>
        public CYVETOSqlDataProvider(CYVETODataProviderConnectionParams connectionParams, DBGuid sessionId)
        {
            if (connectionParams == null) throw new ArgumentNullException("connectionParams");
            this.connectionParams = connectionParams;
            this.sessionId = sessionId;
            this.transactionInfo = new CYVETOTransactionInfo();
            this.transactionInfo.SessionId = sessionId;
            this.transactionInfo.DBServerName = connectionParams.DBServerName;
            this.transactionInfo.DBName = connectionParams.DBName;
        }
        #endregion

        #region ISSWDataProvider
        public CYVETODataProviderReturnValue GetData(CYVETODataProviderRequestParams parameters)
        {
            // With pocitat false, the full result of the function or generic command is returned
            // as is.
            return new CYVETODataProviderReturnValue(proved(parameters, false));
        }

        /// <summary>
        /// Pocet radku, ktere by vratilo GetData.
        /// </summary>
        public CYVETODataProviderReturnValue GetRowsCount(CYVETODataProviderRequestParams parameters)
        {
            DataSetMain ds = proved(parameters, true);
            int? pocet = null;
            // The count query returns one row with one column; a missing table or row yields null
            // rather than zero.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                pocet = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            return new CYVETODataProviderReturnValue(pocet);
        }

        public void ExecuteNonQuery(CYVETODataProviderRequestParams parameters)
        {
            // The result is discarded; a function that returns rows is still run as select * from
            // it.
            proved(parameters, false);
        }

        /// <summary>
        /// Vnorena transakce jen zvysi citac; databazova transakce zacina pri prvnim volani.
        /// Provider se po dobu transakce uklada do CYVETODataProviderServerOnlyCache, takze ho dostanou
        /// vsechna dalsi volani teze session na tomtez vlakne.
        /// </summary>
        public void BeginTransaction(CYVETODataProviderTranParams parameters)
        {
            // Only the outermost call opens the connection and the database transaction. For
            // example, Begin, Begin, Commit leaves the counter at 1 with nothing committed.
            if (transactionInfo.TransactionCout == 0)
            {
                transactionInfo.TransactionInit = DateTime.Now;
                transactionInfo.TransactionState = CYVETOTransactionInfo.TransactionStateEnum.WaitForBeginn;
                NpgsqlConnection conn = otevriSpojeni();
                // Only ReadUncommitted is passed through; every other requested level, and a null
                // parameters object, fall back to ReadCommitted.
                IsolationLevel level = (parameters != null && parameters.IsolationLevel == CYVETODataProviderTranParams.CYVETOIsolationLevelEnum.ReadUncommitted)
                    ? IsolationLevel.ReadUncommitted : IsolationLevel.ReadCommitted;
                transaction = conn.BeginTransaction(level);
                transactionInfo.TransactionId = Guid.NewGuid();
                transactionInfo.TransactionStart = DateTime.Now;
                transactionInfo.TransactionEnd = null;
                transactionInfo.TransactionState = CYVETOTransactionInfo.TransactionStateEnum.Beginned;
                // With a null session the provider is not registered, so other calls of that
                // session cannot pick up this transaction.
                if (!sessionId.IsNull)
                    CYVETODataProviderServerOnlyCache.Instance.addCYVETODataProviderInTransactionToCollection(this, sessionId.ToGuid());
            }
            // The counter is raised on every call, including the outermost, so the first Begin
            // leaves it at 1.
            transactionInfo.TransactionCout = transactionInfo.TransactionCout + 1;
        }

        /// <summary>
        /// Potvrdi transakci, kdyz se citac vrati na nulu.
        /// </summary>
        public void CommitTransaction()
        {
            // An unbalanced commit throws before touching the counter or the transaction.
            if (transactionInfo.TransactionCout <= 0)
                throw new InvalidOperationException("CommitTransaction bez BeginTransaction (sessionId=" + sessionId.ToString() + ").");
            transactionInfo.TransactionCout = transactionInfo.TransactionCout - 1;
            // After two Begins, the first Commit drops the counter to 1 and returns; the second
            // reaches 0 and actually commits.
            if (transactionInfo.TransactionCout == 0)
            {
                try
                {
                    transaction.Commit();
                    transactionInfo.TransactionState = CYVETOTransactionInfo.TransactionStateEnum.Commited;
                }
                finally
                {
                    // Runs even if Commit throws, so the transaction object, the cache entry and
                    // the connection are released either way; the counter is already zero.
                    ukonciTransakci();
                }
            }
        }

        /// <summary>
        /// Odvola celou transakci vcetne vnorenych (jako ROLLBACK na SQL Serveru).
        /// </summary>
        public void RollbackTransaction()
        {
            // Nothing to do when no database transaction is open, for example a rollback after the
            // final commit.
            if (transaction == null)
                return;
            // Nested levels are discarded too, so a later Commit from an outer level finds the
            // counter at zero and throws instead of committing.
            transactionInfo.TransactionCout = 0;
            try
            {
                transaction.Rollback();
                transactionInfo.TransactionState = CYVETOTransactionInfo.TransactionStateEnum.Rollbacked;
            }
            finally
            {
                ukonciTransakci();
            }
        }

        public CYVETOTransactionInfo TransactionInfo
        {
            get { return transactionInfo; }
        }

        /// <summary>
        /// Releases the transaction and connection objects; an error while disposing the
        /// transaction is swallowed so the connection is still disposed.
        /// </summary>
        public void CYVETODispose()
        {
            if (transaction != null)
            {
                try { transaction.Dispose(); }
                catch { }
                transaction = null;
            }
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        /// <summary>
        /// Prerusi bezici dotazy (pg_cancel_backend) spojeni dane session nebo vsech session;
        /// KillOnlyObjecName omezi prerusene dotazy na ty, jejichz text obsahuje dany nazev.
        /// </summary>
        public bool KillProcess(CYVETODataProviderKillProcessParams parameters)
        {
            // The inner select calls pg_cancel_backend for each matching active backend other than
            // this one, and the outer query counts those that returned true. The result therefore
            // tells whether at least one query was cancelled.
            StringBuilder sql = new StringBuilder("select count(*) from (select pg_cancel_backend(pid) as zruseno from pg_stat_activity where pid <> pg_backend_pid() and state = 'active'");
            List<NpgsqlParameter> pars = new List<NpgsqlParameter>();
            // For all sessions, any backend whose application_name starts with the prefix is
            // matched; otherwise only the exact name built from the given session id is matched.
            if (parameters.AllForAllSessionIds)
            {
                sql.Append(" and application_name like @aplikace");
                pars.Add(new NpgsqlParameter("aplikace", prefixAplikace + "%"));
            }
            else
            {
                sql.Append(" and application_name = @aplikace");
                pars.Add(new NpgsqlParameter("aplikace", nazevAplikace(parameters.SessionId)));
            }
            // The object filter applies only to a single session when neither All flag is set; it
            // matches a case-insensitive substring of the running query text.
            if (!parameters.AllForSessionId && !parameters.AllForAllSessionIds && !string.IsNullOrEmpty(parameters.KillOnlyObjecName))
            {
                sql.Append(" and position(lower(@objekt) in lower(query)) > 0");
                pars.Add(new NpgsqlParameter("objekt", parameters.KillOnlyObjecName));
            }
            sql.Append(") q where zruseno");
            // Executor is passed only as the label recorded in the transaction info; if this
            // provider has an open transaction, the cancel query runs inside it.
            DataTable dt = vykonejDotaz(sql.ToString(), pars, parameters.Executor);
            // count(*) always yields exactly one row, so Rows[0] exists.
            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        public string GetConnectionString()
        {
            NpgsqlConnectionStringBuilder csb = new NpgsqlConnectionStringBuilder();
            string server = connectionParams.DBServerName;
            // "server:port" nebo "server,port" (zapis SQL Serveru)
            int oddelovac = server.LastIndexOfAny(new char[] { ':', ',' });
            // The last ':' or ',' splits host and port, so db01,5433 gives host db01 and port
            // 5433. A separator at position 0 is ignored, and a non-numeric port makes Convert
            // throw FormatException.
            if (oddelovac > 0)
            {
                csb.Host = server.Substring(0, oddelovac);
                csb.Port = Convert.ToInt32(server.Substring(oddelovac + 1));
            }
            else
                csb.Host = server;
            csb.Database = connectionParams.DBName;
            csb.Username = connectionParams.UserName;
            csb.Password = connectionParams.Password;
            // The connect timeout is clamped to 1..1024 seconds, so 0 becomes 1 and 5000 becomes
            // 1024. A negative command timeout becomes 0, which Npgsql treats as no limit.
            csb.Timeout = Math.Min(Math.Max(connectionParams.ConnectionTimeoutInSec, 1), 1024);
            csb.CommandTimeout = Math.Max(connectionParams.RequestTimeoutInSec, 0);
            // application_name carries the session id, which is what KillProcess uses to find this
            // session's backends.
            csb.ApplicationName = nazevAplikace(sessionId);
            // Unqualified names resolve in dbo first, then public, the same order the metadata
            // lookups prefer.
            csb.SearchPath = "dbo,public";
            return csb.ConnectionString;
        }

        public string GetLastExecErrorRequestText()
        {
            return lastExecErrorRequestText;
        }
        #endregion

        #region Spojeni a transakce
        private static string nazevAplikace(DBGuid sId)
        {
            // A null session gives just the prefix, which KillProcess with AllForAllSessionIds
            // also matches.
            return prefixAplikace + (sId.IsNull ? "" : sId.ToString().ToLower());
        }

        private NpgsqlConnection otevriSpojeni()
        {
            // The same connection object is reused while it exists; a closed one is reopened.
            if (connection == null)
                connection = new NpgsqlConnection(GetConnectionString());
            if (connection.State != ConnectionState.Open)
                connection.Open();
            return connection;
        }

        private void ukonciTransakci()
        {
            // Shared by commit and rollback, and it runs after either of them succeeds or fails.
            transactionInfo.TransactionEnd = DateTime.Now;
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }
            // Removes the registration that BeginTransaction made for a non-null session, checking
            // first that it exists.
            if (!sessionId.IsNull && CYVETODataProviderServerOnlyCache.Instance.ExistsCYVETODataProviderInTransactionInCollection(sessionId))
                CYVETODataProviderServerOnlyCache.Instance.removeCYVETODataProviderInTransactionFromCollection(sessionId.ToGuid());
            // transaction is null at this point, so the connection is always closed here.
            zavriSpojeniMimoTransakci();
        }

        private void zavriSpojeniMimoTransakci()
        {
            // While a transaction is open the connection must stay open, because the transaction
            // belongs to that connection.
            if (transaction == null && connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }

        /// <summary>
        /// Provede SQL s parametry a vrati vysledek jako tabulku; mimo transakci spojeni po dotazu zavre.
        /// </summary>
        private DataTable vykonejDotaz(string sql, List<NpgsqlParameter> pars, string objekt)
        {
            DataSetMain ds = new DataSetMain();
            vykonejDotaz(sql, pars, objekt, ds);
            // Tables[0] always exists, because the overload adds an empty table when the query
            // produced none.
            return ds.Tables[0];
        }

        private void vykonejDotaz(string sql, List<NpgsqlParameter> pars, string objekt, DataSetMain ds)
        {
            DateTime start = DateTime.Now;
            try
            {
                // The command joins the current transaction if there is one; otevriSpojeni reopens
                // the connection that was closed after a previous non-transactional query.
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, otevriSpojeni(), transaction))
                {
                    if (pars != null)
                        foreach (NpgsqlParameter p in pars) cmd.Parameters.Add(p);
                    using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(cmd))
                    {
                        // Fill creates one table per result set, named Table, Table1 and so on.
                        da.Fill(ds);
                    }
                }
                // Statements without a result set (insert without returning, update, delete, call)
                // leave ds empty; the empty Table keeps Tables[0] valid for callers.
                if (ds.Tables.Count == 0)
                    ds.Tables.Add(new DataTable("Table"));
                // Only queries inside a transaction are logged to the transaction info, with the
                // object name and the start and end times.
                if (transactionInfo.IsInTransaction)
                    transactionInfo.AddClassAndMethodName(null, null, null, objekt, start, DateTime.Now);
            }
            catch (Exception e)
            {
                // The failing SQL is recorded on the provider and, for a known session, on its
                // connect info before anything is rethrown.
                lastExecErrorRequestText = sql;
                if (!sessionId.IsNull)
                {
                    SessionConnectInfoContainer info = CYVETODataProviderServerOnlyCache.Instance.GetSessionConnectInfoFromCollection(sessionId.ToGuid());
                    if (info != null) info.LastExecErrorSqlCommand = sql;
                }
                // Mapped Postgres errors replace the original exception. Anything else gives null
                // here and is rethrown unchanged by the bare throw, which keeps its stack trace.
                Exception sqlException = jakoSqlException(e as PostgresException);
                if (sqlException != null)
                    throw sqlException;
                throw;
            }
            finally
            {
                // Runs on success and on failure, so outside a transaction each query opens and
                // closes its own connection.
                zavriSpojeniMimoTransakci();
            }
        }

        /// <summary>
        /// Chyby, na ktere kod reaguje jako na chyby SQL Serveru (catch SqlException, Number, Message), jdou dal
        /// jako SqlException s textem PostgreSQL (vcetne jmena indexu): 23505 (unikatni index) jako 2601,
        /// 23503 (cizi klic) jako 547, P0001 (raise exception, jako RAISERROR) jako 50000; jinak null.
        /// SqlException nema verejny konstruktor, sklada se jako v SqlClient (SqlError, SqlErrorCollection.Add,
        /// SqlException.CreateException).
        /// </summary>
        private Exception jakoSqlException(PostgresException e)
        {
            if (e == null) return null;
            int cislo;
            switch (e.SqlState)
            {
                case PostgresErrorCodes.UniqueViolation: cislo = 2601; break;
                case PostgresErrorCodes.ForeignKeyViolation: cislo = 547; break;
                case PostgresErrorCodes.RaiseException: cislo = 50000; break;
                default: return null;
            }
            BindingFlags neverejne = BindingFlags.NonPublic | BindingFlags.Instance;
            ConstructorInfo konstruktor = null;
            // Picks the non-public SqlError constructor with the fewest parameters among those
            // with at least seven, so the first seven positions are the ones filled below.
            foreach (ConstructorInfo c in typeof(SqlError).GetConstructors(neverejne))
                if (c.GetParameters().Length >= 7 && (konstruktor == null || c.GetParameters().Length < konstruktor.GetParameters().Length))
                    konstruktor = c;
            ParameterInfo[] parametry = konstruktor.GetParameters();
            object[] hodnoty = new object[parametry.Length];
            // Parameters past the seventh get defaults: a zero-like value for value types, null
            // otherwise.
            for (int i = 7; i < parametry.Length; i++)
                hodnoty[i] = parametry[i].ParameterType.IsValueType ? Activator.CreateInstance(parametry[i].ParameterType) : null;
            // infoNumber, errorState, errorClass, server, errorMessage, procedure, lineNumber
            hodnoty[0] = cislo; hodnoty[1] = (byte)1; hodnoty[2] = (byte)16; hodnoty[3] = connectionParams.DBServerName;
            hodnoty[4] = e.MessageText; hodnoty[5] = ""; hodnoty[6] = 0;
            // SqlErrorCollection's constructor is non-public, and the true argument lets Activator
            // use it.
            SqlErrorCollection chyby = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
            typeof(SqlErrorCollection).GetMethod("Add", neverejne).Invoke(chyby, new object[] { konstruktor.Invoke(hodnoty) });
            MethodInfo vytvor = typeof(SqlException).GetMethod("CreateException", BindingFlags.NonPublic | BindingFlags.Static, null,
                new Type[] { typeof(SqlErrorCollection), typeof(string) }, null);
            // The null second argument fills the string parameter of CreateException that follows
            // the error collection.
            return (Exception)vytvor.Invoke(null, new object[] { chyby, null });
        }
        #endregion

        #region Provedeni prikazu
        /// <summary>
        /// Provede pozadavek: databazova funkce (procedura) daneho jmena, jinak obecny prikaz nad tabulkou.
        /// S pocitanim vraci tabulku s jednim radkem a poctem radku vysledku.
        /// </summary>
        private DataSetMain proved(CYVETODataProviderRequestParams request, bool pocitat)
        {
            // Parameters are collected once and shared by the function path and the generic path.
            Dictionary<string, object> pars = parametryPozadavku(request);
            string nazev = request.FullObjectName;
            // ExecuteCommandScalarThisFirst zkusi nejdriv objekt presne toho jmena
            if (request.CommandType == CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst
                && najdiFunkci(request.ObjectName) != null)
                nazev = request.ObjectName;

            // A function named like the command, such as dsp_Order_select, wins over the generic
            // command even when a matching table exists; the lookup result is cached, including
            // null.
            InfoFunkce funkce = najdiFunkci(nazev);
            if (funkce != null)
                return volejFunkci(funkce, pars, pocitat);

            // Without a function, the name must match dsp_<object>_<verb> and the object must
            // resolve to a table or view; otherwise the request fails.
            Match m = regexDsp.Match(nazev);
            InfoTabulky tabulka = m.Success ? najdiTabulku(m.Groups["objekt"].Value) : null;
            if (tabulka == null)
                throw new Exception("Databázový objekt " + nazev + " neexistuje (chybí funkce " + nazev + " i tabulka pro obecný příkaz).");

            // The regex allows only four verbs, so the default branch is delete.
            switch (m.Groups["sloveso"].Value.ToLower())
            {
                case "select": return obecnySelect(tabulka, pars, pocitat);
                case "insert": return obecnyInsert(tabulka, pars);
                case "update": return obecnyUpdate(tabulka, pars);
                default: return obecnyDelete(tabulka, pars);
            }
        }

        /// <summary>
        /// Parametry pozadavku bez uvodniho @, klic bez ohledu na velikost pismen; hodnoty DB typu jako jejich Value.
        /// </summary>
        private static Dictionary<string, object> parametryPozadavku(CYVETODataProviderRequestParams request)
        {
            // Keys that differ only by case or by a leading @ collapse into one entry, the later
            // value winning; for example @Id and id become a single id.
            Dictionary<string, object> pars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (request.Parameters != null)
            {
                foreach (KeyValuePair<string, object> kp in request.Parameters)
                {
                    pars[kp.Key.TrimStart('@')] = hodnotaParametru(kp.Value);
                }
            }
            return pars;
        }

        private static object hodnotaParametru(object hodnota)
        {
            // null becomes DBNull, so a missing value binds as SQL null.
            if (hodnota == null) return DBNull.Value;
            if (hodnota is DBGuid) return ((DBGuid)hodnota).Value;
            if (hodnota is DBString) return ((DBString)hodnota).Value;
            if (hodnota is DBInt) return ((DBInt)hodnota).Value;
            if (hodnota is DBLong) return ((DBLong)hodnota).Value;
            if (hodnota is DBDecimal) return ((DBDecimal)hodnota).Value;
            if (hodnota is DBDateTime) return ((DBDateTime)hodnota).Value;
            if (hodnota is DBBool) return ((DBBool)hodnota).Value;
            // Enums bind as their int value; an enum value that does not fit in Int32 makes
            // Convert throw OverflowException.
            if (hodnota is Enum) return Convert.ToInt32(hodnota);
            return hodnota;
        }

        private static bool jePrazdna(object hodnota)
        {
            // An empty string counts as empty just like null, so it is bound as SQL null and the
            // generic select filters it with is null.
            return hodnota == null || hodnota == DBNull.Value || (hodnota is string && (string)hodnota == "");
        }

        private static NpgsqlParameter parametr(string nazev, object hodnota)
        {
            // Empty values bind as an untyped DBNull; the surrounding cast(... as type) in the SQL
            // gives PostgreSQL the type.
            return new NpgsqlParameter(nazev, jePrazdna(hodnota) ? DBNull.Value : hodnota);
        }

        /// <summary>
        /// Volani funkce: vsechny vstupni argumenty pojmenovane, kazdy pretypovany na sve deklarovane
        /// typy; argument, pro ktery pozadavek nema hodnotu, dostane null.
        /// </summary>
        private DataSetMain volejFunkci(InfoFunkce funkce, Dictionary<string, object> pars, bool pocitat)
        {
            List<NpgsqlParameter> npars = new List<NpgsqlParameter>();
            StringBuilder argumenty = new StringBuilder();
            for (int i = 0; i < funkce.Argumenty.Count; i++)
            {
                object hodnota;
                // Arguments match request parameters by name without regard to case, because pars
                // uses a case-insensitive comparer; request parameters with no matching argument
                // are ignored.
                if (!pars.TryGetValue(funkce.Argumenty[i], out hodnota)) hodnota = DBNull.Value;
                if (i > 0) argumenty.Append(", ");
                // Arguments id (uuid) and nazev (text) give "id" => cast(@p0 as uuid), "nazev" =>
                // cast(@p1 as text). Named notation makes the result independent of the order of
                // pars.
                argumenty.Append(uvozovky(funkce.Argumenty[i]) + " => cast(@p" + i + " as " + funkce.Typy[i] + ")");
                npars.Add(parametr("p" + i, hodnota));
            }
            string volani = uvozovky(funkce.Schema) + "." + uvozovky(funkce.Jmeno) + "(" + argumenty + ")";
            string sql;
            // Procedures need call. A void function is selected as a value, which gives one row.
            // Other functions are selected from as row sources.
            if (funkce.JeProcedura)
                sql = "call " + volani;
            else if (funkce.VraciVoid)
                sql = "select " + volani;
            else
                sql = "select * from " + volani;
            // @select (the lists' "select count(*) as pocet") of a function that does not take it
            // is applied to the function's rows, as the obecny select applies it to a table
            object select;
            // For example, @select "select count(*) as pocet" yields select count(*) as pocet from
            // (select * from "dbo"."f"(...)) f; a function that declares a select argument
            // receives it as an argument instead.
            if (!funkce.Argumenty.Exists(a => a.Equals("select", StringComparison.OrdinalIgnoreCase))
                && pars.TryGetValue("select", out select) && !jePrazdna(select))
                sql = prevedSql(select.ToString()) + " from (" + sql + ") f";
            // Counting wraps whatever has been built so far, including the @select wrapper, so it
            // counts that query's rows.
            if (pocitat)
                sql = "select count(*) from (" + sql + ") q";

            DataSetMain ds = new DataSetMain();
            // Cursors are read only when not counting; when counting, the rows of cursor names are
            // counted instead.
            if (funkce.VraciKurzory && !pocitat)
            {
                // Vysledky, ktere procedura SQL Serveru vraci za sebou, vraci funkce PostgreSQL jako kurzory:
                // ctou se v teze transakci, kazdy do sve tabulky (Table, Table1, ...).
                NpgsqlTransaction vlastni = transaction == null ? otevriSpojeni().BeginTransaction() : null;
                if (vlastni != null) transaction = vlastni;
                try
                {
                    // Each row of the function's result holds one cursor name; the cursors are
                    // fetched in row order.
                    foreach (DataRow kurzor in vykonejDotaz(sql, npars, funkce.Jmeno).Rows)
                    {
                        // Copy detaches the table from its temporary DataSetMain, because a
                        // DataTable can belong to only one DataSet.
                        DataTable dt = vykonejDotaz("fetch all from " + uvozovky(kurzor[0].ToString()), null, funkce.Jmeno).Copy();
                        // Names follow the DataAdapter scheme: Table first, then Table1, Table2
                        // and so on.
                        dt.TableName = "Table" + (ds.Tables.Count == 0 ? "" : ds.Tables.Count.ToString());
                        ds.Tables.Add(dt);
                    }
                    if (vlastni != null) vlastni.Commit();
                }
                finally
                {
                    // The private transaction is cleared before it is disposed, so if an exception
                    // skipped the commit it ends uncommitted; the connection is then closed.
                    if (vlastni != null)
                    {
                        transaction = null;
                        vlastni.Dispose();
                        zavriSpojeniMimoTransakci();
                    }
                }
                return ds;
            }
            vykonejDotaz(sql, npars, funkce.Jmeno, ds);
            // A procedure call or a void function yields no usable rows, so the tables are
            // dropped; when counting, the count table is kept.
            if (!pocitat && (funkce.VraciVoid || funkce.JeProcedura))
                ds.Tables.Clear();
            return ds;
        }

        /// <summary>
        /// select z tabulky: @select (text SQL, jinak vsechny sloupce), omezeni na @id (nebo @uid),
        /// rovnost pro dalsi parametry pojmenovane jako sloupce tabulky a @where (text SQL); za nimi @order
        /// (text SQL vcetne "order by", napr. z karty trideni sestavy), ne v poctu radku.
        /// Alias tabulky je ten, ktery pouziva @select, @where nebo @order (napr. a.platnostOd), jinak a.
        /// </summary>
        private DataSetMain obecnySelect(InfoTabulky tabulka, Dictionary<string, object> pars, bool pocitat)
        {
            // An empty @select, @where or @order counts as absent; present ones pass through
            // prevedSql.
            string select = pars.ContainsKey("select") && !jePrazdna(pars["select"]) ? prevedSql(pars["select"].ToString()) : null;
            string where = pars.ContainsKey("where") && !jePrazdna(pars["where"]) ? prevedSql(pars["where"].ToString()) : null;
            string order = pars.ContainsKey("order") && !jePrazdna(pars["order"]) ? prevedSql(pars["order"].ToString()) : null;
            // The alias search looks at all three texts. @where "x.stav = 1" makes x the table's
            // alias, so the caller's qualified names resolve.
            string alias = najdiAlias((select ?? "") + " " + (where ?? "") + " " + (order ?? ""), tabulka);

            List<NpgsqlParameter> npars = new List<NpgsqlParameter>();
            StringBuilder sql = new StringBuilder();
            // @select may be a full select clause or just a column list; "a.id, a.nazev" becomes
            // select a.id, a.nazev.
            if (select == null)
                sql.Append("select " + alias + ".*");
            else if (!Regex.IsMatch(select, @"^\s*select\b", RegexOptions.IgnoreCase))
                sql.Append("select " + select);
            else
                sql.Append(select);
            // where 1=1 lets every later condition start with and.
            sql.Append(" from " + tabulka.Nazev + " " + alias + " where 1=1");

            pridejPodminkuId(tabulka, alias, pars, sql, npars);
            int i = 0;
            foreach (KeyValuePair<string, object> kp in pars)
            {
                // Control parameters and names with no matching column are skipped, so unrelated
                // request parameters do not filter.
                if (Array.IndexOf(ridiciParametry, kp.Key.ToLower()) >= 0) continue;
                string sloupec = tabulka.Sloupec(kp.Key);
                if (sloupec == null) continue;
                // An empty value filters with is null, because = null would match no rows.
                if (jePrazdna(kp.Value))
                    sql.Append(" and " + alias + "." + uvozovky(sloupec) + " is null");
                else
                {
                    // Only non-null filters are numbered f0, f1 and so on. Each is cast to the
                    // column's declared type, for example cast(@f0 as integer).
                    sql.Append(" and " + alias + "." + uvozovky(sloupec) + " = cast(@f" + i + " as " + tabulka.Typ(sloupec) + ")");
                    npars.Add(parametr("f" + i, kp.Value));
                    i++;
                }
            }
            if (where != null)
                sql.Append(" and (" + where + ")");

            string text = sql.ToString();
            // The count leaves out @order, since row order does not change the count.
            if (pocitat)
                text = "select count(*) from (" + text + ") q";
            else if (order != null)
                text += " " + order;
            DataSetMain ds = new DataSetMain();
            vykonejDotaz(text, npars, tabulka.Nazev, ds);
            return ds;
        }

        private static void pridejPodminkuId(InfoTabulky tabulka, string alias, Dictionary<string, object> pars, StringBuilder sql, List<NpgsqlParameter> npars)
        {
            // A table without an id column gets no key filter, and @id and @uid are then ignored.
            string id = tabulka.Sloupec("id");
            if (id == null) return;
            Guid g;
            // id, ktere neni Guid, u sloupce uuid porovnava jako text (jako @uid)
            if (pars.ContainsKey("id") && !jePrazdna(pars["id"]) && tabulka.Typ(id) == "uuid" && !(pars["id"] is Guid) && !Guid.TryParse(pars["id"].ToString(), out g))
            {
                // @id "ABC" on a uuid column yields cast(a."id" as text) = @id, which matches
                // nothing instead of failing the uuid cast.
                sql.Append(" and cast(" + alias + "." + uvozovky(id) + " as text) = @id");
                npars.Add(parametr("id", pars["id"].ToString()));
            }
            else if (pars.ContainsKey("id") && !jePrazdna(pars["id"]))
            {
                // Other ids, such as a Guid or a numeric string, are sent as text and cast to the
                // column's type.
                sql.Append(" and " + alias + "." + uvozovky(id) + " = cast(@id as " + tabulka.Typ(id) + ")");
                npars.Add(parametr("id", pars["id"].ToString()));
            }
            else if (pars.ContainsKey("uid") && !jePrazdna(pars["uid"]))
            {
                // @uid is used only when @id is absent or empty. It compares the id as text, so a
                // guid matches only in PostgreSQL's lowercase hyphenated form.
                sql.Append(" and cast(" + alias + "." + uvozovky(id) + " as text) = @uid");
                npars.Add(parametr("uid", pars["uid"].ToString()));
            }
        }

        /// <summary>
        /// insert radku z parametru pojmenovanych jako sloupce; vraci tabulku se sloupcem id vlozeneho radku.
        /// </summary>
        private DataSetMain obecnyInsert(InfoTabulky tabulka, Dictionary<string, object> pars)
        {
            StringBuilder sloupce = new StringBuilder();
            StringBuilder hodnoty = new StringBuilder();
            List<NpgsqlParameter> npars = new List<NpgsqlParameter>();
            int i = 0;
            foreach (KeyValuePair<string, object> kp in pars)
            {
                string kl = kp.Key.ToLower();
                // id is the one control parameter that may become a column, so a caller can supply
                // the key; no other control parameter does.
                if (kl != "id" && Array.IndexOf(ridiciParametry, kl) >= 0) continue;
                string sloupec = tabulka.Sloupec(kp.Key);
                // Empty values are left out, so those columns take their defaults instead of null.
                if (sloupec == null || jePrazdna(kp.Value)) continue;
                if (i > 0) { sloupce.Append(", "); hodnoty.Append(", "); }
                sloupce.Append(uvozovky(sloupec));
                hodnoty.Append("cast(@v" + i + " as " + tabulka.Typ(sloupec) + ")");
                npars.Add(parametr("v" + i, kp.Value));
                i++;
            }
            // pars {nazev: "x"} gives insert into "dbo"."t" ("nazev") values (cast(@v0 as text));
            // with no usable values the row is inserted with default values.
            string sql = "insert into " + tabulka.Nazev + (i > 0 ? " (" + sloupce + ") values (" + hodnoty + ")" : " default values");
            // returning yields a one-row table holding the new id, including an id the database
            // generated.
            if (tabulka.Sloupec("id") != null)
                sql += " returning " + uvozovky(tabulka.Sloupec("id"));
            DataSetMain ds = new DataSetMain();
            vykonejDotaz(sql, npars, tabulka.Nazev, ds);
            return ds;
        }

        /// <summary>
        /// update radku @id: nastavi sloupce, pro ktere pozadavek nese parametr (i na null).
        /// </summary>
        private DataSetMain obecnyUpdate(InfoTabulky tabulka, Dictionary<string, object> pars)
        {
            string id = tabulka.Sloupec("id");
            // Without an id column or an id value the update is refused, so it never touches every
            // row.
            if (id == null || !pars.ContainsKey("id") || jePrazdna(pars["id"]))
                throw new Exception("Obecný update tabulky " + tabulka.Nazev + " potřebuje sloupec a parametr id.");
            StringBuilder sql = new StringBuilder("update " + tabulka.Nazev + " set ");
            List<NpgsqlParameter> npars = new List<NpgsqlParameter>();
            int i = 0;
            foreach (KeyValuePair<string, object> kp in pars)
            {
                // Unlike select and insert, empty values are written here, which sets the column
                // to null.
                if (Array.IndexOf(ridiciParametry, kp.Key.ToLower()) >= 0) continue;
                string sloupec = tabulka.Sloupec(kp.Key);
                if (sloupec == null) continue;
                if (i > 0) sql.Append(", ");
                sql.Append(uvozovky(sloupec) + " = cast(@v" + i + " as " + tabulka.Typ(sloupec) + ")");
                npars.Add(parametr("v" + i, kp.Value));
                i++;
            }
            // With nothing to set, an empty result is returned and no query is run.
            if (i == 0)
                return new DataSetMain();
            sql.Append(" where " + uvozovky(id) + " = cast(@id as " + tabulka.Typ(id) + ")");
            // The id is bound as text and cast to the id column's type.
            npars.Add(parametr("id", pars["id"].ToString()));
            DataSetMain ds = new DataSetMain();
            vykonejDotaz(sql.ToString(), npars, tabulka.Nazev, ds);
            return ds;
        }

        private DataSetMain obecnyDelete(InfoTabulky tabulka, Dictionary<string, object> pars)
        {
            string id = tabulka.Sloupec("id");
            // As with update, a delete always targets one id value, never the whole table.
            if (id == null || !pars.ContainsKey("id") || jePrazdna(pars["id"]))
                throw new Exception("Obecný delete tabulky " + tabulka.Nazev + " potřebuje sloupec a parametr id.");
            List<NpgsqlParameter> npars = new List<NpgsqlParameter>();
            npars.Add(parametr("id", pars["id"].ToString()));
            DataSetMain ds = new DataSetMain();
            vykonejDotaz("delete from " + tabulka.Nazev + " where " + uvozovky(id) + " = cast(@id as " + tabulka.Typ(id) + ")", npars, tabulka.Nazev, ds);
            return ds;
        }
        #endregion

        #region Prevod SQL
        private static string uvozovky(string jmeno)
        {
            // Double quotes inside the name are doubled, so a"b becomes "a""b". Quoted names are
            // case-sensitive in PostgreSQL, so callers pass the exact names from the catalog.
            return "\"" + jmeno.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Alias tabulky v textu SQL: prvni X z X.sloupec, kde X neni schema ani jmeno tabulky; jinak a.
        /// </summary>
        private static string najdiAlias(string sql, InfoTabulky tabulka)
        {
            // String literals are blanked first, so dotted text inside them is not taken for an
            // alias. The lookbehind rejects a name preceded by a word character, a dot or a quote,
            // so in dbo.t.x only dbo is seen, and it is then skipped.
            foreach (Match m in Regex.Matches(odstranRetezce(sql), @"(?<![\w.""])([A-Za-z_]\w*)\.[A-Za-z_""]"))
            {
                string x = m.Groups[1].Value;
                // Schema names and the table's own name are not aliases, so dbo.tab.col or tab.col
                // fall back to a.
                if (x.Equals("dbo", StringComparison.OrdinalIgnoreCase) || x.Equals("public", StringComparison.OrdinalIgnoreCase)
                    || x.Equals(tabulka.Jmeno, StringComparison.OrdinalIgnoreCase))
                    continue;
                return x;
            }
            return "a";
        }

        private static string odstranRetezce(string sql)
        {
            // Each quoted literal, including doubled quotes inside it, is replaced by an empty
            // literal.
            return Regex.Replace(sql, "'([^']|'')*'", "''");
        }

        /// <summary>
        /// Prevede jen to, co PostgreSQL nevyjadri: [jmeno] na jmeno (bez uvozovek, takze jako jinde
        /// nezalezi na velikosti pismen), convert(typ, ...) na dbo.convert('typ', ...), datediff(day, ...)
        /// a dateadd(day, ...) na dbo.datediff('day', ...), with (nolock) vynecha.
        /// Text v apostrofech zustava beze zmeny; jen ve vzoru za like se zpetne lomitko zdvoji (SQL Server
        /// ho v like bere doslova, PostgreSQL jako escape znak).
        /// </summary>
        public static string prevedSql(string sql)
        {
            // null or empty text is returned unchanged.
            if (string.IsNullOrEmpty(sql)) return sql;
            StringBuilder vysledek = new StringBuilder();
            // The capture group keeps the quoted literals in the split result, so the parts
            // alternate between code and literals and are rejoined in their original order.
            string[] casti = Regex.Split(sql, "('(?:[^']|'')*')");
            string predchozi = "";
            foreach (string cast in casti)
            {
                if (cast.StartsWith("'"))
                {
                    // predchozi holds the last code part, so only a literal that directly follows
                    // like has each backslash doubled.
                    vysledek.Append(Regex.IsMatch(predchozi, @"\blike\s*$", RegexOptions.IgnoreCase) ? cast.Replace("\\", "\\\\") : cast);
                    continue;
                }
                predchozi = cast;
                // [name] is unwrapped when it is a plain identifier; anything else, such as [Datum
                // od], becomes the lowercase quoted name "datum od".
                string s = Regex.Replace(cast, @"\[([^\]]+)\]", delegate (Match m)
                {
                    string jmeno = m.Groups[1].Value;
                    return Regex.IsMatch(jmeno, @"^[A-Za-z_]\w*$") ? jmeno : uvozovky(jmeno.ToLower());
                });
                // convert(varchar(20), x) becomes dbo.convert('varchar(20)', x), passing the
                // target type to a dbo function as text.
                s = Regex.Replace(s, @"\bconvert\s*\(\s*([A-Za-z]+(?:\s*\(\s*\w+\s*\))?)\s*,", "dbo.convert('$1',", RegexOptions.IgnoreCase);
                // datediff(day, a, b) becomes dbo.datediff('day', a, b); dateadd is rewritten the
                // same way.
                s = Regex.Replace(s, @"\b(datediff|dateadd)\s*\(\s*([A-Za-z]+)\s*,", "dbo.$1('$2',", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @"\bwith\s*\(\s*nolock\s*\)", "", RegexOptions.IgnoreCase);
                vysledek.Append(s);
            }
            return vysledek.ToString();
        }
        #endregion

        #region Metadata
        /// <summary>
        /// Argumenty and Typy are parallel lists of the input arguments: the same index refers to
        /// the same argument.
        /// </summary>
        private class InfoFunkce
        {
            public string Schema;
            public string Jmeno;
            public bool JeProcedura;
            public bool VraciVoid;
            /// <summary>
            /// Set when the declared return type is refcursor; volejFunkci then fetches each
            /// returned cursor.
            /// </summary>
            public bool VraciKurzory;
            public List<string> Argumenty = new List<string>();
            public List<string> Typy = new List<string>();
        }

        /// <summary>
        /// Sloupce and Typy are parallel: Typ finds a column's index in Sloupce and reads the same
        /// index in Typy.
        /// </summary>
        private class InfoTabulky
        {
            public string Schema;
            public string Jmeno;
            public List<string> Sloupce = new List<string>();
            public List<string> Typy = new List<string>();

            /// <summary>
            /// Schema-qualified, quoted exact names, such as "dbo"."Objednavka".
            /// </summary>
            public string Nazev { get { return uvozovky(Schema) + "." + uvozovky(Jmeno); } }

            /// <summary>
            /// Skutecne jmeno sloupce (bez ohledu na velikost pismen), nebo null.
            /// </summary>
            public string Sloupec(string jmeno)
            {
                foreach (string s in Sloupce)
                    if (s.Equals(jmeno, StringComparison.OrdinalIgnoreCase)) return s;
                return null;
            }

            public string Typ(string sloupec)
            {
                // Expects the exact name returned by Sloupec; a name that differs in case gives
                // index -1, and the list access throws.
                return Typy[Sloupce.IndexOf(sloupec)];
            }
        }

        /// <summary>
        /// Static and shared by all instances and threads, hence the locks. Entries, null results
        /// included, are never removed, so later changes in the catalog are not seen by a running
        /// process.
        /// </summary>
        private static readonly Dictionary<string, InfoFunkce> cacheFunkci = new Dictionary<string, InfoFunkce>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, InfoTabulky> cacheTabulek = new Dictionary<string, InfoTabulky>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The key includes server and database, so the same name in different databases is cached
        /// separately.
        /// </summary>
        private string klicCache(string nazev)
        {
            return connectionParams.DBServerName + "/" + connectionParams.DBName + "/" + nazev;
        }

        /// <summary>
        /// Funkce nebo procedura daneho jmena ve schematu dbo (pak public), bez ohledu na velikost pismen; jinak null.
        /// </summary>
        private InfoFunkce najdiFunkci(string nazev)
        {
            // A null or empty name has no function and is not cached.
            if (string.IsNullOrEmpty(nazev)) return null;
            string jmeno = nazev;
            // Stripping a dbo. prefix and the brackets makes [dsp_x] and dbo.dsp_x share one cache
            // entry.
            if (jmeno.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) jmeno = jmeno.Substring(4);
            jmeno = jmeno.Trim('[', ']');
            string klic = klicCache(jmeno);
            lock (cacheFunkci)
            {
                // A cached null means the name is known to have no function, so the database is
                // not asked again.
                if (cacheFunkci.ContainsKey(klic)) return cacheFunkci[klic];
            }
            // The catalog query runs outside the lock, so two threads may both run it; the later
            // write wins.
            List<NpgsqlParameter> pars = new List<NpgsqlParameter>();
            pars.Add(new NpgsqlParameter("jmeno", jmeno));
            // Returns one overload: dbo before public, then the one with the most arguments. typy
            // lists only the input argument types in declaration order, while jmena and mody cover
            // every argument.
            DataTable dt = vykonejDotaz(
                "select n.nspname, p.proname, p.prokind, p.prorettype = 'void'::regtype as vraci_void, "
                + "p.prorettype = 'refcursor'::regtype as vraci_kurzory, p.pronargs, "
                + "coalesce(p.proargnames, array[]::text[]) as jmena, coalesce(p.proargmodes::text[], array[]::text[]) as mody, "
                + "array(select format_type(t.oid_typu, null) from unnest(p.proargtypes::oid[]) with ordinality as t(oid_typu, poradi) order by t.poradi) as typy "
                + "from pg_proc p join pg_namespace n on n.oid = p.pronamespace "
                + "where n.nspname in ('dbo', 'public') and lower(p.proname) = lower(@jmeno) "
                + "order by (n.nspname = 'dbo') desc, p.pronargs desc limit 1", pars, "pg_proc");
            InfoFunkce info = null;
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                info = new InfoFunkce();
                info.Schema = dr["nspname"].ToString();
                info.Jmeno = dr["proname"].ToString();
                info.JeProcedura = dr["prokind"].ToString() == "p";
                info.VraciVoid = Convert.ToBoolean(dr["vraci_void"]);
                info.VraciKurzory = Convert.ToBoolean(dr["vraci_kurzory"]);
                string[] jmena = (string[])dr["jmena"];
                string[] mody = (string[])dr["mody"];
                string[] typy = (string[])dr["typy"];
                int vstupni = 0;
                // Keeps only the in, inout and variadic arguments and pairs them with typy in
                // order; empty mody means every argument is input. (a in int, b out text, c in
                // date) gives Argumenty a, c with Typy integer, date; unnamed arguments give no
                // entries.
                for (int i = 0; i < jmena.Length && vstupni < typy.Length; i++)
                {
                    if (mody.Length > 0 && mody[i] != "i" && mody[i] != "b" && mody[i] != "v") continue;
                    info.Argumenty.Add(jmena[i]);
                    info.Typy.Add(typy[vstupni]);
                    vstupni++;
                }
            }
            lock (cacheFunkci)
            {
                // A miss is cached as null too.
                cacheFunkci[klic] = info;
            }
            return info;
        }

        /// <summary>
        /// Tabulka nebo pohled daneho jmena ve schematu dbo (pak public), bez ohledu na velikost pismen; jinak null.
        /// </summary>
        private InfoTabulky najdiTabulku(string jmeno)
        {
            // Table entries carry a tabulka: prefix in their key and are kept in their own
            // dictionary.
            string klic = klicCache("tabulka:" + jmeno);
            lock (cacheTabulek)
            {
                if (cacheTabulek.ContainsKey(klic)) return cacheTabulek[klic];
            }
            List<NpgsqlParameter> pars = new List<NpgsqlParameter>();
            pars.Add(new NpgsqlParameter("jmeno", jmeno));
            // relkind r, v, p and m cover ordinary tables, views, partitioned tables and
            // materialized views. System and dropped columns are excluded, and rows come dbo
            // first, then in column order.
            DataTable dt = vykonejDotaz(
                "select n.nspname, c.relname, a.attname, format_type(a.atttypid, a.atttypmod) as typ "
                + "from pg_class c join pg_namespace n on n.oid = c.relnamespace join pg_attribute a on a.attrelid = c.oid "
                + "where n.nspname in ('dbo', 'public') and lower(c.relname) = lower(@jmeno) and c.relkind in ('r', 'v', 'p', 'm') "
                + "and a.attnum > 0 and not a.attisdropped "
                + "order by (n.nspname = 'dbo') desc, a.attnum", pars, "pg_class");
            InfoTabulky info = null;
            // Collects the rows of the first schema and table pair; rows of a second match, such
            // as the same name in public after dbo, stop the loop.
            foreach (DataRow dr in dt.Rows)
            {
                if (info == null)
                {
                    info = new InfoTabulky();
                    info.Schema = dr["nspname"].ToString();
                    info.Jmeno = dr["relname"].ToString();
                }
                else if (info.Schema != dr["nspname"].ToString() || info.Jmeno != dr["relname"].ToString())
                    break;
                info.Sloupce.Add(dr["attname"].ToString());
                info.Typy.Add(dr["typ"].ToString());
            }
            lock (cacheTabulek)
            {
                // No rows caches null, so the object stays reported as missing while the process
                // runs.
                cacheTabulek[klic] = info;
            }
            return info;
        }
        #endregion
    }
}
