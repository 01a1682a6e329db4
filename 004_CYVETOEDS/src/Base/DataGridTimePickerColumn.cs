/*
 * Date column for a Windows Forms DataGrid that paints each cell as dd.MM.yyyy text and edits it
 * with one CustomDateTimePicker hosted on the grid. Edit loads the row value into the picker and
 * shows it over the cell. A user change then sets the editace flag and tells the grid that editing
 * started. Commit writes the date back only when that flag is set: the date part, or DBNull when
 * the picker's check box is cleared. Abort and a failed commit hide the picker and repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Sloupec DataGridu pro datum; buňka se edituje v CustomDateTimePicker.
	/// Nezaškrtnutý picker ukládá prázdnou hodnotu (DBNull).
	/// </summary>
	public class DataGridTimePickerColumn : DataGridColumnStyle
	{
		private CustomDateTimePicker picker = new CustomDateTimePicker();
		/// <summary>
		/// Set only by ValueChanged after Edit has loaded the cell, so a Commit without a user
		/// change writes nothing.
		/// </summary>
		private bool editace;

		public DataGridTimePickerColumn() : base()
		{
			picker.Visible = false;
			picker.ShowCheckBox = true;
			picker.ValueChanged += new EventHandler(picker_ValueChanged);
		}

		private void picker_ValueChanged(object sender, EventArgs e)
		{
			editace = true;
			base.ColumnStartedEditing(picker);
		}

		protected override void Abort(int rowNum)
		{
			editace = false;
			picker.Visible = false;
			Invalidate();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			picker.Visible = false;
			if (!editace)
			{
				return true;
			}
			editace = false;
			try
			{
				// A value with a time of day is stored at midnight of that day.
				SetColumnValueAtRow(dataSource, rowNum, picker.Checked ? (object)picker.Value.Date : DBNull.Value);
			}
			catch (Exception)
			{
				// Any exception from writing the value goes down the abort path, and false reports
				// the failed commit.
				Abort(rowNum);
				return false;
			}
			Invalidate();
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			object hodnota = GetColumnValueAtRow(source, rowNum);
			// Setting the value raises ValueChanged, so the edit flag is cleared afterwards.
			if (hodnota is DateTime)
			{
				picker.Value = (DateTime)hodnota;
				picker.Checked = true;
			}
			else
			{
				picker.Checked = false;
			}
			editace = false;
			picker.Enabled = !readOnly;
			if (cellIsVisible)
			{
				// Inset by 2 pixels on each side, so a 100x20 cell gives a 96x16 picker.
				picker.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
				picker.Visible = true;
				picker.Focus();
			}
			else
			{
				picker.Visible = false;
			}
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Moves the picker off any previous grid, so only the grid now using the column hosts
			// it; a null grid just removes it.
			if (picker.Parent != null)
			{
				picker.Parent.Controls.Remove(picker);
			}
			if (value != null)
			{
				value.Controls.Add(picker);
			}
		}

		protected override int GetMinimumHeight()
		{
			// Four extra pixels match the 2-pixel inset used in Edit.
			return picker.PreferredHeight + 4;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return picker.PreferredHeight + 4;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			return new Size(100, picker.PreferredHeight + 4);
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
			object hodnota = GetColumnValueAtRow(source, rowNum);
			// Any value that is not a DateTime, DBNull included, paints as NullText.
			string text = hodnota is DateTime ? ((DateTime)hodnota).ToString("dd.MM.yyyy") : NullText;
			Font font = (DataGridTableStyle != null && DataGridTableStyle.DataGrid != null) ? DataGridTableStyle.DataGrid.Font : Control.DefaultFont;
			g.FillRectangle(backBrush, bounds);
			g.DrawString(text, font, foreBrush, bounds.X + 2, bounds.Y + 2);
		}
	}
}
