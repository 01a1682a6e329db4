/*
 * Creates a frmUsKartaBrowse form fixed to Prihlaseni_UsSklad.ID_Skladu and the
 * VratitKartyoPrichodu card mode, with no behavior of its own.
 */
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework;
using CYVETO.LanbeVan.UcetniSklad;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Summary description for CiselnikUsKartaProPrihlSkladVyber.
	/// </summary>
	public class CiselnikUsKartaProPrihlSkladVyber : frmUsKartaBrowse
	{
		/// <summary>
		/// ID_Skladu is read only when each instance is constructed.
		/// </summary>
		public CiselnikUsKartaProPrihlSkladVyber()
			: base(Prihlaseni_UsSklad.ID_Skladu, JakyKartyVracetEnum.VratitKartyoPrichodu)
		{
		}
	}
}
