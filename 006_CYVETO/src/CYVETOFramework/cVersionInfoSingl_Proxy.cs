/*
 * Forwards GetAllVersionInfoInOne to cVersionInfoSingl with the session id, through
 * CallProcedure.Invoke or a new instance depending on AvTrace.OnlyOneProxy. It returns the result
 * cast to a string array.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	public class cVersionInfoSingl_Proxy
	{
		public static System.String[] GetAllVersionInfoInOne(DBGuid sId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (System.String[]) CallProcedure.Invoke(typeof(cVersionInfoSingl), "GetAllVersionInfoInOne", new object[] { sId });
			}
			else
			{
				cVersionInfoSingl tmp = new cVersionInfoSingl();
				return (System.String[]) tmp.GetAllVersionInfoInOne(sId);
			}
		}
	}
	
}
