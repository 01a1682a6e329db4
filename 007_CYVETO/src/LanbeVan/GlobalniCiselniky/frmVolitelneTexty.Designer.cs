namespace CYVETO.LanbeVan.GlobalniCiselniky
{
	partial class frmVolitelneTexty
	{
		private CYVETO.WinControls.Basic.AvLabel lblPopis;
		private CYVETO.WinControls.Basic.AvTextBox txtPopis;
		private CYVETO.WinControls.Basic.AvLabel lblVolitelnyText;
		private CYVETO.WinControls.Basic.AvTextBox txtVolitelnyText;
		private CYVETO.WinControls.Basic.AvLabel lblPlatnostOd;
		private CYVETO.WinControls.Basic.AvTextBoxDatum datePlatnostOd;
		private CYVETO.WinControls.Basic.AvLabel lblPlatnostDo;
		private CYVETO.WinControls.Basic.AvTextBoxDatum datePlatnostDo;

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.lblPopis = new CYVETO.WinControls.Basic.AvLabel();
			this.txtPopis = new CYVETO.WinControls.Basic.AvTextBox();
			this.lblVolitelnyText = new CYVETO.WinControls.Basic.AvLabel();
			this.txtVolitelnyText = new CYVETO.WinControls.Basic.AvTextBox();
			this.lblPlatnostOd = new CYVETO.WinControls.Basic.AvLabel();
			this.datePlatnostOd = new CYVETO.WinControls.Basic.AvTextBoxDatum();
			this.lblPlatnostDo = new CYVETO.WinControls.Basic.AvLabel();
			this.datePlatnostDo = new CYVETO.WinControls.Basic.AvTextBoxDatum();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 200);
			this.DolniPanel.Size = new System.Drawing.Size(480, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.datePlatnostDo);
			this.HorniPanel.Controls.Add(this.lblPlatnostDo);
			this.HorniPanel.Controls.Add(this.datePlatnostOd);
			this.HorniPanel.Controls.Add(this.lblPlatnostOd);
			this.HorniPanel.Controls.Add(this.txtVolitelnyText);
			this.HorniPanel.Controls.Add(this.lblVolitelnyText);
			this.HorniPanel.Controls.Add(this.txtPopis);
			this.HorniPanel.Controls.Add(this.lblPopis);
			this.HorniPanel.Size = new System.Drawing.Size(480, 200);
			// 
			// lblPopis
			// 
			this.lblPopis.Location = new System.Drawing.Point(16, 16);
			this.lblPopis.Name = "lblPopis";
			this.lblPopis.Size = new System.Drawing.Size(96, 13);
			this.lblPopis.TabIndex = 0;
			this.lblPopis.Text = "Popis:";
			// 
			// txtPopis
			// 
			this.txtPopis.Location = new System.Drawing.Point(112, 13);
			this.txtPopis.Name = "txtPopis";
			this.txtPopis.Povinne = true;
			this.txtPopis.Size = new System.Drawing.Size(352, 20);
			this.txtPopis.TabIndex = 1;
			// 
			// lblVolitelnyText
			// 
			this.lblVolitelnyText.Location = new System.Drawing.Point(16, 44);
			this.lblVolitelnyText.Name = "lblVolitelnyText";
			this.lblVolitelnyText.Size = new System.Drawing.Size(96, 13);
			this.lblVolitelnyText.TabIndex = 2;
			this.lblVolitelnyText.Text = "Volitelný text:";
			// 
			// txtVolitelnyText
			// 
			this.txtVolitelnyText.Location = new System.Drawing.Point(112, 41);
			this.txtVolitelnyText.Multiline = true;
			this.txtVolitelnyText.Name = "txtVolitelnyText";
			this.txtVolitelnyText.Povinne = true;
			this.txtVolitelnyText.Size = new System.Drawing.Size(352, 88);
			this.txtVolitelnyText.TabIndex = 3;
			// 
			// lblPlatnostOd
			// 
			this.lblPlatnostOd.Location = new System.Drawing.Point(16, 144);
			this.lblPlatnostOd.Name = "lblPlatnostOd";
			this.lblPlatnostOd.Size = new System.Drawing.Size(96, 13);
			this.lblPlatnostOd.TabIndex = 4;
			this.lblPlatnostOd.Text = "Platnost od:";
			// 
			// datePlatnostOd
			// 
			this.datePlatnostOd.Location = new System.Drawing.Point(112, 141);
			this.datePlatnostOd.Name = "datePlatnostOd";
			this.datePlatnostOd.Size = new System.Drawing.Size(96, 20);
			this.datePlatnostOd.TabIndex = 5;
			// 
			// lblPlatnostDo
			// 
			this.lblPlatnostDo.Location = new System.Drawing.Point(232, 144);
			this.lblPlatnostDo.Name = "lblPlatnostDo";
			this.lblPlatnostDo.Size = new System.Drawing.Size(80, 13);
			this.lblPlatnostDo.TabIndex = 6;
			this.lblPlatnostDo.Text = "Platnost do:";
			// 
			// datePlatnostDo
			// 
			this.datePlatnostDo.Location = new System.Drawing.Point(312, 141);
			this.datePlatnostDo.Name = "datePlatnostDo";
			this.datePlatnostDo.Size = new System.Drawing.Size(96, 20);
			this.datePlatnostDo.TabIndex = 7;
			// 
			// frmVolitelneTexty
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmVolitelneTexty";
			this.NadpisNadForm = "Volitelné texty - ";
			this.Size = new System.Drawing.Size(480, 240);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
