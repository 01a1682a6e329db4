namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka, při které je sloupec jen pro čtení (ReadOnlyConditions).
	/// </summary>
	public enum ColumnsConditionsEnum
	{
		None = 0,
		Equal = 1,
		NotEqual = 2,
		Greater = 3,
		GreaterOrEqual = 4,
		Less = 5,
		LessOrEqual = 6,
		Between = 7,
		NotBetween = 8
	}
}
