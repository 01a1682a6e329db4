/*
 * Base class for objects stored as one database row, loaded, saved and deleted through
 * CYVETODataProviderServerOnly, with each public operation either forwarded to
 * cBaseDataCommunicationSingle_Proxy or run directly, depending on Session.IsClient. The object's
 * state is a serialized snapshot string plus the jeToNovyObjekt flag. Loads and saves fill the
 * snapshot through NastavObjektNaStary, Reset clears it, and FillEmpty rebuilds a DataSet from the
 * shared schema cache overlaid with that snapshot. Rights are checked in the constructor and
 * before every load, save and delete, using ObjectGuid or, when that is empty, SQLObjectName as
 * the key. ServerUlozDataZTabulky replays a changed DataTable as added, modified and deleted rows
 * inside one transaction; NactiZDataRow throws unless a subclass overrides it, and ServerLoadMDA
 * and ServerSaveMDA are empty hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.ComponentModel;
using System.Threading;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.XMLConfig;

using CYVETO.Sys;
using CYVETO.Sys.Data;

using CYVETO.LanbeVan.Vis;
using CYVETO.VIS;

using CYVETO.CYVETOFramework.CYVETODataProviders;

using CYVETO.CYVETOFramework.Exceptions;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Základni objekt, ze ktereho must byt dedeny vsechny male zakaznicke objekty.
    /// </summary>
    [Serializable()]
    public class SmallBaseObject : ILoadSave, ICloneable, ISerializace
    {
        #region Variables

        /// <summary>
        /// Id objektu.
        /// </summary>
        private string id;
        /// <summary>
        /// Description of the rights object, looked up lazily by getObjectDescription and kept for
        /// this instance so the cObjekt lookup runs at most once while it stays non-empty.
        /// </summary>
        private string objectDescription;

        /// <summary>
        /// Je vyplnen pri modifikaci nebo prikladu z cache, jinak je <see langword="null"/>.
        /// </summary>
        protected string[] dbReadOnlyColumns;

        /// <summary>
        /// Id session, ve ktere je objekt pouzit. Jeli nutne pso u Client - server komunikace.
        /// </summary>
        private DBGuid sessionId = null;

        /// <summary>
        /// Serializovany DataSet, pouzije se u modifikace Objektu.
        /// </summary>
        private string serializovanyDataSet;

        /// <summary>
        /// Slouži k tomu aby nebylo potreba zbytecne nacitat dataset komentare a aby nedoslo k pretizeni SQL serveru pokud se provadi nacitani objektu
        /// </summary>
        private DataSetMain prednactenyDataSet;

        /// <summary>
        /// Urcuje zdali je toho novy objekt. True je vzhodne, kdyz se jedna o novy objekt. Nastavi se na false tehdy, jse objekt nacte z databaze,
        /// nebo se ulozi do databaze.
        /// </summary>
        internal bool jeToNovyObjekt = true;


        /// <summary>
        /// When true, ServerDelete opens its own transaction and writes the current record through
        /// WriteRecordToDB before deleting; when false, it does neither and relies on any
        /// transaction the caller already opened.
        /// </summary>
        private bool writeDeletedRecordToDB = true;
        #endregion
        #region Constructors

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public SmallBaseObject()
        {
        }

        /// <summary>
        /// Konstruktor s nastavenim session Id.
        /// </summary>
        /// <param name="sId">SessionId</param>
        public SmallBaseObject(DBGuid sId)
        {
            // Field initialisers already hold these values; the constructor sets them again before
            // storing sId.
            sessionId = null;
            jeToNovyObjekt = true;
            writeDeletedRecordToDB = true;
            sessionId = sId;

            // Without a session id there is no rights check and no logging. The clone session,
            // compared as text, is also exempt.
            if (sId != null)
            {
                //Kontrola prav k danemu objektu.

                if ((DBGuid)SessionId.ToString() != cBaseDataCommunication.CloneGuid)
                {
                    // On the client, rights come from the rights already held by the current
                    // session; on the server, they are fetched from AccessRightsStack for this
                    // session and object.
                    if (Session.IsClient)
                    {
                        // Subclasses that override checkRights to return false can be constructed
                        // without any rights lookup.
                        if (checkRights)
                        {
                            if (Session.Current.Rights.IsAccessDeny(getObjectGuid()))
                            {
                                throw new AccessDeniedException(getAccessDeniedMessage());
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // For every type except the five listed, the session is recorded
                            // through PrihodZamestnanceDoLogu with the tag "SMALLC". Any exception
                            // from that call is caught and discarded, so construction goes on.
                            if (!(this is SmallHistoricItem) && !(this is cZamestnanecLog) && !(this is cXmlConfig_New) && !(this is cUcetniRok) && !(this is cVisOfficeDochazka))
                                cZamestnanecLogSingl.PrihodZamestnanceDoLogu(sId, "SMALLC", null);
                        }
                        catch (Exception ex)
                        {
                        }

                        if (checkRights)
                        {
                            // The whole-object check uses the bare object key, whereas
                            // IsAccessDeny(key) appends a suffix such as "_load" or "_save".
                            AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                            if (rights.IsAccessDeny(getObjectGuid()))
                            {
                                throw new AccessDeniedException(getAccessDeniedMessage());
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Práva k objektu

        /// <summary>
        /// kontrolovat prava na objekt? Pro rezim spusteni bez databaze.
        /// </summary>
        protected virtual bool checkRights
        {
            // Returning false turns off the checks in the constructor and in the IsAccess*
            // methods, and the value is also passed to the provider for deletes and transactions.
            get { return true; }
        }
        #endregion
        #region Properties

        /// <summary>
        /// ID objektu.
        /// </summary>
        /// 
        [ISPNeCopy()]
        public virtual string ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// id of session in which object is used.
        /// </summary>
        public virtual DBGuid SessionId
        {
            get { return this.sessionId; }
            set { this.sessionId = value; }
        }

        /// <summary>
        /// Jedna se o novy objekt ?
        /// </summary>
        public virtual bool JeToNovyObjekt
        {
            get { return this.jeToNovyObjekt; }
        }

        /// <summary>
        /// Lets callers that manage their own transaction turn off the extra record write and the
        /// local transaction in ServerDelete.
        /// </summary>
        public bool WriteDeletedRecordToDB
        {
            get { return writeDeletedRecordToDB; }
            set { writeDeletedRecordToDB = value; }
        }

        /// <summary>
        /// Nazev v SQLNerve
        /// <example>Prikaz: c_PartA</example>
        /// </summary>
        public virtual string SQLObjectName
        {
            get
            {
                // Empty by default. Subclasses supply the database object name used for load, save
                // and delete, as the transaction name and as the fallback rights key.
                return "";
            }
        }

        /// <summary>
        /// Nazev objektu v cachi datasetu
        /// nemusi byt stejny jako SQLObjectName (kvuli debugu)
        /// </summary>
        public virtual string ObjectNameProCacheDatasetu
        {
            // Key under which the one-row schema template is stored in
            // cBaseDataCommunication.cacheProFillEmpty. It defaults to SQLObjectName, so two
            // classes with the same name share one template.
            get { return SQLObjectName; }
        }

        /// <summary>
        /// Vrací pokud se nastaví alternativní Guid sestavy pro kontrolé prav
        /// 
        /// </summary>
        public virtual string ObjectGuid
        {
            // An empty value makes getObjectGuid fall back to SQLObjectName for every rights
            // lookup.
            get { return ""; }
        }

        private string getAccessDeniedMessage()
        {
            // The message contains both the readable description and the raw key, so a denied user
            // can see which rights object was involved.
            return "Chyba: Přístup odmítnut pro objekt práv: \"" + getObjectDescription() + "\", systémový identifikátor: (" + getObjectGuid() + ").";
        }

        private string getObjectDescription()
        {
            // Queries the "cObjekt" store by kodObjektu. If no row comes back, the key itself
            // becomes the description, e.g. "c_PartA" is shown instead of a text from the "popis"
            // column.
            if (string.IsNullOrEmpty(objectDescription))
            {
                DataTable dt = CYVETODataCommunication.GetDataTableFromDataStore("cObjekt", sessionId, new CYVETODataCommunication.CYVETODataProviderParameters("kodObjektu", getObjectGuid()));
                if (dt.Rows.Count == 0) objectDescription = getObjectGuid(); else objectDescription = dt.Rows[0]["popis"].ToString();
            }
            return objectDescription;
        }

        private string getObjectGuid()
        {
            // The rights key is ObjectGuid when one is set, otherwise SQLObjectName.
            if (string.IsNullOrEmpty(ObjectGuid)) return SQLObjectName;
            return ObjectGuid;
        }


        #endregion
        #region Datove procedury

        /// <summary>
        /// Jeste pred ulozenim do db, nebo send to client.
        /// </summary>
        public virtual void DataVychozi()
        {
            // Empty hook for subclasses to fill default values.
            ;  //prepsat v dedenych
        }

        public virtual void CheckBeforeSave()
        {
            // "kompletni zpravy pokud existuje mnoho chyb
            // "zpravy pokud pouze ukladaji konzistenci dat
            // "napriklad je vyzadovano urcene hodnoty nebo null stringu apod.

            // "krome kontroly null hodnot zde navic dodatecne pripadne opravit (osetrit)
            // "datove parametry - opravit zaporne datumy, osetrit chyby delenim nulou
            // "v jazyce SQL atp.

            // Pri zjisteni problemu vyhodit kontrolni vyjimku ErrException.Raise(DEC_EDIT) .

            // ps. ADO2D doporucuje tuto logiku delat v BeforeSave.
        }

        /// <summary>
        /// Empty hook. Nothing in this class calls the client variant.
        /// </summary>
        public virtual void CheckBeforeSaveClient()
        {
            ;    // prepsat v dedenych
        }

        /// <summary>
        /// SaveDataSet calls this hook after the save rights check and before read-only columns are
        /// applied, so a subclass can stop a save by throwing here.
        /// </summary>
        public virtual void CheckBeforeSaveServer()
        {
            ;    // prepsat v dedenych
        }

        #endregion
        #region ISmallSave Members
        /// <summary>
        /// Ulozi data objektu do cachovane datove tabulky.
        /// </summary>
        /// <param name="tabulka">cachovana datova tabulka</param>
        /// 
        public virtual void ClientUlozDataZTabulky(DataTable tabulka)
        {
            if (Session.IsClient)
            {
                // On the client, the whole table goes to the server through the proxy; on the
                // server, it is processed directly.
                cBaseDataCommunicationSingle_Proxy.UlozDataZTabulky(this, tabulka);
            }
            else
            {
                ServerUlozDataZTabulky(tabulka);
            }
        }

        public virtual void ServerUlozDataZTabulky(DataTable tabulka)
        {
            #region Nastaveni pole nezapsatelnych sloupcu DB.

            // Two passes: first count the read-only columns, then copy their names, so the array
            // is exactly sized. If no column is read-only, dbReadOnlyColumns keeps whatever value
            // it held before.
            int i = 0;
            foreach (DataColumn oColumn in tabulka.Columns)
            {
                if (oColumn.ReadOnly) i++;
            }
            if (i > 0)
            {
                dbReadOnlyColumns = new string[i];
                int j = 0;
                foreach (DataColumn oColumn in tabulka.Columns)
                {
                    if (oColumn.ReadOnly)
                    {
                        dbReadOnlyColumns[j] = oColumn.ColumnName;
                        j++;
                    }
                }
            }

            #endregion

            // All rows share one transaction. Any exception rolls everything back and is rethrown
            // unchanged.
            BeginTransaction();
            //
            // Upravene ulozi zmeny do DataSetu
            //
            try
            {
                //
                // Projde TJ pridani a zalozi instancnayho objektu
                //
                DataTable tabulkaPridani = tabulka.GetChanges(DataRowState.Added);
                // GetChanges returns null when no row has the requested state, which is why each
                // group is checked for null before its loop.
                DataTable tabulkaModifiaci = tabulka.GetChanges(DataRowState.Modified);
                DataTable tabulkaVymazu = tabulka.GetChanges(DataRowState.Deleted);

                if (tabulkaPridani != null)
                {
                    foreach (DataRow dr in tabulkaPridani.Rows)
                    {
                        // Reset clears the id and the snapshot before each added row, so no id or
                        // state from the previous row carries over into the new save.
                        Reset();
                        NactiZDataRow(dr);
                        ServerSave();
                    }
                }

                //
                // Projde TJ zmeny a upravy nebo zalozi instancnayho objektu
                //
                if (tabulkaModifiaci != null)
                {
                    foreach (DataRow dr in tabulkaModifiaci.Rows)
                    {
                        // Each modified row is first loaded by its id to give the object its
                        // current database state, then overwritten with the row's values and
                        // saved.
                        ServerLoad(dr["id"].ToString());
                        NactiZDataRow(dr);
                        ServerSave();
                    }
                }

                //
                // Projde TJ zmeny a upravy nebo zalozi instancnayho objektu
                //
                if (tabulkaVymazu != null)
                {
                    foreach (DataRow dr in tabulkaVymazu.Rows)
                    {
                        // Deleted rows keep their original values in the GetChanges copy, so the
                        // id is read from the original version here.
                        ServerDelete(dr["id", DataRowVersion.Original].ToString());
                    }
                }

                // Order of the groups is fixed: inserts, then updates, then deletes, all before
                // the single commit.
                CommitTransaction();

            }
            catch (Exception e)
            {
                // The rollback uses the same SQLObjectName-based transaction that BeginTransaction
                // opened.
                RollbackTransaction();
                throw;
            }
        }

        #region Data funkce

        /// <summary>
        /// Nacte data z jednoho radku DataRow. V proceduru je parametrem typovany DataRow
        /// </summary>
        /// <param name="dr"></param>
        public virtual void NactiZDataRow(DataRow dr)
        {
            // Every subclass used with ServerUlozDataZTabulky must override this method, since the
            // base version always throws.
            throw new Exception("Metoda NactiZDataRow neni prepsana v konkretnim objektu !");
        }

        /// <summary>
        /// Vraci oddelenou HashTabulku. Nemajici TJ.[0]=="procedura" - NazevProcedury ;[1]=="parametry" - Vektor parametru
        /// </summary>
        public virtual Hashtable GetAdditionalParams()
        {
            // Null means the provider receives no extra parameters when LoadDataSet converts this
            // value.
            return null;
        }

        /// <summary>
        /// Naplni DataSet prirazenymi hodnotami. Pokud jde o objekt nemajici ulozeni v db, nenaplni hodnoty
        /// </summary>
        /// <returns>prepracovany DatSet</returns>
        public virtual DataSetMain FillEmpty()
        {
            // The template comes from the schema cache. A new object gets the blank template row,
            // while a loaded object gets the template overlaid with its snapshot values.
            DataSetMain ret = SmallBaseObjectUtils.GetEmptyDataSetForClass(this);
            if (!this.jeToNovyObjekt)
            {
                ret = SmallBaseObjectUtils.GetDataSetFromValuesInString(ret, this.SerializovanyDataSet, false);
            }
            return ret;
        }

        /// <summary>
        /// zvysi LastVersion o 1
        /// </summary>
        public virtual void ZvysLastVersion()
        {
            this.ZvysLastVersion(1);
        }

        /// <summary>
        /// zvysi LastVersion 
        /// </summary>
        public virtual void ZvysLastVersion(int oKolik)
        {
            // Only changes the in-memory snapshot, never the database, and only for a loaded
            // object with a positive increment. Example: snapshot lastVersion 5 with oKolik 2
            // becomes 7 and is serialized back into serializovanyDataSet.
            if (!this.jeToNovyObjekt && oKolik > 0)
            {
                DataSetMain ret = SmallBaseObjectUtils.GetEmptyDataSetForClass(this);
                ret = SmallBaseObjectUtils.GetDataSetFromValuesInString(ret, this.SerializovanyDataSet, false);
                ret.Tables[0].Rows[0]["lastVersion"] = Convert.ToInt32(ret.Tables[0].Rows[0]["lastVersion"]) + oKolik;
                serializovanyDataSet = SmallBaseObjectUtils.GetStringFromValuesInDataSet(ret);
            }
        }

        [ISPNeCopy()]
        public virtual string SerializovanyDataSet
        {
            get { return this.serializovanyDataSet; }
        }
        #endregion

        #region +Server Load, Save, Delete

        public virtual void ServerLoad(string Guid)
        {
            // Public entry point that delegates to the overridable ServerLoadMDA hook.
            ServerLoadMDA(Guid);
        }

        protected virtual void ServerLoadMDA(string Guid)
        {
            ;  // prepsat v dedenych
        }

        public virtual void ServerSave()
        {
            // Public entry point that delegates to the overridable ServerSaveMDA hook.
            ServerSaveMDA();
        }

        protected virtual void ServerSaveMDA()
        {
            ;  // prepsat v dedenych
        }

        public virtual void ServerHardDelete(string guid)
        {
            // Hard delete is refused by default and must be overridden where it is allowed.
            throw new OnlyMessageBoxException("HardDelete na tomto objektu nelze použít.");
        }

        public virtual void ServerDelete(string guid)
        {
            // FillEmpty builds the current record from the snapshot before anything is deleted.
            DataSetMain ret = FillEmpty();
            // The flag is read once, so the commit or rollback always matches whether a
            // transaction was begun, even if the property changes during the call.
            bool lokalniTransakce = writeDeletedRecordToDB;
            if (lokalniTransakce)
                BeginTransaction();
            try
            {
                // Read-only columns collected by ServerUlozDataZTabulky are applied before the
                // record is written.
                SetReadonlyColumns(ret);

                if (writeDeletedRecordToDB)
                    SmallBaseObjectUtils.WriteRecordToDB(this, ret);

                // The delete right is checked after the record write but inside the local
                // transaction, so a denial rolls back that write when the transaction is local.
                if (IsAccessDeny("delete"))
                {
                    throw new AccessDeniedException(getAccessDeniedMessage());
                }

                // Bumps the version stored for this object name, for the version-number cache.
                CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(SQLObjectName.ToString());

                Guid? pGuid = null;
                string pUid = null;

                // A 36-character id is tried as a Guid; anything else, or a 36-character string
                // that fails to parse, is passed on as a plain uid. Example: "ABC" gives pGuid
                // null and pUid "ABC".
                if (!string.IsNullOrEmpty(guid) && guid.Length == 36)
                {
                    try { pGuid = new Guid(guid); }
                    catch { }
                }

                if (pGuid == null)
                    pUid = guid;

                // The provider receives either a DBGuid with a null uid, or null with the raw
                // string.
                new CYVETODataProviderServerOnly(sessionId, checkRights).Delete(SQLObjectName, pGuid.HasValue ? (DBGuid)pGuid.Value : null, SQLObjectName, pUid);

                if (lokalniTransakce) CommitTransaction();
            }
            catch (Exception ex)
            {
                if (lokalniTransakce) RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// Nacte strukturu datasetu bez ohledu na prodcudy LoadDataset
        /// pouziti: protection
        /// </summary>
        internal virtual void LoadNaprazdno()
        {
            // The flag is saved and restored around the overridable LoadDatasetSchema, so a schema
            // load never changes whether the object counts as new.
            bool tmpJeToNovyObjekt = JeToNovyObjekt;
            LoadDatasetSchema();
            jeToNovyObjekt = tmpJeToNovyObjekt;
        }

        protected virtual DataSetMain LoadDataset(string uid)
        {
            return loadDataset(uid, false);
        }

        /// <summary>
        /// Nacte prazdny DataSet, pouzito napr. v Adminovi jako nove zalozeny objekt
        /// </summary>
        /// <returns></returns>
        protected virtual DataSetMain LoadDatasetSchema()
        {
            // Passing null with loadNaprazdno true skips the rights check, the single-row check
            // and the snapshot update.
            return loadDataset(null, true);
        }

        private DataSetMain loadDataset(string uid, bool loadNaprazdno)
        {
            // The trace line records the requested id, or "null" for a schema load.
            if (uid != null)
                AvTrace.WriteToTrace("Begin LoadDataSet(id=" + uid + ", sqlObjectName=" + SQLObjectName.ToString() + ")", null, this.sessionId.ToString());
            else
                AvTrace.WriteToTrace("Begin LoadDataSet(id=null, sqlObjectName=" + SQLObjectName.ToString() + ")", null, this.sessionId.ToString());

            // Only real loads check the "load" right; schema loads do not.
            if (!loadNaprazdno)
            {
                if (IsAccessDeny("load"))
                {
                    throw new AccessDeniedException(getAccessDeniedMessage());
                }
            }

            Guid? pGuid = null;
            string pUid = null;

            if (loadNaprazdno)
            {
                // A schema load passes a freshly generated guid as both key forms, so only the
                // table structure is expected back.
                pGuid = Guid.NewGuid();
                pUid = pGuid.Value.ToString();
            }
            else
            {
                // Same rule as in ServerDelete: a 36-character string that parses becomes a Guid,
                // anything else is sent as a uid.
                if (!string.IsNullOrEmpty(uid) && uid.Length == 36)
                {
                    try { pGuid = new Guid(uid); }
                    catch { }
                }

                if (pGuid == null)
                    pUid = uid;
            }

            // A dataset set through SetPrednactenyDataSet replaces the provider call. The field is
            // not cleared here, so later loads on this instance reuse the same dataset.
            DataSetMain ret = this.prednactenyDataSet;
            DateTime volat = DateTime.Now;
            if (ret == null)
            {
                ret = new CYVETODataProviderServerOnly(sessionId, false).LoadDataSet(SQLObjectName, pGuid.HasValue ? (DBGuid)pGuid.Value : null, SQLObjectName, pUid, null, CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(GetAdditionalParams()));
            }

            if (!loadNaprazdno)
            {
                if (ret != null)
                {
                    // A real load must return one table with at most one row. More than one table,
                    // or more than one row in the first table, throws OnlyInformationException.
                    if (ret.Tables.Count > 1 || ret.Tables[0].Rows.Count > 1)
                    {
                        throw new OnlyInformationException("Při načítání objektu musí procedura vracet pouze jednu tabulku s jedním řádkem.\n\rObjekt: " + this.ToString());
                    }
                }
                // Stores the loaded row as the snapshot and marks the object as not new.
                NastavObjektNaStary(ret);
                // Thresholds are info -1, warning 2 and error 5 seconds. Because any elapsed time
                // is at least -1 s, every real load is traced at Info level or higher.
                zapisDlouhyCasDoTrace(volat, "End LoadDataSet(id=" + uid + ", sqlObjectName=" + SQLObjectName.ToString() + ")", -1, 2, 5);
            }
            // The first load for each cache key, real or schema, seeds the shared template used by
            // FillEmpty.
            umistiDataSetDoCache(ret);

            return ret;
        }

        /// <summary>
        /// Lets a caller supply an already-loaded dataset so loadDataset does not query the
        /// provider again.
        /// </summary>
        public void SetPrednactenyDataSet(DataSetMain _ds)
        {
            this.prednactenyDataSet = _ds;
        }

        /// <summary>
        /// Nastavi serializovany dataset, tedy do jakeho stavu se ma objekt dostat
        /// Nastavuje jeToNovyObjekt na false
        /// </summary>
        /// <param name="ret"></param>
        public virtual void NastavObjektNaStary(DataSetMain ret)
        {
            // The snapshot string is what FillEmpty, ZvysLastVersion and GetObjectData read back
            // later.
            serializovanyDataSet = SmallBaseObjectUtils.GetStringFromValuesInDataSet(ret);
            jeToNovyObjekt = false;
        }

        private void umistiDataSetDoCache(System.Data.DataSet objDataSet)
        {
            // Double-checked locking on the type object, so the shared Hashtable is created only
            // once even when several threads arrive together.
            if (cBaseDataCommunication.cacheProFillEmpty == null)
            {
                lock (typeof(cBaseDataCommunication))
                {
                    if (cBaseDataCommunication.cacheProFillEmpty == null)
                    {
                        cBaseDataCommunication.cacheProFillEmpty = new Hashtable();
                    }
                }
            }

            if (!cBaseDataCommunication.cacheProFillEmpty.ContainsKey(ObjectNameProCacheDatasetu))
            {
                // Clone copies only the schema. A single blank row, with deleted set to false
                // where that column exists, becomes the template.
                DataSet ds = objDataSet.Clone();
                DataRow oDr = ds.Tables[0].NewRow();
                if (ds.Tables[0].Columns.Contains("deleted"))
                {
                    oDr["deleted"] = false;
                }

                ds.Tables[0].Rows.Add(oDr);

                lock (typeof(cBaseDataCommunication))
                {
                    // The key is checked again under the lock, because another thread may have
                    // added it since the unlocked check, and Hashtable.Add throws on a duplicate
                    // key.
                    if (!cBaseDataCommunication.cacheProFillEmpty.ContainsKey(ObjectNameProCacheDatasetu))
                    {
                        cBaseDataCommunication.cacheProFillEmpty.Add(ObjectNameProCacheDatasetu, ds);
                    }
                }
            }
        }
        #endregion

        #region +Protected Load, Save, Delete


        /// <summary>
        /// Ulozi DataSet objektu.
        /// </summary>
        /// <param name="objDataSet">DataSet objektu.</param>
        protected virtual void SaveDataSet(DataSetMain objDataSet)
        {
            // Order of steps: save right, server check, read-only columns, id fix-up, version
            // bump, provider save, id read-back, counter, timing trace, snapshot.
            AvTrace.WriteToTrace("Begin Save " + SQLObjectName.ToString() + ")", null, this.sessionId.ToString());

            //Kontrola prav k danemu objektu.
            if (IsAccessDeny("save"))
            {
                throw new AccessDeniedException(getAccessDeniedMessage());
            }

            CheckBeforeSaveServer();
            SetReadonlyColumns(objDataSet);

            //Kontrola, ze je vyplnene ID = pouze v pripade, ze je objekt novy (ID nebude null) a 
            //zaroven do datasetu ID nebylo priradeno.
            //A dale v pripade updatu, kdy je id null (z client - server komunikace)
            if (!String.IsNullOrEmpty(this.ID) 
                && objDataSet.Tables.Count > 0 
                && objDataSet.Tables[0].Rows.Count > 0
                && objDataSet.Tables[0].Columns.Contains("id"))
            {
                if (this.JeToNovyObjekt)
                    objDataSet.Tables[0].Rows[0]["id"] = this.ID;
                //this.ID nesmi byt aktualizovano, protoze v pripade, ze je to serverova operace
                //(napr. ObjektToolRegister), tak dochazi k prepisovani.
                else
                    if (objDataSet.Tables[0].Rows[0]["id"] == System.DBNull.Value || string.IsNullOrEmpty(objDataSet.Tables[0].Rows[0]["id"].ToString()))
                        objDataSet.Tables[0].Rows[0]["id"] = this.ID;                
            }
            CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(SQLObjectName.ToString());

            DateTime volat = DateTime.Now;

            // The dataset is passed by ref, so the provider may hand back a different instance;
            // the id and the snapshot are taken from what it returns.
            new CYVETODataProviderServerOnly(sessionId, false).SaveDataSet(SQLObjectName, ref objDataSet, SQLObjectName, null, true);
            if (objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0 && objDataSet.Tables[0].Columns.Contains("id"))
            {
                // ID is taken from the saved row, so a key assigned during the save becomes the
                // object's ID.
                ID = objDataSet.Tables[0].Rows[0]["id"].ToString();
            }

            pc_pocetUlozenychRadku_Increment();
            // Thresholds are 0, 0.5 and 1 second, so every save is traced at Info level or higher.
            zapisDlouhyCasDoTrace(volat, "End Save " + SQLObjectName.ToString() + ")", 0, 0.5, 1);

            // After a successful save the object is no longer new, and its snapshot matches what
            // was written.
            NastavObjektNaStary(objDataSet);
        }

        /// <summary>
        /// Metoda jejiz ucelem je nastavit vsem sloupcum v tabulce DataSetu 
        /// hodnotu Readonly  = true pokud jsou ony nastaveny jako nezapisovatelne
        /// </summary>
        /// <param name="ObjDataSet">Dataset s odpovidajicimi tabulkami i sloupci</param>
        protected virtual void SetReadonlyColumns(DataSet ObjDataSet)
        {
            // Only the first table is touched, and names in dbReadOnlyColumns that the dataset
            // lacks are skipped.
            if (dbReadOnlyColumns != null)
            {
                foreach (String col in dbReadOnlyColumns)
                {
                    if (ObjDataSet.Tables[0].Columns[col] != null) ObjDataSet.Tables[0].Columns[col].ReadOnly = true;
                }
            }
        }
        #endregion

        #region +Protected Transaction
        protected virtual bool permanentConnection
        {
            get
            {
                // Returning false makes Begin, Commit and Rollback do nothing at all.
                return true;
            }
        }

        private void zapisDlouhyCasDoTrace(DateTime zacatek, string text, double infoTime, double warningTime, double errorTime)
        {
            // Elapsed ticks are compared with each threshold from the highest down. Example: 1.2 s
            // with thresholds (0, 0.5, 1) is at least 1 s, so it is traced as Error.
            long cas = DateTime.Now.Ticks - zacatek.Ticks;
            if (cas >= TimeSpan.FromSeconds(errorTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Error, this.sessionId.ToString());
            }
            else if (cas >= TimeSpan.FromSeconds(warningTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Warning, this.sessionId.ToString());
            }
            else if (cas >= TimeSpan.FromSeconds(infoTime).Ticks)
            {
                AvTrace.WriteToTrace(text, null, AvTrace.TraceType.Info, this.sessionId.ToString());
            }
        }
        #endregion
        #endregion

        #region ISSWLoadSave Members

        /// <summary>
        /// Provadi cteni objektu z databaze. Repsektuje cache
        /// </summary>
        /// <param name="Guid">Id objektu.</param>
        /// <returns>Objekt.</returns>
        public virtual SmallBaseObject ClientLoad(string Guid)
        {
            // On the server, the same instance is loaded in place and returned; on the client, the
            // result is whatever the proxy returns, cast to SmallBaseObject.
            SmallBaseObject ret = this;
            if (Session.IsClient)
            {
                ret = (SmallBaseObject)cBaseDataCommunicationSingle_Proxy.Load(ret, Guid);
            }
            else
            {
                ret.ServerLoad(Guid);
            }
            return ret;
        }
        #endregion

        #region ISmallSave Members

        /// <summary>
        /// Klonuje aktualni objekt
        /// </summary>
        /// <returns>Zklonovany objekt - pozor je to referencovany objekt je treba zavolat Orig</returns>
        public virtual object Clone()
        {
            return Clone(true);
        }

        /// <summary>
        /// Klonuje aktualni objekt
        /// </summary>
        /// <param name="CopyProperties">Definuje, zda se maji kopirovat Property kolekce.</param>
        /// <returns>Zklonovany objekt.</returns>
        /// 
        public virtual SmallBaseObject Clone(bool CopyProperties)
        {
            // Copying of property collections is controlled only by CopyProperties.
            return SmallBaseObjectUtils.Clone(this, CopyProperties, null, false, null);
        }
        
        public virtual SmallBaseObject Clone(List<string> _list_Property)
        {

            // The named properties are passed to SmallBaseObjectUtils.Clone with CopyProperties
            // false.
            return SmallBaseObjectUtils.Clone(this, false, _list_Property, false, null);
        }

        #endregion
        #region Uložení

        /// <summary>
        /// Zavola nebo klient serverovou ServerSave, nebo podle SessionId.
        /// 
        /// </summary>
        public virtual string ClientSave()
        {
            // On the client the id comes from the proxy; on the server it is ID after SaveDataSet
            // has read it back.
            string id = "";
            if (Session.IsClient)
            {
                id = cBaseDataCommunicationSingle_Proxy.Save(this);
            }
            else
            {
                ServerSave();
                id = this.ID;
            }
            return id;
        }
        #endregion
        #region Smazání

        public virtual void ClientDelete()
        {
            ClientDelete(this.ID);
        }

        /// <summary>
        /// Smaze vyplneny objekt.
        /// </summary>
        public virtual void ClientDelete(string pId)
        {
            if (Session.IsClient)
            {
                // `id` here is the field, since no local of that name exists in this method, so an
                // object without an ID gets pId before the proxy sends it.
                if (id == null)
                {
                    id = pId;
                }
                cBaseDataCommunicationSingle_Proxy.Delete(this);
            }
            else
            {
                ServerDelete(pId);
            }
        }
        #endregion
        #region Resetování

        /// <summary>
        /// Resetuje identifikatory objektu.
        /// </summary>
        public virtual void Reset()
        {
            // With the snapshot cleared and the flag set, FillEmpty returns the blank template and
            // SaveDataSet treats the next save as an insert.
            jeToNovyObjekt = true;
            serializovanyDataSet = null;
            ID = null;
        }
        #endregion

        #region PerformanceCounter
        private void pc_pocetUlozenychRadku_Increment()
        {
            // The performance counter is optional; when it is absent, nothing is counted.
            if (AvPerformanceCounterCategory.Pc_pocetUlozenychRadku != null)
                AvPerformanceCounterCategory.Pc_pocetUlozenychRadku.Increment();
        }
        #endregion
        #region Rights

        /// <summary>
        /// Creates conditions for object.
        /// </summary>
        /// <param name="condList">Result conditions.</param>
        /// <returns>whether conditions for object type are necessary to use in code of object.</returns>
        public virtual bool CreateConditions(ref ConditionList condList)
        {
            // Returning true from an override sends each IsAccess* check to its ConditionList
            // overload.
            bool ret = false;
            return ret;
        }

        public virtual bool IsAccessDeny(string key)
        {
            if (checkRights)
            {
                // Rights keys are built as "<object key>_<action>". Example: with ObjectGuid
                // empty, SQLObjectName "c_PartA" and key "delete", the lookup is "c_PartA_delete".
                if (SessionId.IsNull || SessionId.ToGuid() == cBaseDataCommunication.CloneGuid.ToGuid()) return false;
                // Starts from ConditionList.Test, which CreateConditions may replace through ref.
                ConditionList condList = ConditionList.Test;
                if (CreateConditions(ref condList)) return IsAccessDeny(key, condList);
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessDeny(getObjectGuid() + "_" + key);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessDeny(getObjectGuid() + "_" + key);
                }
            }
            return false;
        }

        public virtual bool IsAccessDeny(string key, ConditionList condlst)
        {
            if (checkRights)
            {
                // The deny checks return false, meaning allowed, when the session is null or the
                // clone session, just as the write and read checks return true.
                if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString() || SessionId.IsNull) return false;
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessDeny(getObjectGuid() + "_" + key, condlst);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessDeny(getObjectGuid() + "_" + key, condlst);
                }               
            }
            return false;
        }

        public virtual bool IsAccessWrite(string key)
        {
            if (checkRights)
            {
                // Write checks default to allowed when rights are off, when there is no session,
                // or for the clone session.
                if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString() || SessionId.IsNull) return true;
                ConditionList condList = ConditionList.Test;
                if (CreateConditions(ref condList)) return IsAccessWrite(key, condList);
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessWrite(getObjectGuid() + "_" + key);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessWrite(getObjectGuid() + "_" + key);
                }                
            }
            return true;
        }

        public virtual bool IsAccessWrite(string key, ConditionList condlst)
        {
            if (checkRights)
            {
                if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString() || SessionId.IsNull) return true;
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessWrite(getObjectGuid() + "_" + key, condlst);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessWrite(getObjectGuid() + "_" + key, condlst);
                }                
            }
            return true;
        }

        public virtual bool IsAccessRead(string key)
        {
            if (checkRights)
            {
                // Read checks follow the same bypass and key rules as the write checks.
                if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString() || SessionId.IsNull) return true;
                ConditionList condList = ConditionList.Test;
                if (CreateConditions(ref condList)) return IsAccessRead(key, condList);
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessRead(getObjectGuid() + "_" + key);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessRead(getObjectGuid() + "_" + key);
                }                
            }
            return true;
        }

        public virtual bool IsAccessRead(string key, ConditionList condlst)
        {
            if (checkRights)
            {
                if (SessionId.ToString() == cBaseDataCommunication.CloneGuid.ToString() || SessionId.IsNull) return true;
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessRead(getObjectGuid() + "_" + key, condlst);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessRead(getObjectGuid() + "_" + key, condlst);
                }                
            }
            return true;
        }

        public virtual bool IsAccessExecute(string key)
        {
            if (checkRights)
            {
                // Unlike the other checks, the execute checks have no bypass for a null or clone
                // session before the rights lookup.
                ConditionList condList = ConditionList.Test;
                if (CreateConditions(ref condList)) return IsAccessExecute(key, condList);

                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessExecute(getObjectGuid() + "_" + key);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessExecute(getObjectGuid() + "_" + key);
                }
            }
            return true;
        }

        public virtual bool IsAccessExecute(string key, ConditionList condlst)
        {
            if (checkRights)
            {
                if (Session.IsClient)
                {
                    return Session.Current.Rights.IsAccessExecute(getObjectGuid() + "_" + key, condlst);
                }
                else
                {
                    AccessRights rights = AccessRightsStack.GetRights(sessionId.ToString(), getObjectGuid());
                    return rights.IsAccessExecute(getObjectGuid() + "_" + key, condlst);
                }
            }
            return true;
        }
        #endregion

        #region Data Provider's Transaction

        /// <summary>
        /// Transakce nejsou prozatim mozne na kliente
        /// </summary>
        private void ClientTransException()
        {
            // Transactions throw only when running as a client in client-server mode; a client
            // running without the server split may use them.
            if (Session.IsClient && Enviroment.BezimClientServer)
                throw new SpatnePouzitiSessionException("Na klientu nelze používat transakce!");
        }

        /// <summary>
        /// Begins database transaction. This is client-server operation.
        /// </summary>
        public virtual void BeginTransaction()
        {
            // The call passes -1 explicitly, so the int overload runs.
            BeginTransaction(-1);
        }

        /// <summary>
        /// Begins database transaction. This is client-server operation.
        /// </summary>
        /// <param name="transactionTimeout">Timeout transakce v sekundach.(timeout -1 je default databaze - 30s)</param>
        public virtual void BeginTransaction(int transactionTimeout = -1)
        {
            if (permanentConnection)
            {
                // Isolation is fixed at ReadCommitted here, so the mapping below picks the
                // ReadCommited enum value.
                IsolationLevel isolationLevel = IsolationLevel.ReadCommitted;

                ClientTransException();

                CYVETODataProviders.Utils.CYVETODataProviderTranParams providerTranParams = new CYVETODataProviders.Utils.CYVETODataProviderTranParams();
                providerTranParams.IsolationLevel = (isolationLevel == IsolationLevel.ReadUncommitted)
                    ? CYVETODataProviders.Utils.CYVETODataProviderTranParams.CYVETOIsolationLevelEnum.ReadUncommitted
                    : CYVETODataProviders.Utils.CYVETODataProviderTranParams.CYVETOIsolationLevelEnum.ReadCommited;
                // Each call creates a new provider. Begin, Commit and Rollback are tied together
                // only by session id and SQLObjectName, so all three must run on an object with
                // the same values.
                CYVETODataProviderServerOnly provider = new CYVETODataProviderServerOnly(sessionId, checkRights);

                provider.BeginTransaction(providerTranParams, SQLObjectName);
            }
        }

        public virtual void CommitTransaction()
        {
            if (permanentConnection)
            {
                ClientTransException();

                CYVETODataProviderServerOnly provider = new CYVETODataProviderServerOnly(sessionId, checkRights);
                provider.CommitTransaction(SQLObjectName);
            }
        }

        public virtual void RollbackTransaction()
        {
            if (permanentConnection)
            {
                ClientTransException();

                CYVETODataProviderServerOnly provider = new CYVETODataProviderServerOnly(sessionId, checkRights);
                provider.RollbackTransaction(SQLObjectName);
            }
        }
        #endregion

        #region ISerializace Members

        public ArrayList GetObjectData()
        {
            ArrayList interniNastaveni = new ArrayList();

            // Element 0 is always the bool flag. Element 1, the snapshot, is present only when the
            // snapshot is non-empty, and SetObjectData checks Count for exactly that reason.
            interniNastaveni.Add(this.jeToNovyObjekt);

            if (!String.IsNullOrEmpty(this.serializovanyDataSet))
            {
                // Character 17 in the snapshot is swapped for the placeholder "_CHAR_17_" for
                // transport, and SetObjectData turns it back.
                interniNastaveni.Add(this.serializovanyDataSet.Replace(((char)17).ToString(), "_CHAR_17_"));
            }
            return interniNastaveni;
        }

        public void SetObjectData(ArrayList arrayList)
        {
            // The first element must be a bool, or the cast throws.
            this.jeToNovyObjekt = (bool)arrayList[0];
            if (arrayList.Count > 1)
                this.serializovanyDataSet = ((String)arrayList[1]).Replace("_CHAR_17_", ((char)17).ToString());
        }
        #endregion

        #region ImportExport
        public virtual void SetValuesFromImport(Dictionary<string, object> property)
        {
            // Properties are matched by exact name. Keys without a matching property are ignored,
            // and SetValue uses the dictionary value as it is.
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(this);

            IEnumerator enumer = propertyCollection.GetEnumerator();
	        while (enumer.MoveNext()) 
		    {
		        string name = ((PropertyDescriptor)enumer.Current).Name;

                if (property.ContainsKey(name))
                {
                    propertyCollection[name].SetValue(this, property[name]);
                }
	        }
        }

        public virtual Dictionary<string, object> GetValuesForExportImport()
        {
            Dictionary<string, object> dict = new Dictionary<string,object>();
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(this);

            IEnumerator enumer = propertyCollection.GetEnumerator();
            while (enumer.MoveNext())
            {
                String name = ((PropertyDescriptor)enumer.Current).Name;

                // Read-only properties and three names, matched without regard to case, are left
                // out of the export.
                if (    !propertyCollection[name].IsReadOnly 
                        && name.ToLower() != "sessionid" 
                        && name.ToLower()!= "cuzel_id_zadani" 
                        && name.ToLower()!= "lastversion")
                {
                    object obj = null;
                    try
                    {
                        // A getter that throws leaves obj null, and that null is exported.
                        obj = propertyCollection[name].GetValue(this);
                    }
                    catch
                    {

                    }
                    // Values matching any of the three access-deny markers are left out, so
                    // properties the user may not see are not exported.
                    bool isDeny = obj == DBString.AccessDeny;
                    if (!isDeny) isDeny = obj == DBDateTime.AccessDeny.ToString();
                    if (!isDeny) isDeny = obj == DBInt.AccessDeny.ToString();
                    if (!isDeny) dict.Add(name, obj);
                }
            }
            return dict;
        }
        #endregion
    }
}
