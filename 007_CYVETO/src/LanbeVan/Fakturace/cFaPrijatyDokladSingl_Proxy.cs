/*
 * Static gateway for cFaPrijatyDokladSingl.VratSazbuRadku. It is routed through
 * CallProcedure.Invoke when AvTrace.OnlyOneProxy is set, and otherwise called on a new instance.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Gateway to cFaPrijatyDokladSingl.
	/// </summary>
	public class cFaPrijatyDokladSingl_Proxy
	{
		public static string VratSazbuRadku(string cFaPrijatyDoklad_id, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The untyped result is cast to string, the type the target method returns.
				return (string)(CallProcedure.Invoke(typeof(cFaPrijatyDokladSingl), "VratSazbuRadku", new object[] { cFaPrijatyDoklad_id, sId }));
			}
			else
			{
				cFaPrijatyDokladSingl singl = new cFaPrijatyDokladSingl();
				return singl.VratSazbuRadku(cFaPrijatyDoklad_id, sId);
			}
		}
	}
}
