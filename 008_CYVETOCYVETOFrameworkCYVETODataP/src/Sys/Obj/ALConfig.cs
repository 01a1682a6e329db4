/*
 * Loads the list of automatic logins from the XML file at ConfigFileName into ConfigCollection.
 * The container given to the constructor stays in place until Read is called, so ConfigFileName
 * must be set first. Each call to Read replaces the held container with a newly deserialized one.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CYVETO.Sys.Obj
{
    /// <summary>
    /// Cte starsi konfiguracni soubor automatickych prihlaseni (SSWALConfig.xml, serializovany ConfigALContainer).
    /// </summary>
    public class ALConfig
    {
        private ConfigALContainer configCollection;
        private string configFileName;

        public ALConfig(ConfigALContainer configCollection)
        {
            this.configCollection = configCollection;
        }

        public string ConfigFileName
        {
            get { return configFileName; }
            set { configFileName = value; }
        }

        public ConfigALContainer ConfigCollection
        {
            get { return configCollection; }
        }

        /// <summary>
        /// Nacte soubor ConfigFileName do ConfigCollection.
        /// </summary>
        public void Read()
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With DTDs prohibited and no resolver, a file that contains a DTD makes the reader
            // throw an XmlException, and no external resources are fetched.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(configFileName, readerSettings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigALContainer));
                // A new object is assigned, so references taken from ConfigCollection before this
                // call still point to the old container.
                configCollection = (ConfigALContainer)serializer.Deserialize(xmlReader);
            }
        }
    }
}
