/*
 * Copies the Items of a DropDownSeznam built with "cRozZaznam" and "Stav"; whatever that
 * constructor yields becomes this list.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.Rozpocet.Seznamy {
	/// <summary>
	/// Summary description for cRORozZaznamStav.
	/// </summary>
	public class cRORozZaznamStav : DropDownSeznam
	{
		#region Constructor(s)
		public cRORozZaznamStav()
		{
			Items = new DropDownSeznam("cRozZaznam", "Stav").Items;
		}
		#endregion Constructor(s)
	}
}
