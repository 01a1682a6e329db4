/*
 * Draws a running agenda as a flat 150 by 35 pixel tab with an icon, a caption label and a close
 * button. Background and close-button images sit in static fields shared by all tabs; the Selected
 * setter swaps them and the caption colour, and the close button cycles through three images as
 * the mouse enters and leaves. Clicks on the tab, label and icon go to the inherited
 * object_MouseUp, the close button calls zavritAgendu. After OdstranSiObjekty sets
 * odstranSiObjektyVolano, the setters and most handlers check that flag and do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;



namespace CYVETO.WinControls.Agendy
{
	public class SpustenaAgendaFlatTabStyle : SpustenaAgendaBase
	{
		protected CYVETO.WinControls.Basic.AvPictureBox pictureOfAgenda;
		protected CYVETO.WinControls.Basic.AvPictureBox pictureOfCloseBtn;
		
		/// <summary>
		/// Static, so each image is loaded at most once per process; myInitializeComponent loads it
		/// only while the field is still null.
		/// </summary>
		private static System.Drawing.Image imgStart;
		private static System.Drawing.Image imgSel;
		private System.Drawing.Rectangle bckRectangle;
		private System.Drawing.Drawing2D.LinearGradientBrush bckGradient;
		private System.Drawing.Pen pen;

		private static System.Drawing.Image imgCloseBtn1;
		private static System.Drawing.Image imgCloseBtn2;
		private static System.Drawing.Image imgCloseBtn3;

		/// <summary>
		/// When false, Selected leaves BackgroundImage untouched, so a derived class can keep its
		/// own background.
		/// </summary>
		protected bool drawBackgroundImage = true;

		public SpustenaAgendaFlatTabStyle()
		{
			InitializeComponent();
			// InitializeComponent has to run first because myInitializeComponent sets properties
			// on the picture boxes it creates.
			this.myInitializeComponent(true);
		}

		public SpustenaAgendaFlatTabStyle(CYVETO.CYVETOFramework.IDefiniceAgendy agenda)
		{
			InitializeComponent();
			this.myInitializeComponent(true);

			this.ID = agenda.ID;
			this.lblPopisek.Text = agenda.Label;
			this.picture = agenda.Picture;
			this.idNadrizenaAgenda = agenda.IDNadrizenaAgenda;
		}

		protected override  void myInitializeComponent(bool createMenu)
		{
			if ((Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Normal) || (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Default))
			{
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				this.BackColor = Color.Transparent;
				this.lblPopisek.BackColor = Color.Transparent;
				this.pictureOfAgenda.BackColor = Color.Transparent;
				this.pictureOfAgenda.SizeMode = PictureBoxSizeMode.CenterImage;
				this.pictureOfCloseBtn.BackColor = Color.Transparent;
				this.pictureOfCloseBtn.SizeMode = PictureBoxSizeMode.CenterImage;
			}
			
			if (imgStart == null)
				imgStart = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\tabStart.bmp");
			if (imgSel == null)
				imgSel = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\tabSel.bmp");
			if (imgCloseBtn1 == null)
				imgCloseBtn1 = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\btnClose1.bmp");
			if (imgCloseBtn2 == null)
				imgCloseBtn2 = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\btnClose2.bmp");
			if (imgCloseBtn3 == null)
				imgCloseBtn3 = CYVETO.CYVETOFramework.IcoManager.LoadBitmapFromResource("Images", "\\Images\\univerzalni\\btnClose3.bmp");

			this.pictureOfCloseBtn.Image = imgCloseBtn2;
			this.pictureOfCloseBtn.BringToFront();

			base.myInitializeComponent(createMenu);
		}

		public override void OdstranSiObjekty()
		{
			// Set before teardown so that events arriving meanwhile skip the picture boxes about
			// to be released.
			odstranSiObjektyVolano = true;

			try
			{
				this.pictureOfAgenda.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
				this.pictureOfAgenda.MouseEnter -= new System.EventHandler(this.SpustenaAgenda_MouseEnter);
				this.pictureOfAgenda.MouseLeave -= new System.EventHandler(this.SpustenaAgenda_MouseLeave);

				this.pictureOfCloseBtn.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
				this.pictureOfCloseBtn.MouseEnter -= new System.EventHandler(this.SpustenaAgenda_MouseEnter);
				this.pictureOfCloseBtn.MouseLeave -= new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			}
			catch (System.Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

			this.pictureOfAgenda = null;
			this.pictureOfCloseBtn = null;
			
			base.OdstranSiObjekty();
		}

		public override bool Selected
		{

			get
			{
				return this.selected;
			}
			set
			{
				this.selected = value;

				if (!odstranSiObjektyVolano)
				{
					if (this.selected)
					{
						// The selected tab raises the close button by one pixel, Top 9 against 10,
						// together with the black caption and the selected images.
						this.pictureOfCloseBtn.Top = 9;
						this.lblPopisek.ForeColor = Color.Black;
						this.pictureOfCloseBtn.Image = imgCloseBtn2;

						if (drawBackgroundImage)
							this.BackgroundImage = imgSel;
					}
					else
					{
						this.pictureOfCloseBtn.Top = 10;
						this.lblPopisek.ForeColor = AvStyle.GradientDarkColor;
						this.pictureOfCloseBtn.Image = imgCloseBtn1;

						if (drawBackgroundImage)
							this.BackgroundImage = imgStart;
					}
				}
			}
		}

		public override void SetFocusNaCudl()
		{
			if (!odstranSiObjektyVolano)
				this.pictureOfAgenda.Focus();
		}

		#region Code generated by the Component or Windows Form Designer
		private void InitializeComponent()
		{
			this.lblPopisek = new CYVETO.WinControls.Basic.AvLabel();
			this.pictureOfAgenda = new CYVETO.WinControls.Basic.AvPictureBox();
			this.pictureOfCloseBtn = new CYVETO.WinControls.Basic.AvPictureBox();
			this.SuspendLayout();
			// 
			// lblPopisek
			// 
			this.lblPopisek.AutoSize = false;
			this.lblPopisek.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPopisek.Location = new System.Drawing.Point(26, 5);
			this.lblPopisek.Name = "lblPopisek";
			this.lblPopisek.Size = new System.Drawing.Size(103, 26);
			this.lblPopisek.TabIndex = 1;
			this.lblPopisek.Text = "Výchozí popisek";
			this.lblPopisek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPopisek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.lblPopisek.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.lblPopisek.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// pictureOfAgenda
			// 
			this.pictureOfAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureOfAgenda.Location = new System.Drawing.Point(4, 8);
			this.pictureOfAgenda.Name = "pictureOfAgenda";
			this.pictureOfAgenda.Size = new System.Drawing.Size(20, 20);
			this.pictureOfAgenda.TabIndex = 0;
			this.pictureOfAgenda.TabStop = false;
			this.pictureOfAgenda.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.pictureOfAgenda.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.pictureOfAgenda.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// pictureOfCloseBtn
			// 
			this.pictureOfCloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureOfCloseBtn.Location = new System.Drawing.Point(130, 10);
			this.pictureOfCloseBtn.Name = "pictureOfCloseBtn";
			this.pictureOfCloseBtn.Size = new System.Drawing.Size(17, 16);
			this.pictureOfCloseBtn.TabIndex = 0;
			this.pictureOfCloseBtn.TabStop = false;
			this.pictureOfCloseBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfCloseBtn_MouseUp);
			this.pictureOfCloseBtn.MouseEnter += new System.EventHandler(this.pictureOfCloseBtn_MouseEnter);
			this.pictureOfCloseBtn.MouseLeave += new System.EventHandler(this.pictureOfCloseBtn_MouseLeave);
			// 
			// SpustenaAgendaFlatTabStyle
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.lblPopisek,
					this.pictureOfAgenda,
					this.pictureOfCloseBtn});
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "SpustenaAgendaFlatTabStyle";
			this.Size = new System.Drawing.Size(150, 35);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.SizeChanged += new System.EventHandler(this.SpustenaAgenda_SizeChanged);
			this.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			this.ResumeLayout(false);

		}
		#endregion

		public override void RefreshniSiVelikost()
		{
			// Renders the icon from the agenda picture at size 16; nothing happens when there is
			// no picture.
			if ((!odstranSiObjektyVolano) && (this.picture != null))
				this.pictureOfAgenda.Image = (System.Drawing.Image)CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony(this.picture, 16);
		}

		/// <summary>
		/// Fixed at 150 whatever width is offered, matching the designer size.
		/// </summary>
		public override int VratPreferovanouSirku(int standartWidth)
		{
			return 150;
		}

		private void pictureOfAgenda_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!odstranSiObjektyVolano)
				this.object_MouseUp(sender, e);
		}

		protected override void changeStatusOfButton(bool up)
		{
			if (!odstranSiObjektyVolano)
			{
				if (up)
				{
					lblPopisek.Font = new Font(lblPopisek.Font, System.Drawing.FontStyle.Underline);
					pictureOfAgenda.BackColor = AvStyle.GradientDarkColor;
				}
				else
				{
					lblPopisek.Font = new Font(lblPopisek.Font, System.Drawing.FontStyle.Regular);
					pictureOfAgenda.BackColor = Color.Transparent;
				}
			}
		}
		
		private void pictureOfCloseBtn_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.zavritAgendu();
		}

		private void pictureOfCloseBtn_MouseEnter(object sender, System.EventArgs e)
		{
			if (!odstranSiObjektyVolano)
				this.pictureOfCloseBtn.Image = imgCloseBtn3;
		}

		private void pictureOfCloseBtn_MouseLeave(object sender, System.EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				// Restores the image matching the selection state, the same pair the Selected
				// setter uses.
				if (this.selected)
					this.pictureOfCloseBtn.Image = imgCloseBtn2;
				else
					this.pictureOfCloseBtn.Image = imgCloseBtn1;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				int intAgendaWidth = this.Width;
				if (intAgendaWidth <= 0)
					intAgendaWidth = 1;
				
				int intAgendaHeight = this.Height;
				if (intAgendaHeight <= 0)
					intAgendaHeight = 1;
				
				// The loading frame is drawn only while data loads or the agenda is built: a
				// 4-pixel gradient pen draws a top line and two side lines of height Width/6, e.g.
				// 25 pixels on a 150-pixel tab, fading vertically from the loading colour to
				// transparent.
				if ((this.probihaNacitaniDat || this.probihaSestaveniAgendy))
				{
					int polozkaHeight = intAgendaWidth/6;
					
					this.bckRectangle = new System.Drawing.Rectangle(0, 0, 4, polozkaHeight);
					this.bckGradient = new System.Drawing.Drawing2D.LinearGradientBrush(bckRectangle, CYVETO.WinControls.Basic.AvStyle.ProbihaNacitaniDatColor, Color.Transparent, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
					this.pen = new System.Drawing.Pen (bckGradient, 4);
					e.Graphics.DrawLine(pen, 0, 2, intAgendaWidth, 2);
					e.Graphics.DrawLine(pen, 2, 0, 2, polozkaHeight);
					e.Graphics.DrawLine(pen, intAgendaWidth - 2, 0, intAgendaWidth - 2, polozkaHeight);
				}
			}

			this.bckGradient = null;
			this.pen = null;
		}
	}
}
