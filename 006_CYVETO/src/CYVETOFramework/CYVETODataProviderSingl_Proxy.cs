/*
 * Exposes six data-provider operations as static methods that forward to CYVETODataProviderSingl.
 * AvTrace.OnlyOneProxy, checked per call, picks the route. One route passes the method name and an
 * argument array to CallProcedure.Invoke; the other calls a new instance directly. Both routes
 * pass the same arguments, and any return value is cast to the declared type. An empty
 * cZamestnanecLogSingl_Proxy class sits alongside.
 */
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	
	/// <summary>
	/// Static facade over CYVETODataProviderSingl for queries, row counts, commands and process
	/// termination. Each method takes the request parameters and then the session id, and that
	/// order is kept in every argument array.
	/// </summary>
	public class CYVETODataProviderSingl_Proxy
	{
		public static CYVETODataProviders.Utils.CYVETODataProviderReturnValue GetData(CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderRequestParams parameters ,DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The method name is given as a string literal, so a rename in
				// CYVETODataProviderSingl fails only when this path runs.
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderReturnValue) CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "GetData", new object[]{parameters, sessionId}) ;
			}
			else
			{
				// The instance is dropped after this call, and GetLastExecErrorSqlCommand also
				// runs on a fresh instance. So it can see an earlier call's outcome only through
				// state held outside the instance.
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderReturnValue) tmp.GetData(parameters ,sessionId);
			}
		}
		/// <summary>
		/// Returns the same CYVETODataProviderReturnValue wrapper as GetData, so the caller reads
		/// the count from that object rather than from a plain integer.
		/// </summary>
		public static CYVETODataProviders.Utils.CYVETODataProviderReturnValue GetRowsCount(CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderRequestParams parameters ,DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderReturnValue) CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "GetRowsCount", new object[]{parameters, sessionId}) ;
			}
			else
			{
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderReturnValue) tmp.GetRowsCount(parameters ,sessionId);
			}
		}
		/// <summary>
		/// Has no return value, so on the Invoke route whatever CallProcedure.Invoke returns is
		/// ignored.
		/// </summary>
		public static void ExecuteNonQuery(CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderRequestParams parameters ,DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "ExecuteNonQuery", new object[]{parameters, sessionId}) ;
			}
			else
			{
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				tmp.ExecuteNonQuery(parameters ,sessionId);
			}
		}
		public static CYVETODataProviders.Utils.GetDateAndDecimalInStringFromDataStoreReturnValue GetDateAndNumberInStringFromDataStore(DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// The argument array holds only the session id, matching this method's single
				// parameter.
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.GetDateAndDecimalInStringFromDataStoreReturnValue) CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "GetDateAndNumberInStringFromDataStore", new object[]{sessionId}) ;
			}
			else
			{
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				return (CYVETO.CYVETOFramework.CYVETODataProviders.Utils.GetDateAndDecimalInStringFromDataStoreReturnValue) tmp.GetDateAndNumberInStringFromDataStore(sessionId);
			}
		}
		/// <summary>
		/// Takes CYVETODataProviderKillProcessParams rather than the request-params type used by
		/// the query methods above.
		/// </summary>
		public static void KillProcess(CYVETO.CYVETOFramework.CYVETODataProviders.Utils.CYVETODataProviderKillProcessParams parameters ,DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "KillProcess", new object[]{parameters, sessionId}) ;
			}
			else
			{
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				tmp.KillProcess(parameters ,sessionId);
			}
		}
		public static string GetLastExecErrorSqlCommand(DBGuid sessionId)
		{
			if (AvTrace.OnlyOneProxy)
			{
				// Casting null to string succeeds, so a null result reaches the caller unchanged
				// on either route.
				return (string) CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl), "GetLastExecErrorSqlCommand", new object[]{sessionId}) ;
			}
			else
			{
				CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl tmp = new CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderSingl();
				return (string) tmp.GetLastExecErrorSqlCommand(sessionId);
			}
		}
	}
	
	/// <summary>
	/// Declares no members, so it offers nothing to call.
	/// </summary>
	public class cZamestnanecLogSingl_Proxy
	{
	}
}
