/*
 * Routes the stock-card query to cUsSkladSingl, either through CallProcedure.Invoke or by a direct
 * call, per AvTrace.OnlyOneProxy.
 */
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Gateway to cUsSkladSingl.
	/// </summary>
	public class cUsSkladSingl_Proxy
	{
		public static DataTable VratTableKaretKeSkladu(string cUsSklad_id, bool jenNenulove, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// When jenNenulove is true, cards whose pocet is 0 or DBNull are left out.
				return (DataTable)(CallProcedure.Invoke(typeof(cUsSkladSingl), "VratTableKaretKeSkladu", new object[] { cUsSklad_id, jenNenulove, sId }));
			}
			else
			{
				cUsSkladSingl singl = new cUsSkladSingl();
				return singl.VratTableKaretKeSkladu(cUsSklad_id, jenNenulove, sId);
			}
		}
	}
}
