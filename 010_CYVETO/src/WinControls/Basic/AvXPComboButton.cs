/*
 * Draws a small glyph centred on the button: a downward triangle, or three 2-pixel dots when
 * TriTecky is set. The glyph is gray when the button is disabled, a fixed blue when BlueStyle is
 * set, and the control text colour otherwise. The button is kept out of the tab order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Malé tlačítko vedle textového pole: šipka dolů (rozbalení) nebo se TriTecky tři tečky (výběr).
	/// BlueStyle kreslí znak modře.
	/// </summary>
	public class AvXPComboButton : AvButton
	{
		private bool blueStyle;
		private bool triTecky;

		public AvXPComboButton()
		{
			TabStop = false;
		}

		[DefaultValue(false)]
		public bool BlueStyle
		{
			get { return blueStyle; }
			set
			{
				blueStyle = value;
				// Repaints so the glyph takes the new colour at once.
				Invalidate();
			}
		}

		[DefaultValue(false)]
		public bool TriTecky
		{
			get { return triTecky; }
			set
			{
				triTecky = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			Color barva = !Enabled ? SystemColors.GrayText : (blueStyle ? Color.FromArgb(77, 97, 133) : SystemColors.ControlText);
			int sx = Width / 2;
			int sy = Height / 2;
			using (SolidBrush b = new SolidBrush(barva))
			{
				if (triTecky)
				{
					for (int i = -1; i <= 1; i++)
					{
						// With a 23-pixel-wide button sx is 11, so the dots start at x 7, 10 and
						// 13, two pixels below the centre.
						pevent.Graphics.FillRectangle(b, sx + i * 3 - 1, sy + 2, 2, 2);
					}
				}
				else
				{
					// The triangle's top edge runs from sx-3 to sx+4 and its apex sits four pixels
					// lower at sx.
					pevent.Graphics.FillPolygon(b, new Point[] { new Point(sx - 3, sy - 1), new Point(sx + 4, sy - 1), new Point(sx, sy + 3) });
				}
			}
		}
	}
}
