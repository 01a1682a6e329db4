using System;
using System.Collections.Generic;
using System.Data;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
	/// <summary>
	/// Klientská cache nastavení (tabulka cXmlConfig) po uživatelích. Nastavení aplikace je pod
	/// Guid.Empty, nastavení pro konkrétní počítač má vyplněné pcname. Změny se na server zapisují
	/// metodou UlozNastaveni.
	/// </summary>
	public static class cXmlConfigClientCache
	{
		private static readonly Dictionary<string, DataTable> nastaveni = new Dictionary<string, DataTable>();

		#region GetDV
		/// <summary>
		/// Vrátí pohled na nastavení uživatele; při prvním čtení je načte ze serveru.
		/// </summary>
		public static DataView GetDV(string sUzivatel_id)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				return new DataView(vratTabulku(sUzivatel_id));
			}
		}

		private static DataTable vratTabulku(string sUzivatel_id)
		{
			DataTable dt;
			if (!nastaveni.TryGetValue(sUzivatel_id, out dt))
			{
				// Before login the settings are read as well (the data layer then uses the default
				// connection): a bucket kept empty would hide the stored rows, so the login window
				// would not offer the last name and the rows would be inserted again at logout.
				if (Enviroment.BezimBezDatabaze)
				{
					dt = new DataTable("cXmlConfig");
					dt.Columns.Add("id", typeof(Guid));
					dt.Columns.Add("cUzivatel_id", typeof(Guid));
					dt.Columns.Add("kod", typeof(string));
					dt.Columns.Add("hodnota", typeof(string));
					dt.Columns.Add("pcname", typeof(string));
				}
				else
				{
					dt = cXmlConfig_NewSingl_Proxy.VratNastaveniUzivatele(Session.Current.ID, (DBGuid)sUzivatel_id);
				}
				dt.AcceptChanges();
				nastaveni[sUzivatel_id] = dt;
			}
			return dt;
		}

		private static DataRow najdiRadek(DataTable dt, string FullNodePath, string machineName)
		{
			foreach (DataRow dr in dt.Rows)
			{
				if (dr.RowState != DataRowState.Deleted
					&& dr["kod"].ToString() == FullNodePath
					&& dr["pcname"].ToString() == (machineName ?? ""))
				{
					return dr;
				}
			}
			return null;
		}
		#endregion

		#region GetProperty and SetProperty
		/// <summary>
		/// Vrátí hodnotu nastavení uživatele (pro machineName nastavení daného počítače) nebo DefaultText.
		/// </summary>
		public static string GetProperty(string sUzivatel_id, string FullNodePath, string DefaultText, string machineName)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				DataRow dr = najdiRadek(vratTabulku(sUzivatel_id), FullNodePath, machineName);
				if (dr == null || dr["hodnota"] == DBNull.Value)
				{
					return DefaultText;
				}
				return dr["hodnota"].ToString();
			}
		}

		/// <summary>
		/// Nastaví hodnotu nastavení uživatele (pro machineName nastavení daného počítače).
		/// </summary>
		public static void SetProperty(string sUzivatel_id, string FullNodePath, string NewText, string machineName)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				DataTable dt = vratTabulku(sUzivatel_id);
				DataRow dr = najdiRadek(dt, FullNodePath, machineName);
				if (dr == null)
				{
					dr = dt.NewRow();
					dr["cUzivatel_id"] = dt.Columns["cUzivatel_id"].DataType == typeof(Guid) ? (object)new Guid(sUzivatel_id) : sUzivatel_id;
					dr["kod"] = FullNodePath;
					dr["pcname"] = String.IsNullOrEmpty(machineName) ? (object)DBNull.Value : machineName;
					dr["hodnota"] = NewText;
					dt.Rows.Add(dr);
				}
				else if (dr["hodnota"].ToString() != NewText)
				{
					dr["hodnota"] = NewText;
				}
			}
		}
		#endregion

		#region Mazání a uložení
		/// <summary>
		/// Zahodí celou cache; nastavení se znovu načtou při dalším čtení.
		/// </summary>
		public static void SmazCache()
		{
			lock (typeof(cXmlConfigClientCache))
			{
				nastaveni.Clear();
			}
		}

		/// <summary>
		/// Odebere z cache nastavení odpovídající řádkům tabulky (podle uživatele, kódu a počítače).
		/// </summary>
		public static void SmazKonkretniNastaveniZCache(DataTable smazane)
		{
			if (smazane == null)
			{
				return;
			}
			lock (typeof(cXmlConfigClientCache))
			{
				foreach (DataRow smazany in smazane.Rows)
				{
					DataRowVersion verze = smazany.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default;
					string sUzivatel_id = smazany["cUzivatel_id", verze].ToString().ToLower();
					DataTable dt;
					if (nastaveni.TryGetValue(sUzivatel_id, out dt))
					{
						DataRow dr = najdiRadek(dt, smazany["kod", verze].ToString(), smazany["pcname", verze].ToString());
						if (dr != null)
						{
							dt.Rows.Remove(dr);
						}
					}
				}
			}
		}

		/// <summary>
		/// Zapíše změněná nastavení na server. Nové řádky dostanou id až na serveru, proto se nastavení
		/// uživatele, jehož nové řádky se zapsaly, při dalším čtení načtou znovu (i s id); jinak by se
		/// pozdější změna takového řádku vkládala jako nový řádek a ztratila.
		/// </summary>
		public static void UlozNastaveni()
		{
			lock (typeof(cXmlConfigClientCache))
			{
				List<KeyValuePair<string, DataTable>> sNovymiRadky = new List<KeyValuePair<string, DataTable>>();
				foreach (KeyValuePair<string, DataTable> uzivatel in nastaveni)
				{
					if (uzivatel.Value.GetChanges(DataRowState.Added) != null) sNovymiRadky.Add(uzivatel);
				}
				new zapisNastaveniVThreadu().VrazTamNastaveni();
				foreach (KeyValuePair<string, DataTable> uzivatel in sNovymiRadky)
				{
					// What a failed write left unwritten stays in the cache for the next one.
					if (uzivatel.Value.GetChanges() == null && !Enviroment.BezimBezDatabaze) nastaveni.Remove(uzivatel.Key);
				}
			}
		}
		#endregion
	}
}
