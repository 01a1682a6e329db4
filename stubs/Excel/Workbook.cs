// Stand-in for Microsoft.Office.Interop.Excel.Workbook (one workbook of the Excel stand-in).
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        private readonly Sheets sheets = new Sheets();

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        public Sheets Sheets
        {
            get { return sheets; }
        }

        /// <summary>Writes the workbook as XML Spreadsheet 2003 whatever format is asked for.</summary>
        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution,
            object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            XmlSpreadsheet.Write(this, filename.ToString());
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }
}
