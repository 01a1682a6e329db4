using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;

namespace CYVETO.Shared.Ciselniky
{
	/// <summary>
	/// Vyhledání kurzu v kurzovním lístku (cMenovyKurz).
	/// </summary>
	public static class CiselnikMenovyKurz3
	{
		/// <summary>
		/// Řádek kurzovního lístku měny platný k datu: kurz s nejpozdějším datem kurzu, které není
		/// po zadaném datu. Pokud má modul v parametru nastaven typ kurzu (MenovyKurzTyp, u modulu
		/// "PO" TypKurzu), berou se jen kurzy tohoto typu.
		/// </summary>
		/// <param name="cMena_id">Měna</param>
		/// <param name="kdatu">Datum, ke kterému se kurz hledá</param>
		/// <param name="modul">Modul, jehož typ kurzu se použije</param>
		/// <returns>Řádek kurzu nebo null, pokud kurz neexistuje</returns>
		public static DataRow VratRadekKurzu(string cMena_id, DateTime kdatu, string modul)
		{
			string typKurzu = cParametr.DejHodnotu("OO", modul, modul == "PO" ? "TypKurzu" : "MenovyKurzTyp", Session.Current.ID);

			Hashtable kriterium = new Hashtable();
			kriterium.Add("cMena_id", cMena_id);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cMenovyKurz", Session.Current.ID, null, kriterium);

			DataRow ret = null;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr["datumKurzu"] == DBNull.Value || Convert.ToDateTime(dr["datumKurzu"]).Date > kdatu.Date)
					continue;
				if (!String.IsNullOrEmpty(typKurzu) && dr["typKurzu"].ToString() != typKurzu)
					continue;
				if (ret == null || Convert.ToDateTime(dr["datumKurzu"]) > Convert.ToDateTime(ret["datumKurzu"]))
					ret = dr;
			}
			return ret;
		}
	}
}
