/*
 * A dialog derived from frmOkZrus that shows the session user's personal number and login name,
 * lists the cash desks that user can access in a grid, and fills a list box with the document
 * types allowed for one desk and its processing state. When the grid raises SynchronizeEvent, or
 * when the grid holds exactly one desk at startup, prenactiSeznamdruhu queries the access table
 * and rebuilds both the list box and the ID array exposed by SeznamIDDruhuDokladu. Grid options
 * are read from XML after the first Requery and written back on closing unless the form is
 * ReadOnly.
 */
using System.Drawing;
using System.Data;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;

using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;

namespace CYVETO.LanbeVan.Pokladna
{
	public class frmPrihlaseniKPokladne : CYVETO.WinControls.BasicForms.frmOkZrus
	{
		private CYVETO.WinControls.Basic.AvPanel panelInfo;
		private CYVETO.WinControls.Basic.AvPanel panelDruhy;
		private CYVETO.WinControls.Basic.AvPanel panelGridy;
		private CYVETO.WinControls.Basic.AvLabel avLabel1;
		private CYVETO.WinControls.Basic.AvLabel avLabel2;
		private CYVETO.WinControls.Basic.AvLabel avLabel3;
		private CYVETO.WinControls.Basic.AvLabel avLabel4;
		public CYVETO.WinControls.Agendy.AvSeznamSCudly GridSeznamPristupu;
		private CYVETO.WinControls.Basic.AvListBox listdruhyDokladu;
		private CYVETO.WinControls.Basic.AvLabel lblCisloUzivatele;
		private CYVETO.WinControls.Basic.AvLabel lblOsobniCislo;
		private CYVETO.WinControls.Basic.AvSplitter splitter1;
		private CYVETO.WinControls.Basic.AvLine avLine1;
		private CYVETO.WinControls.Basic.AvLabel lblPrihlasovaciJmeno;
		/// <summary>
		/// Holds one ID per list box item in the same order, so index i in the list matches entry i
		/// here. It stays null until a desk's document types have been loaded.
		/// </summary>
		string[] seznamIDDruhuDokladu;
		public frmPrihlaseniKPokladne()
		{
			InitializeComponent();

			cUzivatel uziv = new cUzivatel(Session.Current.ID);
			// ClientLoad returns the loaded object, which replaces the instance created on the
			// line above.
			uziv = (cUzivatel)uziv.ClientLoad(Session.Current.CUzivatel_id.ToString());

			lblCisloUzivatele.Text = "";
			lblOsobniCislo.Text = uziv.OsobniCislo.ToString();
			lblPrihlasovaciJmeno.Text = Session.Current.LoginName.ToString();

			GridSeznamPristupu.FilterTabPageVisible = false;

			DataProSeznam dataZdroj = new DataProSeznam("cPokladnaPristupyDistinct",Session.Current.ID);
			dataZdroj.Where = " cUzivatel_id='" + Session.Current.CUzivatel_id.ToString() + "' ";
			GridSeznamPristupu.ColumnMapping(new string[] { "kodPokladny", "popisPokladny", "stav", "nazevStavu" }, new string[] { "Kód pokladny", "Popis pokladny", "Stav", "Název stavu" });
			GridSeznamPristupu.IDIdentifier = "PR$cPokladna_id";
			GridSeznamPristupu.ObjektProLoad = dataZdroj;
			GridSeznamPristupu.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(prenactiSeznamdruhu);
			GridSeznamPristupu.Requery();
			GridSeznamPristupu.ReadOptionFromXML();

			DataTable dt = GridSeznamPristupu.AvROGrid1.GetDataTable();
			// With exactly one accessible desk, its types are loaded at once. With zero or several
			// desks, the list stays empty until the grid raises SynchronizeEvent.
			if ( dt.Rows.Count == 1)
			{
				prenactiSeznamdruhu(dt.Rows[0]["PR$cPokladna_id"].ToString(), dt.Rows[0]);
			}

			this.ClosingForm += new System.ComponentModel.CancelEventHandler(ulozNastaveni);
		}
		#region Private

