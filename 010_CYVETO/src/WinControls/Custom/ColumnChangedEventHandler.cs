namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Změna hodnoty buňky v AvRWGrid2.
	/// </summary>
	public delegate void ColumnChangedEventHandler(object sender, AvCellValueChangedEventArgs2 e);
}
