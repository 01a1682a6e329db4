/*
 * Autologin settings keyed only by alias and stored in SSWAL.config.xml in the application folder.
 * When the base constructor runs, the class first converts the older autologin file, if there is
 * one, into the current XML format.
 */
using System;
using System.IO;
using System.Security.Principal;


using CYVETO.Oth;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.Sys.Obj;
using CYVETO.Eden;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.Sys.Obj.Utils;
using CYVETO.DBCore.DbSvr;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

namespace CYVETO.CYVETOFramework.CYVETODataProviders.Utils
{
    public class CYVETODataProvidersAutologinParamsCollection : CYVETODataProvidersActionParamsCollectionBase<CYVETODataProviderAutoLoginParams>
    {
        #region _configFileName
        /// <summary>
        /// Used as the path whenever the constructor is given no file name.
        /// </summary>
        protected override string _configFileName
        {
            get
            {
                return System.IO.Path.Combine(SharedFramework.GetAppPath(), "SSWAL.config.xml");
            }
        }

        #endregion

        public CYVETODataProviderAutoLoginParams Get(string alias)
        {
            return get(alias);
        }

        public void Remove(string alias)
        {
            remove(alias);
        }

        public bool Exists(string alias)
        {
            return exists(alias);
        }

        /// <summary>
        /// Server and database names are ignored, so Get, Remove and Exists find an entry only when
        /// its ID equals its alias.
        /// </summary>
        protected override string getDictionaryKey(string alias, string dbServerName, string dbName)
        {
            return alias;
        }

        /// <summary>
        /// Limits conversion to one run per instance; the field initializer runs before the base
        /// constructor calls convertOldConfig.
        /// </summary>
        private bool convertALConfig_virgin = true;
        protected override void convertOldConfig()
        {
            convertALConfig();
        }

        private void convertALConfig()
        {
            // convert from old one
            if(convertALConfig_virgin)
            {
                convertALConfig_virgin = false;
                if (System.IO.File.Exists(ConfigFileName))
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(ConfigFileName);
                    // A current-format file created before a fixed cutoff is deleted so that it
                    // can be rebuilt from the old file below.
                    if (fi.CreationTime < new DateTime(2010, 05, 20))
                    {
                        fi.Delete();
                    }
                }

                // The old file path comes from replacing the file name in the current path, and
                // conversion runs only when the new file is missing.
                if (!System.IO.File.Exists(ConfigFileName) && System.IO.File.Exists(ConfigFileName.Replace("SSWAL.config.xml", "SSWALConfig.xml")))
                {
                    CYVETO.Sys.Obj.ConfigALContainer dbis = new CYVETO.Sys.Obj.ConfigALContainer();
                    CYVETO.Sys.Obj.ALConfig alc = new CYVETO.Sys.Obj.ALConfig(dbis);
                    alc.ConfigFileName = ConfigFileName.Replace("SSWAL.config.xml", "SSWALConfig.xml");
                    alc.Read();
                    dbis = alc.ConfigCollection;
                    Clear();
                    foreach (CYVETO.Sys.Obj.Config config in dbis.ConfigList)
                    {
                        CYVETODataProviderAutoLoginParams spp = new CYVETODataProviderAutoLoginParams();
                        spp.Alias = config.UserAlias;
                        spp.CryptedPassword = config.CryptedPassword;
                        spp.DBName = config.DBName;
                        spp.DBServerName = config.DBServer;
                        spp.UserName = config.UserName;

                        this.Add(spp);
                    }
                    // Writes the converted entries, so the base constructor then finds the file
                    // and loads it.
                    WriteToXml();
                }
            }
        }
    }
}
