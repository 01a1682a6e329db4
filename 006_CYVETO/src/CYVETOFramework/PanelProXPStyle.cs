/*
 * Panel whose look follows Enviroment.VisualStyleClient. In either XP-style mode it has no border,
 * 1-pixel dock padding and a self-painted 2-pixel SteelBlue frame; otherwise it keeps a Fixed3D
 * border and default painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for PanelProXPStyle.
	/// </summary>
	public class PanelProXPStyle : Panel
	{
		private Rectangle bckRectangle;

		public PanelProXPStyle()
		{
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPStyle || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.W2K_XPStyle)
			{
				BorderStyle = BorderStyle.None;
				DockPadding.All = 1;
			}
			else
				BorderStyle = BorderStyle.Fixed3D;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPStyle || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.W2K_XPStyle)
			{
				int w = this.Width;
				// Width and height are clamped to at least 1, so the frame rectangle is never
				// empty.
				if (w <= 0) w = 1;
				int h = this.Height;
				if (h <= 0) h = 1;
				bckRectangle = new Rectangle(0, 0, w, h);

				Pen penB = new Pen(Color.SteelBlue, 2);
				e.Graphics.DrawRectangle(penB, bckRectangle);
			}
			else
				base.OnPaint(e);
		}
	}
}
