namespace CYVETO
{
	partial class frmLogin
	{
		private System.ComponentModel.IContainer components = null;
		private CYVETO.WinControls.Basic.AvLabel lblLogin;
		private CYVETO.WinControls.Basic.AvLabel lblHeslo;
		private CYVETO.WinControls.Basic.AvLabel lblDatabaze;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtHeslo;
		private System.Windows.Forms.ComboBox cbxDatabaze;
		private System.Windows.Forms.CheckBox chkWindows;
		private CYVETO.WinControls.Basic.AvButton btnOK;
		private CYVETO.WinControls.Basic.AvButton btnStorno;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLogin = new CYVETO.WinControls.Basic.AvLabel();
			this.lblHeslo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblDatabaze = new CYVETO.WinControls.Basic.AvLabel();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.cbxDatabaze = new System.Windows.Forms.ComboBox();
			this.chkWindows = new System.Windows.Forms.CheckBox();
			this.btnOK = new CYVETO.WinControls.Basic.AvButton();
			this.btnStorno = new CYVETO.WinControls.Basic.AvButton();
			this.SuspendLayout();
			// 
			// lblLogin
			// 
			this.lblLogin.Location = new System.Drawing.Point(12, 15);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(90, 16);
			this.lblLogin.TabIndex = 0;
			this.lblLogin.Text = "Jméno:";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(108, 12);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(200, 20);
			this.txtLogin.TabIndex = 1;
			// 
			// lblHeslo
			// 
			this.lblHeslo.Location = new System.Drawing.Point(12, 43);
			this.lblHeslo.Name = "lblHeslo";
			this.lblHeslo.Size = new System.Drawing.Size(90, 16);
			this.lblHeslo.TabIndex = 2;
			this.lblHeslo.Text = "Heslo:";
			// 
			// txtHeslo
			// 
			this.txtHeslo.Location = new System.Drawing.Point(108, 40);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '*';
			this.txtHeslo.Size = new System.Drawing.Size(200, 20);
			this.txtHeslo.TabIndex = 3;
			// 
			// lblDatabaze
			// 
			this.lblDatabaze.Location = new System.Drawing.Point(12, 71);
			this.lblDatabaze.Name = "lblDatabaze";
			this.lblDatabaze.Size = new System.Drawing.Size(90, 16);
			this.lblDatabaze.TabIndex = 4;
			this.lblDatabaze.Text = "Databáze:";
			// 
			// cbxDatabaze
			// 
			this.cbxDatabaze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDatabaze.Location = new System.Drawing.Point(108, 68);
			this.cbxDatabaze.Name = "cbxDatabaze";
			this.cbxDatabaze.Size = new System.Drawing.Size(200, 21);
			this.cbxDatabaze.TabIndex = 5;
			// 
			// chkWindows
			// 
			this.chkWindows.Location = new System.Drawing.Point(108, 96);
			this.chkWindows.Name = "chkWindows";
			this.chkWindows.Size = new System.Drawing.Size(200, 20);
			this.chkWindows.TabIndex = 6;
			this.chkWindows.Text = "Přihlásit jako uživatel Windows";
			this.chkWindows.CheckedChanged += new System.EventHandler(this.chkWindows_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(148, 128);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.Location = new System.Drawing.Point(233, 128);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 23);
			this.btnStorno.TabIndex = 8;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(320, 163);
			this.Controls.Add(this.lblLogin);
			this.Controls.Add(this.txtLogin);
			this.Controls.Add(this.lblHeslo);
			this.Controls.Add(this.txtHeslo);
			this.Controls.Add(this.lblDatabaze);
			this.Controls.Add(this.cbxDatabaze);
			this.Controls.Add(this.chkWindows);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnStorno);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Přihlášení";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
