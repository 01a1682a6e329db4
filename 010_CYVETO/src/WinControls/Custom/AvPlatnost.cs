/*
 * Lays out "Platnost od:" and "Platnost do:" labels, each with a date box, on one row or in two.
 * The dates and per-box settings are exposed as the control's own properties. rozmisti places all
 * four controls, and both the constructor and the Horizontalne setter call it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Platnost od - do: dvě data vedle sebe (Horizontalne) nebo pod sebou.
	/// </summary>
	public class AvPlatnost : AvUserControl
	{
		private AvLabel lblOd;
		private AvLabel lblDo;
		private AvTextBoxDatum txtOd;
		private AvTextBoxDatum txtDo;
		private bool horizontalne;

		public AvPlatnost()
		{
			lblOd = new AvLabel();
			lblDo = new AvLabel();
			txtOd = new AvTextBoxDatum();
			txtDo = new AvTextBoxDatum();
			SuspendLayout();
			lblOd.Name = "lblOd";
			lblOd.Text = "Platnost od:";
			lblOd.AutoSize = true;
			lblDo.Name = "lblDo";
			lblDo.Text = "Platnost do:";
			lblDo.AutoSize = true;
			txtOd.Name = "txtOd";
			txtOd.TabIndex = 0;
			txtDo.Name = "txtDo";
			txtDo.TabIndex = 1;
			Controls.Add(lblOd);
			Controls.Add(txtOd);
			Controls.Add(lblDo);
			Controls.Add(txtDo);
			Name = "AvPlatnost";
			Size = new Size(256, 48);
			ResumeLayout(false);
			rozmisti();
		}

		/// <summary>
		/// Hidden from the designer and never serialized, so the dates are set from code. The
		/// DBDateTime values pass straight to and from the date boxes.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Od
		{
			get { return txtOd.Datum; }
			set { txtOd.Datum = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DBDateTime Do
		{
			get { return txtDo.Datum; }
			set { txtDo.Datum = value; }
		}

		[DefaultValue(null)]
		public string GuidProPravoOD
		{
			get { return txtOd.GuidProPravo; }
			set { txtOd.GuidProPravo = value; }
		}

		[DefaultValue(null)]
		public string GuidProPravoDO
		{
			get { return txtDo.GuidProPravo; }
			set { txtDo.GuidProPravo = value; }
		}

		[DefaultValue(false)]
		public bool NenastavovatNahodnouHodnotu
		{
			// Reads txtOd only, which is enough because the setter writes the same value to both
			// boxes.
			get { return txtOd.NenastavovatNahodnouHodnotu; }
			set
			{
				txtOd.NenastavovatNahodnouHodnotu = value;
				txtDo.NenastavovatNahodnouHodnotu = value;
			}
		}

		/// <summary>
		/// Data vedle sebe; jinak pod sebou.
		/// </summary>
		[DefaultValue(false)]
		public bool Horizontalne
		{
			get { return horizontalne; }
			set
			{
				horizontalne = value;
				rozmisti();
			}
		}

		private void rozmisti()
		{
			int sirkaPopisku = 72;
			int sirkaData = 100;
			// Labels sit 4 pixels lower than the boxes so their text lines up with the box text.
			// The boxes start at x = 72, after the label column.
			lblOd.Location = new Point(0, 4);
			txtOd.Location = new Point(sirkaPopisku, 0);
			txtOd.Width = sirkaData;
			if (horizontalne)
			{
				// Side by side, the second pair starts after a label, a box and an 8-pixel gap:
				// the label at 72 + 100 + 8 = 180 and the box at 2 * 72 + 100 + 8 = 252.
				lblDo.Location = new Point(sirkaPopisku + sirkaData + 8, 4);
				txtDo.Location = new Point(2 * sirkaPopisku + sirkaData + 8, 0);
			}
			else
			{
				// Stacked, the second row is 24 pixels lower, which fits the 48-pixel default
				// height.
				lblDo.Location = new Point(0, 28);
				txtDo.Location = new Point(sirkaPopisku, 24);
			}
			txtDo.Width = sirkaData;
		}
	}
}
