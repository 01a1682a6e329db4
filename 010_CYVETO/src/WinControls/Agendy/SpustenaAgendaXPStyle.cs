/*
 * Draws an agenda tile in the XP look: an image box with a caption, a gradient background when
 * selected, and a fading bracket while loading. In the XP and Tradicni styles, the tile, label and
 * image box are made transparent before base initialization. In other styles, OnPaint falls back
 * to base painting. Layout follows the same LargeIcon rules as SpustenaAgenda, but the bitmaps go
 * straight into the picture box. OdstranSiObjekty raises odstranSiObjektyVolano and clears
 * pictureOfAgenda, after which the guarded members do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using CYVETO.Sys.XamlPrizpusobeni;
using DevExpress.XtraEditors;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;
using Drawing2D = System.Drawing.Drawing2D;

namespace CYVETO.WinControls.Agendy
{
	public class SpustenaAgendaXPStyle : CYVETO.WinControls.Agendy.SpustenaAgendaBase
	{
		/// <summary>
		/// Set to null by OdstranSiObjekty.
		/// </summary>
		protected CYVETO.WinControls.Basic.AvPictureBox pictureOfAgenda;
		/// <summary>
		/// Scratch painting objects, rebuilt on every OnPaint and reset to null at its end.
		/// </summary>
		private Rectangle bckRectangle;
		private Drawing2D.LinearGradientBrush bckGradient;
		private Pen pen;

		public SpustenaAgendaXPStyle()
		{
			//volá Windows Forms Designer
			InitializeComponent();
			myInitializeComponent(true);
		}

		/// <summary>
		/// A null agenda throws NullReferenceException, since its members are read without a check.
		/// </summary>
		public SpustenaAgendaXPStyle(CYVETO.CYVETOFramework.IDefiniceAgendy agenda)
		{
			//volá Windows Forms Designer
			InitializeComponent();
			myInitializeComponent(true);
			this.ID=agenda.ID;
			this.lblPopisek.Text=agenda.Label;
			this.picture=agenda.Picture;
			this.idNadrizenaAgenda=agenda.IDNadrizenaAgenda;
		}

		/// <summary>
		/// SupportsTransparentBackColor must be enabled before BackColor becomes Transparent,
		/// because WinForms rejects a transparent back color otherwise. The base call comes after
		/// the child controls are styled.
		/// </summary>
		protected override void myInitializeComponent(bool createMenu)
		{
			if(CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.XP
				||CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.Tradicni)
			{
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
				this.BackColor=Color.Transparent;
				this.lblPopisek.BackColor=Color.Transparent;
				this.pictureOfAgenda.BackColor=Color.Transparent;
				this.pictureOfAgenda.SizeMode=PictureBoxSizeMode.CenterImage;
			}
			base.myInitializeComponent(createMenu);
		}

		public override void OdstranSiObjekty()
		{
			// The flag comes first, so the guards in Selected, SetFocusNaCudl, layout and painting
			// skip the image box that is nulled below.
			odstranSiObjektyVolano=true;
			try
			{
				this.pictureOfAgenda.MouseUp-=new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
				this.pictureOfAgenda.MouseEnter-=new EventHandler(this.SpustenaAgenda_MouseEnter);
				this.pictureOfAgenda.MouseLeave-=new EventHandler(this.SpustenaAgenda_MouseLeave);
			}
			catch(Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			this.pictureOfAgenda=null;
			base.OdstranSiObjekty();
		}

		public override bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				// The value is always stored. Before teardown it only sets the caption color,
				// black when selected. OnPaint sets the same colors again in the XP and Tradicni
				// styles.
				selected=value;
				if(!odstranSiObjektyVolano)
				{
					if(selected)
					{
						lblPopisek.ForeColor=Color.Black;
					}
					else
					{
						lblPopisek.ForeColor=CYVETO.WinControls.Basic.AvStyle.GradientDarkColor;
					}
				}
			}
		}

		public override void SetFocusNaCudl()
		{
			if(!odstranSiObjektyVolano)
			{
				pictureOfAgenda.Focus();
			}
		}

		private void InitializeComponent()
		{
			this.lblPopisek = new CYVETO.WinControls.Basic.AvLabel();
			this.pictureOfAgenda = new CYVETO.WinControls.Basic.AvPictureBox();
			this.SuspendLayout();
			// 
			// lblPopisek
			// 
			this.lblPopisek.AutoSize = true;
			this.lblPopisek.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPopisek.Location = new System.Drawing.Point(0, 56);
			this.lblPopisek.Name = "lblPopisek";
			this.lblPopisek.Size = new System.Drawing.Size(86, 13);
			this.lblPopisek.TabIndex = 1;
			this.lblPopisek.Text = "Výchozí popisek";
			this.lblPopisek.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblPopisek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.lblPopisek.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.lblPopisek.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// pictureOfAgenda
			// 
			this.pictureOfAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureOfAgenda.Location = new System.Drawing.Point(16, 8);
			this.pictureOfAgenda.Name = "pictureOfAgenda";
			this.pictureOfAgenda.Size = new System.Drawing.Size(40, 40);
			this.pictureOfAgenda.TabIndex = 0;
			this.pictureOfAgenda.TabStop = false;
			this.pictureOfAgenda.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.pictureOfAgenda.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.pictureOfAgenda.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// SpustenaAgendaXPStyle
			// 
			this.Controls.Add(this.lblPopisek);
			this.Controls.Add(this.pictureOfAgenda);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "SpustenaAgendaXPStyle";
			this.Size = new System.Drawing.Size(200, 200);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureOfAgenda_MouseUp);
			this.SizeChanged += new System.EventHandler(this.SpustenaAgenda_SizeChanged);
			this.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Uses the same geometry as SpustenaAgenda: a 40x40 box centred with a wrapped caption
		/// from y 50, or a 20x20 box at x 4 with the caption beside it. For example, a preferred
		/// width of 150 over a width of 70 gives ceil(3.14) = 4 lines.
		/// </summary>
		public override void RefreshniSiVelikost()
		{
			if(!odstranSiObjektyVolano)
			{
				this.lblPopisek.AutoSize=false;
				if(LargeIcon)
				{
					this.pictureOfAgenda.Size=new Size(40,40);
					this.pictureOfAgenda.Left=(this.Width-this.pictureOfAgenda.Width)/2;
					this.lblPopisek.Location=new Point(0,50);
					this.lblPopisek.Width=this.Width-2;

					double numberOfLines=1.0+Convert.ToDouble(lblPopisek.PreferredWidth)/Convert.ToDouble(lblPopisek.Width);
					this.lblPopisek.Height=this.lblPopisek.PreferredHeight*Convert.ToInt32(Math.Ceiling(numberOfLines));
					if(lblPopisek.PreferredHeight>lblPopisek.Height)
					{
						this.lblPopisek.Height=this.lblPopisek.PreferredHeight;
					}
					// The height is kept as is for top or bottom docking.
					if(zarovnaniSeznamuSpustenychAgend!=DockStyle.Top && zarovnaniSeznamuSpustenychAgend!=DockStyle.Bottom)
					{
						this.Height=this.lblPopisek.Top+this.lblPopisek.Height+5;
					}
					if(picture!=null)
					{
						// Large mode loads a 32 pixel bitmap; small mode below loads a 16 pixel
						// one.
						this.pictureOfAgenda.Image=(Image)IcoManager.NavalBitmapuZIkony(picture,32);
					}
				}
				else
				{
					this.pictureOfAgenda.Size=new Size(20,20);
					this.pictureOfAgenda.Left=4;
					this.lblPopisek.Location=new Point(this.pictureOfAgenda.Left+this.pictureOfAgenda.Width+2,this.pictureOfAgenda.Top+4);
					this.lblPopisek.Width=lblPopisek.PreferredWidth;
					this.lblPopisek.Height=lblPopisek.PreferredHeight;
					this.Height=this.lblPopisek.Top+this.lblPopisek.Height+8;
					if(picture!=null)
					{
						this.pictureOfAgenda.Image=(Image)IcoManager.NavalBitmapuZIkony(picture,16);
					}
				}
			}
		}
 
		/// <summary>
		/// Mouse-up from the image box, the label and the tile all come here and are passed to
		/// object_MouseUp in the base.
		/// </summary>
		private void pictureOfAgenda_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			object_MouseUp(sender,e);
		}

		/// <summary>
		/// When up is true, GradientDarkColor shows behind the image. Otherwise the box turns
		/// transparent again.
		/// </summary>
		protected override void changeStatusOfButton(bool up)
		{
			if(!odstranSiObjektyVolano)
			{
				if(up)
				{
					this.pictureOfAgenda.BackColor=AvStyle.GradientDarkColor;
				}
				else
				{
					this.pictureOfAgenda.BackColor=Color.Transparent;
				}
			}
		}

		/// <summary>
		/// In the XP and Tradicni styles, a selected tile gets a gradient fill and an unselected
		/// one stays transparent; other styles use base painting. The loading bracket is then drawn
		/// on top in every style.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(!odstranSiObjektyVolano)
			{
				// Zero or negative sizes are clamped to 1 before any rectangle or line is built
				// from them.
				int width=this.Width;
				if(width<=0)
				{
					width=1;
				}
				int height=this.Height;
				if(height<=0)
				{
					height=1;
				}
				if(CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.XP
					||CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.Tradicni)
				{
					// The gradient runs between GradientDarkColor and GradientMidleColor. The dark
					// end is on the left for Right docking, at the bottom for Top, at the top for
					// Bottom, and otherwise on the right.
					if(this.selected)
					{
						lblPopisek.ForeColor=Color.Black;
						bckRectangle = new Rectangle(0,0,width,height);
						this.BackColor=AvStyle.GradientLightColor;
						switch(zarovnaniSeznamuSpustenychAgend)
						{
							case DockStyle.Right:
								bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,AvStyle.GradientDarkColor,AvStyle.GradientMidleColor,Drawing2D.LinearGradientMode.Horizontal);
								break;
							case DockStyle.Top:
								bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle, AvStyle.GradientMidleColor, AvStyle.GradientDarkColor, Drawing2D.LinearGradientMode.Vertical);
								break;
							case DockStyle.Bottom:
								bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle, AvStyle.GradientDarkColor, AvStyle.GradientMidleColor, Drawing2D.LinearGradientMode.Vertical);
								break;
							default:
								bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,AvStyle.GradientMidleColor,AvStyle.GradientDarkColor,Drawing2D.LinearGradientMode.Horizontal);
								break;
						}
						e.Graphics.FillRectangle(bckGradient,bckRectangle);
					}
					else
					{
						// Unselected tiles go transparent and take the GradientDarkColor caption.
						this.BackColor=Color.Transparent;
						lblPopisek.ForeColor=AvStyle.GradientDarkColor;
					}
				}
				else
				{
					base.OnPaint(e);
				}
				// The loading bracket is a 4 pixel line on the docked edge plus two arms of length
				// silkaPruhu at its ends. Each arm fades from ProbihaNacitaniDatColor at the edge
				// into transparency further inward.
				if(this.probihaNacitaniDat||this.probihaSestaveniAgendy)
				{
					//vykreslni konturu barvy mezi oblouvaci lisi
					int silkaPruhu=Math.Max(1,width/6);
					switch(zarovnaniSeznamuSpustenychAgend)
					{
						case DockStyle.Right:
							bckRectangle = new Rectangle(width-silkaPruhu,0,silkaPruhu,4);
							bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,Color.Transparent,AvStyle.ProbihaNacitaniDatColor,Drawing2D.LinearGradientMode.Horizontal);
							pen=new Pen(bckGradient,4.0F);
							e.Graphics.DrawLine(pen,width-2,0,width-2,height);
							e.Graphics.DrawLine(pen,width-silkaPruhu,2,width,2);
							e.Graphics.DrawLine(pen,width-silkaPruhu,height-2,width,height-2);
							break;
						case DockStyle.Top:
							bckRectangle = new Rectangle(0,0,4,silkaPruhu);
							bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,AvStyle.ProbihaNacitaniDatColor,Color.Transparent,Drawing2D.LinearGradientMode.Vertical);
							pen=new Pen(bckGradient,4.0F);
							e.Graphics.DrawLine(pen,0,2,width,2);
							e.Graphics.DrawLine(pen,2,0,2,silkaPruhu);
							e.Graphics.DrawLine(pen,width-2,0,width-2,silkaPruhu);
							break;
						case DockStyle.Bottom:
							bckRectangle = new Rectangle(0,height-silkaPruhu,4,silkaPruhu);
							bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,Color.Transparent,AvStyle.ProbihaNacitaniDatColor,Drawing2D.LinearGradientMode.Vertical);
							pen=new Pen(bckGradient,4.0F);
							e.Graphics.DrawLine(pen,0,height-2,width,height-2);
							e.Graphics.DrawLine(pen,2,height-silkaPruhu,2,height);
							e.Graphics.DrawLine(pen,width-2,height-silkaPruhu,width-2,height);
							break;
						default:
							bckRectangle = new Rectangle(0,0,silkaPruhu,4);
							bckGradient = new Drawing2D.LinearGradientBrush(bckRectangle,AvStyle.ProbihaNacitaniDatColor,Color.Transparent,Drawing2D.LinearGradientMode.Horizontal);
							pen=new Pen(bckGradient,4.0F);
							e.Graphics.DrawLine(pen,2,0,2,height);
							e.Graphics.DrawLine(pen,0,2,silkaPruhu,2);
							e.Graphics.DrawLine(pen,0,height-2,silkaPruhu,height-2);
							break;
					}
				}
				// Dropped after each paint, so nothing from this pass carries into the next.
				bckGradient=null;
				pen=null;
			}
		}
	}
}
