/*
 * Obtains an NH_Object_String_Bool from Sestavy.cReturnReportFromServer for a DefiniceSestavy.
 * Each call goes through CallProcedure.Invoke when AvTrace.OnlyOneProxy is true, and through a new
 * instance otherwise.
 */
using CYVETO.Sestavy;
using CYVETO.Sys;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    public class cReturnReportFromServer_Proxy
    {
        public static NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // Both overloads pass the name ReturnReportObject; this one sends three arguments
                // and the other sends four, the last being a DataSet.
                return (NH_Object_String_Bool)CallProcedure.Invoke(typeof(Sestavy.cReturnReportFromServer), "ReturnReportObject", new object[] { definiceSestavy, paperSize, isFilterOnReport });
            }
            else
            {
                Sestavy.cReturnReportFromServer cReturnReportFromServer = new cReturnReportFromServer();
                return cReturnReportFromServer.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport);
            }
        }

        public static NH_Object_String_Bool ReturnReportObject(DefiniceSestavy definiceSestavy, string paperSize, bool isFilterOnReport, DataSet dataSource)
        {
            if (AvTrace.OnlyOneProxy)
            {
                // dataSource goes last in the array, after isFilterOnReport, mirroring the
                // parameter list; the direct call below passes it to the four-argument overload.
                return (NH_Object_String_Bool)CallProcedure.Invoke(typeof(Sestavy.cReturnReportFromServer), "ReturnReportObject", new object[] { definiceSestavy, paperSize, isFilterOnReport, dataSource });
            }
            else
            {
                Sestavy.cReturnReportFromServer cReturnReportFromServer = new cReturnReportFromServer();
                return cReturnReportFromServer.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, dataSource);
            }
        }
    }
}
