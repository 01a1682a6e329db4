namespace CYVETO.DMS
{
	partial class frmDokumentyDetail
	{
		private CYVETO.WinControls.Basic.AvLabel lblNazev;
		private System.Windows.Forms.TextBox txtNazev;

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.lblNazev = new CYVETO.WinControls.Basic.AvLabel();
			this.txtNazev = new System.Windows.Forms.TextBox();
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
			this.DolniPanel.Location = new System.Drawing.Point(0, 56);
			this.DolniPanel.Size = new System.Drawing.Size(368, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.txtNazev);
			this.HorniPanel.Controls.Add(this.lblNazev);
			this.HorniPanel.Size = new System.Drawing.Size(368, 56);
			// 
			// lblNazev
			// 
			this.lblNazev.Location = new System.Drawing.Point(16, 16);
			this.lblNazev.Name = "lblNazev";
			this.lblNazev.Size = new System.Drawing.Size(64, 13);
			this.lblNazev.TabIndex = 0;
			this.lblNazev.Text = "Název:";
			// 
			// txtNazev
			// 
			this.txtNazev.Location = new System.Drawing.Point(80, 13);
			this.txtNazev.Name = "txtNazev";
			this.txtNazev.Size = new System.Drawing.Size(272, 20);
			this.txtNazev.TabIndex = 1;
			// 
			// frmDokumentyDetail
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmDokumentyDetail";
			this.NadpisNadForm = "Přejmenovat dokument";
			this.Size = new System.Drawing.Size(368, 96);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
