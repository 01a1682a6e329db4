/*
 * Forwards SaveSelectedSynt to cSyntetikaVyberSingl, passing the session id, the DataTable,
 * sestava and ok in that order. The call goes through CallProcedure.Invoke or a new instance, as
 * AvTrace.OnlyOneProxy decides per call.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cSyntetikaVyberSingl_Proxy
	{
	    public static void SaveSelectedSynt(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok)
        {
            if (AvTrace.OnlyOneProxy)
            {
                CallProcedure.Invoke(typeof(cSyntetikaVyberSingl), "SaveSelectedSynt", new object[]{sId, tmpDataTable, sestava, ok});
            }
            else
            {
                cSyntetikaVyberSingl tmp = new cSyntetikaVyberSingl();
                tmp.SaveSelectedSynt(sId, tmpDataTable, sestava, ok);
            }
        }
	}
}
