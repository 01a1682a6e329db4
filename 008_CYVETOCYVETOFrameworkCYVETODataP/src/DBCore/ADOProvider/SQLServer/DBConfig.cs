/*
 * Loads the older connection file into a ConfigObjContainer by XML deserialization. ConfigFileName
 * must be set before Read is called. Read replaces the container passed to the constructor rather
 * than filling it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CYVETO.DBCore.ADOProvider.SQLServer
{
    /// <summary>
    /// Cte starsi konfiguracni soubor pripojeni (CYVETODbConfig.xml, serializovany ConfigObjContainer).
    /// </summary>
    public class DBConfig
    {
        private ConfigObjContainer configCollection;
        private string configFileName;

        public DBConfig(ConfigObjContainer configCollection)
        {
            this.configCollection = configCollection;
        }

        public string ConfigFileName
        {
            get { return configFileName; }
            set { configFileName = value; }
        }

        public ConfigObjContainer ConfigCollection
        {
            get { return configCollection; }
        }

        /// <summary>
        /// Nacte soubor ConfigFileName do ConfigCollection.
        /// </summary>
        public void Read()
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTD processing is refused and no resolver is set, so the file cannot pull in
            // external entities or documents while it is read.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(configFileName, readerSettings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigObjContainer));
                // A malformed file throws InvalidOperationException from Deserialize, and the
                // previous container stays in place because the assignment never happens.
                configCollection = (ConfigObjContainer)serializer.Deserialize(xmlReader);
            }
        }
    }
}
