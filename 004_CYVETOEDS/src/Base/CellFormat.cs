/*
 * Draws read-only cells in a Windows Forms DataGrid column. Values are turned into text by type: a
 * blank for null, a zero decimal or a null DBBool, the yes/no labels for booleans, and otherwise
 * the column's own culture copy. The two-argument constructor sets up the StringFormat, alignment
 * and column index, and the Paint overloads then use them. Each paint raises SetCellFormat, so
 * handlers can change the brushes and font of one cell before it is filled and drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Threading;

using CYVETO.CYVETOFramework;

using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Editing is turned off: Abort and Edit do nothing, and Commit reports success without writing
    /// anything back.
    /// </summary>
    public class CellFormat : DataGridColumnStyle
    {
        const string BoolYes = "Ano";
        const string BoolNo = "Ne";
        const string BoolNull = "";
		private Type dataType;

		/// <summary>
		/// One-element array, all zero, shared by every instance and given to each culture copy as
		/// its number group sizes.
		/// </summary>
		static int [] numberGroupSizes = new int[1];
		StringFormat sf;
		CultureInfo formatProvider;
		bool boolAsCheckBox;
		int checkBoxWidth;
		int checkBoxHeight;
		int minimumHeight;
		/// <summary>
		/// Column index passed to SetCellFormat handlers so they can tell which cell is being
		/// drawn.
		/// </summary>
		int _col;
		public CellFormat()
		{
			sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap;
			// A culture built from the LCID is a writable copy, so the number and date settings
			// below change only this column's formatting and not the thread culture.
			formatProvider = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);
            NumberFormatInfo numberFormat = formatProvider.NumberFormat;
            numberFormat.NumberDecimalDigits = 3;
            numberFormat.NumberGroupSizes = CellFormat.numberGroupSizes;
            formatProvider.DateTimeFormat.LongDatePattern = "dd.MM.yyyy";
            formatProvider.DateTimeFormat.LongTimePattern="";
            boolAsCheckBox = false;
			checkBoxWidth = 14;
			checkBoxHeight = 14;
			minimumHeight = 20;
		}
        /// <summary>
        /// Right-aligns Decimal and Int32 values and centres DateTime and Boolean values. Any other
        /// type keeps the Near alignment set by the parameterless constructor.
        /// </summary>
        public CellFormat(int col, Type dataType)
			: this()
		{
			this.dataType = dataType;
			_col = col;
			switch (dataType.ToString())
			{
				case "System.DateTime":
                sf.Alignment = StringAlignment.Center;
				break;
				case "System.String":
				sf.Alignment = StringAlignment.Near;
				break;
				case "System.Decimal":
				case "System.Int32":
                sf.Alignment = StringAlignment.Far;
				break;
				case "System.Boolean" :
                sf.Alignment = StringAlignment.Center;
				break;
			}
		}
		public CultureInfo FormatProvider
		{
			get
			{
				return formatProvider;
			}
			set
			{
				formatProvider = value;
			}
		}
		public bool BoolAsCheckBox
		{
			get
			{
				return boolAsCheckBox;
			}
			set
			{
				boolAsCheckBox = value;
			}
		}
		public int CheckBoxHeight
		{
			get
			{
				return checkBoxHeight;
			}
			set
			{
				checkBoxHeight = value;
			}
		}
		public int CheckBoxWidth
		{
			get
			{
				return checkBoxWidth;
			}
			set
			{
				checkBoxWidth = value;
			}
		}
		public int MinimumHeight
		{
			get
			{
				return minimumHeight;
			}
			set
			{
				minimumHeight = value;
			}
		}
		/// <summary>
		/// dataType must be set, and only the two-argument constructor sets it. For example, 0m
		/// gives an empty string, while 2.5m goes to the IFormattable branch and is formatted with
		/// a null format string and formatProvider.
		/// </summary>
		public string GetDataAsString(object o)
		{
			if (o == null)
               return CellFormat.BoolNull;

			switch (dataType.ToString())
			{
                
                case "System.Decimal":
                    // A new Decimal is zero, and Equals is true only for a boxed decimal equal to
                    // zero, so zero amounts show as blank cells.
                    if (new System.Decimal().Equals(o))
                        return "";
                    break;
				case "System.Boolean":
                case "CYVETO.CYVETOFramework.DBBool":
                    {
                        DBBool db = DBBool.Null;

                        // A null DBBool is shown as blank before any conversion is tried. Any
                        // other value goes through Convert.ToBoolean to pick the yes or no label.
                        if (db.Equals(o))
                            return "";
                    }
                    if (System.Convert.ToBoolean(o))
                        return CellFormat.BoolYes;
                    return CellFormat.BoolNo;
			}
			IFormattable formattable = o as IFormattable;
			if (formattable != null)
            {
                return formattable.ToString(null, formatProvider);
            }
            return o.ToString();
		}
		protected override void Abort(int rowNum)
		{
		}
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			return true;
		}
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}
		protected override int GetMinimumHeight()
		{
			return minimumHeight;
		}
		/// <summary>
		/// The row height is never less than minimumHeight. For example, a font height of 13 with
		/// the default minimum of 20 gives 20.
		/// </summary>
		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return Math.Max(FontHeight, minimumHeight);
		}
		protected override Size GetPreferredSize(Graphics g, object value)
		{
			// SizeF.Empty lets the text be measured without a layout limit, and Size.Ceiling
			// rounds the result up to whole pixels.
			return Size.Ceiling(g.MeasureString(GetDataAsString(value), this.DataGridTableStyle.DataGrid.Font, SizeF.Empty, sf));
		}
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
			{
				Paint(g, bounds, source, rowNum, false);
			}
        /// <summary>
        /// The shorter Paint overloads end here, using a red background and a blue foreground
        /// unless a handler replaces them.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
			{
                Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
			}
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // The event args carry the row, the column, the grid font and the proposed brushes.
            // Handlers can swap these, and the fill and draw below read them back from the args.
            DataGridFormatCellEventArgs e = new DataGridFormatCellEventArgs(rowNum, _col, this.DataGridTableStyle.DataGrid.Font, backBrush, foreBrush);
            if (this.SetCellFormat != null)
                this.SetCellFormat(this, e);
            g.FillRectangle(e.BackBrush, bounds);
            g.DrawString(GetDataAsString(GetColumnValueAtRow(source, rowNum)), e.TextFont, e.ForeBrush, bounds, sf);
        }

        public event FormatCellEventHandler SetCellFormat;
	}
}
