namespace CYVETO.Client
{
	partial class frmAbout
	{
		private System.ComponentModel.IContainer components = null;
		private CYVETO.WinControls.Basic.AvPanel avPanel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;
		private CYVETO.WinControls.Basic.AvLabel lbVerzeAplikace;
		private CYVETO.WinControls.Basic.AvLabel lbLbNazevModulu;
		private CYVETO.WinControls.Basic.AvLabel lbLbVerzeModulu;
		private CYVETO.WinControls.Basic.AvLabel lbNazevModulu;
		private CYVETO.WinControls.Basic.AvLabel lbVerzeModulu;
		private System.Windows.Forms.TabControl tabInformace;
		private System.Windows.Forms.TabPage tabPageVerze;
		private System.Windows.Forms.TabPage tabPageDiagnostika;
		private System.Windows.Forms.DataGridView gridVerze;
		private System.Windows.Forms.DataGridView gridDiagnostika;
		private CYVETO.WinControls.Basic.AvButton btnDiagnostika;
		private CYVETO.WinControls.Basic.AvPanel avPanel2;
		private CYVETO.WinControls.Basic.AvButton btOK;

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
			this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
			this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
			this.lbVerzeAplikace = new CYVETO.WinControls.Basic.AvLabel();
			this.lbLbNazevModulu = new CYVETO.WinControls.Basic.AvLabel();
			this.lbLbVerzeModulu = new CYVETO.WinControls.Basic.AvLabel();
			this.lbNazevModulu = new CYVETO.WinControls.Basic.AvLabel();
			this.lbVerzeModulu = new CYVETO.WinControls.Basic.AvLabel();
			this.tabInformace = new System.Windows.Forms.TabControl();
			this.tabPageVerze = new System.Windows.Forms.TabPage();
			this.tabPageDiagnostika = new System.Windows.Forms.TabPage();
			this.gridVerze = new System.Windows.Forms.DataGridView();
			this.gridDiagnostika = new System.Windows.Forms.DataGridView();
			this.btnDiagnostika = new CYVETO.WinControls.Basic.AvButton();
			this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
			this.btOK = new CYVETO.WinControls.Basic.AvButton();
			this.avPanel1.SuspendLayout();
			this.tabInformace.SuspendLayout();
			this.tabPageVerze.SuspendLayout();
			this.tabPageDiagnostika.SuspendLayout();
			this.avPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// avPanel1
			// 
			this.avPanel1.Controls.Add(this.avLabel2);
			this.avPanel1.Controls.Add(this.lbVerzeAplikace);
			this.avPanel1.Controls.Add(this.lbLbNazevModulu);
			this.avPanel1.Controls.Add(this.lbNazevModulu);
			this.avPanel1.Controls.Add(this.lbLbVerzeModulu);
			this.avPanel1.Controls.Add(this.lbVerzeModulu);
			this.avPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.avPanel1.Location = new System.Drawing.Point(0, 0);
			this.avPanel1.Name = "avPanel1";
			this.avPanel1.Size = new System.Drawing.Size(560, 72);
			this.avPanel1.TabIndex = 0;
			// 
			// avLabel2
			// 
			this.avLabel2.Location = new System.Drawing.Point(8, 8);
			this.avLabel2.Name = "avLabel2";
			this.avLabel2.Size = new System.Drawing.Size(120, 16);
			this.avLabel2.TabIndex = 0;
			this.avLabel2.Text = "Verze aplikace:";
			// 
			// lbVerzeAplikace
			// 
			this.lbVerzeAplikace.Location = new System.Drawing.Point(136, 8);
			this.lbVerzeAplikace.Name = "lbVerzeAplikace";
			this.lbVerzeAplikace.Size = new System.Drawing.Size(400, 16);
			this.lbVerzeAplikace.TabIndex = 1;
			// 
			// lbLbNazevModulu
			// 
			this.lbLbNazevModulu.Location = new System.Drawing.Point(8, 28);
			this.lbLbNazevModulu.Name = "lbLbNazevModulu";
			this.lbLbNazevModulu.Size = new System.Drawing.Size(120, 16);
			this.lbLbNazevModulu.TabIndex = 2;
			this.lbLbNazevModulu.Text = "Název modulu:";
			this.lbLbNazevModulu.Visible = false;
			// 
			// lbNazevModulu
			// 
			this.lbNazevModulu.Location = new System.Drawing.Point(136, 28);
			this.lbNazevModulu.Name = "lbNazevModulu";
			this.lbNazevModulu.Size = new System.Drawing.Size(400, 16);
			this.lbNazevModulu.TabIndex = 3;
			this.lbNazevModulu.Visible = false;
			// 
			// lbLbVerzeModulu
			// 
			this.lbLbVerzeModulu.Location = new System.Drawing.Point(8, 48);
			this.lbLbVerzeModulu.Name = "lbLbVerzeModulu";
			this.lbLbVerzeModulu.Size = new System.Drawing.Size(120, 16);
			this.lbLbVerzeModulu.TabIndex = 4;
			this.lbLbVerzeModulu.Text = "Verze modulu:";
			this.lbLbVerzeModulu.Visible = false;
			// 
			// lbVerzeModulu
			// 
			this.lbVerzeModulu.Location = new System.Drawing.Point(136, 48);
			this.lbVerzeModulu.Name = "lbVerzeModulu";
			this.lbVerzeModulu.Size = new System.Drawing.Size(400, 16);
			this.lbVerzeModulu.TabIndex = 5;
			this.lbVerzeModulu.Visible = false;
			// 
			// tabInformace
			// 
			this.tabInformace.Controls.Add(this.tabPageVerze);
			this.tabInformace.Controls.Add(this.tabPageDiagnostika);
			this.tabInformace.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabInformace.Location = new System.Drawing.Point(0, 72);
			this.tabInformace.Name = "tabInformace";
			this.tabInformace.SelectedIndex = 0;
			this.tabInformace.Size = new System.Drawing.Size(560, 288);
			this.tabInformace.TabIndex = 1;
			// 
			// tabPageVerze
			// 
			this.tabPageVerze.Controls.Add(this.gridVerze);
			this.tabPageVerze.Name = "tabPageVerze";
			this.tabPageVerze.Text = "Verze";
			// 
			// gridVerze
			// 
			this.gridVerze.AllowUserToAddRows = false;
			this.gridVerze.AllowUserToDeleteRows = false;
			this.gridVerze.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridVerze.Name = "gridVerze";
			this.gridVerze.ReadOnly = true;
			this.gridVerze.TabIndex = 0;
			// 
			// tabPageDiagnostika
			// 
			this.tabPageDiagnostika.Controls.Add(this.gridDiagnostika);
			this.tabPageDiagnostika.Controls.Add(this.btnDiagnostika);
			this.tabPageDiagnostika.Name = "tabPageDiagnostika";
			this.tabPageDiagnostika.Text = "Diagnostika databáze";
			// 
			// gridDiagnostika
			// 
			this.gridDiagnostika.AllowUserToAddRows = false;
			this.gridDiagnostika.AllowUserToDeleteRows = false;
			this.gridDiagnostika.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDiagnostika.Name = "gridDiagnostika";
			this.gridDiagnostika.ReadOnly = true;
			this.gridDiagnostika.TabIndex = 0;
			// 
			// btnDiagnostika
			// 
			this.btnDiagnostika.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnDiagnostika.Name = "btnDiagnostika";
			this.btnDiagnostika.Size = new System.Drawing.Size(552, 24);
			this.btnDiagnostika.TabIndex = 1;
			this.btnDiagnostika.Text = "Provést diagnostiku databáze";
			this.btnDiagnostika.Click += new System.EventHandler(this.btnDiagnostika_Click);
			// 
			// avPanel2
			// 
			this.avPanel2.Controls.Add(this.btOK);
			this.avPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.avPanel2.Location = new System.Drawing.Point(0, 360);
			this.avPanel2.Name = "avPanel2";
			this.avPanel2.Size = new System.Drawing.Size(560, 40);
			this.avPanel2.TabIndex = 2;
			// 
			// btOK
			// 
			this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btOK.Location = new System.Drawing.Point(472, 8);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(81, 23);
			this.btOK.TabIndex = 0;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btOK;
			this.ClientSize = new System.Drawing.Size(560, 400);
			this.Controls.Add(this.tabInformace);
			this.Controls.Add(this.avPanel2);
			this.Controls.Add(this.avPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "O Aplikaci ...";
			this.avPanel1.ResumeLayout(false);
			this.tabInformace.ResumeLayout(false);
			this.tabPageVerze.ResumeLayout(false);
			this.tabPageDiagnostika.ResumeLayout(false);
			this.avPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
