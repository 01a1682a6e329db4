namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole s tlačítkem pro zadání výčtu hodnot ve filtru.
	/// </summary>
	public class AvTextBoxButtonFiltr : AvTextBoxButton
	{
		public AvTextBoxButtonFiltr()
		{
			Name = "AvTextBoxButtonFiltr";
		}
	}
}
