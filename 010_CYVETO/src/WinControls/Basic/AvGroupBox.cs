using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Rámeček se skupinou prvků.
	/// </summary>
	public class AvGroupBox : GroupBox
	{
		public AvGroupBox()
		{
		}
	}
}
