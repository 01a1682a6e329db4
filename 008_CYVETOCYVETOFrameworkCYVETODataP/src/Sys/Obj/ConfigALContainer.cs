using System;
using System.Collections.Generic;

namespace CYVETO.Sys.Obj
{
    /// <summary>
    /// Seznam automatickych prihlaseni starsiho konfiguracniho souboru SSWALConfig.xml.
    /// </summary>
    [Serializable]
    public class ConfigALContainer
    {
        private List<Config> configList = new List<Config>();

        public List<Config> ConfigList
        {
            get { return configList; }
            set { configList = value; }
        }
    }
}
