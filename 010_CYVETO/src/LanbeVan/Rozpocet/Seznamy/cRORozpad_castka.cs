/*
 * Fills the drop-down with three fixed items whose codes are S, U and C, each paired with its
 * text, in the order listed.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.Rozpocet.Seznamy {
	/// <summary>
	/// Summary description for cRORozpad_castka.
	/// </summary>
	public class cRORozpad_castka : DropDownSeznam
	{
		#region Constructor(s)
		public cRORozpad_castka()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("S", "Částka schválená"),
													new DropDownSeznam.DDItem("U", "Částka upravená"),
													new DropDownSeznam.DDItem("C", "Částka čerpaná")
												};
		}
		#endregion Constructor(s)
	}
}
