/*
 * Dialog that lists values for an "in" filter condition in a grid, with single or multiple
 * selection. The constructor turns the save button into a plain OK button and titles the form from
 * the definition's caption. It then fills the grid from a two-column table that vytvorTabulku
 * builds from the first source available.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Výběr hodnot pro operátor "in" ve filtru. Hodnoty jsou v sloupci "col" (popis v "popis"): z položek
	/// rozbalovacího seznamu, z předané tabulky, z předaného zdroje dat, jinak rozdílné hodnoty sloupce
	/// seznamu podle definice výčtu.
	/// </summary>
	public class CiselnikVycetVyber : frmUlozAPridej
	{
		private AvSeznamSCudly grid;

		public CiselnikVycetVyber(cDefiniceEnum definice, bool multiselect, DropDownSeznam.DDItem[] polozky, DataTable data, bool nabizetNedefinovano, DataProSeznam jinaData)
		{
			InitializeComponent();
			nastavTlacitkoOK();
			if (definice != null && definice.PopisColumn != null)
			{
				// All trailing colons are removed, so "Středisko:" becomes "Středisko".
				NadpisNadForm = definice.PopisColumn.TrimEnd(':');
			}
			grid.IsMultiSelect = multiselect;
			grid.SetDataTable(vytvorTabulku(definice, polozky, data, nabizetNedefinovano, jinaData), true);
		}

		/// <summary>
		/// Tlačítko nabízí jen OK, které okno zavře s výsledkem OK.
		/// </summary>
		private void nastavTlacitkoOK()
		{
			// Both save items are hidden and OK becomes the default item, so the button closes the
			// dialog with DialogResult.OK.
			btnUloz.ItemUloz.Visible = false;
			btnUloz.ItemUlozAPridej.Visible = false;
			btnUloz.ItemOK.Visible = true;
			btnUloz.DefaultMenuItem = btnUloz.ItemOK;
			btnUloz.DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly();
			this.HorniPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Name = "grid";
			this.grid.TabIndex = 0;
			// 
			// HorniPanel
			// 
			this.HorniPanel.Controls.Add(this.grid);
			// 
			// CiselnikVycetVyber
			// 
			this.Name = "CiselnikVycetVyber";
			this.Size = new System.Drawing.Size(400, 350);
			this.HorniPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Seznam s hodnotami výčtu.
		/// </summary>
		public AvSeznamSCudly Grid
		{
			get { return grid; }
		}

		private static DataTable vytvorTabulku(cDefiniceEnum definice, DropDownSeznam.DDItem[] polozky, DataTable data, bool nabizetNedefinovano, DataProSeznam jinaData)
		{
			DataTable tabulka = new DataTable("vycet");
			tabulka.Columns.Add("col", typeof(string));
			tabulka.Columns.Add("popis", typeof(string));
			// When requested, the undefined entry is always the first row, whatever the source.
			if (nabizetNedefinovano)
			{
				tabulka.Rows.Add(ObecnyMultiselectWhere._Nedefinovano, ObecnyMultiselectWhere._Nedefinovano);
			}
			// Drop-down items take precedence: they are copied in order, and the table is returned
			// without consulting any other source.
			if (polozky != null)
			{
				foreach (DropDownSeznam.DDItem item in polozky)
				{
					tabulka.Rows.Add(item.Kod, item.Popis);
				}
				return tabulka;
			}
			// The sources are tried in this order: the given table, then jinaData, then the
			// definition's stored procedure with its parameters.
			if (data == null && jinaData != null)
			{
				data = jinaData.LoadTable();
			}
			if (data == null && definice != null && definice.ProcName != null)
			{
				data = cBaseDataCommunication.VratTabulkuZSQL(definice.ProcName, Session.Current.ID, null, definice.Hash);
			}
			string sloupec = definice == null ? null : definice.ColumnAlias;
			// Values come from the ColumnAlias column; without that column the table holds at most
			// the undefined entry.
			if (data != null && sloupec != null && data.Columns.Contains(sloupec))
			{
				Hashtable uz = new Hashtable();
				foreach (DataRow dr in data.Rows)
				{
					string hodnota = Convert.ToString(dr[sloupec]);
					// Empty values are skipped and each duplicate is kept only once, in first-seen
					// order, with the value also used as its description. For rows A, B, A and an
					// empty value, the table gets A and B.
					if (hodnota.Length > 0 && !uz.ContainsKey(hodnota))
					{
						uz.Add(hodnota, null);
						tabulka.Rows.Add(hodnota, hodnota);
					}
				}
			}
			return tabulka;
		}
	}
}
