// Stand-in for Microsoft.Office.Interop.Excel.Workbooks (the open workbooks of the Excel stand-in).
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> list = new List<Workbook>();

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>New workbook with one empty sheet.</summary>
        public Workbook Add(object template)
        {
            Workbook wb = new Workbook();
            wb.Worksheets.AddSheet(null);
            list.Add(wb);
            return wb;
        }

        /// <summary>Opens a file written by Workbook.SaveAs (XML Spreadsheet 2003); other arguments are ignored.</summary>
        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password,
            object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable,
            object notify, object converter, object addToMru, object local, object corruptLoad)
        {
            Workbook wb = XmlSpreadsheet.Read(filename);
            list.Add(wb);
            return wb;
        }

        internal void Clear()
        {
            list.Clear();
        }
    }
}
