/*
 * Static entry points for the two queries of cPoObdobiSingl. When AvTrace.OnlyOneProxy is set,
 * each call goes through CallProcedure.Invoke by method name; otherwise it calls a new
 * cPoObdobiSingl directly.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.Pokladna
{
	/// <summary>
	/// Gateway to cPoObdobiSingl.
	/// </summary>
	public class cPoObdobiSingl_Proxy
	{
		public static bool JeZalozenoObdobi(DBGuid sId, string cPokladna_id, bool aktualniRok)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (bool)(CallProcedure.Invoke(typeof(cPoObdobiSingl), "JeZalozenoObdobi", new object[] { sId, cPokladna_id, aktualniRok }));
			}
			else
			{
				cPoObdobiSingl singl = new cPoObdobiSingl();
				return singl.JeZalozenoObdobi(sId, cPokladna_id, aktualniRok);
			}
		}

		public static cPoObdobi SoucasneObdobi(DBGuid sId, string cPokladna_id)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The method name string and the argument order mirror the cPoObdobiSingl
				// signature; casting a null result gives null, which means the register has no
				// open period.
				return (cPoObdobi)(CallProcedure.Invoke(typeof(cPoObdobiSingl), "SoucasneObdobi", new object[] { sId, cPokladna_id }));
			}
			else
			{
				cPoObdobiSingl singl = new cPoObdobiSingl();
				return singl.SoucasneObdobi(sId, cPokladna_id);
			}
		}
	}
}
