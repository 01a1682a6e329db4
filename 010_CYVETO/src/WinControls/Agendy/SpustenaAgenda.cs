/*
 * Draws one tile for an agenda as a flat icon button with the lblPopisek caption under or beside
 * it, in two icon sizes. The agenda-taking constructor copies ID, label, picture and parent ID
 * into base fields. RefreshniSiVelikost then lays out the button and label from LargeIcon and the
 * dock side held in zarovnaniSeznamuSpustenychAgend. Selected and changeStatusOfButton recolor the
 * tile, and OnPaint adds a progress stripe on the docked edge. Once OdstranSiObjekty raises
 * odstranSiObjektyVolano and clears btnButton, the guarded members leave the controls alone.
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

namespace CYVETO.WinControls.Agendy
{
	public class SpustenaAgenda : CYVETO.WinControls.Agendy.SpustenaAgendaBase
	{
		/// <summary>
		/// Set to null by OdstranSiObjekty, so any later use of it must sit behind the
		/// odstranSiObjektyVolano check.
		/// </summary>
		private btnAgendaButton btnButton;

		public SpustenaAgenda()
		{
			//volá Windows Forms Designer
			InitializeComponent();
			myInitializeComponent(true);
		}

		/// <summary>
		/// A null agenda throws NullReferenceException, because every member is read without a
		/// check. The button text is cleared again after both init calls.
		/// </summary>
		public SpustenaAgenda(CYVETO.CYVETOFramework.IDefiniceAgendy agenda)
		{
			//volá Windows Forms Designer
			InitializeComponent();
			myInitializeComponent(true);
			this.btnButton.Text="";
			this.ID=agenda.ID;
			this.lblPopisek.Text=agenda.Label;
			this.picture=agenda.Picture;
			this.idNadrizenaAgenda=agenda.IDNadrizenaAgenda;
		}

		public override void OdstranSiObjekty()
		{
			// The flag is raised before anything is unhooked, so Selected, layout, button state
			// and painting stop touching btnButton once it is nulled below.
			odstranSiObjektyVolano=true;
			// Only the button's handlers are removed here. A failure is passed to
			// UserErrorsDeveloperOnly, and teardown still goes on.
			try
			{
				this.btnButton.MouseUp-=new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
				this.btnButton.MouseEnter-=new EventHandler(this.SpustenaAgenda_MouseEnter);
				this.btnButton.MouseLeave-=new EventHandler(this.SpustenaAgenda_MouseLeave);
				this.btnButton.ImageList=null;
			}
			catch(Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			// Cleared before base.OdstranSiObjekty, which runs last.
			this.btnButton=null;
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
				// The value is stored even after teardown; only the recoloring is skipped.
				selected=value;
				if(!odstranSiObjektyVolano)
				{
					if(selected)
					{
						// The Standardni style uses fixed teal on white; other styles take the
						// system desktop and window colors.
						if(CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.Standardni)
						{
							this.BackColor=Color.Teal;
							lblPopisek.ForeColor=Color.White;
						}
						else
						{
							this.BackColor=SystemColors.Desktop;
							lblPopisek.ForeColor=SystemColors.Info;
						}
					}
					else
					{
						if(CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.Standardni)
						{
							this.BackColor=Color.White;
							lblPopisek.ForeColor=Color.Black;
						}
						else
						{
							this.BackColor=SystemColors.Window;
							lblPopisek.ForeColor=SystemColors.WindowText;
						}
					}
					// The button copies the tile background, so the flat button does not show as a
					// separate square.
					btnButton.BackColor=this.BackColor;
				}
			}
		}

		public override void SetFocusNaCudl()
		{
			this.btnButton.Focus();
		}

		private void InitializeComponent()
		{
			this.lblPopisek = new CYVETO.WinControls.Basic.AvLabel();
			this.btnButton = new btnAgendaButton();
			this.SuspendLayout();
			// 
			// lblPopisek
			// 
			this.lblPopisek.AutoSize = true;
			this.lblPopisek.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPopisek.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblPopisek.Location = new System.Drawing.Point(0, 56);
			this.lblPopisek.Name = "lblPopisek";
			this.lblPopisek.Size = new System.Drawing.Size(86, 13);
			this.lblPopisek.TabIndex = 1;
			this.lblPopisek.Text = "Výchozí popisek";
			this.lblPopisek.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblPopisek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.lblPopisek.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.lblPopisek.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// btnButton
			// 
			this.btnButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnButton.ForeColor = System.Drawing.SystemColors.InactiveCaption;
			this.btnButton.Location = new System.Drawing.Point(16, 8);
			this.btnButton.Name = "btnButton";
			this.btnButton.ParentUID = null;
			this.btnButton.Size = new System.Drawing.Size(40, 40);
			this.btnButton.TabIndex = 0;
			this.btnButton.TabStop = false;
			this.btnButton.Text = "";
			this.btnButton.UID = null;
			this.btnButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.btnButton.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.btnButton.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			// 
			// SpustenaAgenda
			// 
			this.Controls.Add(this.lblPopisek);
			this.Controls.Add(this.btnButton);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "SpustenaAgenda";
			this.Size = new System.Drawing.Size(72, 104);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnButton_MouseUp);
			this.SizeChanged += new System.EventHandler(this.SpustenaAgenda_SizeChanged);
			this.MouseEnter += new System.EventHandler(this.SpustenaAgenda_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.SpustenaAgenda_MouseLeave);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Does nothing after teardown. AutoSize is turned off first so that the label widths and
		/// heights set below are kept.
		/// </summary>
		public override void RefreshniSiVelikost()
		{
			if(!odstranSiObjektyVolano)
			{
				this.lblPopisek.AutoSize=false;
				if(LargeIcon)
				{
					// Large mode: a 40x40 button centred horizontally, with the caption starting
					// at y 50 across the whole width less 2.
					this.btnButton.ImageIndex=0;
					this.btnButton.Size=new Size(40,40);
					this.btnButton.Left=(this.Width-this.btnButton.Width)/2;
					this.lblPopisek.Location=new Point(0,50);
					this.lblPopisek.Width=this.Width-2;

					// The line count is 1 plus preferred width over available width, rounded up.
					// Example: a preferred width of 150 on a width of 70 gives 1+2.14, so 4 lines,
					// and with a preferred height of 13 the label is 52 high.
					double numberOfLines=1.0+Convert.ToDouble(lblPopisek.PreferredWidth)/Convert.ToDouble(lblPopisek.Width);
					this.lblPopisek.Height=this.lblPopisek.PreferredHeight*Convert.ToInt32(Math.Ceiling(numberOfLines));
					if(lblPopisek.PreferredHeight>lblPopisek.Height)
					{
						this.lblPopisek.Height=this.lblPopisek.PreferredHeight;
					}
					// When docked top or bottom the tile height is left alone. Otherwise it grows
					// to fit the label plus 5, e.g. 50+52+5 = 107.
					if(zarovnaniSeznamuSpustenychAgend!=DockStyle.Top && zarovnaniSeznamuSpustenychAgend!=DockStyle.Bottom)
					{
						this.Height=this.lblPopisek.Top+this.lblPopisek.Height+5;
					}
					if(picture!=null)
					{
						// A single 32 pixel bitmap made from the picture replaces the image list
						// entry.
						this.btnButton.ImageList=null;
						this.btnButton.Image=(Image)IcoManager.NavalBitmapuZIkony(picture,32);
					}
				}
				else
				{
					// Small mode: a 20x20 button at x 4, with the caption to its right at its
					// natural size.
					this.btnButton.ImageIndex=1;
					this.btnButton.Size=new Size(20,20);
					this.btnButton.Left=4;
					// With the button Top of 8 from InitializeComponent, the caption lands at (26,
					// 12). A label 13 high then gives a tile height of 12+13+8 = 33.
					this.lblPopisek.Location=new Point(this.btnButton.Left+this.btnButton.Width+2,this.btnButton.Top+4);
					this.lblPopisek.Width=lblPopisek.PreferredWidth;
					this.lblPopisek.Height=lblPopisek.PreferredHeight;
					this.Height=this.lblPopisek.Top+this.lblPopisek.Height+8;
					if(picture!=null)
					{
						// A fresh image list holding one 16 pixel bitmap, selected with index 0.
						this.btnButton.ImageList=new ImageList();
						Image image=IcoManager.NavalBitmapuZIkony(picture,16);
						btnButton.ImageList.Images.Add(image);
						btnButton.ImageIndex=0;
					}
				}
			}
		}
 
		/// <summary>
		/// Mouse-up from the button, the label and the tile itself all arrive here and are handed
		/// to object_MouseUp in the base.
		/// </summary>
		private void btnButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			object_MouseUp(sender,e);
		}

		/// <summary>
		/// When up is true the button gets a standard raised look in the selection color. Otherwise
		/// it goes flat with the tile background.
		/// </summary>
		protected override void changeStatusOfButton(bool up)
		{
			if(!odstranSiObjektyVolano)
			{
				if(up)
				{
					this.btnButton.FlatStyle=FlatStyle.Standard;
					if(CYVETOFramework.Enviroment.VisualStyleClient==CYVETOFramework.Enviroment.VisualStyleEnum.Standardni)
					{
						this.btnButton.BackColor=Color.Teal;
					}
					else
					{
						this.btnButton.BackColor=SystemColors.Desktop;
					}
				}
				else
				{
					this.btnButton.FlatStyle=FlatStyle.Flat;
					this.btnButton.BackColor=this.BackColor;
				}
			}
		}

		/// <summary>
		/// Paints only the loading stripe, and only while probihaNacitaniDat or
		/// probihaSestaveniAgendy is set. The stripe is a 4 pixel line along the docked edge.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(!odstranSiObjektyVolano)
			{
				if(this.probihaNacitaniDat||this.probihaSestaveniAgendy)
				{
					// Zero or negative sizes are clamped to 1 so the line coordinates stay
					// positive.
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
					switch(zarovnaniSeznamuSpustenychAgend)
					{
						case DockStyle.Right:
							e.Graphics.DrawLine(new Pen(AvStyle.ProbihaNacitaniDatColor,4.0F),width-2,0,width-2,height);
							break;
						case DockStyle.Top:
							e.Graphics.DrawLine(new Pen(AvStyle.ProbihaNacitaniDatColor,4.0F),0,2,width,2);
							break;
						case DockStyle.Bottom:
							e.Graphics.DrawLine(new Pen(AvStyle.ProbihaNacitaniDatColor,4.0F),0,height-2,width,height-2);
							break;
						// Left, Fill and None all draw on the left edge at x 2.
						default:
							e.Graphics.DrawLine(new Pen(AvStyle.ProbihaNacitaniDatColor,4.0F),2,0,2,height);
							break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Paints its flat state itself, as a padded image on a solid background; other flat styles use
	/// the base painting.
	/// </summary>
	internal class btnAgendaButton: AvButton
	{
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(this.FlatStyle==FlatStyle.Flat)
			{
				if(this.Image!=null)
				{
					Rectangle rectanglePic=this.ClientRectangle;
					// The padding is a fifth of the width, split between both sides. A 40 pixel
					// button gives 8, so the image is drawn at (4,4) and sized 32 by 32.
					int pixelsPadding=rectanglePic.Width/5;
					SolidBrush backBrush=new SolidBrush(this.BackColor);
					e.Graphics.FillRectangle(backBrush,this.ClientRectangle);
					e.Graphics.DrawImage(this.Image,pixelsPadding/2,pixelsPadding/2,this.ClientRectangle.Width-pixelsPadding,this.ClientRectangle.Height-pixelsPadding);
				}
			}
			else
			{
				base.OnPaint(e);
			}
		}
	}
}
