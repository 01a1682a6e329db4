/*
 * Supplies the grid cell types used inside AvGridView, a row comparer for sorting and a small
 * struct holding a row, a column and a flag. Each cell type exposes a ReadOnlyColumn list, either
 * its own or inherited. The virtual cells cast DataGridView to AvGridView, so they work only in
 * that grid. They ask it, by the column's DataPropertyName, for the editor type through
 * GetAvTypeForCell and for display text through its KeyDisplay table. AvValueBasedGridViewComparer
 * orders rows by a column's formatted values, as numbers or dates when those parse.
 */
namespace CYVETO.WinControls.Custom
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections;

    public class AvDataGridViewCell : System.Windows.Forms.DataGridViewTextBoxCell, ISupportAvReadOnlyCell
    {
        /// <summary>
        /// This column-name list is kept for callers; the class only stores it and drops the
        /// reference on dispose.
        /// </summary>
        private List<string> rocolumn;

        public List<string> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }

        protected override void Dispose(bool disposing)
        {
            rocolumn = null;
            base.Dispose(disposing);
        }
    }

    public class AvDataGridViewCheckCell : System.Windows.Forms.DataGridViewCheckBoxCell, ISupportAvReadOnlyCell
    {
        private List<string> rocolumn;

        public List<string> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// The grid edit is committed as soon as the mouse is released, so a tick reaches the bound
        /// value at once instead of waiting for the cell to lose focus.
        /// </summary>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.DataGridView.EndEdit();
        }

        /// <summary>
        /// Any pending edit is committed before the base leave handling, so a tick is not lost when
        /// focus moves elsewhere.
        /// </summary>
        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            this.DataGridView.EndEdit();
            base.OnLeave(rowIndex, throughMouseClick);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            // A check box has no editing control. Mono's grid keeps the text editor of a cell edited
            // before and commits its text as the check box's edited value (the tick was lost), so the
            // check box's own state is parsed.
            if (this.IsInEditMode && this.DataGridView.EditingControl != null)
            {
                formattedValue = this.EditingCellFormattedValue;
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        protected override void Dispose(bool disposing)
        {
            rocolumn = null;
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Lookup cell whose displayed text comes from KeyDisplay and whose editor, when it implements
    /// ISupportDDAvGridView, receives the stored key.
    /// </summary>
    public class AvDDVirtualCell : AvDataGridViewCell, ISupportAvReadOnlyCell
    {
        /// <summary>
        /// The editor type comes from the grid for this column's DataPropertyName. When the grid
        /// returns null, the base text-box editor is used.
        /// </summary>
        public override Type EditType
        {
            get
            {
                string column = this.OwningColumn.DataPropertyName;
                Type t = ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                if (t != null)
                {
                    return ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                }
                return base.EditType;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Base initialisation runs first so that the grid's EditingControl is in place before
            // its type is checked.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            Type t = ((AvGridView)this.DataGridView).EditingControl.GetType();
            if (((AvGridView)this.DataGridView).ImplementsISupportDDAvGridView(t))
            {
                ISupportDDAvGridView editingControl = (ISupportDDAvGridView)this.DataGridView.EditingControl;
                // The raw cell value, not the formatted text, is passed as DDKey.
                editingControl.DDKey = Value;
            }
        }

        /// <summary>
        /// Keys are matched trimmed and upper-cased, so a stored " ab " looks up "AB". A key
        /// missing from KeyDisplay, or a null table, leaves the value shown as it is.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && ((AvGridView)this.DataGridView).KeyDisplay != null)
            {
                if (((AvGridView)this.DataGridView).KeyDisplay.ContainsKey(value.ToString().Trim().ToUpper()))
                {
                    value = ((AvGridView)this.DataGridView).KeyDisplay[value.ToString().Trim().ToUpper()].ToString();
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// This field and property hide the ones inherited from AvDataGridViewCell, so code holding
        /// the cell as an AvDataGridViewCell reads a different list.
        /// </summary>
        private List<string> rocolumn;

        public List<string> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }

    }

    /// <summary>
    /// Lookup cell whose editor is an AvCiselnik. Unlike AvDDVirtualCell, it matches keys
    /// lower-cased and flags keys it cannot find.
    /// </summary>
    public class AvVirtualCell : AvDataGridViewCell
    {
        public override Type EditType
        {
            get
            {
                string column = this.OwningColumn.DataPropertyName;
                Type t = ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                if (t != null)
                {
                    return ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                }
                return base.EditType;
            }
        }

        /// <summary>
        /// Returns at once, so the base handling on entering the cell is skipped.
        /// </summary>
        protected override void OnEnter(int rowIndex, bool throughMouseClick)
        {
            return;
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            return base.SetValue(rowIndex, value);
        }

        /// <summary>
        /// Null formatted text is stored as DBNull.Value rather than parsed.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
        {
            if (formattedValue != null)
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
            return DBNull.Value;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null &&((AvGridView)this.DataGridView).KeyDisplay != null)
            {
                // Keys are matched lower-cased and not trimmed, so "AB" looks up "ab". Any
                // non-empty value absent from the table shows the not-found text, while an empty
                // one stays empty.
                if (((AvGridView)this.DataGridView).KeyDisplay.ContainsKey(value.ToString().ToLower()))
                {                  
                    value = ((AvGridView)this.DataGridView).KeyDisplay[value.ToString().ToLower()].ToString();
                }
                else if (value.ToString() != "")
                {
                    value = "Hodnota nebyla v číselníku nalezena.";
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // The editing control is cast to AvCiselnik, so this cell needs that editor type. The
            // editor is prepared and given the stored value as Key before the base initialisation;
            // this step is skipped when the row or column index is -1.
            if (this.DataGridView != null && ((rowIndex != -1) && (ColumnIndex != -1)))
            {
                ((AvCiselnik)this.DataGridView.EditingControl).PrepareEditingControlForEdit(false);
                ((AvCiselnik)this.DataGridView.EditingControl).Key = Convert.ToString(GetValue(rowIndex));
            }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }
    }

    /// <summary>
    /// Plain text cell that only adds the ReadOnlyColumn list.
    /// </summary>
    public class AvVirtualComboBoxCell : DataGridViewTextBoxCell, ISupportAvReadOnlyCell
    {
        private List<string> rocolumn;

        public List<string> ReadOnlyColumn
        {
            get { return rocolumn; }
            set { rocolumn = value; }
        }

    }

    /// <summary>
    /// Text cell that formats dates and decimals for display and sets up money and date editors
    /// when the grid supplies them.
    /// </summary>
    public class AvVirtualTextBoxCell : AvDataGridViewCell
    {
        public override Type EditType
        {
            get
            {
                string column = this.OwningColumn.DataPropertyName;
                Type t = ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                if (t != null)
                {
                    return ((AvGridView)this.DataGridView).GetAvTypeForCell(column);
                }
                return base.EditType;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null)
            {
                switch (value.GetType().ToString()) { 
                    case "System.DateTime":
                         // Dates show as short date text in the current culture, dropping the
                         // time.
                         value = ((DateTime)value).ToShortDateString();
                        break;
                    case "System.Decimal":
                        if (DataGridView != null || OwningColumn!=null)
                        {
                            int decimalPlaces = 0;
                            // A per-column FormatOptions entry overrides the grid-wide
                            // DecimalPlaces.
                            if (((AvGridView)DataGridView).FormatOptions.IsOptionForColumnDefined(OwningColumn.DataPropertyName))
                            {
                                decimalPlaces = ((AvGridView)DataGridView).FormatOptions.Get(OwningColumn.DataPropertyName).DecimalPlaces;
                            }
                            else
                            {
                                decimalPlaces = ((AvGridView)DataGridView).DecimalPlaces;
                            }

                            Type colType = ((AvGridView)DataGridView).GetAvTypeForCell(DataGridView.Columns[ColumnIndex].DataPropertyName);
                            // Decimals are formatted only when the column's editor type is null or
                            // does not implement ISupportDDAvGridView. Example: 2 places gives
                            // "N2", so 1234.5 shows as "1,234.50" under an English culture.
                            if (colType == null || ((AvGridView)DataGridView).ImplementsISupportDDAvGridView(colType) == false)
                            {
                                string format = "N" + decimalPlaces;
                                value = ((decimal)value).ToString(format);
                            }

                        }
                        break;
                }
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // For the money editor, the mask is built from the column's or the grid's decimal
            // places followed by DefaultDecimalValues, so 2 places gives "%#15,2" plus that
            // suffix. The initial text is then set and the method returns, skipping the generic
            // assignment below.
            if (DataGridView.EditingControl != null && DataGridView.EditingControl.GetType() == typeof(CYVETO.WinControls.Basic.AvTextBoxMoney))
            {
                string columnName = OwningColumn.DataPropertyName;
                if (((AvGridView)DataGridView).FormatOptions.IsOptionForColumnDefined(columnName))
                {
                    AvGridView.AvGridViewFormatOption option = ((AvGridView)DataGridView).FormatOptions.Get(columnName);
                    string decimalPlaces = option.DecimalPlaces.ToString();
                    ((CYVETO.WinControls.Basic.AvTextBoxMoney)DataGridView.EditingControl).Mask = string.Format("%#15,{0}{1}", decimalPlaces, ((AvGridView)DataGridView).DefaultDecimalValues);
                }
                else
                {
                    ((CYVETO.WinControls.Basic.AvTextBoxMoney)DataGridView.EditingControl).Mask = string.Format("%#15,{0}{1}", ((AvGridView)DataGridView).DecimalPlaces.ToString(), ((AvGridView)DataGridView).DefaultDecimalValues);
                }
                ((IDataGridViewEditingControl)DataGridView.EditingControl).EditingControlFormattedValue = initialFormattedValue;
                return;
            }
            // The date editor shows the cell's existing date; an empty cell starts at the current
            // date and is marked changed.
            if (DataGridView.EditingControl != null && DataGridView.EditingControl.GetType() == typeof(CYVETO.WinControls.Basic.AvTextBoxDatum))
            {
                // The stored value is read, not the formatted text, because the formatted text is
                // the short date string that GetFormattedValue produced.
                object currentValue = GetValue(rowIndex);
                if (currentValue is DateTime)
                {
                    ((CYVETO.WinControls.Basic.AvTextBoxDatum)DataGridView.EditingControl).Datum = (DateTime)currentValue;
                    return;
                }
                ((CYVETO.WinControls.Basic.AvTextBoxDatum)DataGridView.EditingControl).Datum = DateTime.Now;
                ((CYVETO.WinControls.Basic.AvTextBoxDatum)DataGridView.EditingControl).EditingControlValueChanged = true;
                return;
            }

            ((IDataGridViewEditingControl)DataGridView.EditingControl).EditingControlFormattedValue = initialFormattedValue;
        }

        protected override object GetValue(int rowIndex)
        {
            return base.GetValue(rowIndex);
        }
    }

    /// <summary>
    /// Sorts DataGridView rows by the formatted values of one column index.
    /// </summary>
    public class AvValueBasedGridViewComparer : System.Collections.IComparer, IComparer<DataGridViewRow>
    {
        /// <summary>
        /// This is +1 for ascending and -1 for descending; the comparison result is multiplied by
        /// it.
        /// </summary>
        int sortMod = -1;
        int columnIndex = -1;

        public AvValueBasedGridViewComparer(System.ComponentModel.ListSortDirection sortDirection, int columnIndex)
        {
            if (sortDirection == System.ComponentModel.ListSortDirection.Descending)
            {
                sortMod = -1;
            }
            else
            {
                sortMod = 1;
            }
            this.columnIndex = columnIndex;

        }

        public int Compare(DataGridViewRow x, DataGridViewRow y)
        {
            // Formatted values are compared, so the sort follows displayed text such as KeyDisplay
            // names or N-formatted numbers.
            object objx = x.Cells[columnIndex].FormattedValue;
            object objy = y.Cells[columnIndex].FormattedValue;

            decimal decimalx = -1;
            decimal decimaly = -1;

            DateTime datex = DateTime.MinValue;
            DateTime datey = DateTime.MinValue;

            // Only x's formatted value type is checked. When it is a string, empty values on both
            // sides become "_", so empty cells compare as a fixed text.
            if (x.Cells[columnIndex].FormattedValue.GetType().Equals(typeof(string)))
            {
                if (objx.ToString() == string.Empty) { objx = "_"; }
                if (objy.ToString() == string.Empty) { objy = "_"; }
            }
            if (x.Cells[columnIndex].FormattedValue.GetType().Equals(typeof(decimal)))
            {
                if (objx.ToString() == string.Empty) { objx = 0; }
                if (objy.ToString() == string.Empty) { objy = 0; }
            }
            if (x.Cells[columnIndex].FormattedValue.GetType().Equals(typeof(int)))
            {
                if (objx.ToString() == string.Empty) { objx = 0; }
                if (objy.ToString() == string.Empty) { objy = 0; }
            }
            if (x.Cells[columnIndex].FormattedValue.GetType().Equals(typeof(DateTime)))
            {
                if (objx.ToString() == string.Empty) { objx = DateTime.MinValue; }
                if (objy.ToString() == string.Empty) { objy = DateTime.MinValue; }
            }

            // Values are compared as decimals only when both parse as decimals; otherwise both
            // stay text.
            bool parsedx = decimal.TryParse(objx.ToString(), out decimalx);
            bool parsedy = decimal.TryParse(objy.ToString(), out decimaly);

            // The date parse runs after the decimal one and wins, so any value that parses as a
            // date is compared as a DateTime, each side on its own.
            DateTime.TryParse(objx.ToString(), out datex);
            DateTime.TryParse(objy.ToString(), out datey);

            // Example: "10" and "9", when neither reads as a date, both parse, so they compare as
            // 10 and 9. Ascending order then puts "9" first, where text order would not.
            if (parsedx && parsedy) { objx = decimalx; }
            if (datex != DateTime.MinValue) { objx = datex; }

            if (parsedx && parsedy) { objy = decimaly; }
            if (datey != DateTime.MinValue) { objy = datey; }

            // Comparer.DefaultInvariant compares with culture-invariant rules, and multiplying by
            // sortMod reverses the result for descending order.
            int result = System.Collections.Comparer.DefaultInvariant.Compare(objx, objy);

            return result * sortMod;

        }

        /// <summary>
        /// Non-row arguments become null through the as cast before the typed overload runs.
        /// </summary>
        public int Compare(object x, object y)
        {
            return Compare(x as DataGridViewRow, y as DataGridViewRow);
        }
    }

    /// <summary>
    /// Plain value holder for a column index, a row index and a flag; a default instance holds 0, 0
    /// and false.
    /// </summary>
    public struct CellReadOnlyHelper
    {
        private int column;
        private int row;
        private bool value;

        public int ColumnIndex
        {
            get { return column; }
            set { column = value; }
        }

        public int RowIndex
        {
            get { return row; }
            set { row = value; }
        }

        public bool Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
