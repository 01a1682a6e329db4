namespace CYVETO.CYVETOFramework
{
	using System;
	using System.IO;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml;

    using CYVETO.Prizpusobeni;

	public class WebServicesUtils
	{
		#region --------[ Constructor ]

			/// <summary>
			/// The constructor is private because the class holds only static helpers.
			/// </summary>
			private WebServicesUtils()
			{
			}

		#endregion
	
	
		/// <summary>
		/// Vrátí adresu weservisy z aplikační konfigurace (pokud tam nějaká je).
		/// </summary>
		/// <param name="servis"></param>
		/// <returns></returns>
		public static string VratAdresuWeServisu(SoapHttpClientProtocol servis)
		{
			string url = null;
			Type typ = servis.GetType();
			string TypSTypem = typ.FullName;
			// Only the full type name is used as the config key; the short name is not used for
			// lookup.
			string NazevTypu = typ.FullName.Substring(typ.FullName.LastIndexOf(".")+ 1);
			
			// informace o umístění webservisu lze nastavit ve standardním konfiguračním souboru
			// v tagu appSettings s patřičným klíčem a na příslušnou adresu

			// pokud utilita jede jako Console nebo pokud se jedná o ServiceAplication, tak
			// se umístění webservisu vezme z konfiguračního souboru client.config nebo
			// z jeho uloženého obsahu
			if (File.Exists("client.config") || !(String.IsNullOrEmpty(CYVETOAplication.ClientConfigCache)))
			{
				// na disku existuje konfigurační soubor
				XmlDocument conf = new XmlDocument();
				// With no resolver, loading the config never fetches external DTDs or entities.
				conf.XmlResolver = null;
				if (String.IsNullOrEmpty(CYVETOAplication.ClientConfigCache))
				{
					conf.Load("client.config");
				}
				else
				{
					conf.InnerXml = CYVETOAplication.ClientConfigCache;
				}
				XmlNodeList apps = conf.GetElementsByTagName("appSettings");
                // Only the first appSettings element is searched, and the first add entry whose
                // key matches the full type name is used.
                if (apps.Count > 0 && apps[0].HasChildNodes)
                {
                    foreach (XmlNode child in apps[0].ChildNodes)
                    {
                        // An add entry without a key attribute would throw here.
                        if (child.Name == "add" && child.Attributes["key"].Value == TypSTypem)
                        {
                            url = child.Attributes["value"].Value;
                            break;
                        }
                    }
					
				}
			}
			// pokud se nenastavil servis, jde o defaultní adresu uvedenou u metody clientu
			if(url==null) url = servis.Url;

			return url;
		}
	}

}
