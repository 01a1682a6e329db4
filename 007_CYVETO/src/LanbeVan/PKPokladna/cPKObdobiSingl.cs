using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Serverová obsluha pokladních období (PK). Období má tvar RRMM (např. "2403"), stav "O" je otevřené,
	/// "U" uzavřené.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cPKObdobiSingl : cBaseForSingl
	{
		#region Konstanty

		/// <summary>
		/// Stav otevřeného období
		/// </summary>
		public const string StavOtevrene = "O";

		/// <summary>
		/// Stav uzavřeného období
		/// </summary>
		public const string StavUzavrene = "U";

		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public cPKObdobiSingl()
		{
		}

		#region Metody singlu

		/// <summary>
		/// Zjistí, zda má pokladna založené období.
		/// </summary>
		/// <param name="sId">Unikátní ID klienta</param>
		/// <param name="cPKPokladna_id">Pokladna</param>
		/// <param name="aktualniRok">true - počítá se jen období aktuálního roku (RR dnešního data)</param>
		/// <returns>true, pokud pokladna má založené období</returns>
		[MethodSingl]
		public bool JeZalozenoObdobi(DBGuid sId, string cPKPokladna_id, bool aktualniRok)
		{
			string rok = DateTime.Now.ToString("yy");
			foreach (DataRow dr in NactiObdobi(sId, cPKPokladna_id))
			{
				if (!aktualniRok || dr["obdobi"].ToString().StartsWith(rok))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Vrátí současné období pokladny: nejstarší otevřené období (období se uzavírají postupně,
		/// takže po uzávěrce se pokladna posune na další).
		/// </summary>
		/// <param name="sId">Unikátní ID klienta</param>
		/// <param name="cPKPokladna_id">Pokladna</param>
		/// <returns>Období nebo null, pokud pokladna nemá otevřené období</returns>
		[MethodSingl]
		public cPKObdobi SoucasneObdobi(DBGuid sId, string cPKPokladna_id)
		{
			string id = null;
			string nejstarsi = null;
			foreach (DataRow dr in NactiObdobi(sId, cPKPokladna_id))
			{
				string obdobi = dr["obdobi"].ToString();
				if (dr["stav"].ToString() == StavOtevrene && (nejstarsi == null || String.CompareOrdinal(obdobi, nejstarsi) < 0))
				{
					nejstarsi = obdobi;
					id = dr["id"].ToString();
				}
			}
			if (id == null)
				return null;
			cPKObdobi ret = new cPKObdobi(sId);
			return (cPKObdobi)ret.ClientLoad(id);
		}

		#endregion

		#region Pomocne metody

		/// <summary>
		/// Nesmazaná období pokladny.
		/// </summary>
		internal static ArrayList NactiObdobi(DBGuid sId, string cPKPokladna_id)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add("cPKPokladna_id", cPKPokladna_id);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cPKObdobi", sId, null, kriterium);
			ArrayList ret = new ArrayList();
			foreach (DataRow dr in dt.Rows)
			{
				if (!(dt.Columns.Contains("deleted") && dr["deleted"] != DBNull.Value && Convert.ToBoolean(dr["deleted"])))
					ret.Add(dr);
			}
			return ret;
		}

		/// <summary>
		/// Období následující po zadaném (RRMM), po prosinci leden dalšího roku: "2412" -> "2501".
		/// </summary>
		internal static string DalsiObdobi(string obdobi)
		{
			int rok = Convert.ToInt32(obdobi.Substring(0, 2));
			int mesic = Convert.ToInt32(obdobi.Substring(2, 2));
			if (mesic == 12)
			{
				rok = (rok + 1) % 100;
				mesic = 1;
			}
			else
			{
				mesic++;
			}
			return rok.ToString("00") + mesic.ToString("00");
		}

		#endregion
	}
}
