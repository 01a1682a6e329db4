/*
 * Gets its items from another DropDownSeznam constructed with the strings "cRozZaznam" and
 * "formaZaznamu", and keeps only that object's Items.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.Rozpocet.Seznamy {
	/// <summary>
	/// Summary description for cRORozZaznamFormaZaznamu.
	/// </summary>
	public class cRORozZaznamFormaZaznamu : DropDownSeznam
	{
		#region Constructor(s)
		public cRORozZaznamFormaZaznamu()
		{
			Items = new DropDownSeznam("cRozZaznam", "formaZaznamu").Items;
		}
		#endregion Constructor(s)
	}
}
