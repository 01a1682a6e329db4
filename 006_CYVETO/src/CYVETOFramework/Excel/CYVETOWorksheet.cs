using System;

namespace CYVETO.CYVETOFramework.Excel
{
    /// <summary>
    /// represents an excel worksheet
    /// </summary>
    [Serializable]
    public class CYVETOWorksheet
    {
        /// <summary>
        /// The cell collection is created in the constructor and is never null unless replaced
        /// through the setter.
        /// </summary>
        private CYVETOCellCollection cells;

        /// <summary>
        /// a collection of all cells
        /// </summary>
        public CYVETOCellCollection CellCollection
        {
            get { return cells; }
            set { cells = value; }
        }

        /// <summary>
        /// worksheet name
        /// </summary>
        public string Name { get; set; }

        public CYVETOWorksheet(string name)
        {
            this.Name = name;
            this.cells = new CYVETOCellCollection();
        }
    }
}
