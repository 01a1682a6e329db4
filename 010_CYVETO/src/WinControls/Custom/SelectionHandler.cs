namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Změna výběru řádků v AvRWGrid2.
	/// </summary>
	public delegate void SelectionHandler(object sender, SelectionChangedArgs args);
}
