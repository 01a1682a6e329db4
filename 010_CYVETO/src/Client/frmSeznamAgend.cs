/*
 * Shows the user's defined agendas in one of three interchangeable list controls (tabs, list view
 * or tree view) and returns the item the user picks. The view style and window geometry come from
 * a seven-field, pipe-separated user setting that is read before the controls are built. They are
 * handed back to the list control's SaveOptionToXML when the form closes or the style changes. Two
 * size pairs are kept, one for the tree view and one for the other two styles, and they are
 * swapped when the user switches between them. Events from the list control are marshalled onto
 * the form's thread through AvInvoke before they touch the status bar or layout.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using CYVETO.Agendy;
using CYVETO.WinControls.Agendy;
using Utils = CYVETO.WinControls.Utils.Utils;

namespace CYVETO.Client
{
	public class frmSeznamAgend : CYVETO.WinControls.Basic.AvForm
	{
		#region Sem patří metody formuláře

		private Label lblPrepocitavani;
		private AvStatusBar statusBar;
		private StatusBarPanel statusBarPanelDescription;
		private StatusBarPanel statusBarPanelInfo;
		private AvSeznamDefinovanychAgend avSeznamDefinovanychAgend1;


		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Filled by the OnSelect handler just before the form closes with DialogResult.OK;
		/// NastavSiCoPotrebujes resets it to null.
		/// </summary>
		public AvSeznamAgend.Item SelectedItem;
		public AvSeznamAgend.Item OnlyOneItem
		{
			get
			{
				return this.avSeznamDefinovanychAgend1.OnlyOneItem;
			}
		}

		/// <summary>
		/// The order matters. readOptinFromXML must set viewStyle before InitializeComponent,
		/// because InitializeComponent calls initializeSeznamAgend, which picks the control class
		/// from viewStyle. nastavOption then sizes the finished form from the same parsed setting.
		/// </summary>
		public frmSeznamAgend()
		{
			AvTrace.WriteToTrace("Begin Konstruktor seznam agend", this, Session.Current.ID.ToString());
			readOptinFromXML();
			InitializeComponent();

			this.nastavOption();
			this.Closing +=new CancelEventHandler(MujClosing);

			avSeznamDefinovanychAgend1.InicializujZvolenouZalozku();

			// btnEsc is only assigned as CancelButton and is not placed on the form; pressing
			// Escape runs btnEsc_Click, which closes the form and so triggers MujClosing.
			CYVETO.WinControls.Basic.AvButton btnEsc = new CYVETO.WinControls.Basic.AvButton();
			btnEsc.Click += new EventHandler(btnEsc_Click);
			this.CancelButton = btnEsc;
			AvTrace.WriteToTrace("End Konstruktor seznam agend", this, Session.Current.ID.ToString());
		}

		public void InicializujZobrazeni()
		{
			avSeznamDefinovanychAgend1.InicializujZobrazeni();
		}

		/// <summary>
		/// Holds "Tabs", "ListView" or "TreeView"; initializeSeznamAgend rewrites any other value
		/// to "Tabs".
		/// </summary>
		private string viewStyle = "Tabs";
		/// <summary>
		/// Creates a new list control of the class matching viewStyle, docks it to fill the form
		/// and subscribes the form's handlers. It runs once from InitializeComponent and again on
		/// each view-style change, each time replacing the field's reference. The caller adds the
		/// control to Controls. ZmenaZalozkyModulu and ZmenaOznaceniAgendy both go to the same
		/// status-bar handler.
		/// </summary>
		private void initializeSeznamAgend()
		{
			switch (viewStyle)
			{
				case "ListView":
					avSeznamDefinovanychAgend1 = new AvSeznamDefinovanychAgendListView();
					break;
				case "TreeView":
					avSeznamDefinovanychAgend1 = new AvSeznamDefinovanychAgendTreeView();
					break;
				default:
					viewStyle = "Tabs";
					avSeznamDefinovanychAgend1 = new AvSeznamDefinovanychAgendTabs();
					break;
			}

			avSeznamDefinovanychAgend1.Dock = System.Windows.Forms.DockStyle.Fill;
			avSeznamDefinovanychAgend1.Name = "avSeznamDefinovanychAgend1";
			avSeznamDefinovanychAgend1.Size = new System.Drawing.Size(568, 273);
			avSeznamDefinovanychAgend1.TabIndex = 0;

			avSeznamDefinovanychAgend1.OnSelect +=new AvSeznamDefinovanychAgend.EventDoubleClick(avSeznamDefinovanychAgend1_OnSelect);
			avSeznamDefinovanychAgend1.ZmenaZalozkyModulu +=new AvSeznamDefinovanychAgend.ZmenaZalozkyModuluDelegat(avSeznamDefinovanychAgend1_ZmenaZalozkyModulu);
			avSeznamDefinovanychAgend1.ZmenaOznaceniAgendy += new AvSeznamDefinovanychAgend.ZmenaOznaceniAgendyDelegat(avSeznamDefinovanychAgend1_ZmenaZalozkyModulu);

			avSeznamDefinovanychAgend1.ZmenaTypuZobrazeni +=new EventHandler(avSeznamDefinovanychAgend1_ZmenaTypuZobrazeni);
		}


		#region XMLOption
		/// <summary>
		/// Reads "SeznamAgend\FormSettings" with fields in this order: lists height, lists width,
		/// left, top, view style, tree height, tree width, where -1 means unset. Without a stored
		/// value, the default uses Tabs, or ListView when the application runs in the
		/// AplikaceSAgendami display mode. A value that does not split into exactly seven fields
		/// falls back to Tabs, and nastavOption then skips all geometry.
		/// </summary>
		private void readOptinFromXML()
		{
			AvTrace.WriteToTrace("Begin readOptinFromXML", this, Session.Current.ID.ToString());
			string fSettings = "SeznamAgend";
			string defaultValue = "-1|-1|-1|-1|Tabs|-1|-1";
			if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.AplikaceSAgendami)
				defaultValue = "-1|-1|-1|-1|ListView|-1|-1";
			setting = AvClientUserConfigSingl.GetProperty(fSettings + @"\FormSettings", defaultValue).Split('|');
				
			if(setting != null && setting.Length == 7)
			{
				viewStyle = setting[4];
			}
			else
			{
				viewStyle = "Tabs";
			}
			AvTrace.WriteToTrace("End readOptinFromXML", this, Session.Current.ID.ToString());
		}


		/// <summary>
		/// Applies the stored geometry. For the active style's pair, stored sizes other than -1 are
		/// applied, and the pair is then read back from the form so it holds the real size. The
		/// inactive pair takes the current size where unset, with tree width defaulting to 170.
		/// Example: "-1|-1|-1|-1|TreeView|400|-1" sets Height 400 and Width 170, and both pairs
		/// become 400 high by 170 wide.
		/// </summary>
		private void nastavOption()
		{
			if(setting != null && setting.Length == 7)
			{
				treeHeight = Convert.ToInt16(setting[5]);
				treeWidth = Convert.ToInt16(setting[6]);

				listsHeight = Convert.ToInt16(setting[0]);
				listsWidth = Convert.ToInt16(setting[1]);

				if (viewStyle == "TreeView")
				{
					if(treeHeight != -1)
						this.Height = treeHeight;
					if (treeWidth != -1)
						this.Width = treeWidth;
					else
						this.Width = 170;

					treeHeight = this.Height;
					treeWidth = this.Width;

					if (listsHeight == -1)
						listsHeight = this.Height;
					if (listsWidth == -1)
						listsWidth = this.Width;
				}
				else
				{
					if(listsHeight != -1)
						this.Height = listsHeight;
					if (listsWidth != -1)
						this.Width = listsWidth;

					listsHeight = this.Height;
					listsWidth = this.Width;

					if (treeHeight == -1)
						treeHeight = this.Height;
					if (treeWidth == -1)
						treeWidth = 170;
				}

				// Left and Top are each applied when not -1, but StartPosition becomes Manual only
				// when both are present.
				bool lt = false;

				if(setting[2] != "-1")
				{
					lt = true;
					this.Left = Convert.ToInt16(setting[2]);
				}
				if(setting[3] != "-1")
				{
					this.Top = Convert.ToInt16(setting[3]);
					if (lt)// znamena ze se nastavuje i left
					{
						StartPosition = FormStartPosition.Manual;
					}
				}
			}
		}
		#endregion


		private void btnEsc_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// When MuzesSeDisposnout is false the call does nothing, so neither the components nor
			// the underlying form are disposed.
			if(MuzesSeDisposnout)
			{
				if( disposing )
				{
					if(components != null)
						components.Dispose();
				}
				base.Dispose(disposing);
			}
		}

		public bool MuzesSeDisposnout = true;
		#endregion


		/// <summary>
		/// The split setting string, kept from readOptinFromXML until nastavOption parses it.
		/// </summary>
		private string[] setting;
		/// <summary>
		/// Remembered window sizes: the tree pair belongs to TreeView, and the lists pair to Tabs
		/// and ListView. They stay -1 until nastavOption fills them.
		/// </summary>
		private int treeHeight = -1;
		private int treeWidth = -1;
		private int listsHeight = -1;
		private int listsWidth = -1;

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblPrepocitavani = new System.Windows.Forms.Label();
			this.statusBar = new CYVETO.WinControls.Basic.AvStatusBar();
			this.statusBarPanelDescription = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelInfo = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// lblPrepocitavani
			// 
			this.lblPrepocitavani.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblPrepocitavani.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.lblPrepocitavani.ForeColor = System.Drawing.Color.Navy;
			this.lblPrepocitavani.Location = new System.Drawing.Point(118, 66);
			this.lblPrepocitavani.Name = "lblPrepocitavani";
			this.lblPrepocitavani.Size = new System.Drawing.Size(345, 27);
			this.lblPrepocitavani.TabIndex = 0;
			this.lblPrepocitavani.Text = "Probíhá nastavení typu zobrazení...";
			this.lblPrepocitavani.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPrepocitavani.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblPrepocitavani.Visible = false;

			#region AvList

			this.initializeSeznamAgend();

			#endregion	
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 357);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusBarPanelDescription,
																						 this.statusBarPanelInfo});
			this.statusBar.Size = new System.Drawing.Size(618, 20);
			this.statusBar.TabIndex = 0;
			this.statusBar.ShowPanels = true;
			// 
			// statusBarPanelDescription
			// 
			this.statusBarPanelDescription.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// statusBarPanelInfo
			// 
			this.statusBarPanelInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// frmSeznamAgend
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 385);
			this.Controls.Add(this.lblPrepocitavani);
			this.Controls.Add(this.avSeznamDefinovanychAgend1);
			this.Name = "frmSeznamAgend";
			this.Text = "Seznam agend";
			this.MinimizeBox = false;
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelInfo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void avSeznamDefinovanychAgend1_ZmenaTypuZobrazeni(object sender, System.EventArgs e)
		{
			// The new style name reaches the handler as the sender, whose ToString is compared
			// with viewStyle.
			AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.ObjectDelegate(this.avSeznamDefinovanychAgend1_ZmenaTypuZobrazeniVeVlakne),
				new object[] {sender});
		}

		/// <summary>
		/// Rebuilds the list control only when the style really changes. The overlay label is shown
		/// and a message pump lets it paint, and MujClosing records the settings through the
		/// outgoing control. The old control and the status bar are then removed, and a new control
		/// is created hidden, added, laid out and only then shown, with the status bar added after
		/// it. Afterwards the sizes swap: entering TreeView saves the current size as the lists
		/// pair and applies the tree pair, leaving TreeView does the reverse, and a Tabs to
		/// ListView switch keeps the size.
		/// </summary>
		private void avSeznamDefinovanychAgend1_ZmenaTypuZobrazeniVeVlakne(object sender)
		{
			try
			{
				if (this.viewStyle != sender.ToString())
				{
					string puvodniTypZobrazeni = this.viewStyle;
					this.viewStyle = sender.ToString();
					this.lblPrepocitavani.Visible = true;
					this.lblPrepocitavani.BringToFront();
					this.statusBarPanelDescription.Text = "";
					this.statusBarPanelInfo.Text = "";
					Utils.AvApplicationDoEvents();
					this.MujClosing("nenastavovat", null);
					this.SuspendLayout();
					if (this.Controls.Contains(this.statusBar))
					{
						this.Controls.Remove(this.statusBar);
					}
					this.Controls.Remove(this.avSeznamDefinovanychAgend1);
					this.initializeSeznamAgend();
					this.avSeznamDefinovanychAgend1.Visible = false;
					this.Controls.Add(this.avSeznamDefinovanychAgend1);
					this.Controls.Add(this.statusBar);
					this.ResumeLayout(false);
					Utils.AvApplicationDoEvents();
					avSeznamDefinovanychAgend1.Visible = true;
					avSeznamDefinovanychAgend1.BringToFront();
					if (this.viewStyle == "TreeView")
					{
						this.listsHeight = this.Height;
						this.listsWidth = this.Width;
						this.Height = this.treeHeight;
						this.Width = this.treeWidth;
					}
					else if (puvodniTypZobrazeni == "TreeView")
					{
						this.treeHeight = this.Height;
						this.treeWidth = this.Width;
						this.Height = this.listsHeight;
						this.Width = this.listsWidth;
					}
					this.lblPrepocitavani.SendToBack();
					this.lblPrepocitavani.Visible = false;
					this.avSeznamDefinovanychAgend1.Focus();
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				SharedFramework.ResetAbort();
			}
			catch (System.Exception exc)
			{
				CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
			}
		}

		private void avSeznamDefinovanychAgend1_ZmenaZalozkyModulu(object sender, string UIDModulu, string UIDAgendy, string Description)
		{
			AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.String3Delegate(avSeznamDefinovanychAgend1_ZmenaZalozkyModuluVeVlakne)
				, new object[] {UIDModulu, UIDAgendy, Description});
		}

		/// <summary>
		/// The status bar is added to the form only here, on the first module or agenda change. The
		/// info panel shows the caption defined for the agenda when
		/// AvDefinicePopiskuKModulumAgendam has one, and otherwise the module's caption.
		/// </summary>
		private void avSeznamDefinovanychAgend1_ZmenaZalozkyModuluVeVlakne(string UIDModulu, string UIDAgendy, string Description)
		{
			if (!this.Controls.Contains(this.statusBar))
			{
				this.Controls.Add(this.statusBar);
			}
			this.statusBarPanelDescription.Text = Description;
			if (AvDefinicePopiskuKModulumAgendam.ObsahujeUID(UIDAgendy))
			{
				this.statusBarPanelInfo.Text = AvDefinicePopiskuKModulumAgendam.VratPopisek(UIDAgendy);
			}
			else
			{
				this.statusBarPanelInfo.Text = AvDefinicePopiskuKModulumAgendam.VratPopisek(UIDModulu);
			}
		}


		/// <summary>
		/// A null item leaves the form open. Otherwise DialogResult is set to OK before Close, so a
		/// caller of ShowDialog gets OK and can read SelectedItem; the item must be an
		/// AvSeznamAgend.Item or the cast throws.
		/// </summary>
		private void avSeznamDefinovanychAgend1_OnSelect(string uid, object e)
		{
			if (e!= null) // pokud to sem vubec prijde
			{
				this.DialogResult = DialogResult.OK;
				this.SelectedItem = (AvSeznamAgend.Item)e;
				this.Close();
			}
			Utils.AvApplicationDoEvents();
		}

		/// <summary>
		/// Clears the previous pick so a reused form does not report a stale SelectedItem.
		/// </summary>
		public void NastavSiCoPotrebujes()
		{
			this.SelectedItem = null;
		}

		/// <summary>
		/// Passes geometry to SaveOptionToXML in the stored field order, so the current form size
		/// fills the active style's slots and the remembered pair fills the others. Example:
		/// closing in ListView at height 400 and width 600, with a tree pair of 400 by 170, saves
		/// lists 400 and 600, and tree 400 and 170. Closing is not cancelled here.
		/// </summary>
		private void MujClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
			AvTrace.WriteToTrace("Begin MujClosing", this, Session.Current.ID.ToString());
			if (viewStyle == "TreeView")
			{
				avSeznamDefinovanychAgend1.SaveOptionToXML(this.listsHeight, this.listsWidth, this.Left, this.Top, viewStyle, this.Height, this.Width);
			}
			else
			{
				avSeznamDefinovanychAgend1.SaveOptionToXML(this.Height, this.Width, this.Left, this.Top, viewStyle, this.treeHeight, this.treeWidth);
			}
			AvTrace.WriteToTrace("End MujClosing", this, Session.Current.ID.ToString());
		}

}
};
