/*
 * Tab control with no behaviour added to the WinForms TabControl.
 */
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Záložky.
	/// </summary>
	public class AvTabControl : TabControl
	{
		public AvTabControl()
		{
		}
	}
}
