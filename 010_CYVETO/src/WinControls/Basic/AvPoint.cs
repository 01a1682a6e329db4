using System.Drawing;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Malé tlačítko vedle číselníku (vlastní akce nebo výběr ze stromu).
	/// </summary>
	public class AvPoint : AvButton
	{
		public AvPoint()
		{
			Text = "···";
			Size = new Size(16, 16);
			TabStop = false;
		}
	}
}
