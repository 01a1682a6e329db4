using System.Data;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.StykSBankou
{
	/// <summary>
	/// Serverová obsluha plateb.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cPlatbaSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cPlatbaSingl()
		{
		}

		/// <summary>
		/// ID stavu platby (číselník cPlatbaStav) podle písmene stavu, např. "U" - uhrazena.
		/// </summary>
		/// <returns>ID stavu nebo prázdný řetězec, pokud stav neexistuje</returns>
		[MethodSingl]
		public string GetCPlatbaStavZPismenka(string pismeno, DBGuid sId)
		{
			Hashtable kriterium = new Hashtable();
			kriterium.Add("stav", pismeno);
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cPlatbaStav", sId, null, kriterium);
			if (dt.Rows.Count > 0)
				return dt.Rows[0]["id"].ToString();
			return "";
		}
	}
}
