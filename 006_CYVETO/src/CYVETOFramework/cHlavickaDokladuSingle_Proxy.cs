/*
 * Sends a cHlavickaDokladuSmall header with either a DataTable or a guid string to
 * cHlavickaDokladuSingle. AvTrace.OnlyOneProxy chooses, per call, between CallProcedure.Invoke and
 * a direct call on a new instance.
 */
using System.Data;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework.XMLConfig;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cHlavickaDokladuSingle_Proxy
	{
		public static string SaveAll(cHlavickaDokladuSmall hlavicka, DataTable dt)
		{
			if(AvTrace.OnlyOneProxy) {
				// The header and the DataTable travel together in one array, header first; the
				// string result is cast from the returned object.
				return (string)(CallProcedure.Invoke(typeof(cHlavickaDokladuSingle), "SaveAll", new object[]{hlavicka, dt}));
			} else{
				cHlavickaDokladuSingle cHlavickaDokladuSingle = new cHlavickaDokladuSingle();
				return cHlavickaDokladuSingle.SaveAll(hlavicka, dt);
			}
		}

		public static void HardDeleteRadky(cHlavickaDokladuSmall hlavicka, string guid)
		{
			if(AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cHlavickaDokladuSingle), "HardDeleteRadky", new object[]{hlavicka, guid});
			} else{
				cHlavickaDokladuSingle cHlavickaDokladuSingle = new cHlavickaDokladuSingle();
				cHlavickaDokladuSingle.HardDeleteRadky(hlavicka, guid);
			}
		}
	}
}
