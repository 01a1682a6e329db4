namespace CYVETO.Client
{
	partial class frmAutentizaceDoProxy
	{
		private System.ComponentModel.IContainer components = null;
		private CYVETO.WinControls.Basic.AvLabel lblInfo;
		private CYVETO.WinControls.Basic.AvLabel lblJmeno;
		private CYVETO.WinControls.Basic.AvLabel lblHeslo;
		private System.Windows.Forms.TextBox txtJmeno;
		private System.Windows.Forms.TextBox txtHeslo;
		private System.Windows.Forms.CheckBox chkWindows;
		private System.Windows.Forms.CheckBox chkUlozit;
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
			this.lblInfo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblJmeno = new CYVETO.WinControls.Basic.AvLabel();
			this.lblHeslo = new CYVETO.WinControls.Basic.AvLabel();
			this.txtJmeno = new System.Windows.Forms.TextBox();
			this.txtHeslo = new System.Windows.Forms.TextBox();
			this.chkWindows = new System.Windows.Forms.CheckBox();
			this.chkUlozit = new System.Windows.Forms.CheckBox();
			this.btnOK = new CYVETO.WinControls.Basic.AvButton();
			this.btnStorno = new CYVETO.WinControls.Basic.AvButton();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(12, 9);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(296, 30);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Proxy server vyžaduje ověření. Zadejte jméno a heslo.";
			// 
			// lblJmeno
			// 
			this.lblJmeno.Location = new System.Drawing.Point(12, 49);
			this.lblJmeno.Name = "lblJmeno";
			this.lblJmeno.Size = new System.Drawing.Size(90, 16);
			this.lblJmeno.TabIndex = 1;
			this.lblJmeno.Text = "Jméno:";
			// 
			// txtJmeno
			// 
			this.txtJmeno.Location = new System.Drawing.Point(108, 46);
			this.txtJmeno.Name = "txtJmeno";
			this.txtJmeno.Size = new System.Drawing.Size(200, 20);
			this.txtJmeno.TabIndex = 2;
			// 
			// lblHeslo
			// 
			this.lblHeslo.Location = new System.Drawing.Point(12, 77);
			this.lblHeslo.Name = "lblHeslo";
			this.lblHeslo.Size = new System.Drawing.Size(90, 16);
			this.lblHeslo.TabIndex = 3;
			this.lblHeslo.Text = "Heslo:";
			// 
			// txtHeslo
			// 
			this.txtHeslo.Location = new System.Drawing.Point(108, 74);
			this.txtHeslo.Name = "txtHeslo";
			this.txtHeslo.PasswordChar = '*';
			this.txtHeslo.Size = new System.Drawing.Size(200, 20);
			this.txtHeslo.TabIndex = 4;
			// 
			// chkUlozit
			// 
			this.chkUlozit.Location = new System.Drawing.Point(108, 100);
			this.chkUlozit.Name = "chkUlozit";
			this.chkUlozit.Size = new System.Drawing.Size(200, 20);
			this.chkUlozit.TabIndex = 5;
			this.chkUlozit.Text = "Uložit heslo";
			// 
			// chkWindows
			// 
			this.chkWindows.Location = new System.Drawing.Point(108, 122);
			this.chkWindows.Name = "chkWindows";
			this.chkWindows.Size = new System.Drawing.Size(200, 20);
			this.chkWindows.TabIndex = 6;
			this.chkWindows.Text = "Použít přihlášení Windows";
			this.chkWindows.CheckedChanged += new System.EventHandler(this.chkWindows_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(148, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.Location = new System.Drawing.Point(233, 152);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(75, 23);
			this.btnStorno.TabIndex = 8;
			this.btnStorno.Text = "Storno";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// frmAutentizaceDoProxy
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnStorno;
			this.ClientSize = new System.Drawing.Size(320, 187);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblJmeno);
			this.Controls.Add(this.txtJmeno);
			this.Controls.Add(this.lblHeslo);
			this.Controls.Add(this.txtHeslo);
			this.Controls.Add(this.chkUlozit);
			this.Controls.Add(this.chkWindows);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnStorno);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAutentizaceDoProxy";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Přihlášení do proxy serveru";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
