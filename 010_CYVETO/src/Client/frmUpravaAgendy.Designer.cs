namespace CYVETO.Client
{
	partial class frmUpravaAgendy
	{
		private System.Windows.Forms.CheckedListBox lstPolozky;
		private CYVETO.WinControls.Basic.AvButton btnNahoru;
		private CYVETO.WinControls.Basic.AvButton btnDolu;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lstPolozky = new System.Windows.Forms.CheckedListBox();
			this.btnNahoru = new CYVETO.WinControls.Basic.AvButton();
			this.btnDolu = new CYVETO.WinControls.Basic.AvButton();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstPolozky
			// 
			this.lstPolozky.CheckOnClick = true;
			this.lstPolozky.Location = new System.Drawing.Point(8, 8);
			this.lstPolozky.Name = "lstPolozky";
			this.lstPolozky.Size = new System.Drawing.Size(240, 244);
			this.lstPolozky.TabIndex = 0;
			// 
			// btnNahoru
			// 
			this.btnNahoru.Location = new System.Drawing.Point(256, 8);
			this.btnNahoru.Name = "btnNahoru";
			this.btnNahoru.Size = new System.Drawing.Size(75, 23);
			this.btnNahoru.TabIndex = 1;
			this.btnNahoru.Text = "Nahoru";
			this.btnNahoru.Click += new System.EventHandler(this.btnNahoru_Click);
			// 
			// btnDolu
			// 
			this.btnDolu.Location = new System.Drawing.Point(256, 40);
			this.btnDolu.Name = "btnDolu";
			this.btnDolu.Size = new System.Drawing.Size(75, 23);
			this.btnDolu.TabIndex = 2;
			this.btnDolu.Text = "Dolů";
			this.btnDolu.Click += new System.EventHandler(this.btnDolu_Click);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.lstPolozky);
			this.HorniPanel.Controls.Add(this.btnNahoru);
			this.HorniPanel.Controls.Add(this.btnDolu);
			// 
			// frmUpravaAgendy
			// 
			this.Name = "frmUpravaAgendy";
			this.Size = new System.Drawing.Size(340, 300);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
