using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Číselné pole se šipkami.
	/// </summary>
	public class AvNumericUpDown : NumericUpDown
	{
		public AvNumericUpDown()
		{
		}
	}
}
