namespace CYVETO.WinControls.Agendy
{
	partial class frmHistorieDoDetailu
	{
		private AvSeznamSCudly gridHistorie;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gridHistorie = new AvSeznamSCudly();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridHistorie
			// 
			this.gridHistorie.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridHistorie.FilterTabPageVisible = false;
			this.gridHistorie.Location = new System.Drawing.Point(0, 0);
			this.gridHistorie.Name = "gridHistorie";
			this.gridHistorie.Size = new System.Drawing.Size(688, 272);
			this.gridHistorie.TabIndex = 0;
			// columns of the history rows (cHistoryShow), so that their captions can be set before the first load
			System.Data.DataTable historie = new System.Data.DataTable();
			historie.Columns.Add("poradoveCisloZmeny", typeof(int));
			historie.Columns.Add("property", typeof(string));
			historie.Columns.Add("staraHodnota", typeof(string));
			historie.Columns.Add("novaHodnota", typeof(string));
			historie.Columns.Add("interniCas", typeof(System.DateTime));
			historie.Columns.Add("login", typeof(string));
			this.gridHistorie.SetDataTable(historie, true);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.gridHistorie);
			this.HorniPanel.Size = new System.Drawing.Size(688, 272);
			// 
			// frmHistorieDoDetailu
			// 
			this.Name = "frmHistorieDoDetailu";
			this.Size = new System.Drawing.Size(688, 312);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
