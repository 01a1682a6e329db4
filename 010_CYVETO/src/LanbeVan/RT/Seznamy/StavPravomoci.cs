/*
 * Drop-down list whose items are copied from a list built from "cRTPravomoc" and "stav".
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.RT.Seznamy
{
	/// <summary>
	/// Seznam stavů pravomoci.
	/// </summary>
	public class StavPravomoci : DropDownSeznam
	{
		public StavPravomoci(): base()
		{
			Items = new DropDownSeznam("cRTPravomoc", "stav").Items;
		}
	}
}
