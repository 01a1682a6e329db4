/*
 * Plain TabPage subclass; the text constructor passes the caption to TabPage.
 */
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Záložka.
	/// </summary>
	public class AvTabPage : TabPage
	{
		public AvTabPage()
		{
		}

		public AvTabPage(string text)
			: base(text)
		{
		}
	}
}
