// Stand-in for Microsoft.Office.Interop.Excel.Range, Font and Interior (cells of the Excel stand-in).
// Formulas are kept as text and not calculated.
using System;
using System.Globalization;

namespace Microsoft.Office.Interop.Excel
{
    public interface Range
    {
        /// <summary>Cell by [row, column] counted from the top left of the range (from 1).</summary>
        object this[object rowIndex, object columnIndex] { get; }
        /// <summary>Sub-range by address, e.g. Range["B3", missing].</summary>
        RangeByAddress Range { get; }
        /// <summary>Value of a cell; of an area a 1-based object[,] (null when the area is empty).</summary>
        object Value2 { get; set; }
        object Formula { get; set; }
        object NumberFormat { get; set; }
        Font Font { get; }
        Interior Interior { get; }
        void Calculate();
    }

    public class RangeByAddress
    {
        private readonly CellRange owner;

        internal RangeByAddress(CellRange owner)
        {
            this.owner = owner;
        }

        public Range this[object cell1, object cell2]
        {
            get
            {
                int r, c;
                CellRange.ParseAddress(cell1.ToString(), out r, out c);
                int r2 = r, c2 = c;
                if (cell2 is string) CellRange.ParseAddress((string)cell2, out r2, out c2);
                return new CellRange(owner.Sheet, owner.Row + r - 1, owner.Column + c - 1, Math.Abs(r2 - r) + 1, Math.Abs(c2 - c) + 1);
            }
        }
    }

    public class Font
    {
        private readonly CellData data;

        internal Font(CellData data)
        {
            this.data = data;
        }

        public object Name { get { return data.FontName; } set { data.FontName = value; } }
        public object Bold { get { return data.Bold; } set { data.Bold = value; } }
        public object Italic { get { return data.Italic; } set { data.Italic = value; } }
        public object Size { get { return data.Size; } set { data.Size = Convert.ToDouble(value); } }
        public object ColorIndex { get { return data.FontColorIndex; } set { data.FontColorIndex = value; } }
    }

    public class Interior
    {
        private readonly CellData data;

        internal Interior(CellData data)
        {
            this.data = data;
        }

        public object ColorIndex { get { return data.InteriorColorIndex; } set { data.InteriorColorIndex = value; } }
    }

    /// <summary>A rectangular area of a worksheet; formatting members work on its top left cell.</summary>
    internal class CellRange : Range
    {
        internal readonly Worksheet Sheet;
        internal readonly int Row, Column, Rows, Columns;

        internal CellRange(Worksheet sheet, int row, int column, int rows, int columns)
        {
            Sheet = sheet;
            Row = row;
            Column = column;
            Rows = rows;
            Columns = columns;
        }

        private CellData data
        {
            get { return Sheet.GetData(Row, Column, true); }
        }

        public object this[object rowIndex, object columnIndex]
        {
            get { return new CellRange(Sheet, Row + Convert.ToInt32(rowIndex) - 1, Column + Convert.ToInt32(columnIndex) - 1, 1, 1); }
        }

        public RangeByAddress Range
        {
            get { return new RangeByAddress(this); }
        }

        public object Value2
        {
            get
            {
                if (Rows == 1 && Columns == 1) return Sheet.GetData(Row, Column, false).Value2;
                if (Rows <= 0 || Columns <= 0) return null;
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new int[] { Rows, Columns }, new int[] { 1, 1 });
                for (int r = 1; r <= Rows; r++)
                    for (int c = 1; c <= Columns; c++)
                        values[r, c] = Sheet.GetData(Row + r - 1, Column + c - 1, false).Value2;
                return values;
            }
            set
            {
                // Setting Value2 on a multi-cell range writes only its top left cell in this stub,
                // whereas Excel fills every cell of the range.
                CellData d = data;
                d.Value2 = value;
                d.Formula = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public object Formula
        {
            get { return Sheet.GetData(Row, Column, false).Formula; }
            set
            {
                string text = value == null ? "" : value.ToString();
                CellData d = data;
                d.Formula = text;
                // Setting a formula that starts with "=" leaves Value2 as it was in this stub,
                // whereas Excel calculates the formula and Value2 then returns the result.
                if (!text.StartsWith("="))
                {
                    double number;
                    d.Value2 = double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out number) ? (object)number : (text.Length == 0 ? null : text);
                }
            }
        }

        public object NumberFormat
        {
            get { return Sheet.GetData(Row, Column, false).NumberFormat; }
            set { data.NumberFormat = value; }
        }

        public Font Font
        {
            get { return new Font(data); }
        }

        public Interior Interior
        {
            get { return new Interior(data); }
        }

        /// <summary>
        /// Calculate does nothing in this stub, whereas Excel recalculates the formulas of the
        /// range.
        /// </summary>
        public void Calculate()
        {
        }

        /// <summary>"AB12" -> row 12, column 28.</summary>
        internal static void ParseAddress(string address, out int row, out int column)
        {
            column = 0;
            int i = 0;
            address = address.Replace("$", "").ToUpperInvariant();
            while (i < address.Length && char.IsLetter(address[i]))
            {
                column = column * 26 + (address[i] - 'A' + 1);
                i++;
            }
            row = int.Parse(address.Substring(i), CultureInfo.InvariantCulture);
        }
    }
}
