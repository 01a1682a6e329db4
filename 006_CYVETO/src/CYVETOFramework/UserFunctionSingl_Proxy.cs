/*
 * Forwards five calls to UserFunctionSingl and picks the route on each call from
 * AvTrace.OnlyOneProxy. When the flag is set, CallProcedure.Invoke receives the target type, the
 * method name as a string and the arguments packed in an object array. Otherwise a fresh
 * UserFunctionSingl is created and called directly, so nothing carries over between calls on that
 * path. On the first route, return values come back as object and are cast to the declared type.
 */
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class UserFunctionSingl_Proxy
	{
		public static string GetConnectionPort()
		{
			if(AvTrace.OnlyOneProxy) {
				return (string)(CallProcedure.Invoke(typeof(UserFunctionSingl), "GetConnectionPort", new object[]{}));
			} else{
				UserFunctionSingl userFunctionSingl = new UserFunctionSingl();
				return userFunctionSingl.GetConnectionPort();
			}
		}

		public static Hashtable LoadParameters(Hashtable parametrs, DBGuid Session_ID)
		{
			if(AvTrace.OnlyOneProxy) {
				return (Hashtable)(CallProcedure.Invoke(typeof(UserFunctionSingl), "LoadParameters", new object[]{parametrs, Session_ID}));
			} else{
				UserFunctionSingl userFunctionSingl = new UserFunctionSingl();
				return userFunctionSingl.LoadParameters(parametrs, Session_ID);
			}
		}

		public static void SaveParameters(Hashtable parametrs, DBGuid Session_ID)
		{
			if(AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(UserFunctionSingl), "SaveParameters", new object[]{parametrs, Session_ID});
			} else{
				UserFunctionSingl userFunctionSingl = new UserFunctionSingl();
				userFunctionSingl.SaveParameters(parametrs, Session_ID);
			}
		}

		public static int GetYearFromUcetniRok(DBGuid _cUcetniRok_id, DBGuid _Session_ID)
		{
			if(AvTrace.OnlyOneProxy) {
				// This cast unboxes, so Invoke must hand back a boxed int; a boxed long or a null
				// would throw at this line.
				return (int)(CallProcedure.Invoke(typeof(UserFunctionSingl), "GetYearFromUcetniRok", new object[]{_cUcetniRok_id, _Session_ID}));
			} else{
				UserFunctionSingl userFunctionSingl = new UserFunctionSingl();
				return userFunctionSingl.GetYearFromUcetniRok(_cUcetniRok_id, _Session_ID);
			}
		}

		public static string GetIdFromCiselnik(DBGuid sessionId, string sqlObjectName, string where, CYVETODataCommunication.CYVETODataProviderParameters aparams)
		{
			if(AvTrace.OnlyOneProxy) {
				// The four values go in the same order as the parameter list, including the
				// aparams object, which is passed as is.
				return (string)(CallProcedure.Invoke(typeof(UserFunctionSingl), "GetIdFromCiselnik", new object[]{sessionId, sqlObjectName, where, aparams}));
			} else{
				UserFunctionSingl userFunctionSingl = new UserFunctionSingl();
				return userFunctionSingl.GetIdFromCiselnik(sessionId, sqlObjectName, where, aparams);
			}
		}
	}
}
