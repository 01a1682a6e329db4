/*
 * Reads one value from cParametrSingl by organizace, modul and klic for session sId. It uses
 * CallProcedure.Invoke when AvTrace.OnlyOneProxy is set and a direct call on a new instance
 * otherwise.
 */
using CYVETO.CYVETOFramework;
using System.Security.Principal;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;


namespace CYVETO.CYVETOFramework
{
	public class cParametrSingl_Proxy
	{
		public static string DejHodnotu(string organizace, string modul, string klic, DBGuid sId)
		{
			if(AvTrace.OnlyOneProxy) {
				return (string)(CallProcedure.Invoke(typeof(cParametrSingl), "DejHodnotu", new object[]{organizace, modul, klic, sId}));
			} else{
				cParametrSingl cParametrSingl = new cParametrSingl();
				return cParametrSingl.DejHodnotu(organizace, modul, klic, sId);
			}
		}

	}
}
