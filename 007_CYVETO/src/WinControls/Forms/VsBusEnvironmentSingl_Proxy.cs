/*
 * Forwards the call to VsBusEnvironmentSingl, either through CallProcedure.Invoke by type and
 * method name when AvTrace.OnlyOneProxy is set, or on a new local instance.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Sys;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Gateway to VsBusEnvironmentSingl.
	/// </summary>
	public class VsBusEnvironmentSingl_Proxy
	{
		public static void ClearCacheUkladatZbytkoveMeziSkladZamObjednavky()
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(VsBusEnvironmentSingl), "ClearCacheUkladatZbytkoveMeziSkladZamObjednavky", new object[] { });
			}
			else
			{
				VsBusEnvironmentSingl singl = new VsBusEnvironmentSingl();
				singl.ClearCacheUkladatZbytkoveMeziSkladZamObjednavky();
			}
		}
	}
}
