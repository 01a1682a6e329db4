/*
 * Provides an eight-item drop-down of one-letter codes, each with its text, and a variant without
 * the first item. The parameterless constructor always loads all eight. The bool constructor loads
 * the same eight when given true and seven, dropping code A, when given false. The same items are
 * written out in three arrays, so a code added or changed in one must be changed in the others to
 * keep them in step.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cStavMajetku.
	/// </summary>
	public class cStavMajetku : DropDownSeznam
	{
		#region Constructor(s)
		public cStavMajetku()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("A", "Aktivní"),
													new DropDownSeznam.DDItem("Z", "Zařazený"),
													new DropDownSeznam.DDItem("V", "Vyřazený"),
													new DropDownSeznam.DDItem("R", "Přebytečný"),
													new DropDownSeznam.DDItem("P", "Zapůjčený"),
													new DropDownSeznam.DDItem("O", "V opravě"),
													new DropDownSeznam.DDItem("N", "Nezařazený"),
													new DropDownSeznam.DDItem("B", "Neupotřebitelný")
												};
		}

		/// <summary>
		/// With aktivni true the result matches the parameterless constructor's list, item for item
		/// and in the same order.
		/// </summary>
		public cStavMajetku(bool aktivni)
		{
			if (aktivni) {
				Items = new DropDownSeznam.DDItem[] {
														new DropDownSeznam.DDItem("A", "Aktivní"),
														new DropDownSeznam.DDItem("Z", "Zařazený"),
														new DropDownSeznam.DDItem("V", "Vyřazený"),
														new DropDownSeznam.DDItem("R", "Přebytečný"),
														new DropDownSeznam.DDItem("P", "Zapůjčený"),
														new DropDownSeznam.DDItem("O", "V opravě"),
														new DropDownSeznam.DDItem("N", "Nezařazený"),
														new DropDownSeznam.DDItem("B", "Neupotřebitelný")
													};
			} else {
				// The same items as the true branch minus A, kept in the same order.
				Items = new DropDownSeznam.DDItem[] {
														new DropDownSeznam.DDItem("Z", "Zařazený"),
														new DropDownSeznam.DDItem("V", "Vyřazený"),
														new DropDownSeznam.DDItem("R", "Přebytečný"),
														new DropDownSeznam.DDItem("P", "Zapůjčený"),
														new DropDownSeznam.DDItem("O", "V opravě"),
														new DropDownSeznam.DDItem("N", "Nezařazený"),
														new DropDownSeznam.DDItem("B", "Neupotřebitelný")
													};
			}
		}
		#endregion Constructor(s)
	}
}
