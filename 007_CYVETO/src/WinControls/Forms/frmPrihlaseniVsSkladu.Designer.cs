namespace CYVETO.WinControls.Forms
{
	partial class frmPrihlaseniVsSkladu
	{
		public CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamPristupu;

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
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
			this.HorniPanel.Controls.Add(this.GridSeznamPristupu);
			this.HorniPanel.Size = new System.Drawing.Size(440, 248);
			// 
			// GridSeznamPristupu
			// 
			this.GridSeznamPristupu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridSeznamPristupu.Name = "GridSeznamPristupu";
			this.GridSeznamPristupu.Size = new System.Drawing.Size(440, 248);
			this.GridSeznamPristupu.TabIndex = 0;
			// 
			// frmPrihlaseniVsSkladu
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmPrihlaseniVsSkladu";
			this.NadpisNadForm = "Přihlášení k výstrojnímu skladu";
			this.Size = new System.Drawing.Size(440, 288);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
