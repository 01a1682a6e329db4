// Stand-in for DevExpress.Data (DevExpress XtraGrid suite): sort order, summary kinds and the selection event,
// as used by 010 .../Custom/AvROGrid.cs.
using System;

namespace DevExpress.Data
{
	public enum ColumnSortOrder
	{
		None = 0,
		Ascending = 1,
		Descending = 2
	}

	public enum SummaryItemType
	{
		Sum = 0,
		Min = 1,
		Max = 2,
		Count = 3,
		Average = 4,
		Custom = 5,
		None = 6
	}

	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(int controllerRow)
		{
			ControllerRow = controllerRow;
		}

		/// <summary>
		/// Row whose selection changed, or -1 for several rows.
		/// </summary>
		public int ControllerRow { get; private set; }
	}
}
