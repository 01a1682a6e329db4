/*
 * Base form with a save button and a back button in the bottom panel; the back button closes
 * Thisform. When captions are read from Texty.xml, the top panel gets a context menu for editing,
 * saving or cancelling them. Read-only mode disables saving. Cleanup clears the tooltips before
 * the base cleanup runs.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Formulář s tlačítky Uložit (s nabídkou Uložit a přidat) a Zpět.
	/// </summary>
	public class frmUlozAPridej : AvFormBasedOnUserControl
	{
		public AvButtonUloz btnUloz;
		public AvButtonPodForm btnZrus;
		public ToolTip toolTip;
		private System.ComponentModel.Container components = null;

		public frmUlozAPridej()
			:this(null)
		{
		}
		public frmUlozAPridej(PraAgenda agenda)
			:base(agenda)
		{
			InitializeComponent();
			SestavMenuPopisek(this);
		}

		/// <summary>
		/// Když se popisky čtou z Texty.xml, dostane horní panel formuláře nabídku pro jejich úpravu.
		/// </summary>
		public static void SestavMenuPopisek(AvFormBasedOnUserControl form)
		{
			// Without a form, without its top panel, or when captions are not read from Texty.xml,
			// no menu is attached.
			if (form == null || form.HorniPanel == null || !Texty.NacitatPopiskyZTextyXml)
			{
				return;
			}
			// The save and cancel items both call Texty.SavePopisek and differ only in its boolean
			// argument.
			AvContextMenu menu = new AvContextMenu(new AvMenuItem[] {
				new AvMenuItem("Upravit popisky", delegate { Texty.ReadPopisek(form); }),
				new AvMenuItem("Uložit popisky", delegate { Texty.SavePopisek(form, true); }),
				new AvMenuItem("Zrušit úpravy popisků", delegate { Texty.SavePopisek(form, false); }) });
			form.HorniPanel.ContextMenuStrip = menu;
		}

		public override void OdstranSiObjekty()
		{
			// A failure while clearing tooltips is reported to developers only, and the base
			// cleanup still runs afterwards.
			try
			{
				if (toolTip != null)
				{
					toolTip.RemoveAll();
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			base.OdstranSiObjekty();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnZrus = new CYVETO.WinControls.Custom.AvButtonPodForm();
			this.btnUloz = new CYVETO.WinControls.Custom.AvButtonUloz();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.DolniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.btnZrus,
																					  this.btnUloz});
			// 
			// btnZrus
			// 
			this.btnZrus.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnZrus.Location = new System.Drawing.Point(132, 9);
			this.btnZrus.Name = "btnZrus";
			this.btnZrus.Poradi = 2;
			this.btnZrus.TabIndex = 2;
			this.btnZrus.Text = "&Zpět";
			this.btnZrus.Click += new System.EventHandler(this.btnZrus_Click);
			this.btnZrus.JsemVidet = true;
			// 
			// btnUloz
			// 
			this.btnUloz.Location = new System.Drawing.Point(32, 9);
			this.btnUloz.Name = "btnUloz";
			this.btnUloz.Poradi = 1;
			this.btnUloz.Size = new System.Drawing.Size(95, 23);
			this.btnUloz.TabIndex = 1;
			this.btnUloz.JsemVidet = true;
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 20000;
			this.toolTip.InitialDelay = 2000;
			this.toolTip.ReshowDelay = 100;
			this.toolTip.ShowAlways = true;
			// 
			// frmUlozAPridej
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.HorniPanel,
																		  this.DolniPanel});
			this.Name = "frmUlozAPridej";
			this.DolniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void btnZrus_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult is set to Cancel in InitializeComponent.
			this.Thisform.Close();
		}

		public override void SetReadOnly()
		{
			base.SetReadOnly();
			// In read-only mode only the back button is usable.
			this.btnUloz.Enabled = false;
		}
	}
}
