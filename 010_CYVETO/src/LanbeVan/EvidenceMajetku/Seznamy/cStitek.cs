/*
 * Two-item drop-down with codes "1" and "0", whose texts carry the code in parentheses; the list
 * is fixed in the constructor.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cStitek.
	/// </summary>
	public class cStitek : DropDownSeznam
	{
		#region Constructor(s)
		public cStitek()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("1", "(1) Vytištěn"),
													new DropDownSeznam.DDItem("0", "(0) Nevytištěn")
												};
		}
		#endregion Constructor(s)
	}
}
