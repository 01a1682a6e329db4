namespace CYVETO
{
	/// <summary>
	/// Typ polozky menu agendy; podle nej ma polozka ikonu, ID, popisek, zkratku a akci.
	/// </summary>
	public enum MenuItemType
	{
		Add,
		Edit,
		Delete,
		Print,
		PrintHistory,
		Refresh,
		RefreshCriteria,
		Custom,
		CustomWrite,
		Function
	}
}
