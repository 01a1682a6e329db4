/*
 * Splitter that paints a marker over its surface according to CaraVykreslovani: nothing extra, one
 * dark line along the middle, or an etched 3D border on the two long sides. Orientation comes from
 * Dock, and ResizeRedraw keeps the drawing in step with the size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Rozdělovač s vykreslenou čárou podle CaraVykreslovani.
	/// </summary>
	public class AvSplitter : Splitter
	{
		/// <summary>
		/// Jak se na rozdělovači kreslí čára.
		/// </summary>
		public enum CaraVykreslovaniEnum
		{
			/// <summary>Bez čáry.</summary>
			Zadna = 0,
			/// <summary>Jedna čára uprostřed.</summary>
			Jednoducha = 1,
			/// <summary>Prostorový okraj podle stylu systému.</summary>
			Automaticky = 2
		}

		private CaraVykreslovaniEnum caraVykreslovani = CaraVykreslovaniEnum.Automaticky;

		public AvSplitter()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		[DefaultValue(CaraVykreslovaniEnum.Automaticky)]
		public CaraVykreslovaniEnum CaraVykreslovani
		{
			get { return caraVykreslovani; }
			set
			{
				caraVykreslovani = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Docking Top or Bottom means a horizontal bar; every other Dock value, including
			// None, is drawn as vertical.
			bool vodorovny = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
			switch (caraVykreslovani)
			{
				case CaraVykreslovaniEnum.Jednoducha:
					using (Pen pen = new Pen(SystemColors.ControlDark))
					{
						if (vodorovny)
						{
							// Integer halving: a 5 px high bar gets its line at y = 2.
							e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
						}
						else
						{
							e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
						}
					}
					break;
				case CaraVykreslovaniEnum.Automaticky:
					ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Etched,
						vodorovny ? Border3DSide.Top | Border3DSide.Bottom : Border3DSide.Left | Border3DSide.Right);
					break;
			}
		}
	}
}
