using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Zalozka detailu s historii zaznamu: seznam historickych zaznamu nacteny objektem
	/// SQLObjectName (napr. cHistoryShow) pro ID zaznamu; ObjectTable je tabulka, jejiz historie
	/// se cte.
	/// </summary>
	public class TabPageHistorie : AvTabPage
	{
		#region Promenne
		private DataGridView gridHistorie;
		private string sqlObjectName = "";
		private string objectTable;
		#endregion

		public TabPageHistorie()
			: base("Historie")
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.gridHistorie = new DataGridView();
			this.SuspendLayout();
			// 
			// gridHistorie
			// 
			this.gridHistorie.AllowUserToAddRows = false;
			this.gridHistorie.AllowUserToDeleteRows = false;
			this.gridHistorie.Dock = DockStyle.Fill;
			this.gridHistorie.Name = "gridHistorie";
			this.gridHistorie.ReadOnly = true;
			this.gridHistorie.TabIndex = 0;
			// 
			// TabPageHistorie
			// 
			this.Controls.Add(this.gridHistorie);
			this.ResumeLayout(false);
		}

		#region Vlastnosti
		/// <summary>
		/// SQL objekt, kterym se historie nacita.
		/// </summary>
		public string SQLObjectName
		{
			get { return sqlObjectName; }
			set { sqlObjectName = value; }
		}

		/// <summary>
		/// Tabulka, jejiz historie se zobrazuje (predava se jako parametr tableName).
		/// </summary>
		public string ObjectTable
		{
			get { return objectTable; }
			set { objectTable = value; }
		}
		#endregion

		/// <summary>
		/// Nacte a zobrazi historii zaznamu s danym ID.
		/// </summary>
		public void NactiHistorii(string id)
		{
			DataProHistorii data = new DataProHistorii(sqlObjectName, Session.Current.ID);
			data.IDProHistorii = id;
			if (objectTable != null && objectTable != "")
				data.PridejAdditionalParms("tableName", objectTable);
			gridHistorie.DataSource = data.LoadTable();
		}
	}
}
