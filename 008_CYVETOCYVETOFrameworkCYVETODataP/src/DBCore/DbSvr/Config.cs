using System;

namespace CYVETO.DBCore.DbSvr
{
    /// <summary>
    /// Jedno pripojeni k db ze starsiho konfiguracniho souboru CYVETODbConfig.xml
    /// (prevadi ho CYVETODataProvidersConnectionParamsCollection do CYVETODb.config.xml).
    /// </summary>
    [Serializable]
    public class Config
    {
        public string DBAlias { get; set; }
        public string DBServer { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string CryptedPassword { get; set; }
        public bool ConnReset { get; set; }
        public bool StateServer { get; set; }
        public string AppName { get; set; }
        /// <summary>
        /// Timeout pripojeni v sekundach.
        /// </summary>
        public string ConnTimeOut { get; set; }
        /// <summary>
        /// Timeout prikazu v sekundach.
        /// </summary>
        public string CommandTimeOut { get; set; }

        public Config()
        {
            ConnReset = true;
            ConnTimeOut = "1200";
            CommandTimeOut = "1200";
        }
    }
}
