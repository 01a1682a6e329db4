namespace CYVETO.WinControls.Report
{
	partial class frmA3printers
	{
		private CYVETO.WinControls.Basic.AvLabel lblTiskarny;
		private System.Windows.Forms.ListBox lstTiskarny;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTiskarny = new CYVETO.WinControls.Basic.AvLabel();
			this.lstTiskarny = new System.Windows.Forms.ListBox();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTiskarny
			// 
			this.lblTiskarny.Location = new System.Drawing.Point(8, 8);
			this.lblTiskarny.Name = "lblTiskarny";
			this.lblTiskarny.Size = new System.Drawing.Size(248, 16);
			this.lblTiskarny.TabIndex = 0;
			this.lblTiskarny.Text = "Tiskárny podporující formát A3:";
			// 
			// lstTiskarny
			// 
			this.lstTiskarny.Location = new System.Drawing.Point(8, 28);
			this.lstTiskarny.Name = "lstTiskarny";
			this.lstTiskarny.Size = new System.Drawing.Size(248, 160);
			this.lstTiskarny.TabIndex = 1;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.lblTiskarny);
			this.HorniPanel.Controls.Add(this.lstTiskarny);
			// 
			// frmA3printers
			// 
			this.Name = "frmA3printers";
			this.Size = new System.Drawing.Size(264, 240);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
