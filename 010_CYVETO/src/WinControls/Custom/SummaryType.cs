namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Agregační funkce sloupce. Hodnoty odpovídají DevExpress.Data.SummaryItemType (AvROGrid je přetypovává).
	/// </summary>
	public enum SummaryType
	{
		Sum = 0,
		Min = 1,
		Max = 2,
		Count = 3,
		Average = 4,
		Custom = 5,
		None = 6
	}
}
