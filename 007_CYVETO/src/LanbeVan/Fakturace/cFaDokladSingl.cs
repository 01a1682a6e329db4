using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Serverová obsluha dokladů fakturace (společná pro přijaté i vydané doklady).
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cFaDokladSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cFaDokladSingl()
		{
		}

		/// <summary>
		/// Ověří podmínky pro vytvoření platební předkontace dokladu.
		/// </summary>
		/// <param name="doklad">Načtený doklad</param>
		/// <param name="proExistujiciPlatbu">true - předkontace se vytváří k existující platbě</param>
		/// <returns>Prázdný řetězec, pokud lze předkontaci vytvořit, jinak důvod, proč ne</returns>
		[MethodSingl]
		public string LzePlatebni(cFaDoklad doklad, bool proExistujiciPlatbu)
		{
			if (doklad.ID == null)
				return "doklad není uložen.";
			if (doklad.Uhrada.IsNull)
				return "doklad nemá vyplněnou částku k úhradě.";
			if (!proExistujiciPlatbu && (doklad.DatumSplatnosti.IsNull && doklad.DatumVystaveni.IsNull))
				return "doklad nemá datum splatnosti ani datum vystavení.";
			return "";
		}

		/// <summary>
		/// ID stavu dokladu podle písmene stavu (např. "U" - uhrazen, "T" - trvale uložen) v číselníku
		/// stavů daného druhu dokladu (tabulka dokladu + "Stav").
		/// </summary>
		/// <returns>ID stavu nebo prázdný řetězec, pokud stav neexistuje</returns>
		[MethodSingl]
		public string GetIdStavu(string pismeno, cFaDoklad doklad)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add("stav", pismeno);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(doklad.SQLObjectName + "Stav", doklad.SessionId, null, kriterium);
			if (dt.Rows.Count > 0)
				return dt.Rows[0]["id"].ToString();
			return "";
		}

		/// <summary>
		/// Sazba DPH řádků dokladu: sazba prvního řádku, který má sazbu vyplněnou; "0", pokud žádný.
		/// </summary>
		/// <param name="tabulkaRadku">Tabulka řádků dokladu</param>
		/// <param name="sloupecDokladu">Sloupec řádku s ID dokladu</param>
		/// <param name="id">ID dokladu</param>
		/// <param name="sId">Unikátní ID klienta</param>
		internal static string VratSazbuRadku(string tabulkaRadku, string sloupecDokladu, string id, DBGuid sId)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add(sloupecDokladu, id);
			DataTable radky = cBaseDataCommunication.VratTabulkuZSQL(tabulkaRadku, sId, null, kriterium);
			foreach (DataRow radek in radky.Rows)
			{
				if (String.IsNullOrEmpty(radek["cSazbaDph_id"].ToString()))
					continue;
				Hashtable kriteriumSazby = new Hashtable();
				kriteriumSazby.Add("id", radek["cSazbaDph_id"].ToString());
				DataTable sazby = cBaseDataCommunication.VratTabulkuZSQL(radek["cSazbaDph_id"].ToString(), "cSazbaDPH", sId, null, kriteriumSazby);
				if (sazby.Rows.Count > 0)
					return Convert.ToDecimal(sazby.Rows[0]["sazba"]).ToString("0.##");
			}
			return "0";
		}
	}
}
