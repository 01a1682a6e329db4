namespace CYVETO.WinControls.Agendy
{
	partial class frmPopiskySloupcu
	{
		private CYVETO.WinControls.Basic.AvPanel pnlSloupce;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSloupce = new CYVETO.WinControls.Basic.AvPanel();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSloupce
			// 
			this.pnlSloupce.AutoScroll = true;
			this.pnlSloupce.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSloupce.Name = "pnlSloupce";
			this.pnlSloupce.TabIndex = 0;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.pnlSloupce);
			// 
			// frmPopiskySloupcu
			// 
			this.Name = "frmPopiskySloupcu";
			this.Size = new System.Drawing.Size(400, 360);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
