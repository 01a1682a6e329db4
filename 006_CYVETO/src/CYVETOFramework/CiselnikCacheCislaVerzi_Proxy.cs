/*
 * Routes three cache-version operations to CiselnikCacheCislaVerzi, either through
 * CallProcedure.Invoke or by a direct call on a new instance. Each static method reads
 * AvTrace.OnlyOneProxy on every call, so changing that flag changes the route for later calls. No
 * state is kept here between calls.
 */
using System.Data;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;


namespace CYVETO.CYVETOFramework
{
	public class CiselnikCacheCislaVerzi_Proxy
	{
		public static DataTable GetSeznamObjektu(int posledniKontrolniSoucet)
		{
			if(AvTrace.OnlyOneProxy) {
				// The method name string and the argument order must match the target's signature
				// exactly; the returned object is cast to DataTable.
				return (DataTable)(CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "GetSeznamObjektu", new object[]{posledniKontrolniSoucet}));
			} else{
				CiselnikCacheCislaVerzi ciselnikCacheCislaVerzi = new CiselnikCacheCislaVerzi();
				return ciselnikCacheCislaVerzi.GetSeznamObjektu(posledniKontrolniSoucet);
			}
		}

		public static void ZmenVsechnyVerze()
		{
			if(AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "ZmenVsechnyVerze", new object[]{});
			} else{
				CiselnikCacheCislaVerzi ciselnikCacheCislaVerzi = new CiselnikCacheCislaVerzi();
				ciselnikCacheCislaVerzi.ZmenVsechnyVerze();
			}
		}

		public static void ZmenVerzi(string objektID)
		{
			if(AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "ZmenVerzi", new object[]{objektID});
			} else{
				CiselnikCacheCislaVerzi ciselnikCacheCislaVerzi = new CiselnikCacheCislaVerzi();
				ciselnikCacheCislaVerzi.ZmenVerzi(objektID);
			}
		}
	}
}
