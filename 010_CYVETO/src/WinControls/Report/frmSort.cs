/*
 * Lets the user build a report sort order by moving columns between two list boxes and marking
 * each chosen column ascending or descending. Columns come from the report definition's sort
 * columns when it has them, and otherwise from the sort definition's column names. The control
 * moves the same Sloupec objects between lists, so each column appears in only one list at a time.
 * SetProcedureParams turns the right-hand list into an SQL order string and a readable Czech
 * string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Sestavy;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Zalozka trideni sestavy: uzivatel vybere sloupce, podle kterych se sestava seradi (v poradi,
	/// vzestupne nebo sestupne). Sloupce jsou ze sortovacich sloupcu definice sestavy, jinak z
	/// definice sortovani.
	/// </summary>
	public class frmSort : AvUserControl
	{
		#region Promenne
		private ListBox lstSloupce;
		private ListBox lstRazeni;
		private Button btnPridej;
		private Button btnOdeber;
		private Button btnNahoru;
		private Button btnDolu;
		private CheckBox chkSestupne;
		private Label lblSloupce;
		private Label lblRazeni;

		/// <summary>
		/// Cached result of the last SetProcedureParams call; SortKriteria returns it without
		/// rebuilding it.
		/// </summary>
		private string sortKriteria;
		private string sortKriteriaCzech;
		#endregion

		#region Polozka
		/// <summary>
		/// Sloupec pro trideni (jmeno v databazi, popisek, smer).
		/// </summary>
		private class Sloupec
		{
			public string JmenoVDatabazi;
			public string Popisek;
			public bool Sestupne;

			/// <summary>
			/// The list boxes show this text, and SetProcedureParams also reuses it for the Czech
			/// sort description.
			/// </summary>
			public override string ToString()
			{
				return Sestupne ? Popisek + " (sestupně)" : Popisek;
			}
		}
		#endregion

		public frmSort(cDefiniceSortovani definiceSortovani, cDefiniceSortovaniCollection ulozenaSortovani, DefiniceSestavy definiceSestavy)
		{
			InitializeComponent();
			// The report definition's sort columns take priority, and the sort definition is used
			// only when that collection is absent.
			if (definiceSestavy != null && definiceSestavy.SloupeckySestavySortovaci != null)
			{
				foreach (SloupecekProSestavuSortovaci s in definiceSestavy.SloupeckySestavySortovaci)
				{
					Sloupec sl = new Sloupec();
					sl.JmenoVDatabazi = s.JmenoVDatabazi;
					sl.Popisek = s.UzivatelskeJmeno;
					lstSloupce.Items.Add(sl);
				}
			}
			else if (definiceSortovani != null && definiceSortovani.ColumnNames != null)
			{
				for (int i = 0; i < definiceSortovani.ColumnNames.Length; i++)
				{
					Sloupec sl = new Sloupec();
					sl.JmenoVDatabazi = definiceSortovani.ColumnNames[i];
					// A missing or shorter Names array falls back to the database name: with
					// ColumnNames {a,b,c} and Names {A,B}, the third column is labelled "c".
					sl.Popisek = definiceSortovani.Names != null && i < definiceSortovani.Names.Length ? definiceSortovani.Names[i] : definiceSortovani.ColumnNames[i];
					lstSloupce.Items.Add(sl);
				}
			}
		}

		private void InitializeComponent()
		{
			this.lblSloupce = new Label();
			this.lblRazeni = new Label();
			this.lstSloupce = new ListBox();
			this.lstRazeni = new ListBox();
			this.btnPridej = new Button();
			this.btnOdeber = new Button();
			this.btnNahoru = new Button();
			this.btnDolu = new Button();
			this.chkSestupne = new CheckBox();
			this.SuspendLayout();
			// 
			// lblSloupce
			// 
			this.lblSloupce.Location = new Point(8, 8);
			this.lblSloupce.Name = "lblSloupce";
			this.lblSloupce.Size = new Size(200, 16);
			this.lblSloupce.Text = "Sloupce:";
			// 
			// lstSloupce
			// 
			this.lstSloupce.Location = new Point(8, 28);
			this.lstSloupce.Name = "lstSloupce";
			this.lstSloupce.Size = new Size(200, 200);
			this.lstSloupce.TabIndex = 0;
			this.lstSloupce.DoubleClick += new EventHandler(this.btnPridej_Click);
			// 
			// btnPridej
			// 
			this.btnPridej.Location = new Point(216, 60);
			this.btnPridej.Name = "btnPridej";
			this.btnPridej.Size = new Size(80, 24);
			this.btnPridej.TabIndex = 1;
			this.btnPridej.Text = "Přidat >";
			this.btnPridej.Click += new EventHandler(this.btnPridej_Click);
			// 
			// btnOdeber
			// 
			this.btnOdeber.Location = new Point(216, 92);
			this.btnOdeber.Name = "btnOdeber";
			this.btnOdeber.Size = new Size(80, 24);
			this.btnOdeber.TabIndex = 2;
			this.btnOdeber.Text = "< Odebrat";
			this.btnOdeber.Click += new EventHandler(this.btnOdeber_Click);
			// 
			// lblRazeni
			// 
			this.lblRazeni.Location = new Point(304, 8);
			this.lblRazeni.Name = "lblRazeni";
			this.lblRazeni.Size = new Size(200, 16);
			this.lblRazeni.Text = "Třídit podle:";
			// 
			// lstRazeni
			// 
			this.lstRazeni.Location = new Point(304, 28);
			this.lstRazeni.Name = "lstRazeni";
			this.lstRazeni.Size = new Size(200, 200);
			this.lstRazeni.TabIndex = 3;
			this.lstRazeni.SelectedIndexChanged += new EventHandler(this.lstRazeni_SelectedIndexChanged);
			// 
			// chkSestupne
			// 
			this.chkSestupne.Location = new Point(512, 124);
			this.chkSestupne.Name = "chkSestupne";
			this.chkSestupne.Size = new Size(80, 20);
			this.chkSestupne.TabIndex = 4;
			this.chkSestupne.Text = "Sestupně";
			this.chkSestupne.CheckedChanged += new EventHandler(this.chkSestupne_CheckedChanged);
			// 
			// btnNahoru
			// 
			this.btnNahoru.Location = new Point(512, 60);
			this.btnNahoru.Name = "btnNahoru";
			this.btnNahoru.Size = new Size(80, 24);
			this.btnNahoru.TabIndex = 5;
			this.btnNahoru.Text = "Nahoru";
			this.btnNahoru.Click += new EventHandler(this.btnNahoru_Click);
			// 
			// btnDolu
			// 
			this.btnDolu.Location = new Point(512, 92);
			this.btnDolu.Name = "btnDolu";
			this.btnDolu.Size = new Size(80, 24);
			this.btnDolu.TabIndex = 6;
			this.btnDolu.Text = "Dolů";
			this.btnDolu.Click += new EventHandler(this.btnDolu_Click);
			// 
			// frmSort
			// 
			this.Controls.AddRange(new Control[] { this.lblSloupce, this.lstSloupce, this.btnPridej, this.btnOdeber,
				this.lblRazeni, this.lstRazeni, this.chkSestupne, this.btnNahoru, this.btnDolu });
			this.Name = "frmSort";
			this.Size = new Size(600, 236);
			this.ResumeLayout(false);
		}

		#region Vlastnosti
		/// <summary>
		/// Trideni pro SQL (za "order by"); null, neni-li zvoleno.
		/// </summary>
		public string SortKriteria
		{
			get { return sortKriteria; }
		}

		/// <summary>
		/// Trideni cesky (do zahlavi sestavy); null, neni-li zvoleno.
		/// </summary>
		public string SortKriteriaCzech
		{
			get
			{
				// Rebuilds both strings from the current list first, so SortKriteria is also fresh
				// after this getter runs; on its own, SortKriteria returns whatever the last
				// rebuild stored.
				SetProcedureParams();
				return sortKriteriaCzech;
			}
		}
		#endregion

		/// <summary>
		/// Sestavi trideni z vybranych sloupcu.
		/// </summary>
		public void SetProcedureParams()
		{
			List<string> sql = new List<string>();
			List<string> cesky = new List<string>();
			foreach (Sloupec sl in lstRazeni.Items)
			{
				sql.Add(sl.Sestupne ? sl.JmenoVDatabazi + " desc" : sl.JmenoVDatabazi);
				cesky.Add(sl.ToString());
			}
			// Entries keep list order and joined with ", ": Datum descending followed by Cislo
			// gives "Datum desc, Cislo". An empty list gives null rather than an empty string.
			sortKriteria = sql.Count > 0 ? String.Join(", ", sql.ToArray()) : null;
			sortKriteriaCzech = cesky.Count > 0 ? String.Join(", ", cesky.ToArray()) : null;
		}

		#region Obsluha tlacitek
		private void btnPridej_Click(object sender, EventArgs e)
		{
			Sloupec sl = lstSloupce.SelectedItem as Sloupec;
			if (sl != null)
			{
				// The column is moved rather than copied, so it cannot be added to the sort order
				// twice. Double-clicking the left list does the same thing.
				lstSloupce.Items.Remove(sl);
				lstRazeni.Items.Add(sl);
			}
		}

		private void btnOdeber_Click(object sender, EventArgs e)
		{
			Sloupec sl = lstRazeni.SelectedItem as Sloupec;
			if (sl != null)
			{
				lstRazeni.Items.Remove(sl);
				// The descending flag is reset so a column added again starts ascending; it
				// returns to the end of the left list, not to its original place.
				sl.Sestupne = false;
				lstSloupce.Items.Add(sl);
			}
		}

		private void presun(int smer)
		{
			int i = lstRazeni.SelectedIndex;
			int j = i + smer;
			// Does nothing when no row is selected or the target falls outside the list, for
			// example moving row 0 up gives j = -1.
			if (i < 0 || j < 0 || j >= lstRazeni.Items.Count)
				return;
			object sl = lstRazeni.Items[i];
			lstRazeni.Items.RemoveAt(i);
			lstRazeni.Items.Insert(j, sl);
			// Reselecting the moved row lets repeated clicks keep moving the same column.
			lstRazeni.SelectedIndex = j;
		}

		private void btnNahoru_Click(object sender, EventArgs e)
		{
			presun(-1);
		}

		private void btnDolu_Click(object sender, EventArgs e)
		{
			presun(1);
		}

		private void lstRazeni_SelectedIndexChanged(object sender, EventArgs e)
		{
			Sloupec sl = lstRazeni.SelectedItem as Sloupec;
			chkSestupne.Enabled = sl != null;
			// Setting Checked raises CheckedChanged, whose equality guard prevents it from writing
			// the same value back.
			chkSestupne.Checked = sl != null && sl.Sestupne;
		}

		private void chkSestupne_CheckedChanged(object sender, EventArgs e)
		{
			Sloupec sl = lstRazeni.SelectedItem as Sloupec;
			if (sl != null && sl.Sestupne != chkSestupne.Checked)
			{
				sl.Sestupne = chkSestupne.Checked;
				int i = lstRazeni.SelectedIndex;
				// Assigning the same object back makes the list re-read ToString, so the "
				// (sestupně)" suffix appears or disappears.
				lstRazeni.Items[i] = sl;
			}
		}
		#endregion
	}
}
