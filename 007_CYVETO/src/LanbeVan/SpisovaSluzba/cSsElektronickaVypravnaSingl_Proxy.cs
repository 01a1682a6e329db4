/*
 * Routes the dispatch toggle to cSsElektronickaVypravnaSingl, either through CallProcedure.Invoke
 * or by a direct call, depending on AvTrace.OnlyOneProxy.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.LanbeVan.SpisovaSluzba
{
	/// <summary>
	/// Gateway to cSsElektronickaVypravnaSingl.
	/// </summary>
	public class cSsElektronickaVypravnaSingl_Proxy
	{
		public static bool NastavitVypravitNevypravitDokument(string cDokumentDMS_id, bool? vypravit, DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// A null vypravit flips the stored flag; the result is the flag after saving.
				return (bool)(CallProcedure.Invoke(typeof(cSsElektronickaVypravnaSingl), "NastavitVypravitNevypravitDokument", new object[] { cDokumentDMS_id, vypravit, sId }));
			}
			else
			{
				cSsElektronickaVypravnaSingl singl = new cSsElektronickaVypravnaSingl();
				return singl.NastavitVypravitNevypravitDokument(cDokumentDMS_id, vypravit, sId);
			}
		}
	}
}
