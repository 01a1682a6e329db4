/*
 * Loads one session's rights table from the data store and answers read, write, execute and deny
 * questions for an object guid. A constructor, Reload or ReloadFast chooses a stored procedure
 * through initSeznam, fills seznam and then sets a three-column primary key (guid, typPristupu,
 * us), which every later Find and Contains call depends on. Each public IsAccess method first
 * looks in its own dictionary of earlier answers, keyed by the lower-cased guid. On a miss it runs
 * the matching _noCache method and stores the result together with the conditions that lookup left
 * in the shared conditions field. The ConditionList overloads then test those conditions against
 * the caller's with RightConditions.PorovnejPodminky. ReloadFast can take the table from a local
 * file, which is reused only while a guid stored at the start of the file matches the one the
 * database returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using CYVETO.CYVETOFramework;
using System.Data;
using CYVETO.Sys.Data;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// One instance holds one loaded rights table and its cached answers. AccessRightsStack keeps
    /// instances per session and object and evicts them by LastUse.
    /// </summary>
    public class AccessRights
    {
#region private members
        /// <summary>
        /// Sent as the extra procedure argument when the "Object" procedure is used, by both the
        /// constructor and Reload.
        /// </summary>
        string accessedObjectGuid;
        /// <summary>
        /// Parses the podminky column of a matched row into a ConditionList.
        /// </summary>
        private RightConditions rigtCond = new RightConditions();

        //indexované seznamy jednotlivých práv
        private Dictionary<string, KeyValuePair<bool, ConditionList>> dicIsAccessReadResults;
        /// <summary>
        /// Each dictionary stays null until its first answer is stored, and initSeznam sets it back
        /// to null, so answers cached before a reload are not reused afterwards.
        /// </summary>
        private Dictionary<string, KeyValuePair<bool, ConditionList>> dicIsAccessDenyResults;
        private Dictionary<string, KeyValuePair<bool, ConditionList>> dicIsAccessWriteResults;
        private Dictionary<string, KeyValuePair<bool, ConditionList>> dicIsAccessExecuteResults;


        /// <summary>
        /// Shared scratch value. Each lookup writes the conditions of the row it matched, or of the
        /// cached answer, here, and the ConditionList overloads read it right after the lookup
        /// returns. ConditionList.Test is the reset value.
        /// </summary>
        private ConditionList conditions = ConditionList.Test;
        private DBGuid sessionId = null;
        /// <summary>
        /// Replaced wholesale on every load. Lookups always read Tables[0].
        /// </summary>
        private System.Data.DataSet seznam = new System.Data.DataSet();
        /// <summary>
        /// Only "Object" selects cUserRightsForObject in initSeznam. "All" and any other value
        /// select cUserRights.
        /// </summary>
        private string whatis = "All";
        private string procname = "cUserRights";
        
        /// <summary>
        /// Refreshed by UpdateLastUse on each AccessRightsStack.GetRights hit. removeStuffy drops
        /// the entry once this is more than two hours old.
        /// </summary>
        private DateTime lastUse = DateTime.Now;
#endregion
        /// <summary>
        /// Loads nothing. SessionId has to be set and Reload or ReloadFast called before any
        /// lookup, because lookups read seznam.Tables[0] and the loaders pass sessionId to the data
        /// store.
        /// </summary>
        public AccessRights()
        {
        }
        /// <summary>
        /// Sets only the kind of list. The same precondition as for the parameterless constructor
        /// applies.
        /// </summary>
        public AccessRights(string what)
        {
            this.whatis = what;
        }
        public DateTime LastUse
        {
            get { return lastUse; }
        }
        public void UpdateLastUse()
        {
            this.lastUse = DateTime.Now;
        }
        public AccessRights(string what,DBGuid insession)
            : this(what, insession, null){ }
        /// <summary>
        /// insession must not be null, since it is converted to a string for the trace before
        /// anything is loaded.
        /// </summary>
        public AccessRights(string what,DBGuid insession,string aObjGuid)
        {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin Loading Rights " + what, this, insession.ToString());
            this.whatis = what;
            // Must run before the fetch below, because it sets procname and clears any cached
            // answers.
            this.initSeznam(what);
            this.sessionId = insession;
            this.accessedObjectGuid = aObjGuid;
            // The session id is passed twice, as the session and as its string form, followed by
            // the object guid. For cUserRights that guid is null when the two-argument constructor
            // is used.
            this.seznam = CYVETODataCommunication.GetDataSetFromDataStore(procname, sessionId, sessionId.ToString(), aObjGuid);
                // Called after every load, because each load replaces seznam together with its
                // table and key.
                setPrimaryKey();
            CYVETO.Sys.AvTrace.WriteToTrace("End Loading Rights " + what, this, insession.ToString());
        }

        /// <summary>
        /// Clears all four answer caches and picks the procedure. For example, "Object" gives
        /// cUserRightsForObject, while "All" or "Test" give cUserRights.
        /// </summary>
        private void initSeznam(string what)
        {
            try
            {
                this.dicIsAccessReadResults = null;
                this.dicIsAccessDenyResults = null;
                this.dicIsAccessExecuteResults = null;
                this.dicIsAccessWriteResults = null;

                switch (what)
                {
                    case "All":
                        this.procname = "cUserRights";
                        break;
                    case "Object":
                        this.procname = "cUserRightsForObject";
                        break;
                    default:
                        this.procname = "cUserRights";
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Re-applies the kind stored in whatis. Reload and ReloadFast use it to clear caches
        /// before they fetch.
        /// </summary>
        private void initSeznam()
        {
            try
            {
                this.initSeznam(this.whatis);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches the table for procname without an object guid and names it "Table", the same
        /// name vratDataSetCache uses.
        /// </summary>
        private DataSetMain vratDataSet()
        {
            DataSetMain seznamMain = new DataSetMain();
            seznamMain.Tables.Add(CYVETODataCommunication.GetDataTableFromDataStore(procname, this.sessionId, this.sessionId.ToString()));
            seznamMain.Tables[0].TableName = "Table";
            return seznamMain;
        }

        /// <summary>
        /// Returns the rights table for user cUzivatel_id, using a local file as a cache. The
        /// database supplies a cache guid. If it returns exactly one row and the file starts with
        /// the same guid (compared case-insensitively), the table is read from the XML that
        /// follows. Otherwise the file is deleted, the table is fetched and a new file is written.
        /// Any exception falls back to vratDataSet and tries to delete the file, so the next call
        /// starts afresh.
        /// </summary>
        private DataSetMain vratDataSetCache(string cUzivatel_id)
        {

            CYVETO.Sys.AvTrace.WriteToTrace("Begin vratDataSetCache", this, this.sessionId.ToString());
            DataSetMain seznamMain = null;
            
            // Cache files sit under the application path in the AdresarKterySeNemaze folder, in
            // AppCache, one file per user named <cUzivatel_id>.bin.
            string path = Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze + "\\AppCache\\";
            try
            {
                // Asks cRightsCacheGuidForUser for the user's current cache guid. The first column
                // of its single row is the value compared with the file.
                System.Data.DataTable cacheTable = cBaseDataCommunication.VratTabulkuZSQL(cUzivatel_id, "cRightsCacheGuidForUser", this.SessionId);
                bool jePotrebaCacheNaLocalRefresh = true;
                string guidAppleCache = null;

                // Zero rows, or more than one, skip the file entirely and go to the else branch.
                if (cacheTable.Rows.Count == 1)
                {
                    guidAppleCache = cacheTable.Rows[0][0].ToString();
                    // From here cacheTable holds null until either the file read or the refresh
                    // below supplies the table.
                    cacheTable = null;

                    if (System.IO.File.Exists(path + cUzivatel_id + ".bin"))
                    {
                        using (System.IO.Stream stream = new System.IO.FileStream(path + cUzivatel_id + ".bin",
                                                                            System.IO.FileMode.Open))
                        {
                            try
                            {
                                // leaveOpen is true so the stream stays usable after the
                                // length-prefixed guid string is read. The XmlReader then
                                // continues from that position.
                                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream, Encoding.UTF8, true);
                                string guidFileCache = reader.ReadString();
                                if (guidFileCache.ToLower() == guidAppleCache.ToLower())
                                {
                                    try
                                    {
                                        System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                                        // DTDs are rejected and no resolver is set, so the XML
                                        // read here cannot pull in external content.
                                        settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                                        settings.XmlResolver = null;
                                        using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(stream, settings))
                                        {
                                            System.Data.DataTable table = new System.Data.DataTable();
                                            table.ReadXml(xmlReader);
                                            cacheTable = table;
                                            // Cleared only after ReadXml succeeds. A guid mismatch
                                            // or a parse error leaves it true, and the table is
                                            // then refetched.
                                            jePotrebaCacheNaLocalRefresh = false;
                                        }

                                    }
                                    catch (Exception er)
                                    {
                                        // A bad XML section is not thrown further. It is only
                                        // shown when JsemNaProseku is true, and the refresh below
                                        // then replaces the file.
                                        if (Enviroment.JsemNaProseku())
                                        {
                                            CYVETO.CYVETOFramework.CYVETOError.UserErrors(er);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (stream != null) stream.Close();
                            }
                        }
                    }

                    if (jePotrebaCacheNaLocalRefresh)
                    {
                        if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
                        // The old file is deleted first because OpenOrCreate does not truncate. A
                        // shorter new content would otherwise leave old bytes after it.
                        if (System.IO.File.Exists(path + cUzivatel_id + ".bin")) System.IO.File.Delete(path + cUzivatel_id + ".bin");


                        CYVETO.Sys.AvTrace.WriteToTrace("Potrebuje prenacist - Start prenacitani", this, this.sessionId.ToString());
                        cacheTable = CYVETODataCommunication.GetDataTableFromDataStore(procname,
                                                                                     this.sessionId,
                                                                                     this.sessionId.ToString());
                        CYVETO.Sys.AvTrace.WriteToTrace("ukladani na lokal", this, this.sessionId.ToString());
                        using (
                                System.IO.Stream stream = new System.IO.FileStream(path + cUzivatel_id + ".bin", System.IO.FileMode.OpenOrCreate))
                            {
                                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream, Encoding.UTF8, true);
                                // The guid goes first so the next read can compare it before it
                                // parses any XML.
                                writer.Write(guidAppleCache);
                                writer.Flush();
                                // WriteXml needs a table name, so an unnamed table gets "Table".
                                if (String.IsNullOrEmpty(cacheTable.TableName)) cacheTable.TableName = "Table";
                                // WriteSchema stores the column definitions, so ReadXml above can
                                // rebuild the table, including the guid, typPristupu and us
                                // columns the primary key needs.
                                cacheTable.WriteXml(stream, XmlWriteMode.WriteSchema);
                                stream.Flush();
                            }
                    }

                    seznamMain = new DataSetMain();
                    seznamMain.Tables.Add(cacheTable);
                    seznamMain.Tables[0].TableName = "Table";
                }
                else
                {
                    if (Enviroment.JsemNaProseku())
                    {
                        // The message is shown only when GetUserIDZastupovany returns a null value
                        // for this session.
                        if (ServerSession.GetUserIDZastupovany(this.sessionId).IsNull == true)
                        {
                            CYVETOAplication.MessageBox.Show("Hlaška pouze na Proseku: Nenalezen záznam v SQL cache pro práva - cRightsCacheUChange.");
                        }
                    }
                    CYVETO.Sys.AvTrace.WriteToTrace("vratDataSetCache: E01",this, this.sessionId.ToString());
                    // Without a single cache-guid row the table is loaded straight from the data
                    // store, and the local file is left as it is.
                    seznamMain = this.vratDataSet();
                }
                CYVETO.Sys.AvTrace.WriteToTrace("End vratDataSetCache", this, this.sessionId.ToString());
            }
            catch(Exception e)
            {
                
                // Any failure in the cache handling, including in the file I/O or the fetch, ends
                // here.
                if (Enviroment.JsemNaProseku() && !CYVETO.Sys.SharedFramework.BezimPodIIS)
                {
                    CYVETOAplication.MessageBox.Show("Hlaška pouze na Proseku: problém při správě LocalRightsCache: "+ e.Message);
                }
                CYVETO.Sys.AvTrace.WriteToTrace("vratDataSetCache: " + e.Message, this, this.sessionId.ToString());
                // Reloads directly so the caller still gets a table even if the cache failed.
                seznamMain = this.vratDataSet();
                try
                {
                    // The possibly damaged file is removed so the next ReloadFast rebuilds it.
                    // Errors from the delete are only reported and traced.
                    if (System.IO.File.Exists(path + cUzivatel_id + ".bin"))
                        System.IO.File.Delete(path + cUzivatel_id + ".bin");
                }
                catch (Exception err)
                {
                    if (Enviroment.JsemNaProseku() && !CYVETO.Sys.SharedFramework.BezimPodIIS)
                    {
                        CYVETOAplication.MessageBox.Show("Hlaška pouze na Proseku: problém při správě LocalRightsCache: " + err.Message);
                    }
                    CYVETO.Sys.AvTrace.WriteToTrace("vratDataSetCache: " + err.Message, this, this.sessionId.ToString());
                }
            }
            return seznamMain;
        }


        /// <summary>
        /// Always reads from the data store and never from the local file. cUserRights is fetched
        /// without an object guid, and the object procedure receives accessedObjectGuid.
        /// </summary>
        public void Reload()
        {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin ReLoad Rights ", this, this.sessionId.ToString());
            this.initSeznam();

            if (this.procname == "cUserRights")
            {
                this.seznam = this.vratDataSet();
            }
            else
            {
                this.seznam = CYVETODataCommunication.GetDataSetFromDataStore(procname, sessionId, sessionId.ToString(), accessedObjectGuid);
            }
            this.setPrimaryKey();
            CYVETO.Sys.AvTrace.WriteToTrace("End ReLoad Rights ", this, this.sessionId.ToString());
        }
        /// <summary>
        /// Like Reload, but for cUserRights it uses the local file cache through vratDataSetCache.
        /// The exception is the cyveto_annoncat_sw interface, which fetches directly with a null
        /// object guid. cUzivatel_id names the cache file and selects its cache-guid row.
        /// </summary>
        public void ReloadFast(string cUzivatel_id)
        {
            CYVETO.Sys.AvTrace.WriteToTrace("Begin ReLoadFast Rights ", this, this.sessionId.ToString());
            this.initSeznam();

            if (this.procname == "cUserRights")
            {
                if (CYVETOAplication.Instance.CYVETORozhrani != CYVETOAplication.CYVETOTypRozhrani.cyveto_annoncat_sw)
                {
                    this.seznam = this.vratDataSetCache(cUzivatel_id);
                }
                else
                {
                    this.seznam = CYVETODataCommunication.GetDataSetFromDataStore(procname, sessionId, sessionId.ToString(), null);
                }
            }
            else
            {
                this.seznam = CYVETODataCommunication.GetDataSetFromDataStore(procname, sessionId, sessionId.ToString(), accessedObjectGuid);
            }
            this.setPrimaryKey();
            CYVETO.Sys.AvTrace.WriteToTrace("End ReLoadFast Rights ", this, this.sessionId.ToString());
  
        }

        /// <summary>
        /// The three-column key is what lets Rows.Find and Rows.Contains take a (guid, access type,
        /// us) triple. Setting it throws if the loaded rows repeat a triple.
        /// </summary>
        private void setPrimaryKey()
        {
            seznam.Tables[0].PrimaryKey = new DataColumn[]
                                              {seznam.Tables[0].Columns["guid"],
                                              seznam.Tables[0].Columns["typPristupu"],
                                              seznam.Tables[0].Columns["us"]};
        }

        /// <summary>
        /// Every fetch and trace reads this value, so it must be non-null before Reload, ReloadFast
        /// or the cache path runs.
        /// </summary>
        public DBGuid SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        public string AccessedObjectGuid
        {
            get { return accessedObjectGuid; }
            set { accessedObjectGuid = value; }
        }

        // Určí zda je pro objekt zadané guid vůbec nadefinováno nějaké pravidlo s tímto guidem
        public bool IsDefined(string pguid)
        {
            // Probes up to nine key triples and stops at the first hit. R, W and E are tried with
            // U and S, and D with U, S and N. For example, a guid whose only row is (g, "E", "S")
            // is found on the sixth probe. A guid with no row in the table makes the read, write
            // and execute checks return true.
            bool returns = false;
            returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "R", "U" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "R", "S" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "W", "U" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "W", "S" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "E", "U" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "E", "S" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "D", "U" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "D", "S" });
            if (!returns) returns = seznam.Tables[0].Rows.Contains(new object[] { pguid, "D", "N" });
            return returns;
        }

        /// <summary>
        /// Treats both null and "" as empty. Whitespace counts as a real guid.
        /// </summary>
        private bool isEmntyGuid(string pguid)
        {
            if (pguid == null) return true;
            if (pguid == "") return true;
            return false;
        }
        /// <summary>
        /// Resets conditions and runs the cached or uncached read check, which leaves the matched
        /// row's conditions in the field. A grant then stands only if PorovnejPodminky accepts
        /// condlst against them. For example, a row condition of Uradovy and a condlst without
        /// Uradovy turn the grant into false.
        /// </summary>
        public bool IsAccessRead(string pguid,ConditionList condlst)
        {
            bool returns = false;
            conditions = ConditionList.Test;
            returns = IsAccessRead(pguid);
            if(returns)returns = RightConditions.PorovnejPodminky(conditions,condlst);
            return returns;
        }
        public bool IsAccessWrite(string pguid, ConditionList condlst)
        {
            bool returns = false;
            conditions = ConditionList.Test;

            returns = IsAccessWrite(pguid);
            if (returns) returns = RightConditions.PorovnejPodminky(conditions, condlst);
            return returns;
        }
        /// <summary>
        /// True when a deny row matches and its conditions are met by condlst. Failing that, it is
        /// true when the guid grants neither read nor execute under condlst. A deny row whose
        /// conditions condlst does not meet therefore still denies if read and execute also fail.
        /// </summary>
        public bool IsAccessDeny(string pguid, ConditionList condlst)
        {
            bool returns = false;
            conditions = ConditionList.Test;
            returns = IsAccessDeny(pguid);
            if (returns) returns = RightConditions.PorovnejPodminky(conditions, condlst);
            if (!returns) returns = (!IsAccessRead(pguid, condlst) && !IsAccessExecute(pguid, condlst));
            return returns;
        }
        public bool IsAccessExecute(string pguid, ConditionList condlst)
        {
            bool returns = false;
            conditions = ConditionList.Test;

            returns = IsAccessExecute(pguid);
            if (returns) returns = RightConditions.PorovnejPodminky(conditions, condlst);
            return returns;
        }
        /// <summary>
        /// Null or empty guids are never cached, so they are recomputed on every call. The lock
        /// covers only creating the dictionary and storing the answer. A repeated miss for the same
        /// guid simply overwrites the same entry.
        /// </summary>
        public bool IsAccessRead(string pguid)
        {
            bool returns = false;
            if (!String.IsNullOrEmpty(pguid) && dicIsAccessReadResults != null && dicIsAccessReadResults.ContainsKey(pguid.ToLower()))
            {
                KeyValuePair<bool, ConditionList> result = dicIsAccessReadResults[pguid.ToLower()];
                returns = result.Key;
                this.conditions = result.Value;
            }
            else
            {
                this.conditions = ConditionList.Test;
                returns = isAccessRead_noCache(pguid);
                if (!String.IsNullOrEmpty(pguid))
                {
                    lock (this)
                    {
                        if(this.dicIsAccessReadResults == null)
                            this.dicIsAccessReadResults = new Dictionary<string,KeyValuePair<bool,ConditionList>>();

                        this.dicIsAccessReadResults[pguid.ToLower()] = new KeyValuePair<bool, ConditionList>(returns, this.conditions);
                    }
                }
            }
            return returns;
        }

        /// <summary>
        /// The order decides precedence. The bypass flags and undefined guids grant access. Rows
        /// with "U" are checked before rows with "S", and within each level deny is checked before
        /// read and then write. So a "U" read row wins over an "S" deny row, and a write row also
        /// grants read.
        /// </summary>
        private bool isAccessRead_noCache(string pguid)
        {
            if (Enviroment.BezimBezDatabaze || Sys.AvTrace.TestujuAppleDatabazi)
            {
                return true;
            }

            if (!this.IsDefined(pguid))
            {
                //Vypnuti zakazu
                return true;
            }
            
            System.Data.DataRow row=null;
            if (isEmntyGuid(pguid))return false;


            // A deny at "U" level blocks read before any grant row is looked at.
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'U' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "R", 'U' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "W", 'U' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }

            // Reached only when no "U" row decided, so an "S" deny is overridden by any "U" read
            // or write row.
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'S' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "R", 'S' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "W", 'S' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same caching scheme as IsAccessRead. This method does not reset conditions before the
        /// uncached check, so when no deny row matches, conditions keeps whatever the caller left
        /// in it, and that value is what gets cached.
        /// </summary>
        public bool IsAccessDeny(string pguid)
        {
            bool returns = false;

            if (!String.IsNullOrEmpty(pguid) && dicIsAccessDenyResults != null && dicIsAccessDenyResults.ContainsKey(pguid.ToLower()))
            {
                KeyValuePair<bool, ConditionList> result = dicIsAccessDenyResults[pguid.ToLower()];
                returns = result.Key;
                this.conditions = result.Value;
            }
            else
            {
                returns = isAccessDeny_noCache(pguid);
                if (!String.IsNullOrEmpty(pguid))
                {
                    lock (this)
                    {
                        if (this.dicIsAccessDenyResults == null)
                            this.dicIsAccessDenyResults = new Dictionary<string, KeyValuePair<bool, ConditionList>>();

                        this.dicIsAccessDenyResults[pguid.ToLower()] = new KeyValuePair<bool, ConditionList>(returns, this.conditions);
                    }
                }
            }
            return returns;
         }

        /// <summary>
        /// Unlike the other checks, an empty guid counts as denied, and an undefined guid is not
        /// denied because there is no IsDefined short-cut. Deny rows are tried at "U", then "S",
        /// then "N" levels, and the first hit supplies the conditions.
        /// </summary>
        private bool isAccessDeny_noCache(string pguid)
        {
            if (Enviroment.BezimBezDatabaze || Sys.AvTrace.TestujuAppleDatabazi)
            {
                return false;
            }

            System.Data.DataRow row=null;
            if (isEmntyGuid(pguid)) return true;


            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'U' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'S' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'N' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            return false;
         }
        /// <summary>
        /// Same cache-then-compute pattern as IsAccessRead, with its own dictionary, so write
        /// answers never mix with read answers.
        /// </summary>
        public bool IsAccessWrite(string pguid)
        {
            bool returns = false;

            if (!String.IsNullOrEmpty(pguid) && dicIsAccessWriteResults != null && dicIsAccessWriteResults.ContainsKey(pguid.ToLower()))
            {
                KeyValuePair<bool, ConditionList> result = dicIsAccessWriteResults[pguid.ToLower()];
                returns = result.Key;
                this.conditions = result.Value;
            }
            else
            {
                this.conditions = ConditionList.Test;
                returns = isAccessWrite_noCache(pguid);
                if (!String.IsNullOrEmpty(pguid))
                {
                    lock (this)
                    {
                        if (this.dicIsAccessWriteResults == null)
                            this.dicIsAccessWriteResults = new Dictionary<string, KeyValuePair<bool, ConditionList>>();

                        this.dicIsAccessWriteResults[pguid.ToLower()] = new KeyValuePair<bool, ConditionList>(returns, this.conditions);
                    }
                }
            }
            return returns;
        }

        /// <summary>
        /// Same order as the read check, but only "W" rows grant access. A guid that has only a
        /// read row is defined, finds no write row and returns false.
        /// </summary>
        private bool isAccessWrite_noCache(string pguid)
        {
            if (Enviroment.BezimBezDatabaze || Sys.AvTrace.TestujuAppleDatabazi)
            {
                return true;
            }

            if (!this.IsDefined(pguid))
            {
                //Vypnuti zakazu
                return true;
            }
            
            System.Data.DataRow row=null;
            if (isEmntyGuid(pguid)) return false;


            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'U' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "W", 'U' });
            if (row != null)
            {
                conditions =rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }


            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'S' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "W", 'S' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            return false;
         }
        /// <summary>
        /// Same cache-then-compute pattern as IsAccessRead, kept in the execute dictionary.
        /// </summary>
        public bool IsAccessExecute(string pguid)
        {
            bool returns = false;

            if (!String.IsNullOrEmpty(pguid) && dicIsAccessExecuteResults != null && dicIsAccessExecuteResults.ContainsKey(pguid.ToLower()))
            {
                KeyValuePair<bool, ConditionList> result = dicIsAccessExecuteResults[pguid.ToLower()];
                returns = result.Key;
                this.conditions = result.Value;
            }
            else
            {
                this.conditions = ConditionList.Test;
                returns = isAccessExecute_noCache(pguid);
                if (!String.IsNullOrEmpty(pguid))
                {
                    lock (this)
                    {
                        if (this.dicIsAccessExecuteResults == null)
                            this.dicIsAccessExecuteResults = new Dictionary<string, KeyValuePair<bool, ConditionList>>();

                        this.dicIsAccessExecuteResults[pguid.ToLower()] = new KeyValuePair<bool, ConditionList>(returns, this.conditions);
                    }
                }
            }
            return returns;
        }

        /// <summary>
        /// Same order as the write check, but only "E" rows grant access. Deny at "U" and then at
        /// "S" level is still checked before each grant level.
        /// </summary>
        private bool isAccessExecute_noCache(string pguid)
        {
            if (Enviroment.BezimBezDatabaze || Sys.AvTrace.TestujuAppleDatabazi)
            {
                return true;
            }

            if (!this.IsDefined(pguid))
            {
                //Vypnuti zakazu
                return true;
            }
            
            System.Data.DataRow row = null;
            if (isEmntyGuid(pguid)) return false;


            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'U' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "E", 'U' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }


            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "D", 'S' });
            if (row != null) return false;

            row = seznam.Tables[0].Rows.Find(new object[] { pguid, "E", 'S' });
            if (row != null)
            {
                conditions = rigtCond.String2Condition(row["podminky"].ToString());
                return true;
            }
            return false;
        }

    }


    /// <summary>
    /// The string overloads of Add and Remove act on the private objectItems table, not on the base
    /// Hashtable the class derives from.
    /// </summary>
    public class SecurityHashtable : Hashtable
    {

        public void Add(string key, string value)
        {
            objectItems.Add(key, value);
        }

        public void Remove(string key)
        {
            objectItems.Remove(key);
        }
        private Hashtable objectItems = new Hashtable();
    }
}
