/*
 * Wraps an array of cDefiniceSortovani in Items. The array is null until assigned and is shared by
 * reference.
 */
namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Summary description for cDefiniceSortovaniCollection.
	/// </summary>
	public class cDefiniceSortovaniCollection
	{
		public cDefiniceSortovaniCollection()
		{

		}
		private cDefiniceSortovani[] items;
		public cDefiniceSortovani[] Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

	}
}
