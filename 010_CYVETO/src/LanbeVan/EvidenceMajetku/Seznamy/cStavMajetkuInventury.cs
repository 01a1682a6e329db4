/*
 * Drop-down limited to two codes, A and Z, with plain texts; the constructor sets them, and they
 * make up its whole list.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.EvidenceMajetku.Seznamy {
	/// <summary>
	/// Summary description for cStavMajetkuInventury.
	/// </summary>
	public class cStavMajetkuInventury : DropDownSeznam
	{
		#region Constructor(s)
		public cStavMajetkuInventury()
		{
			Items = new DropDownSeznam.DDItem[] {
													new DropDownSeznam.DDItem("A", "Aktivní"),
													new DropDownSeznam.DDItem("Z", "Zařazený")
												};
		}
		#endregion Constructor(s)
	}
}
