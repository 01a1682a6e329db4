using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Typography
{
	/// <summary>
	/// Výpočty rozměrů textu.
	/// </summary>
	public static class WinSize
	{
		/// <summary>
		/// Šířka textu v pixelech v daném písmu.
		/// </summary>
		public static int ComputeControlWidth2(Font font, string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return 0;
			}
			return TextRenderer.MeasureText(text, font ?? Control.DefaultFont).Width;
		}
	}
}
