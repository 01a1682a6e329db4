namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka barvení řádku (ZaltevexGridStyle). České názvy jsou tytéž podmínky; CnCEqual_ColumnValue
	/// porovnává hodnotu jiného sloupce.
	/// </summary>
	public enum ColorConditionsEnum
	{
		Equal = 1,
		NotEqual = 2,
		Greater = 3,
		GreaterOrEqual = 4,
		Less = 5,
		LessOrEqual = 6,
		Between = 7,
		NotBetween = 8,
		CnCEqual_ColumnValue = 9,
		Rovno = Equal,
		NeRovno = NotEqual,
		Vetsi = Greater,
		VetsiRovno = GreaterOrEqual,
		Mensi = Less,
		MensiRovno = LessOrEqual,
		VObe = Between,
		VJednom = NotBetween
	}
}
