using System.IO;
using System.Xml;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Prizpusobeni;

namespace CYVETO.CYVETOFramework.ServerClasses
{
    /// <summary>
    /// Seznam modulů a agend aplikace ze souboru s definicí agend na serveru
    /// (Agendy.&lt;identifikátor aplikace&gt;.xml, jinak Agendy.xml v adresáři aplikace).
    /// Kořenový element obsahuje elementy MODUL s elementy AGENDA.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    public class AgendyXMLFile : cBaseForSingl
    {
        public AgendyXMLFile()
        {
        }

        /// <summary>
        /// Vrátí vnitřní XML kořene souboru s definicí agend (elementy MODUL).
        /// </summary>
        [MethodSingl]
        public string SeznamAgend(string appIdentifier, DBGuid sId, CYVETOAplication.CYVETOTypRozhrani typRozhrani)
        {
            string soubor = Path.Combine(Enviroment.GetAppPath(), "Agendy." + appIdentifier + ".xml");
            if (!File.Exists(soubor))
            {
                soubor = Path.Combine(Enviroment.GetAppPath(), "Agendy.xml");
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(soubor);
            return doc.DocumentElement.InnerXml;
        }
    }
}
