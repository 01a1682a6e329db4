/*
 * Paints a small button with a downward triangle in its centre, greyed when disabled. ResizeRedraw
 * repaints the whole control on every resize, so the triangle stays centred.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Šipka dolů vedle tlačítka AvArrowButton (otevírá nabídku).
	/// </summary>
	public class AvArrow : UserControl
	{
		public AvArrow()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawButton(e.Graphics, ClientRectangle, Enabled ? ButtonState.Normal : ButtonState.Inactive);
			int sx = Width / 2;
			int sy = Height / 2;
			// A 16 x 20 control gives sx = 8 and sy = 10, so the corners are (5, 9), (12, 9) and
			// (8, 13).
			Point[] sipka = new Point[] { new Point(sx - 3, sy - 1), new Point(sx + 4, sy - 1), new Point(sx, sy + 3) };
			using (SolidBrush b = new SolidBrush(Enabled ? SystemColors.ControlText : SystemColors.GrayText))
			{
				e.Graphics.FillPolygon(b, sipka);
			}
		}
	}
}
