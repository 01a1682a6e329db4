/*
 * Gives the drop-down a fixed pair of items, codes P and B, each with its text, assigned when the
 * control is constructed.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cDruhRozsirujicihoUdaje.
	/// </summary>
	public class cDruhRozsirujicihoUdaje : DropDownSeznam
	{
		public cDruhRozsirujicihoUdaje()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("P", "Pozemek"),
													new DropDownSeznam.DDItem("B", "Budova")
												};
		}
	}
}
