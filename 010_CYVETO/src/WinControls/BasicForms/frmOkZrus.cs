/*
 * Dialog body with OK and Back buttons in its bottom panel, shown inside a host form. OK checks
 * the input with CheckControl before the host form closes. Back closes the host form with Cancel.
 * The host form built by sestavForm uses OK as its accept button, so Enter runs the same check.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// a OK a Zpět
	/// </summary>
	[Obsolete("Použij třídu frmUlozitAPridat a navol si tlačítko OK.", false)]
	public class frmOkZrus : AvFormBasedOnUserControl
	{
		public AvButtonPodForm btnOK;
		public AvButtonPodForm btnZrus;
		public ToolTip toolTip;
		private System.ComponentModel.Container components = null;

		public frmOkZrus()
			:this(null)
		{
		}
		public frmOkZrus(PraAgenda agenda)
			:base(agenda)
		{
			InitializeComponent();
			frmUlozAPridej.SestavMenuPopisek(this);
		}
        public override void OdstranSiObjekty()
        {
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
            // Errors while clearing tooltips are only reported to developers, so the base cleanup
            // still runs.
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
            this.btnOK = new CYVETO.WinControls.Custom.AvButtonPodForm();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.DolniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DolniPanel
            // 
            this.DolniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.btnZrus,
                                                                                      this.btnOK});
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
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(52, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Poradi = 1;
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.JsemVidet = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 20000;
            this.toolTip.InitialDelay = 2000;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // frmOkZrus
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.HorniPanel,
                                                                          this.DolniPanel});
            this.Name = "frmOkZrus";
            this.DolniPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void btnZrus_Click(object sender, System.EventArgs e)
		{  
            this.Thisform.Close();
		}

		public override void SetReadOnly()
		{
			base.SetReadOnly ();
			// In read-only mode OK is disabled and can no longer confirm, while Back still closes
			// the form.
			this.btnOK.Enabled = false ;
		}
		
		protected virtual void btnOK_Click(object sender, System.EventArgs e)
		{ 
			if (!CheckControl())  
			{
				// The OK button's DialogResult would close the host form, so resetting it to None
				// keeps the form open when the check fails.
				this.Thisform.DialogResult = DialogResult.None;  
			}
		}
		protected override Basic.AvForm sestavForm()
		{
			Basic.AvForm af= base.sestavForm ();
			af.AcceptButton = this.btnOK ;
			return af;
		}
	}
}
