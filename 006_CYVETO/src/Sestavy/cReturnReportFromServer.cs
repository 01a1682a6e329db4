/*
 * Builds a report on the server from a report definition and returns it with its paper size and
 * filter flag in one result object. The shorter overload passes a null data source to the full
 * one. The full one counts the report on a performance counter, hands preparation to
 * cPrepareReportObject, and traces begin and end under the definition's session id. The paperSize
 * and isFilterOnReport arguments are overwritten by the prepared report's values, so the caller's
 * inputs never reach the result.
 */
using System.Data;

using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys;


namespace CYVETO.Sestavy
{
    [ServerSide(ServerMode.Pc_HTTP)]
    internal class cReturnReportFromServer : CYVETO.CYVETOFramework.cBaseForSingl
    {
        #region Construkce a metody

        /// <summary>
        /// Konstruktor
        /// </summary>
        public cReturnReportFromServer()
        {
        }
        #endregion
        #region Veřejné metody

        [CYVETO.CYVETOFramework.MethodSingl]
        public NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport)
        {
            return ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, null);
        }

        /// <summary>
        /// Metoda pro získání reportu na serveru
        /// </summary>
        /// <param name="definiceSestavy">Definice sestavy</param>
        /// <param name="dataSource">data pro report, pokud jsou již připravena</param>
        /// <returns></returns>
        [CYVETO.CYVETOFramework.MethodSingl]
        public NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport, DataSet dataSource)
        {
            AvTrace.WriteToTrace("Begin ReturnReportObjectServer", this, definiceSestavy.SessionId.ToString());

            pc_pocetSestav_Increment();
            cPrepareReportObject report = new cPrepareReportObject();

            object rpt = null;
            // With a null data source the preparer loads the report's data itself; otherwise the
            // supplied DataSet is used as already prepared.
            if (dataSource == null)
            {
                rpt = report.ReturnReportFromDefiniceSestavy(definiceSestavy);
            }
            else
            {
                rpt = report.ReturnReportFromDefiniceSestavy(definiceSestavy, dataSource);
            }
            paperSize = report.PaperSize;
            isFilterOnReport = report.IsFilterOnReport;
            AvTrace.WriteToTrace("End ReturnReportObjectServer", this, definiceSestavy.SessionId.ToString());

            return new NH_Object_String_Bool() { Sestava = rpt, PaperSize = paperSize, IsFilterOnReport = isFilterOnReport };
        }
        #endregion

        private void pc_pocetSestav_Increment()
        {
            // The static counter can be null; the increment is then skipped and the report is
            // still built.
            if (CYVETO.CYVETOFramework.AvPerformanceCounterCategory.Pc_pocetSestav != null)
            {
                CYVETO.CYVETOFramework.AvPerformanceCounterCategory.Pc_pocetSestav.Increment();
            }
        }

    }
}
