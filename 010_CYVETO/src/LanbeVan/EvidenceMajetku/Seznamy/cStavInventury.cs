/*
 * Fills the drop-down with three fixed items, codes N, S and U in that order; the constructor
 * builds the list and nothing else here changes it.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cStavInventury.
	/// </summary>
	public class cStavInventury : DropDownSeznam
	{
		#region Constructor(s)
		public cStavInventury()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("N", "Nová"),
													new DropDownSeznam.DDItem("S", "Spuštěná"),
													new DropDownSeznam.DDItem("U", "Ukončená")
												};
		}
		#endregion Constructor(s)
	}
}
