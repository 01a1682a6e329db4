using System;
using System.Data;
using CYVETO.Sys;

namespace CYVETO.Sestavy
{
    /// <summary>
    /// Třída pro získání reportu na klientském PC
    /// </summary>
    public class cReturnReportFromClient
    {
        #region Atributy
        /// <summary>
        /// Data z reportu
        /// </summary>
        private DataSet _reportDataSource;
        /// <summary>
        /// Together with _paperSize ("A4"), this keeps its default until ReturnReportObject has
        /// run, and afterwards holds the values from the last call.
        /// </summary>
        private bool _isFilterOnReport;
        private string _paperSize = "A4";
        #endregion

        #region Konstruktor a metody
        /// <summary>
        /// Konstruktor
        /// </summary>
        public cReturnReportFromClient()
        {
        }

        public Object ReturnReportObject(DefiniceSestavy definiceSestavy)
        {
            return ReturnReportObject(definiceSestavy, null);
        }

        /// <summary>
        /// Metoda pro získání reportu na klientském PC
        /// </summary>
        /// <param name="definiceSestavy">definice sestavy</param>
        /// <param name="dataSource">data pro report, pokud jsou již připravena</param>
        /// <returns>report</returns>
        public Object ReturnReportObject(DefiniceSestavy definiceSestavy, DataSet dataSource)
        {
            // definiceSestavy must not be null, because its SessionId is read before anything
            // else.
            AvTrace.WriteToTrace("Begin ReturnReportObjectClient", this, definiceSestavy.SessionId.ToString());

            cPrepareReportObject report = new cPrepareReportObject();
            object rpt = null;
            if (dataSource == null)
            {
                rpt = report.ReturnReportFromDefiniceSestavy(definiceSestavy);
                // When no data is passed in, the data the report loaded itself is kept, so
                // ReportDataSource always reflects what the last report used.
                _reportDataSource = report.ReportDataSource;
            }
            else
            {
                rpt = report.ReturnReportFromDefiniceSestavy(definiceSestavy, dataSource);
                _reportDataSource = dataSource;
            }

            // These are copied only after the report is built. If the build throws, the previous
            // values stay.
            _paperSize = report.PaperSize;
            _isFilterOnReport = report.IsFilterOnReport;
            AvTrace.WriteToTrace("End ReturnReportObjectClient", this, definiceSestavy.SessionId.ToString());

            return rpt;
        }

        #endregion
        #region Properties

        /// <summary>
        /// Pokud by se souhra plnila na klientském PC, je třeba toto data nasetovat pomocí této metody 
        /// a data se pak nastaví do reportu
        /// </summary>
        /// tato property se vyplnuje vždy, když se vrací sestava
        public DataSet ReportDataSource
        {
            get
            {
                return this._reportDataSource;
            }
            set
            {
                this._reportDataSource = value;
            }
        }

        public string PaperSize
        {
            get { return _paperSize; }
            private set { _paperSize = value; }
        }

        public bool IsFilterOnReport
        {
            get { return _isFilterOnReport; }
            private set { _isFilterOnReport = value; }
        }
        #endregion
    }
}
