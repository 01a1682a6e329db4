namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Směr řazení sloupce. Hodnoty odpovídají DevExpress.Data.ColumnSortOrder (AvROGrid je přetypovává).
	/// </summary>
	public enum ColumnSortOrder
	{
		None = 0,
		Ascending = 1,
		Descending = 2,
		Asc = Ascending,
		Desc = Descending
	}
}
