using System;
using System.Collections;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework.Excel
{
    /// <summary>
    /// Jeden řádek kolekce buněk; buňky jsou uloženy podle indexu sloupce (od 0) a mohou mít mezery.
    /// </summary>
    [Serializable]
    public class CYVETORow
    {
        private Dictionary<int, CYVETOCell> cells = new Dictionary<int, CYVETOCell>();

        public CYVETORow()
        {
        }

        /// <summary>
        /// Buňky řádku podle indexu sloupce
        /// </summary>
        public Dictionary<int, CYVETOCell> Cells
        {
            get { return this.cells; }
            set { this.cells = value; }
        }

        /// <summary>
        /// Počet sloupců = nejvyšší index sloupce + 1
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return CYVETOExcelTool.MaxDictionaryKey(Cells.GetEnumerator()) + 1;
            }
        }

        /// <summary>
        /// Vrací buňku ve sloupci, chybějící jako novou prázdnou buňku (do řádku ji nepřidá).
        /// </summary>
        public CYVETOCell GetCell(int column)
        {
            if (Cells.ContainsKey(column))
                return Cells[column];
            else
                return new CYVETOCell("");
        }

        /// <summary>
        /// Nastaví buňku ve sloupci
        /// </summary>
        public void SetCell(int column, CYVETOCell cell)
        {
            Cells[column] = cell;
        }

        /// <summary>
        /// Vrací enumerator buněk (položky DictionaryEntry: klíč = index sloupce, hodnota = CYVETOCell).
        /// </summary>
        public IDictionaryEnumerator GetEnumerator()
        {
            return ((IDictionary)Cells).GetEnumerator();
        }
    }
}
