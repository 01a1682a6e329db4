/*
 * DataGrid column whose cells hold a value from a lookup DataTable. Each cell paints the display
 * column of its matching lookup row and is edited through a drop-down list ComboBox. najdiRadek
 * maps a cell value to a row index for both Edit and Paint. Commit maps the selected index back to
 * that row's value, converts it to the bound property's type and writes it, but only after the
 * user has committed a selection. The item list is filled once, in the constructor, so rows added
 * to the table later get no item.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.Types
{
	/// <summary>
	/// Sloupec DataGridu s výběrem hodnoty z tabulky (zobrazovaný sloupec / hodnotový sloupec).
	/// Položka i ComboBoxu odpovídá řádku i zdrojové tabulky.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridColumnStyle
	{
		private ComboBox comboBox = new ComboBox();
		private DataTable zdroj;
		private string displayMember;
		private string valueMember;
		private bool editace;

		/// <param name="colName">MappingName sloupce; null = nastaví se později</param>
		public DataGridComboBoxColumn(string colName, DataTable dataSource, string displayMember, string valueMember, DataGrid dataGrid) : base()
		{
			if (colName != null)
			{
				this.MappingName = colName;
			}
			this.zdroj = dataSource;
			this.displayMember = displayMember;
			this.valueMember = valueMember;
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Visible = false;
			// Items are added in row order, which lets SelectedIndex index zdroj.Rows directly;
			// dataSource must not be null here.
			foreach (DataRow dr in zdroj.Rows)
			{
				comboBox.Items.Add(dr[displayMember].ToString());
			}
			comboBox.SelectionChangeCommitted += new EventHandler(comboBox_SelectionChangeCommitted);
			// With no grid given, the combo box gets a parent only when SetDataGridInColumn runs.
			if (dataGrid != null)
			{
				dataGrid.Controls.Add(comboBox);
			}
		}

		private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			editace = true;
			base.ColumnStartedEditing(comboBox);
		}

		/// <summary>
		/// Index řádku zdroje s danou hodnotou; prázdná hodnota odpovídá řádku s prázdnou hodnotou.
		/// Porovnává se hodnota, jinak její text (např. DBBool.True a true).
		/// </summary>
		private int najdiRadek(object hodnota)
		{
			// Empty means null or DBNull. An empty value matches only the first empty row, and a
			// non-empty value never matches an empty row.
			bool prazdna = hodnota == null || hodnota == DBNull.Value;
			for (int i = 0; i < zdroj.Rows.Count; i++)
			{
				object h = zdroj.Rows[i][valueMember];
				bool hPrazdna = h == null || h == DBNull.Value;
				if (prazdna || hPrazdna)
				{
					if (prazdna && hPrazdna)
					{
						return i;
					}
					continue;
				}
				// Falls back to a case-insensitive text comparison, so a cell holding true finds a
				// row whose value prints as True.
				if (h.Equals(hodnota) || string.Compare(h.ToString(), hodnota.ToString(), true) == 0)
				{
					return i;
				}
			}
			// With -1, Edit leaves the combo box without a selection and Paint shows NullText.
			return -1;
		}

		private object prevedNaTypSloupce(object hodnota)
		{
			if (hodnota == null || hodnota == DBNull.Value)
			{
				return DBNull.Value;
			}
			// Without a property descriptor, or when the value already has the right type, it
			// passes through unchanged. Otherwise its text is converted: a lookup value "5" bound
			// to an int column becomes 5. A conversion failure throws, and Commit catches it.
			Type cil = this.PropertyDescriptor != null ? this.PropertyDescriptor.PropertyType : null;
			if (cil == null || cil.IsInstanceOfType(hodnota))
			{
				return hodnota;
			}
			return Convert.ChangeType(hodnota.ToString(), cil);
		}

		protected override void Abort(int rowNum)
		{
			editace = false;
			comboBox.Visible = false;
			Invalidate();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			comboBox.Visible = false;
			if (!editace)
			{
				return true;
			}
			editace = false;
			try
			{
				// No selection becomes null, which prevedNaTypSloupce turns into DBNull.
				object hodnota = comboBox.SelectedIndex < 0 ? null : zdroj.Rows[comboBox.SelectedIndex][valueMember];
				SetColumnValueAtRow(dataSource, rowNum, prevedNaTypSloupce(hodnota));
			}
			catch (Exception)
			{
				// A failed write or conversion hides the combo box and reports false.
				Abort(rowNum);
				return false;
			}
			Invalidate();
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			comboBox.SelectedIndex = najdiRadek(GetColumnValueAtRow(source, rowNum));
			editace = false;
			comboBox.Enabled = !readOnly;
			if (cellIsVisible)
			{
				comboBox.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				comboBox.Visible = true;
				comboBox.Focus();
			}
			else
			{
				comboBox.Visible = false;
			}
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Skips re-adding when the combo box is already on this grid; a null grid leaves it
			// where it is.
			if (value != null && comboBox.Parent != value)
			{
				if (comboBox.Parent != null)
				{
					comboBox.Parent.Controls.Remove(comboBox);
				}
				value.Controls.Add(comboBox);
			}
		}

		protected override int GetMinimumHeight()
		{
			// Rows are kept 2 pixels taller than the combo box.
			return comboBox.PreferredHeight + 2;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return comboBox.PreferredHeight + 2;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(60, comboBox.PreferredHeight + 2);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			Paint(g, bounds, source, rowNum, Brushes.White, Brushes.Black, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			int i = najdiRadek(GetColumnValueAtRow(source, rowNum));
			// Looks up the same row as Edit, so the painted text and the selected item agree.
			string text = i < 0 ? NullText : zdroj.Rows[i][displayMember].ToString();
			Font font = (DataGridTableStyle != null && DataGridTableStyle.DataGrid != null) ? DataGridTableStyle.DataGrid.Font : Control.DefaultFont;
			g.FillRectangle(backBrush, bounds);
			g.DrawString(text, font, foreBrush, bounds.X + 2, bounds.Y + 2);
		}
	}
}
