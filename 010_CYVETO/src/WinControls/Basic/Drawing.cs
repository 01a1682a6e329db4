/*
 * Draws a sunken 3D frame for a rectangle. Light gray lines run along the left and top edges, with
 * dark lines one pixel further in. White lines run one pixel inside the bottom and right edges.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic;

public class Drawing
{
    public static void DrawRectangle3D(PaintEventArgs e, Rectangle rect)
    {
        Pen ltGray = new Pen(Color.FromArgb(224, 224, 224));
        Pen dkGray = new Pen(SystemColors.ControlDark);
        Pen white = new Pen(SystemColors.ControlLightLight);
        e.Graphics.DrawLine(ltGray, rect.Left, rect.Top, rect.Left, rect.Bottom);
        e.Graphics.DrawLine(dkGray, rect.Left + 1, rect.Top + 1, rect.Left + 1, rect.Bottom);

        e.Graphics.DrawLine(ltGray, rect.Left, rect.Top, rect.Right, rect.Top);
        e.Graphics.DrawLine(dkGray, rect.Left + 1, rect.Top + 1, rect.Right + 1, rect.Top + 1);

        e.Graphics.DrawLine(white, rect.Left + 1, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        e.Graphics.DrawLine(white, rect.Right - 1, rect.Bottom, rect.Right - 1, rect.Top);
    }
}
