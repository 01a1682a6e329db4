using System;
using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Serverová obsluha inventur výstrojního skladu.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cVsInventuraSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cVsInventuraSingl()
		{
		}

		/// <summary>
		/// Volné číslo inventury skladu v účetním roce: nejvyšší číslo inventury skladu v roce + 1,
		/// první inventura roku má číslo 1.
		/// </summary>
		/// <param name="cVsSklad_id">Sklad</param>
		/// <param name="ucetniRok">Účetní rok</param>
		/// <param name="sId">Unikátní ID klienta</param>
		[MethodSingl]
		public string VratVolneCisloInventuryProSklad(string cVsSklad_id, string ucetniRok, DBGuid sId)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add("cVsSklad_id", cVsSklad_id);
			kriterium.Add("rok", ucetniRok);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cVsInventura", sId, null, kriterium);
			int max = 0;
			foreach (DataRow dr in dt.Rows)
			{
				if (dr["cisloInventury"] != DBNull.Value)
					max = Math.Max(max, Convert.ToInt32(dr["cisloInventury"]));
			}
			return (max + 1).ToString();
		}
	}
}
