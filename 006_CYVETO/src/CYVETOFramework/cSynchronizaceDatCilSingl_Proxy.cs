/*
 * Forwards three calls that work on nested string-keyed dictionaries to
 * CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl. AvTrace.OnlyOneProxy routes each call either to
 * CallProcedure.Invoke or to a new instance. PripravKontrolniSouctyProImport yields a two-level
 * string dictionary of the shape VratDataExport takes. VratDataExport yields a three-level
 * dictionary of the shape NaimportujDataDoDB takes, so the types allow chaining the three in that
 * order.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cSynchronizaceDatCilSingl_Proxy
	{
		public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary <string, System.Collections.Generic.Dictionary<string, object>>> VratDataExport(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> kSoucty)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The cast needs an object of the nested Dictionary type or a subclass of it. Any
				// other type throws InvalidCastException, while null passes through.
				return (System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary <string, System.Collections.Generic.Dictionary<string, object>>>) CallProcedure.Invoke(typeof(CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl), "VratDataExport", new object[]{kSoucty}) ;
			}
			else
			{
				CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl tmp = new CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl();
				return (System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary <string, System.Collections.Generic.Dictionary<string, object>>>) tmp.VratDataExport(kSoucty);
			}
		}
		public static System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> PripravKontrolniSouctyProImport()
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The argument array is empty because the target method takes no parameters.
				return (System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>) CallProcedure.Invoke(typeof(CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl), "PripravKontrolniSouctyProImport", new object[]{}) ;
			}
			else
			{
				CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl tmp = new CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl();
				return (System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>) tmp.PripravKontrolniSouctyProImport();
			}
		}
		public static void NaimportujDataDoDB(System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary <string, System.Collections.Generic.Dictionary<string, object>>> dataKUlozeni)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The whole nested dictionary goes in as a single array element; nothing is
				// returned.
				CallProcedure.Invoke(typeof(CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl), "NaimportujDataDoDB", new object[]{dataKUlozeni}) ;
			}
			else
			{
				CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl tmp = new CYVETO.Sys.SynchroDat.cSynchronizaceDatCilSingl();
				tmp.NaimportujDataDoDB(dataKUlozeni);
			}
		}
	}
}
