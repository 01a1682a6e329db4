/*
 * Static gateway for the document checks in cFaDokladSingl. When AvTrace.OnlyOneProxy is set, each
 * call goes through CallProcedure.Invoke with the method name and an object array of arguments;
 * otherwise a new cFaDokladSingl is called directly.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Gateway to cFaDokladSingl.
	/// </summary>
	public class cFaDokladSingl_Proxy
	{
		public static string LzePlatebni(cFaDoklad doklad, bool proExistujiciPlatbu)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The name string and the order of the array must match the target method's name
				// and parameters.
				return (string)(CallProcedure.Invoke(typeof(cFaDokladSingl), "LzePlatebni", new object[] { doklad, proExistujiciPlatbu }));
			}
			else
			{
				cFaDokladSingl singl = new cFaDokladSingl();
				return singl.LzePlatebni(doklad, proExistujiciPlatbu);
			}
		}

		public static string GetIdStavu(string pismeno, cFaDoklad doklad)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (string)(CallProcedure.Invoke(typeof(cFaDokladSingl), "GetIdStavu", new object[] { pismeno, doklad }));
			}
			else
			{
				cFaDokladSingl singl = new cFaDokladSingl();
				return singl.GetIdStavu(pismeno, doklad);
			}
		}
	}
}
