namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole pro částku (dvě desetinná místa, oddělovač tisíců); používá se i jako editor buněk AvGridView.
	/// </summary>
	public class AvTextBoxMoney : AvTextBoxMask
	{
		public AvTextBoxMoney()
		{
			Mask = "%#15,2O";
		}
	}
}
