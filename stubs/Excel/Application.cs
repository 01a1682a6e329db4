// Stand-in for Microsoft.Office.Interop.Excel.Application / ApplicationClass (Excel driven over COM).
// Excel cannot run here: this keeps workbooks in memory and saves/opens them as XML Spreadsheet 2003
// files (cell values and formulas; formats, fonts and colours are kept in memory only), so the callers can run.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>No window exists; the flag is only kept.</summary>
        public bool Visible { get; set; }

        /// <summary>No window exists; the flag is only kept.</summary>
        public bool DisplayAlerts { get; set; }

        public void Quit()
        {
            workbooks.Clear();
        }
    }

    public class ApplicationClass : Application
    {
    }
}
