namespace CYVETO.WinControls.Agendy
{
	partial class frmGridSeznam
	{
		private System.ComponentModel.IContainer components;
		private AvSeznamSCudly grid;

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
			this.components = new System.ComponentModel.Container();
			this.grid = new AvSeznamSCudly();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.FilterEnabled = true;
			this.grid.GroupingEnabled = true;
			this.grid.GroupPanelShow = true;
			this.grid.IDIdentifier = "id";
			this.grid.IsMultiSelect = false;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(688, 272);
			this.grid.SortEnabled = true;
			this.grid.TabIndex = 0;
			// 
			// HorniPanel
			// 
			this.HorniPanel.AutoScroll = true;
			this.HorniPanel.Controls.Add(this.grid);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(688, 272);
			// 
			// DolniPanel
			// 
			this.DolniPanel.AutoScroll = true;
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(688, 40);
			// 
			// frmGridSeznam
			// 
			this.AutoScroll = true;
			this.Name = "frmGridSeznam";
			this.Size = new System.Drawing.Size(688, 312);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
