/*
 * Panel that draws a black rounded-rectangle border over its normal painting. OnPaint passes
 * Width-1 and Height-1 so the right and bottom lines fall inside the client area. The border is
 * four 90-degree arcs in the corners, joined by straight lines that start and end half a diameter
 * in from each corner.
 */
using System.Windows.Forms;
using System.Drawing;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Custom
{
    public class AvGridViewBubble : System.Windows.Forms.Panel
    {
        protected override void OnPaint(PaintEventArgs e)
        {

            base.OnPaint(e);
            mInternalDrawRect(e.Graphics, Pens.Black, 0, 0, this.Width - 1, this.Height - 1, 5);

        }

        /// <summary>
        /// A single arc rectangle of size diameter × diameter is moved from corner to corner by
        /// changing X, then Y, then X again. With width 99 and diameter 5, the top line runs from x
        /// 2 to 97, since 5/2 is 2 in integer division.
        /// </summary>
        private void mInternalDrawRect(Graphics painter, Pen pen, int x, int y, int width, int height, int diameter)
        {
            RectangleF rectangle = new RectangleF(x, y, width, height);
            RectangleF arc = new RectangleF(rectangle.Location, new SizeF(diameter, diameter));
        
            // top left arc  
            painter.DrawArc(pen, arc, 180, 90);

            // top line  
            painter.DrawLine(pen, x + diameter / 2, y, x + width - diameter / 2, y);

            // top right arc  
            arc.X = rectangle.Right - diameter;
            painter.DrawArc(pen, arc, 270, 90);

            // right line  
            painter.DrawLine(pen, x + width, y + diameter / 2, x + width, y + height - diameter / 2);

            // bottom right arc  
            arc.Y = rectangle.Bottom - diameter;
            painter.DrawArc(pen, arc, 0, 90);

            // bottom line  
            painter.DrawLine(pen, x + diameter / 2, y + height, x + width - diameter / 2, y + height);

            // bottom left arc 
            arc.X = rectangle.Left;
            painter.DrawArc(pen, arc, 90, 90);

            // left line 
            painter.DrawLine(pen, x, y + diameter / 2, x, y + height - diameter / 2);

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

    }
}
