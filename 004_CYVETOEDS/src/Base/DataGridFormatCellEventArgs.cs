/*
 * Carries one grid cell's position and its drawing objects to a formatting handler. Row and column
 * have only getters, so they stay as given to the constructor, while the font and both brushes can
 * be replaced by the handler before the cell is drawn.
 */
using System;
using System.Drawing;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Parametry formátování jedné buňky gridu; obsluha může změnit štětce a písmo.
	/// </summary>
	public class DataGridFormatCellEventArgs : EventArgs
	{
		private int row;
		private int column;
		private Font textFont;
		private Brush backBrush;
		private Brush foreBrush;

		/// <summary>
		/// Values are stored as given; nothing here checks them for null or range.
		/// </summary>
		public DataGridFormatCellEventArgs(int row, int column, Font textFont, Brush backBrush, Brush foreBrush)
		{
			this.row = row;
			this.column = column;
			this.textFont = textFont;
			this.backBrush = backBrush;
			this.foreBrush = foreBrush;
		}

		public int Row
		{
			get { return row; }
		}

		public int Column
		{
			get { return column; }
		}

		public Font TextFont
		{
			get { return textFont; }
			set { textFont = value; }
		}

		public Brush BackBrush
		{
			get { return backBrush; }
			set { backBrush = value; }
		}

		public Brush ForeBrush
		{
			get { return foreBrush; }
			set { foreBrush = value; }
		}
	}
}
