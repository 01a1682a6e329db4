/*
 * Exposes the period queries as static calls. When AvTrace.OnlyOneProxy is set they go through
 * CallProcedure.Invoke by type and method name; otherwise they run a new cPKObdobiSingl in
 * process. The name strings and argument order must match the singl's signatures.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Gateway to cPKObdobiSingl.
	/// </summary>
	public class cPKObdobiSingl_Proxy
	{
		public static bool JeZalozenoObdobi(DBGuid sId, string cPKPokladna_id, bool aktualniRok)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (bool)(CallProcedure.Invoke(typeof(cPKObdobiSingl), "JeZalozenoObdobi", new object[] { sId, cPKPokladna_id, aktualniRok }));
			}
			else
			{
				cPKObdobiSingl singl = new cPKObdobiSingl();
				return singl.JeZalozenoObdobi(sId, cPKPokladna_id, aktualniRok);
			}
		}

		public static cPKObdobi SoucasneObdobi(DBGuid sId, string cPKPokladna_id)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (cPKObdobi)(CallProcedure.Invoke(typeof(cPKObdobiSingl), "SoucasneObdobi", new object[] { sId, cPKPokladna_id }));
			}
			else
			{
				cPKObdobiSingl singl = new cPKObdobiSingl();
				return singl.SoucasneObdobi(sId, cPKPokladna_id);
			}
		}
	}
}
