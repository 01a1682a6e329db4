/*
 * Static gateway for cFaVydanyDokladSingl.VratSazbuRadku. It either invokes the method by name
 * through CallProcedure or calls a fresh instance directly, depending on AvTrace.OnlyOneProxy.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Gateway to cFaVydanyDokladSingl.
	/// </summary>
	public class cFaVydanyDokladSingl_Proxy
	{
		public static string VratSazbuRadku(string cFaVydanyDoklad_id, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The string must name the target method, and the array must keep its parameter
				// order.
				return (string)(CallProcedure.Invoke(typeof(cFaVydanyDokladSingl), "VratSazbuRadku", new object[] { cFaVydanyDoklad_id, sId }));
			}
			else
			{
				cFaVydanyDokladSingl singl = new cFaVydanyDokladSingl();
				return singl.VratSazbuRadku(cFaVydanyDoklad_id, sId);
			}
		}
	}
}
