using System;
using System.Collections;
using System.IO;
using System.Xml;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Doplňující nastavení klienta ze souboru AdditionalConfig.xml vedle programu
	/// (prvky &lt;add key="..." value="..."/&gt;). Po načtení se vyvolá ZmenaAdditionalConfig.
	/// </summary>
	public static class AvAdditionalConfig
	{
		private const string nazevSouboru = "AdditionalConfig.xml";
		private static Hashtable hodnoty = new Hashtable();

		/// <summary>
		/// Vyvolá se po načtení nastavení.
		/// </summary>
		public static event EventHandler ZmenaAdditionalConfig;

		private static string cestaKSouboru
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, nazevSouboru); }
		}

		/// <summary>
		/// Když soubor chybí, vytvoří prázdný.
		/// </summary>
		public static void ZkontrolujDefaultniAddConfig()
		{
			try
			{
				if (!File.Exists(cestaKSouboru))
				{
					XmlDocument doc = new XmlDocument();
					doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
					doc.AppendChild(doc.CreateElement("additionalConfig"));
					doc.Save(cestaKSouboru);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}

		/// <summary>
		/// Načte hodnoty ze souboru a oznámí změnu.
		/// </summary>
		public static void NactiANastavAdditionalConfig()
		{
			Hashtable nove = new Hashtable();
			try
			{
				if (File.Exists(cestaKSouboru))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(cestaKSouboru);
					foreach (XmlNode node in doc.SelectNodes("//add"))
					{
						if (node.Attributes["key"] != null)
						{
							nove[node.Attributes["key"].Value] = node.Attributes["value"] == null ? "" : node.Attributes["value"].Value;
						}
					}
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			hodnoty = nove;
			if (ZmenaAdditionalConfig != null)
			{
				ZmenaAdditionalConfig(null, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Vrátí hodnotu nastavení, nebo defaultText, když není zadána.
		/// </summary>
		public static string GetProperty(string klic, string defaultText)
		{
			return hodnoty.ContainsKey(klic) ? (string)hodnoty[klic] : defaultText;
		}
	}
}
