/*
 * Lets remote callers switch access logging on and off for a session, check it, read the log and
 * clear it. Each public method passes its session id straight to the matching static method of
 * AccessRightsStack, so all log state lives there and this class holds none.
 */
namespace CYVETO.CYVETOFramework.Security
{
	using System.Collections;

	using CYVETO.CYVETOFramework.Attribute;

	/// <summary>
	/// Summary description for cAccessLog.
	/// </summary>
	[ServerSideAttribute(ServerMode.Server)]
	sealed class cAccessLog : cBaseForSingl
	{
		public cAccessLog()
		{
		}
		~cAccessLog()
		{ }
		
		[MethodSinglAttribute()]
		public bool Logging(string sessionid)
		{
			return AccessRightsStack.Logging(sessionid);
		}
		
		[MethodSinglAttribute()]
		public ArrayList GetLog(string sessionid)
		{
			return AccessRightsStack.GetLog(sessionid);
		}
		
		[MethodSinglAttribute()]
		public void ClearLog(string sessionid)
		{
			AccessRightsStack.RemoveAccessFromlog(sessionid);
		}

		[MethodSinglAttribute()]
		public void StartLogging(string sessionid)
		{
			AccessRightsStack.StartLogging(sessionid);
		}

		[MethodSinglAttribute()]
		public void StopLogging(string sessionid)
		{
			AccessRightsStack.StopLogging(sessionid);
		}

	}
}
