namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka nad hodnotou sloupce v AvGridView (barvení, zákaz editace).
	/// </summary>
	public enum AvGridViewColumnCondition
	{
		None = 0,
		Equal = 1,
		NotEqual = 2,
		Greater = 3,
		GreaterOrEqual = 4,
		Less = 5,
		LessOrEqual = 6,
		Between = 7,
		NotBetween = 8,
		NONE = None,
		EQUAL = Equal,
		NOT_EQUAL = NotEqual,
		MORE = Greater,
		MOREE = GreaterOrEqual,
		LESS = Less,
		LESSE = LessOrEqual,
		BETWEEN = Between,
		NOT_BETWEEN = NotBetween
	}
}
