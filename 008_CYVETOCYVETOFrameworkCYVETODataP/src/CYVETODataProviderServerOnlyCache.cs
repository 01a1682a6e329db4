/*
 * Keeps process-wide state for database access: data providers that hold an open transaction,
 * per-session connection info, and the lazily built connection and autologin settings collections.
 * A provider is registered under a key made of the session id plus the current thread's managed id
 * and name, so it is visible only to that thread of that session. GetCYVETODataProvider first
 * returns the provider registered for the calling session and thread. Otherwise it chooses
 * connection settings (state server, non-logged users, or server and database name) and builds a
 * new ADO.NET provider. The add and remove methods register and unregister a provider around a
 * transaction, and DisposeItExists… rolls back, disposes and unregisters a leftover provider
 * before throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Threading;

using CYVETO.Oth;
using CYVETO.Sys;
using CYVETO.DBCore;
using CYVETO.DBCore.DAO.UI;
using CYVETO.Sys.Obj;
using CYVETO.Eden;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.Sys.Obj.Utils;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.Prizpusobeni;
using CYVETO.Udalosti;
using SSWV1ToV2;

namespace CYVETO.CYVETOFramework.CYVETODataProviders
{
    public class CYVETODataProviderServerOnlyCache
    {
        /// <summary>
        /// Single shared instance, created on the first read of Instance.
        /// </summary>
        private static CYVETODataProviderServerOnlyCache instance;

        /// <summary>
        /// CYVETODataProvider instances in collection have some connection opened (in transaction)
        /// </summary>
        private Dictionary<string, ISSWDataProvider> dicCYVETODataProvidersInTransaction = new Dictionary<string, ISSWDataProvider>();

        /// <summary>
        /// Keyed by the session Guid alone, so unlike the transaction dictionary every thread of a
        /// session sees the same entry.
        /// </summary>
        private Dictionary<Guid, SessionConnectInfoContainer> dicSessionConnectInfoCollection = new Dictionary<Guid, SessionConnectInfoContainer>();

        /// <summary>
        /// Built on first read of DefinedCYVETODataProvidersConnectionParamsCollection; building it
        /// converts any old-format file and loads the XML config if present.
        /// </summary>
        private CYVETODataProvidersConnectionParamsCollection _definedCYVETODataProvidersConnectionParamsCollection;
        private CYVETODataProvidersAutologinParamsCollection _definedCYVETODataProvidersAutoLoginParamsCollection;
        
        public static CYVETODataProviderServerOnlyCache Instance
        {
            get
            {
                if (CYVETODataProviderServerOnlyCache.instance == null) CYVETODataProviderServerOnlyCache.instance = new CYVETODataProviderServerOnlyCache();
                return CYVETODataProviderServerOnlyCache.instance;
            }
        }

        /// <summary>
        /// Private so that Instance is the only way to get an object.
        /// </summary>
        private CYVETODataProviderServerOnlyCache()
        {
        }


        #region CYVETODataProviderInTransaction
        /// <summary>
        /// A null thread Name concatenates as an empty string, so for managed thread 7 with no name
        /// the key is the session Guid followed by "_7_".
        /// </summary>
        private string getDicKey(Guid sessionId)
        {
            return sessionId.ToString() + "_" + Thread.CurrentThread.ManagedThreadId.ToString() + "_" + Thread.CurrentThread.Name;
        }

        /// <summary>
        /// Allows one provider per session per thread: a second add for the same session on the
        /// same thread throws and leaves the first entry in place, so callers must remove before
        /// adding again.
        /// </summary>
        internal void addCYVETODataProviderInTransactionToCollection(ISSWDataProvider cyvetoDataProvider, Guid sessionId)
        {
            if (dicCYVETODataProvidersInTransaction == null)
            {
                dicCYVETODataProvidersInTransaction = new Dictionary<string, ISSWDataProvider>();
            }
#pragma warning disable 420
            // The dictionary object itself is the lock shared by every method that reads or
            // changes it.
            lock (dicCYVETODataProvidersInTransaction)
            {
                if (dicCYVETODataProvidersInTransaction.ContainsKey(getDicKey(sessionId))) throw new Exception("Collection already contains CYVETODataProviders for sessionId=" + sessionId.ToString() + ".");
                dicCYVETODataProvidersInTransaction.Add(getDicKey(sessionId), cyvetoDataProvider);
            }
#pragma warning restore 420
        }

        /// <summary>
        /// The nested lock around Remove re-enters the monitor this thread already holds, which
        /// Monitor allows.
        /// </summary>
        internal void removeCYVETODataProviderInTransactionFromCollection(Guid sessionId)
        {
            // These checks throw only when IsCYVETOEnvironment returns true. Otherwise a missing
            // entry is ignored, and an entry with a transaction count above 0 is still removed.
            lock (dicCYVETODataProvidersInTransaction)
            {
            if (dicCYVETODataProvidersInTransaction == null || dicCYVETODataProvidersInTransaction.Count == 0) if (CYVETO.Sys.SharedFramework.IsCYVETOEnvironment()) throw new Exception("Collection is empty, sessionId=" + sessionId.ToString() + ".");
            if (dicCYVETODataProvidersInTransaction != null && !dicCYVETODataProvidersInTransaction.ContainsKey(getDicKey(sessionId))) if (CYVETO.Sys.SharedFramework.IsCYVETOEnvironment()) throw new Exception("Collection does not contains CYVETODataProviders for sessionId=" + sessionId.ToString() + ".");

            if (dicCYVETODataProvidersInTransaction != null && dicCYVETODataProvidersInTransaction.ContainsKey(getDicKey(sessionId)))
            {
                // must be 0
                if (dicCYVETODataProvidersInTransaction[getDicKey(sessionId)].TransactionInfo.TransactionCout > 0) if (CYVETO.Sys.SharedFramework.IsCYVETOEnvironment()) throw new Exception("Uncommited transaction was found for sessionId=" + sessionId.ToString() + ".");
#pragma warning disable 420
                lock (dicCYVETODataProvidersInTransaction) dicCYVETODataProvidersInTransaction.Remove(getDicKey(sessionId));
#pragma warning restore 420
            }
            }
        }

        /// <summary>
        /// Returns false for a null DBGuid; because the key includes the thread, a provider
        /// registered on another thread of the same session is not reported.
        /// </summary>
        public bool ExistsCYVETODataProviderInTransactionInCollection(DBGuid sessionId, bool currentThreadOnly = true)
        {
            lock (dicCYVETODataProvidersInTransaction) return !sessionId.IsNull && dicCYVETODataProvidersInTransaction != null && dicCYVETODataProvidersInTransaction.ContainsKey(getDicKey(sessionId.ToGuid()));
        }

        /// <summary>
        /// Returns false when nothing is registered; when a provider is found it always throws
        /// after cleaning up, so it never returns true.
        /// </summary>
        public bool DisposeItExistsCYVETODataProviderInTransactionInCollectionAndThrowException(DBGuid sessionId, bool currentThreadOnly = true)
        {
            bool dbTransactionIsActual, retVal;
                    dbTransactionIsActual = ExistsCYVETODataProviderInTransactionInCollection(sessionId, currentThreadOnly);
                    if (dbTransactionIsActual)
                    {
                        // pro binky - do toho se dostanou jen kdyz soubezny. prikazy probihaji postupne, 
                        // proto pokud nesedi sessionId, pak to nejspi znamena, ze connection neni v commited stavu.
                        // zde je potreba connection udelat rollback a dispose - aby se nepreplnil connection pool na SQLServeru
                        ISSWDataProvider ssqldp;
                        // Only the lookup is under the lock; rollback and dispose run outside it.
                        lock (dicCYVETODataProvidersInTransaction) ssqldp = dicCYVETODataProvidersInTransaction[getDicKey(sessionId.ToGuid())];
                        // The message is built before the rollback so it shows the transaction
                        // count and start time as they were found.
                        string exc = "uncommited transaction was detected and rollbacked, transactionCout: " + ssqldp.TransactionInfo.TransactionCout.ToString() + 
                            ", transactionStart: " + ((ssqldp.TransactionInfo.TransactionStart.HasValue)? ssqldp.TransactionInfo.TransactionStart.Value.ToString() : "-") + 
                            ", sessionId: " + sessionId.ToString();
                        
                        #region pro jistotu odstranit uncommited version z cache
                        // pokud nepouziju pro ROLLBACK ted neco jineho nez ADO connection, pak to muze zpusobit neco tezko definovatelneho, kdyz nasledne bude ROLLBACK kvuli neodstraneni zaznamu v cache vyradit nove pouzity initConnection (pokud sessionId bude stejne)
                        ssqldp.RollbackTransaction();
                        // Dispose follows the rollback so the connection is released only after
                        // the open transaction is undone.
                        ssqldp.CYVETODispose();

                        // Removing the entry makes a later GetCYVETODataProvider call for this
                        // session and thread create a new provider instead of returning the
                        // disposed one.
                        if (ExistsCYVETODataProviderInTransactionInCollection(sessionId)) lock (dicCYVETODataProvidersInTransaction) dicCYVETODataProvidersInTransaction.Remove(getDicKey(sessionId.ToGuid()));
                        #endregion

                        // Thrown after cleanup, so the caller gets the error while the connection
                        // has already been rolled back, disposed and unregistered.
                        throw new Exception(exc);
                    }
            retVal =  dbTransactionIsActual;
            return retVal;
        }


        #endregion

        #region SessionConnectInfo

        /// <summary>
        /// Uses the indexer, so an existing entry for the same session is replaced rather than
        /// causing an exception; returns the newly created container.
        /// </summary>
        public SessionConnectInfoContainer AddSessionConnectInfoToCollection(SessionConnectPublicInfo uci, Guid sessionId)
        {
            if (dicSessionConnectInfoCollection == null)
            {
                dicSessionConnectInfoCollection = new Dictionary<Guid, SessionConnectInfoContainer>();
            }
            var sInfo = new SessionConnectInfoContainer(uci);
            lock (dicSessionConnectInfoCollection) dicSessionConnectInfoCollection[sessionId] = sInfo;
            return sInfo;
        }

        /// <summary>
        /// Returns null when the session has no entry.
        /// </summary>
        public SessionConnectInfoContainer GetSessionConnectInfoFromCollection(Guid sessionId)
        {
            SessionConnectInfoContainer sessionConnectInfo = null;
            if (dicSessionConnectInfoCollection != null) lock (dicSessionConnectInfoCollection) dicSessionConnectInfoCollection.TryGetValue(sessionId, out sessionConnectInfo);
            return sessionConnectInfo;
        }

        /// <summary>
        /// Removing a session with no entry does nothing.
        /// </summary>
        public void RemoveSessionConnectInfoFromCollection(Guid sessionId)
        {
            if (dicSessionConnectInfoCollection != null) lock (dicSessionConnectInfoCollection) dicSessionConnectInfoCollection.Remove(sessionId);
        }
        #endregion

        #region Connections
        /// <summary>
        /// The first read creates the collection, whose base constructor converts an old config and
        /// loads the XML file if it exists.
        /// </summary>
        public CYVETODataProvidersConnectionParamsCollection DefinedCYVETODataProvidersConnectionParamsCollection
        {
            get
            {
                if (_definedCYVETODataProvidersConnectionParamsCollection == null)
                {
                    _definedCYVETODataProvidersConnectionParamsCollection = new CYVETODataProvidersConnectionParamsCollection();
                }
                return _definedCYVETODataProvidersConnectionParamsCollection;
            }
        }

        #endregion

        #region Autorun
        /// <summary>
        /// Created lazily in the same way as the connection settings, from its own config file.
        /// </summary>
        public CYVETODataProvidersAutologinParamsCollection DefinedCYVETODataProvidersAutoLoginParamsCollection
        {
            get
            {
                if (_definedCYVETODataProvidersAutoLoginParamsCollection == null)
                {
                    _definedCYVETODataProvidersAutoLoginParamsCollection = new CYVETODataProvidersAutologinParamsCollection();
                }
                return _definedCYVETODataProvidersAutoLoginParamsCollection;
            }
        }
        #endregion

        /// <summary>
        /// An existing transaction provider for this session and thread wins over every argument.
        /// Otherwise connectToStateServer takes priority over useSettingsForNonLoggedUsers. The
        /// state-server branch falls back to GetDefault, which throws when the collection is empty.
        /// The server/database branch throws from the collection when no entry matches. Only the
        /// non-logged-users branch can return null and reach the "connect info not found" check.
        /// </summary>
        public ISSWDataProvider GetCYVETODataProvider(string dbServerName, string dbName, DBGuid sessionId, bool connectToStateServer = false, bool useSettingsForNonLoggedUsers = false)
        {
            ISSWDataProvider retVal = null;
            // Skipped for a null session, so such calls always get a freshly built provider.
            if (!sessionId.IsNull && dicCYVETODataProvidersInTransaction != null) lock (dicCYVETODataProvidersInTransaction) dicCYVETODataProvidersInTransaction.TryGetValue(getDicKey(sessionId.ToGuid()), out retVal);
            if (retVal == null)
            {
                CYVETODataProviderConnectionParams spcp;
                if (connectToStateServer)
                {
                    spcp = DefinedCYVETODataProvidersConnectionParamsCollection.GetStateServerSettings();
                    if (spcp == null) spcp = DefinedCYVETODataProvidersConnectionParamsCollection.GetDefault();
                }
                else if (useSettingsForNonLoggedUsers)
                {
                    spcp = DefinedCYVETODataProvidersConnectionParamsCollection.GetNonLoggedUsersSettings();
                }
                else
                {
                    spcp = DefinedCYVETODataProvidersConnectionParamsCollection.Get(dbServerName, dbName);
                }
                
                if (spcp == null) throw new Exception("connect info not found");

                // Only ADONET is handled; the new provider is not added to the transaction
                // dictionary here.
                switch (spcp.CYVETODataProviderType)
                {
                    case CYVETODataProviderConnectionParams.CYVETODataProviderTypeEnum.ADONET: retVal = new CYVETOSqlDataProvider(spcp, sessionId);
                                        break;
                    default: throw new Exception("CYVETODataProviderType=" + spcp.CYVETODataProviderType.ToString() + " is not implemented.");

                }
            }
            return retVal;

        }

    }
}
