/*
 * Holds the list of connection configurations as the root object that DBConfig.Read builds from
 * the older connection file.
 */
using System;
using System.Collections.Generic;

namespace CYVETO.DBCore.ADOProvider.SQLServer
{
    /// <summary>
    /// Seznam pripojeni starsiho konfiguracniho souboru CYVETODbConfig.xml.
    /// </summary>
    [Serializable]
    public class ConfigObjContainer
    {
        private List<CYVETO.DBCore.DbSvr.Config> configList = new List<CYVETO.DBCore.DbSvr.Config>();

        public List<CYVETO.DBCore.DbSvr.Config> ConfigList
        {
            get { return configList; }
            set { configList = value; }
        }
    }
}
