/*
 * Holds one static string, StackTraceFromProxy, that any code can set and read.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Security.Principal;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using System.Management;

namespace CYVETO.CYVETOFramework
{
	public class PomocnaXBAP
	{
		/// <summary>
		/// Static, so all callers share one value and each set replaces the last.
		/// </summary>
		private static string stackTraceFromProxy;

		public static string StackTraceFromProxy
		{
			get { return PomocnaXBAP.stackTraceFromProxy; }
			set { PomocnaXBAP.stackTraceFromProxy = value; }
		}
	}
}
