using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Oddělovací čára. Kreslí se barvou ForeColor o tloušťce TloustkaCary; s Av3Defect se pod ni
	/// kreslí ještě světlá čára barvou BackColor (prostorový vzhled).
	/// </summary>
	public class AvLine : UserControl
	{
		private bool av3Defect;
		private int tloustkaCary = 1;

		public AvLine()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			TabStop = false;
		}

		/// <summary>
		/// Čára, které návrhář velikost nezadá (frmPrihlaseniKPokladne), je vysoká jako čára, ne 150 px
		/// jako UserControl; ukotvená nahoře by jinak odsunula sousední prvky z panelu.
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(100, 1); }
		}

		[DefaultValue(false)]
		public bool Av3Defect
		{
			get { return av3Defect; }
			set
			{
				av3Defect = value;
				Invalidate();
			}
		}

		[DefaultValue(1)]
		public int TloustkaCary
		{
			get { return tloustkaCary; }
			set
			{
				tloustkaCary = value < 1 ? 1 : value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// A line wider than tall is horizontal, otherwise vertical.
			bool vodorovna = Width >= Height;
			using (SolidBrush tmava = new SolidBrush(ForeColor))
			{
				if (vodorovna)
				{
					e.Graphics.FillRectangle(tmava, 0, 0, Width, tloustkaCary);
				}
				else
				{
					e.Graphics.FillRectangle(tmava, 0, 0, tloustkaCary, Height);
				}
			}
			if (av3Defect)
			{
				using (SolidBrush svetla = new SolidBrush(BackColor))
				{
					if (vodorovna)
					{
						e.Graphics.FillRectangle(svetla, 0, tloustkaCary, Width, tloustkaCary);
					}
					else
					{
						e.Graphics.FillRectangle(svetla, tloustkaCary, 0, tloustkaCary, Height);
					}
				}
			}
		}
	}
}