		/// <summary>
		/// Builds the filter from the row's desk ID and processing state plus the session user. A
		/// null row leaves both the list and the array unchanged.
		/// </summary>
		private void prenactiSeznamdruhu(string id, DataRow dr)
		{
			if(dr != null)
			{
				string where = " PR.cPokladna_id='" + dr["PR$cPokladna_id"].ToString() + @"' and cStavZpracovani_id='" + dr["cStavZpracovani_id"].ToString() + @"' and PR.cUzivatel_id='" + Session.Current.CUzivatel_id.ToString() + @"' ";
				DataTable vystup = cBaseDataCommunication.VratTabulkuZSQL("cPokladnaPristupy", Session.Current.ID, where, null);

				listdruhyDokladu.Items.Clear();
				// Sized to the query's row count so positions line up with the list box. For
				// example, three returned rows fill items 0 to 2 and IDs 0 to 2.
				seznamIDDruhuDokladu = new string[vystup.Rows.Count];
				for (int i = 0; i < vystup.Rows.Count; i++)
				{
					DataRow dr_druh = vystup.Rows[i];
					listdruhyDokladu.Items.Add(dr_druh["kodDruhu"].ToString() + ", " + dr_druh["popisDruhu"].ToString());
					seznamIDDruhuDokladu[i] = dr_druh["cDruhPoDokladu_id"].ToString();
				}
			}
		}
		public string[] SeznamIDDruhuDokladu
		{
			get
			{
				return seznamIDDruhuDokladu;
			}
		}
		#endregion

		/// <summary>
		/// Runs on ClosingForm and never sets Cancel, so closing always goes ahead. It saves the
		/// grid options only when the form is not ReadOnly.
		/// </summary>
		private void ulozNastaveni(object sender, CancelEventArgs e)
		{
			if (!this.ReadOnly)
			{
				GridSeznamPristupu.SaveOptionToXML();
			}
		}

		#region InitializeComponent

