/*
 * Runs a report definition and returns the report object, choosing where it is produced: on the
 * client when the definition asks for it, also on the client for Crystal Reports with supplied
 * data outside the web interface, and otherwise on the server through a proxy. After each run it
 * keeps the paper size and filter-on-report flag returned by the producer, and in the client paths
 * also the data source used, so callers read them from this instance after ReturnReportObject.
 */
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Servis;
using Session = CYVETO.CYVETOFramework.Session;
using System.Data;


namespace CYVETO.Sestavy
{
	/// <summary>
    /// Holds complete report
	/// </summary>
    public class ReturnReport
    {
        private DataSet reportDataSource;
        private bool isFilterOnReport;
        /// <summary>
        /// Stays A4 until a run replaces it, and is passed as input to the server proxy, so a
        /// second run on the same instance sends the size left by the first.
        /// </summary>
        private string paperSize = "A4";                //default value

        /// <summary>
        /// Constructor
        /// </summary>
        public ReturnReport()
        {
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~ReturnReport()
        {
        }

        /// <summary>
        /// Runs report.
        /// </summary>
        /// <param name="definiceSestavy">Report</param>
        /// <returns>formatted and serialized RDL file</returns>
        public object ReturnReportObject(CYVETO.Sestavy.DefiniceSestavy definiceSestavy)
        {
            return ReturnReportObject(definiceSestavy, null);
        }

        /// <summary>
        /// Runs report.
        /// </summary>
        /// <param name="definiceSestavy">Report</param>
        /// <param name="dataSource">source of data for datasets of report</param>
        /// <returns>formatted and serialized RDL file</returns>
        public object ReturnReportObject(CYVETO.Sestavy.DefiniceSestavy definiceSestavy, System.Data.DataSet dataSource)
        {
            // Builds the label logged for the run: Text wins over CisloSestavy when both are set,
            // and PathRpt is used only when neither is. Example: CisloSestavy 12 with no Text
            // gives "S - 12 ".
            string typSestavy = "";
            if (!definiceSestavy.CisloSestavy.IsNull)
                typSestavy = "S - " + definiceSestavy.CisloSestavy.ToString() + " ";
            if (!definiceSestavy.Text.IsNull)
                typSestavy = "S - " + definiceSestavy.Text.ToString() + " ";
            if (typSestavy == "")
            {
                if (!definiceSestavy.PathRpt.IsNull)
                    typSestavy = definiceSestavy.PathRpt.ToString();
            }
            // The run is logged under the current session before the report is produced, so a run
            // that later fails is still recorded.
            cUserActivity.ZalogujAkci(Session.Current.ID, typSestavy, null, null);
            object report = null;

            // BeforePrint runs before SideProcessing is read, so any change it makes to the
            // definition decides the branch below.
            CYVETO.Sestavy.DefiniceSestavy.BeforePrint(definiceSestavy);
            if (definiceSestavy.SideProcessing.Equals(ReportUtility.SideProcessings.ClientActivated))
            {
                cReturnReportFromClient deviceReport = new cReturnReportFromClient();
                if (dataSource == null)
                {
                    report = deviceReport.ReturnReportObject(definiceSestavy);
                    // Without supplied data the client producer fetches its own, and its data set
                    // is kept as ReportDataSource.
                    reportDataSource = deviceReport.ReportDataSource;
                }
                else
                {
                    report = deviceReport.ReturnReportObject(definiceSestavy, dataSource);
                    reportDataSource = dataSource;
                }
                paperSize = deviceReport.PaperSize;
                isFilterOnReport = deviceReport.IsFilterOnReport;
            }
            else if (CYVETOAplication.Instance.CYVETORozhrani != CYVETOAplication.CYVETOTypRozhrani.Web && dataSource != null && definiceSestavy.SideProcessing.Equals(ReportUtility.SideProcessings.ServerActivated) && ReportUtility.IsCrystalReports())
            {
                cReturnReportFromClient reportClient = new cReturnReportFromClient();
                // The caller's definition is switched to client-activated and stays that way after
                // this call.
                definiceSestavy.SideProcessing = ReportUtility.SideProcessings.ClientActivated;
                report = reportClient.ReturnReportObject(definiceSestavy, dataSource);
                reportDataSource = dataSource;
                paperSize = reportClient.PaperSize;
                isFilterOnReport = reportClient.IsFilterOnReport;
            }
            else if (dataSource == null)
            {
                    // The server paths leave ReportDataSource as it was and take paper size and
                    // filter flag from the proxy result.
                    NH_Object_String_Bool nhObjString = cReturnReportFromServer_Proxy.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport);
                    report = nhObjString.Sestava;
                    paperSize = nhObjString.PaperSize;
                    isFilterOnReport = nhObjString.IsFilterOnReport;
            }
            else
            {
                    NH_Object_String_Bool nhObjString = cReturnReportFromServer_Proxy.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, dataSource);
                    report = nhObjString.Sestava;
                    paperSize = nhObjString.PaperSize;
                    isFilterOnReport = nhObjString.IsFilterOnReport;
            }
            return report;
        }

        /// <summary>
        /// Set or get data source of report.
        /// </summary>
        public DataSet ReportDataSource
        {
            get
            {
                return reportDataSource;
            }
            set
            {
                reportDataSource = value;
            }
        }
        /// <summary>
        /// Get paper size.
        /// </summary>
        public string PaperSize
        {
            get
            {
                return paperSize;
            }
            private set
            {
                paperSize = value;
            }
        }
        /// <summary>
        /// Get IsFilterOnReport.
        /// </summary>
        public bool IsFilterOnReport
        {
            get
            {
                return isFilterOnReport;
            }
            private set
            {
                isFilterOnReport = value;
            }
        }
    }
}
