/*
 * Two-item drop-down with codes "1" and "0", where each text repeats its code in parentheses, such
 * as "(1) Ano".
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cPristupOAI.
	/// </summary>
	public class cPristupOAI : DropDownSeznam
	{
		#region Constructor(s)
		public cPristupOAI()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("1", "(1) Ano"),
													new DropDownSeznam.DDItem("0", "(0) Ne")
												};
		}
		#endregion Constructor(s)
	}
}
