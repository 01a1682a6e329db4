using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Rozbalovací seznam.
	/// </summary>
	public class AvComboBox : ComboBox
	{
		public AvComboBox()
		{
		}
	}
}
