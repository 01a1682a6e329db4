/*
 * Builds the same code lists as cStavMajetku, but each text starts with its code in parentheses,
 * such as "(Z) Zařazený". There is only a bool constructor, so a caller must choose: true gives
 * all eight codes starting with A, false gives seven starting with Z.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cStavMajetkuF.
	/// </summary>
	public class cStavMajetkuF : DropDownSeznam
	{
		#region Constructor(s)
		public cStavMajetkuF(bool aktivni)
		{
			if (aktivni) {
				Items = new DropDownSeznam.DDItem[] {
														new DropDownSeznam.DDItem("A", "(A) Aktivní"),
														new DropDownSeznam.DDItem("Z", "(Z) Zařazený"),
														new DropDownSeznam.DDItem("V", "(V) Vyřazený"),
														new DropDownSeznam.DDItem("R", "(R) Přebytečný"),
														new DropDownSeznam.DDItem("P", "(P) Zapůjčený"),
														new DropDownSeznam.DDItem("O", "(O) V opravě"),
														new DropDownSeznam.DDItem("N", "(N) Nezařazený"),
														new DropDownSeznam.DDItem("B", "(B)  Neupotřebitelný")
													};
			} else {
				// The false branch leaves out code A and keeps the remaining seven in the true
				// branch's order.
				Items = new DropDownSeznam.DDItem[] {
														new DropDownSeznam.DDItem("Z", "(Z) Zařazený"),
														new DropDownSeznam.DDItem("V", "(V) Vyřazený"),
														new DropDownSeznam.DDItem("R", "(R) Přebytečný"),
														new DropDownSeznam.DDItem("P", "(P) Zapůjčený"),
														new DropDownSeznam.DDItem("O", "(O) V opravě"),
														new DropDownSeznam.DDItem("N", "(N) Nezařazený"),
														new DropDownSeznam.DDItem("B", "(B) Neupotřebitelný")
													};
			}
		}
		#endregion Constructor(s)
	}
}
