using System;

namespace CYVETO.Sys.Obj
{
    /// <summary>
    /// Jedno automaticke prihlaseni ze starsiho konfiguracniho souboru SSWALConfig.xml
    /// (prevadi ho CYVETODataProvidersAutologinParamsCollection do SSWAL.config.xml).
    /// </summary>
    [Serializable]
    public class Config
    {
        public string UserAlias { get; set; }
        public string DBServer { get; set; }
        public string DBName { get; set; }
        public string UserName { get; set; }
        public string CryptedPassword { get; set; }
    }
}
