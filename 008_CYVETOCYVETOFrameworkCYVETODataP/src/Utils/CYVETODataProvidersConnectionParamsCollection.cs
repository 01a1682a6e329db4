/*
 * Connection settings stored in CYVETODb.config.xml in the application folder. On top of the base
 * loading it checks that at most one entry is marked StateServer and at most one is marked
 * UseForNonLoggedUsers. It finds those entries for GetCYVETODataProvider, exports aliases with
 * public connection info, and converts an older DB config file when the collection is first built.
 */
using System;
using System.IO;
using System.Security.Principal;


using CYVETO.Oth;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.Sys.Obj;
using CYVETO.Eden;
using CYVETO.DBCore.DbSvr;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.Sys.Obj.Utils;
using CYVETO.DBCore;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.DBCore.ADOProvider.SQLServer;

namespace CYVETO.CYVETOFramework.CYVETODataProviders.Utils
{
    /// <summary>
    /// Connection settings keyed by GetCYVETOProviderIdentifier of server and database name. The
    /// alias is not part of the key.
    /// </summary>
    public class CYVETODataProvidersConnectionParamsCollection : CYVETODataProvidersActionParamsCollectionBase<CYVETODataProviderConnectionParams>
    {
        #region _configFileName
        /// <summary>
        /// Used as the path whenever the constructor is given no file name.
        /// </summary>
        protected override string _configFileName
        {
            get
            {
                return System.IO.Path.Combine(SharedFramework.GetAppPath(), "CYVETODb.config.xml");
            }
        }

        #endregion

        /// <summary>
        /// The base constructor calls LoadFromXml virtually, so this check also runs during
        /// construction and a bad file makes construction throw. On a watcher reload the exception
        /// is swallowed, leaving the collection cleared. Example: two entries with StateServer set
        /// give a count of 2, which clears the collection and throws. DBConfigChanged has already
        /// been raised by the base load before this check.
        /// </summary>
        public override void LoadFromXml()
        {
            base.LoadFromXml();
            if(dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
            {
                byte stateServerKredit = 0, nonLoggedUserKredit = 0;
                foreach(var item in dicCYVETODataProviderActionParams)
                {
                    if (item.Value.StateServer) stateServerKredit++;
                    if (item.Value.UseForNonLoggedUsers) nonLoggedUserKredit++;
                }
                if (stateServerKredit > 1 || nonLoggedUserKredit > 1)
                {
                    Clear();
                    throw new Exception("Settings for stateServer (" + stateServerKredit + "x) or useForNonLoggedUsers (" + nonLoggedUserKredit + ") are defined multiple times in config file.");
                }
            }
        }
        /// <summary>
        /// Throws through the base get when no entry matches the server and database.
        /// </summary>
        public CYVETODataProviderConnectionParams Get(string dbServerName, string dbName)
        {
            return get(null, dbServerName, dbName);
        }

        public void Remove(string dbServerName, string dbName)
        {
            remove(null, dbServerName, dbName);
        }

        public bool Exists(string dbServerName, string dbName)
        {
            return exists(null, dbServerName, dbName);
        }

        protected override string getDictionaryKey(string alias, string dbServerName, string dbName)
        {
            return CYVETODataProviderConnectionParams.GetCYVETOProviderIdentifier(dbServerName, dbName);
        }
        /// <summary>
        /// Returns the first entry marked StateServer, or null; GetCYVETODataProvider then falls
        /// back to GetDefault.
        /// </summary>
        public CYVETODataProviderConnectionParams GetStateServerSettings()
        {
            CYVETODataProviderConnectionParams retVal = null;
            if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
            {
                foreach (var item in dicCYVETODataProviderActionParams)
                {
                    if (item.Value.StateServer)
                    {
                        retVal = item.Value;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns null when no entry is marked, which makes GetCYVETODataProvider throw "connect
        /// info not found".
        /// </summary>
        public CYVETODataProviderConnectionParams GetNonLoggedUsersSettings()
        {
            CYVETODataProviderConnectionParams retVal = null;
            if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
            {
                foreach (var item in dicCYVETODataProviderActionParams)
                {
                    if (item.Value.UseForNonLoggedUsers)
                    {
                        retVal = item.Value;
                        break;
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Keyed by each entry's Alias; returns null rather than an empty collection when nothing
        /// is loaded.
        /// </summary>
        public SessionConnectInfoCollection GetDBNames()
        {
            SessionConnectInfoCollection retVal = null;
            if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
            {
                retVal = new SessionConnectInfoCollection();
                foreach (var item in dicCYVETODataProviderActionParams)
                {
                    retVal.Add(item.Value.Alias, new SessionConnectPublicInfo(item.Value.DBServerName, item.Value.DBName, item.Value.StateServer, item.Value.UseForNonLoggedUsers));
                }
            }
            return retVal;
        }


        /// <summary>
        /// Limits conversion to one run per instance; it is set before the base constructor calls
        /// convertOldConfig because field initializers run first.
        /// </summary>
        private bool convertDBConfig_virgin = true;
        protected override void convertOldConfig()
        {
            convertDBConfig();
        }

        private void convertDBConfig()
        {
            // convert from old one
            if (convertDBConfig_virgin)
            {
                convertDBConfig_virgin = false;
                if (System.IO.File.Exists(ConfigFileName))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(ConfigFileName);
                    // A current-format file created before a fixed cutoff is deleted so that it
                    // can be rebuilt from the old file.
                    if (fi.CreationTime < new DateTime(2010, 05, 20))
                    {
                        fi.Delete();
                    }
                }

                // Conversion runs only when the new file is missing and the old one, found by
                // replacing the file name in the path, exists.
                if (!System.IO.File.Exists(ConfigFileName) && System.IO.File.Exists(ConfigFileName.Replace("CYVETODb.config.xml", "CYVETODbConfig.xml")))
                {
                    ConfigObjContainer dbis = new ConfigObjContainer();
                    DBConfig dbc = new DBConfig(dbis);
                    dbc.ConfigFileName = ConfigFileName.Replace("CYVETODb.config.xml", "CYVETODbConfig.xml");
                    dbc.Read();
                    dbis = dbc.ConfigCollection;
                    Clear();
                    foreach (CYVETO.DBCore.DbSvr.Config config in dbis.ConfigList)
                    {
                        CYVETODataProviderConnectionParams spp = new CYVETODataProviderConnectionParams();
                        spp.Alias = config.DBAlias;
                        spp.ConnectionReset = config.ConnReset;
                        spp.CryptedPassword = config.CryptedPassword;
                        string tmp = spp.Password;
                        spp.DBName = config.DBName;
                        spp.DBServerName = config.DBServer;
                        spp.UserName = config.UserName;
                        // Converted entries are all ADONET, the only type GetCYVETODataProvider
                        // can build; non-logged-user use and Windows authentication are switched
                        // off.
                        spp.CYVETODataProviderType = CYVETODataProviderConnectionParams.CYVETODataProviderTypeEnum.ADONET;
                        spp.StateServer = config.StateServer;
                        spp.DBDataProviderName = config.AppName;
                        spp.ConnectionTimeoutInSec = Convert.ToInt32(config.ConnTimeOut);
                        spp.RequestTimeoutInSec = Convert.ToInt32(config.CommandTimeOut);
                        spp.UseForNonLoggedUsers = false;
                        spp.UseWindowsAuthentication = false;

                        this.Add(spp);
                    }
                    // Saving here lets the base constructor load the converted file right after
                    // conversion.
                    WriteToXml();
                }
            }
        }

    }
}
