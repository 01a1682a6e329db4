namespace CYVETO.DMS
{
	partial class frmDokumentyElo
	{
		private CYVETO.WinControls.Basic.AvLabel lblSoubor;
		protected System.Windows.Forms.TextBox txtSoubor;
		private System.Windows.Forms.Button btnProchazet;
		protected System.Windows.Forms.CheckBox chkZaradit;

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.lblSoubor = new CYVETO.WinControls.Basic.AvLabel();
			this.txtSoubor = new System.Windows.Forms.TextBox();
			this.btnProchazet = new System.Windows.Forms.Button();
			this.chkZaradit = new System.Windows.Forms.CheckBox();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(282, 9);
			this.btnOK.Visible = true;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(362, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 96);
			this.DolniPanel.Size = new System.Drawing.Size(448, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.chkZaradit);
			this.HorniPanel.Controls.Add(this.btnProchazet);
			this.HorniPanel.Controls.Add(this.txtSoubor);
			this.HorniPanel.Controls.Add(this.lblSoubor);
			this.HorniPanel.Size = new System.Drawing.Size(448, 96);
			// 
			// lblSoubor
			// 
			this.lblSoubor.Location = new System.Drawing.Point(16, 16);
			this.lblSoubor.Name = "lblSoubor";
			this.lblSoubor.Size = new System.Drawing.Size(80, 13);
			this.lblSoubor.TabIndex = 0;
			this.lblSoubor.Text = "Soubor:";
			// 
			// txtSoubor
			// 
			this.txtSoubor.Location = new System.Drawing.Point(96, 13);
			this.txtSoubor.Name = "txtSoubor";
			this.txtSoubor.Size = new System.Drawing.Size(256, 20);
			this.txtSoubor.TabIndex = 1;
			// 
			// btnProchazet
			// 
			this.btnProchazet.Location = new System.Drawing.Point(360, 11);
			this.btnProchazet.Name = "btnProchazet";
			this.btnProchazet.Size = new System.Drawing.Size(75, 23);
			this.btnProchazet.TabIndex = 2;
			this.btnProchazet.Text = "Procházet...";
			this.btnProchazet.Click += new System.EventHandler(this.btnProchazet_Click);
			// 
			// chkZaradit
			// 
			this.chkZaradit.Location = new System.Drawing.Point(96, 48);
			this.chkZaradit.Name = "chkZaradit";
			this.chkZaradit.Size = new System.Drawing.Size(256, 20);
			this.chkZaradit.TabIndex = 3;
			this.chkZaradit.Text = "Zařadit do elektronické výpravny";
			this.chkZaradit.Visible = false;
			// 
			// frmDokumentyElo
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmDokumentyElo";
			this.NadpisNadForm = "Dokument";
			this.Size = new System.Drawing.Size(448, 136);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
