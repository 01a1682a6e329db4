using System;
using System.IO;
using System.Xml;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Doplňující nastavení klienta v souboru AdditionalConfig.xml vedle programu. Po načtení se vyvolá
	/// ZmenaAdditionalConfig.
	/// </summary>
	public static class AvAdditionalConfig
	{
		private const string nazevSouboru = "AdditionalConfig.xml";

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
		/// Načte soubor nastavení a oznámí změnu; poškozený soubor se jen ohlásí vývojářům.
		/// </summary>
		public static void NactiANastavAdditionalConfig()
		{
			try
			{
				if (File.Exists(cestaKSouboru))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(cestaKSouboru);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			if (ZmenaAdditionalConfig != null)
			{
				ZmenaAdditionalConfig(null, EventArgs.Empty);
			}
		}
	}
}
