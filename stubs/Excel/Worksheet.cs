// Stand-in for Microsoft.Office.Interop.Excel.Worksheet (one sheet of the Excel stand-in; cells kept in memory).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal readonly Dictionary<long, CellData> Data = new Dictionary<long, CellData>();

        public string Name { get; set; }

        /// <summary>All cells; index with [row, column] (from 1).</summary>
        public Range Cells
        {
            get { return new CellRange(this, 1, 1, 1048576, 16384); }
        }

        /// <summary>From A1 to the last used row and column; Value2 is null on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                int maxRow = 0, maxCol = 0;
                foreach (KeyValuePair<long, CellData> kv in Data)
                {
                    if (kv.Value.Value2 == null && string.IsNullOrEmpty(kv.Value.Formula)) continue;
                    maxRow = System.Math.Max(maxRow, (int)(kv.Key >> 20));
                    maxCol = System.Math.Max(maxCol, (int)(kv.Key & 0xFFFFF));
                }
                return new CellRange(this, 1, 1, maxRow, maxCol);
            }
        }

        internal CellData GetData(int row, int column, bool create)
        {
            long key = ((long)row << 20) | (long)column;
            CellData d;
            if (!Data.TryGetValue(key, out d))
            {
                d = new CellData();
                if (create) Data[key] = d;
            }
            return d;
        }
    }

    /// <summary>Contents and look of one cell.</summary>
    internal class CellData
    {
        public object Value2;
        public string Formula = "";
        public object NumberFormat = "General";
        public object FontName = "Calibri";
        public object Bold = false;
        public object Italic = false;
        public object Size = 11.0;
        public object FontColorIndex = 1;
        public object InteriorColorIndex = -4142;
    }
}
