/*
 * Joins three trimmed strings with "|" into one key that tells rows apart.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Summary description for RDLUtils.
	/// </summary>
	public class RDLUtils
	{
        public static string VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(string _eKodRadku_id, string _rpd, string _spolufinancovani)
        {
                // Example: " 12 ", "A" and "1 " give "12|A|1"; a null argument throws at Trim.
                return _eKodRadku_id.Trim() + "|" + _rpd.Trim()+"|" + _spolufinancovani.Trim();
        }
	}
}