		/// <summary>
		/// The info panel docks at the top. The grid fills the remaining space, with a splitter and
		/// the document type panel docked beneath it.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelInfo = new CYVETO.WinControls.Basic.AvPanel();
			this.panelDruhy = new CYVETO.WinControls.Basic.AvPanel();
			this.lblPrihlasovaciJmeno = new CYVETO.WinControls.Basic.AvLabel();
			this.lblOsobniCislo = new CYVETO.WinControls.Basic.AvLabel();
			this.lblCisloUzivatele = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
			this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
			this.panelGridy = new CYVETO.WinControls.Basic.AvPanel();
			this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
			this.listdruhyDokladu = new CYVETO.WinControls.Basic.AvListBox();
			this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
			this.avLine1 = new CYVETO.WinControls.Basic.AvLine();
			this.DolniPanel.SuspendLayout();
			this.HorniPanel.SuspendLayout();
			this.panelInfo.SuspendLayout();
			this.panelDruhy.SuspendLayout();
			this.panelGridy.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(202, 9);
			this.btnOK.Visible = true;
			// 
			// btnZrus
			// 
			this.btnZrus.Location = new System.Drawing.Point(282, 9);
			this.btnZrus.Visible = true;
			// 
			// DolniPanel
			// 
			this.DolniPanel.Location = new System.Drawing.Point(0, 288);
			this.DolniPanel.Size = new System.Drawing.Size(560, 40);
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.panelGridy);
			this.HorniPanel.Controls.Add(this.panelInfo);
			this.HorniPanel.Size = new System.Drawing.Size(560, 288);
			// 
			// panelInfo
			// 
			this.panelInfo.Controls.Add(this.lblPrihlasovaciJmeno);
			this.panelInfo.Controls.Add(this.lblOsobniCislo);
			this.panelInfo.Controls.Add(this.lblCisloUzivatele);
			this.panelInfo.Controls.Add(this.avLabel3);
			this.panelInfo.Controls.Add(this.avLabel2);
			this.panelInfo.Controls.Add(this.avLabel1);
			this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelInfo.Name = "panelInfo";
			this.panelInfo.Size = new System.Drawing.Size(560, 64);
			this.panelInfo.TabIndex = 1;
			// 
			// panelDruhy
			// 
			this.panelDruhy.Controls.Add(this.listdruhyDokladu);
			this.panelDruhy.Controls.Add(this.avLabel4);
			this.panelDruhy.Controls.Add(this.avLine1);
			this.panelDruhy.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDruhy.Location = new System.Drawing.Point(0, 155);
			this.panelDruhy.Name = "panelDruhy";
			this.panelDruhy.Size = new System.Drawing.Size(560, 120);
			this.panelDruhy.TabIndex = 1;
			// 
			// lblPrihlasovaciJmeno
			// 
			this.lblPrihlasovaciJmeno.Location = new System.Drawing.Point(312, 40);
			this.lblPrihlasovaciJmeno.Name = "lblPrihlasovaciJmeno";
			this.lblPrihlasovaciJmeno.Size = new System.Drawing.Size(48, 13);
			this.lblPrihlasovaciJmeno.TabIndex = 5;
			this.lblPrihlasovaciJmeno.Text = "**********";
			// 
			// lblOsobniCislo
			// 
			this.lblOsobniCislo.Location = new System.Drawing.Point(168, 40);
			this.lblOsobniCislo.Name = "lblOsobniCislo";
			this.lblOsobniCislo.Size = new System.Drawing.Size(48, 13);
			this.lblOsobniCislo.TabIndex = 4;
			this.lblOsobniCislo.Text = "**********";
			// 
			// lblCisloUzivatele
			// 
			this.lblCisloUzivatele.Location = new System.Drawing.Point(16, 40);
			this.lblCisloUzivatele.Name = "lblCisloUzivatele";
			this.lblCisloUzivatele.Size = new System.Drawing.Size(48, 13);
			this.lblCisloUzivatele.TabIndex = 3;
			this.lblCisloUzivatele.Text = "**********";
			// 
			// avLabel4
			// 
			this.avLabel4.Location = new System.Drawing.Point(10, 1);
			this.avLabel4.Name = "avLabel4";
			this.avLabel4.TabIndex = 5;
			this.avLabel4.Text = "Druhy dokladů:";
			this.avLabel4.Dock = System.Windows.Forms.DockStyle.Top;
			// 
			// avLabel3
			// 
			this.avLabel3.Location = new System.Drawing.Point(312, 16);
			this.avLabel3.Name = "avLabel3";
			this.avLabel3.Size = new System.Drawing.Size(67, 13);
			this.avLabel3.TabIndex = 2;
			this.avLabel3.Text = "Přihl. jméno:";
			// 
			// avLabel2
			// 
			this.avLabel2.Location = new System.Drawing.Point(168, 16);
			this.avLabel2.Name = "avLabel2";
			this.avLabel2.Size = new System.Drawing.Size(55, 13);
			this.avLabel2.TabIndex = 1;
			this.avLabel2.Text = "Osobní č.:";
			// 
			// avLabel1
			// 
			this.avLabel1.Location = new System.Drawing.Point(16, 16);
			this.avLabel1.Name = "avLabel1";
			this.avLabel1.Size = new System.Drawing.Size(80, 13);
			this.avLabel1.TabIndex = 0;
			this.avLabel1.Text = "Číslo uživatele:";
			// 
			// panelGridy
			// 
			this.panelGridy.Controls.Add(this.splitter1);
			this.panelGridy.Controls.Add(this.GridSeznamPristupu);
			this.panelGridy.Controls.Add(this.panelDruhy);
			this.panelGridy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGridy.Location = new System.Drawing.Point(0, 64);
			this.panelGridy.Name = "panelGridy";
			this.panelGridy.Size = new System.Drawing.Size(560, 224);
			this.panelGridy.TabIndex = 2;
			// 
			// GridSeznamPristupu
			// 
			this.GridSeznamPristupu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridSeznamPristupu.Name = "GridSeznamPristupu";
			this.GridSeznamPristupu.Size = new System.Drawing.Size(560, 100);
			this.GridSeznamPristupu.TabIndex = 0;
			// 
			// listdruhyDokladu
			// 
			this.listdruhyDokladu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listdruhyDokladu.Location = new System.Drawing.Point(0, 20);
			this.listdruhyDokladu.Name = "listdruhyDokladu";
			this.listdruhyDokladu.Size = new System.Drawing.Size(560, 59);
			this.listdruhyDokladu.TabIndex = 1;
			// 
			// avLine1
			// 
			this.avLine1.Dock = System.Windows.Forms.DockStyle.Top;
			this.avLine1.Location = new System.Drawing.Point(0, 0);
			this.avLine1.Name = "avLine1";
      this.avLine1.Av3Defect = false;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 100);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(560, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// frmPrihlaseniKPokladne
			// 
			this.Controls.Add(this.HorniPanel);
			this.Controls.Add(this.DolniPanel);
			this.Name = "frmPrihlaseniKPokladne";
			this.NadpisNadForm = "Přihlášení k pokladně";
			this.Size = new System.Drawing.Size(560, 428);
			this.DolniPanel.ResumeLayout(false);
			this.HorniPanel.ResumeLayout(false);
			this.panelInfo.ResumeLayout(false);
			this.panelDruhy.ResumeLayout(false);
			this.panelGridy.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
