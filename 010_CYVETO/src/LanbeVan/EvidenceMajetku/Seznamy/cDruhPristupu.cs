/*
 * Fills a drop-down list with two fixed items, each pairing a one-letter code with its text, set
 * once in the constructor.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cDruhPristupu.
	/// </summary>
	public class cDruhPristupu : DropDownSeznam
	{
		#region Constructor(s)
		public cDruhPristupu()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("U", "Úřad"),
													new DropDownSeznam.DDItem("R", "Ředitelství")
												};
		}
		#endregion Constructor(s)
	}
}
