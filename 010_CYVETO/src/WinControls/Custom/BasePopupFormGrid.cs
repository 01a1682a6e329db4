/*
 * Popup list for a code-list control. SestavForm builds a read-only, single-row-select grid bound
 * to the control's CurrentDataView. SetKey highlights the row whose KeyField matches the key. A
 * double-click or Enter passes the current row's key to Vyber, which hands it to the control and
 * closes the popup. SetKey does nothing until SestavForm has created the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací okno číselníku se seznamem záznamů. Sloupce jsou PopupColumns číselníku (jinak
	/// DisplayField a DetailField); dvojklik nebo Enter vybere záznam.
	/// </summary>
	public class BasePopupFormGrid : BasePopupForm
	{
		private DataGridView grid;

		public BasePopupFormGrid()
		{
		}

		public override void SestavForm()
		{
			base.SestavForm();
			grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.MultiSelect = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.AutoGenerateColumns = false;
			grid.CellDoubleClick += delegate(object s, DataGridViewCellEventArgs e) { if (e.RowIndex >= 0) vyberAktualni(); };
			grid.KeyDown += delegate(object s, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					e.Handled = true;
					vyberAktualni();
				}
			};
			Controls.Add(grid);

			// The grid is already on the form at this point, so without a code list or data the
			// popup opens as an empty list.
			AvCiselnik ciselnik = ObjektCiselnik;
			if (ciselnik == null || ciselnik.CurrentDataView == null)
			{
				return;
			}
			Text = ciselnik.Name;
			if (ciselnik.PopupColumns != null && ciselnik.PopupColumns.Count > 0)
			{
				// Each popup column holds its caption and its width.
				foreach (string sloupec in ciselnik.PopupColumns.AllKeys)
				{
					string[] hodnoty = ciselnik.PopupColumns.GetValues(sloupec);
					int sirka;
					// Example: values {"Název", "250"} give a column 250 wide, while a missing or
					// non-numeric second value gives width 100.
					pridejSloupec(sloupec, hodnoty[0], hodnoty.Length > 1 && int.TryParse(hodnoty[1], out sirka) ? sirka : 100);
				}
			}
			else
			{
				pridejSloupec(ciselnik.DisplayField, "Kód", 80);
				pridejSloupec(ciselnik.DetailField, "Název", 250);
			}
			grid.DataSource = ciselnik.CurrentDataView;
		}

		private void pridejSloupec(string sloupec, string nadpis, int sirka)
		{
			// Fields absent from the bound table are skipped, so a misnamed popup column simply
			// does not appear.
			if (string.IsNullOrEmpty(sloupec) || !ObjektCiselnik.CurrentDataView.Table.Columns.Contains(sloupec))
			{
				return;
			}
			DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
			c.DataPropertyName = sloupec;
			c.Name = sloupec;
			c.HeaderText = nadpis;
			c.Width = sirka;
			grid.Columns.Add(c);
		}

		public override void SetKey(string key)
		{
			if (grid == null || key == null)
			{
				return;
			}
			foreach (DataGridViewRow row in grid.Rows)
			{
				DataRowView drv = row.DataBoundItem as DataRowView;
				// Keys are compared as text ignoring case, and only the first matching row is
				// selected.
				if (drv != null && string.Equals(Convert.ToString(drv[ObjektCiselnik.KeyField]), key, StringComparison.OrdinalIgnoreCase))
				{
					row.Selected = true;
					grid.CurrentCell = row.Cells[0];
					break;
				}
			}
		}

		private void vyberAktualni()
		{
			if (grid.CurrentRow == null)
			{
				return;
			}
			DataRowView drv = grid.CurrentRow.DataBoundItem as DataRowView;
			if (drv != null)
			{
				Vyber(Convert.ToString(drv[ObjektCiselnik.KeyField]));
			}
		}
	}
}
