/*
 * Draws a round clock face filled with a diagonal gradient, twelve hour marks and three hands, all
 * sized from the control's smaller side. The clock does not move until Start is called. Start runs
 * a one-second timer, and each tick only invalidates the control, so OnPaint reads the current
 * time again on every repaint. Both colour properties also trigger a repaint. The first colour is
 * used for the marks and the hands as well.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.Client
{
	/// <summary>
	/// Analogove hodiny na pozadi hlavniho okna: cifernik s prechodem barev BarvaHodinOd -
	/// BarvaHodinDo, ryskami hodin a rucickami; po Start se prekresluji kazdou sekundu.
	/// </summary>
	public class AnalogClock : AvUserControl
	{
		#region Promenne
		private Timer timer;
		private Color barvaHodinOd = Color.DarkGray;
		private Color barvaHodinDo = Color.White;
		#endregion

		public AnalogClock()
		{
			// Double-buffered user painting avoids flicker on each repaint, and ResizeRedraw
			// repaints the whole face whenever the control changes size.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			this.timer = new Timer();
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(timer_Tick);
		}

		#region Vlastnosti
		public Color BarvaHodinOd
		{
			get { return barvaHodinOd; }
			set { barvaHodinOd = value; Invalidate(); }
		}

		public Color BarvaHodinDo
		{
			get { return barvaHodinDo; }
			set { barvaHodinDo = value; Invalidate(); }
		}
		#endregion

		#region Metody
		public void Start()
		{
			timer.Start();
			Invalidate();
		}

		public void Stop()
		{
			timer.Stop();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			// The timer is set to null after disposing, so a second Dispose call skips this block.
			if (disposing && timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Kresleni
		protected override void OnPaint(PaintEventArgs e)
		{
			// The face keeps a one-pixel margin and is centred in the control. For a 100x80
			// control, prumer is 78, so the face rectangle is placed at (11, 1). A control smaller
			// than 3 pixels in either dimension draws nothing.
			int prumer = Math.Min(Width, Height) - 2;
			if (prumer <= 0)
				return;
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle cifernik = new Rectangle((Width - prumer) / 2, (Height - prumer) / 2, prumer, prumer);
			using (LinearGradientBrush stetec = new LinearGradientBrush(cifernik, barvaHodinOd, barvaHodinDo, LinearGradientMode.ForwardDiagonal))
			{
				g.FillEllipse(stetec, cifernik);
			}
			float stredX = cifernik.Left + prumer / 2f;
			float stredY = cifernik.Top + prumer / 2f;
			float polomer = prumer / 2f;
			using (Pen pero = new Pen(barvaHodinOd, Math.Max(1f, prumer / 60f)))
			{
				for (int i = 0; i < 12; i++)
				{
					// Each mark is 30 degrees apart. X uses sin and Y subtracts cos because screen
					// Y grows downward, so angle 0 points to 12 o'clock. Each mark runs from 85%
					// to 95% of the radius.
					double uhel = i * Math.PI / 6;
					g.DrawLine(pero,
						stredX + (float)(Math.Sin(uhel) * polomer * 0.85), stredY - (float)(Math.Cos(uhel) * polomer * 0.85),
						stredX + (float)(Math.Sin(uhel) * polomer * 0.95), stredY - (float)(Math.Cos(uhel) * polomer * 0.95));
				}
			}
			DateTime ted = DateTime.Now;
			// At 3:30 the hour angle is (3 + 0.5) * pi/6, which is 105 degrees. The minute hand
			// also moves with the seconds, but the second hand jumps in whole-second steps.
			rucicka(g, stredX, stredY, polomer * 0.5f, ((ted.Hour % 12) + ted.Minute / 60.0) * Math.PI / 6, prumer / 25f);
			rucicka(g, stredX, stredY, polomer * 0.75f, (ted.Minute + ted.Second / 60.0) * Math.PI / 30, prumer / 40f);
			rucicka(g, stredX, stredY, polomer * 0.85f, ted.Second * Math.PI / 30, Math.Max(1f, prumer / 120f));
		}

		private void rucicka(Graphics g, float stredX, float stredY, float delka, double uhel, float sirka)
		{
			using (Pen pero = new Pen(barvaHodinOd, Math.Max(1f, sirka)))
			{
				pero.StartCap = LineCap.Round;
				pero.EndCap = LineCap.Round;
				g.DrawLine(pero, stredX, stredY, stredX + (float)(Math.Sin(uhel) * delka), stredY - (float)(Math.Cos(uhel) * delka));
			}
		}
		#endregion
	}
}
