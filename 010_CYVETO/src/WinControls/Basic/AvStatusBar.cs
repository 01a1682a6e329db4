using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Stavový řádek.
	/// </summary>
	public class AvStatusBar : StatusBar
	{
		public AvStatusBar()
		{
		}
	}
}
