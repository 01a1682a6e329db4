/*
 * Fills the drop-down with four fixed items, pairing the single-letter codes B, T, M and R with
 * their display labels.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.UcetniSklad.Seznamy
{
	public class cParametrDobaPlatnosti : DropDownSeznam
	{
		public cParametrDobaPlatnosti()
		{
			this.Items = new DropDownSeznam.DDItem[]
			{
				new DropDownSeznam.DDItem("B", "Bez omezení"),
				new DropDownSeznam.DDItem("T", "Týden"),
				new DropDownSeznam.DDItem("M", "Měsíc"),
				new DropDownSeznam.DDItem("R", "Rok")
			};
		}
	}
}
