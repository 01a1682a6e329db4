/*
 * Sets up a two-item drop-down whose codes are the strings "1" and "0", each paired with a plain
 * text, in the constructor.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cDruhStitku.
	/// </summary>
	public class cDruhStitku : DropDownSeznam
	{
		#region Constructor(s)
		public cDruhStitku()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("1", "Ano"),
													new DropDownSeznam.DDItem("0", "Ne")
												};
		}
		#endregion Constructor(s)
	}
}
