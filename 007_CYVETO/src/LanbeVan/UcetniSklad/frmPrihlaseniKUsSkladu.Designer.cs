namespace CYVETO.LanbeVan.UcetniSklad
{
	partial class frmPrihlaseniKUsSkladu
	{
		private CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamSkladu;

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.GridSeznamSkladu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(202, 9);
			this.btnOK.Visible = true;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(282, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 248);
			this.DolniPanel.Size = new System.Drawing.Size(440, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.GridSeznamSkladu);
			this.HorniPanel.Size = new System.Drawing.Size(440, 248);
			// 
			// GridSeznamSkladu
			// 
			this.GridSeznamSkladu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridSeznamSkladu.Name = "GridSeznamSkladu";
			this.GridSeznamSkladu.Size = new System.Drawing.Size(440, 248);
			this.GridSeznamSkladu.TabIndex = 0;
			// 
			// frmPrihlaseniKUsSkladu
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmPrihlaseniKUsSkladu";
			this.NadpisNadForm = "Přihlášení ke skladu";
			this.Size = new System.Drawing.Size(440, 288);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
