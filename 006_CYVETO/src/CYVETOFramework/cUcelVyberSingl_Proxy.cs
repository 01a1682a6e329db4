/*
 * Forwards SaveSelectedUcel to cUcelVyberSingl with the session id, DataTable, sestava and ok in
 * that order. The call goes through CallProcedure.Invoke or a new instance, as
 * AvTrace.OnlyOneProxy decides per call.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cUcelVyberSingl_Proxy
	{
	    public static void SaveSelectedUcel(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cUcelVyberSingl), "SaveSelectedUcel", new object[]{sId, tmpDataTable, sestava, ok});
            }
            else
            {
                cUcelVyberSingl tmp = new cUcelVyberSingl();
                tmp.SaveSelectedUcel(sId, tmpDataTable, sestava, ok);
            }
        }
	}
}
