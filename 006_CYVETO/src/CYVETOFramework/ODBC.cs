using System;
using System.Runtime.InteropServices;


namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Práce s ODBC (DSN systemove zdroje dat apod.)
	/// </summary>
	public class ODBC
	{
		/// <summary>
		/// Marshalled as ANSI by default, which matches the single-byte SQLConfigDataSource entry
		/// point.
		/// </summary>
		[DllImport("ODBCCP32.dll")]
		private static extern bool SQLConfigDataSource(IntPtr parent, Int32 request, String driver, String attributes);
		
		//	Vytvoreni DSN
		/// <summary>
		/// Vytvoří systémový DSN.
		/// </summary>
		/// <param name="DSName">název DSN</param>
		/// <param name="description">popis DSN</param>
		/// <param name="serverName">název serveru, do nějž se přihlašuje</param>
		/// <param name="dbName">název databáze</param>
		/// <param name="trustedConn">Je připojení přes Windows autentifikaci?</param>
		/// <returns></returns>
		public static bool AddSystemDSN_SQLServer(string DSName, string description, 
			string serverName, string dbName, bool trustedConn)
		{
			// Each attribute is a key=value pair ended by a null. The trailing "\0" plus the
			// string terminator gives the double null that ends the list. Returns false when the
			// installer rejects the request.
			return SQLConfigDataSource(IntPtr.Zero,
				(int)(ODBC.Request.ODBC_ADD_SYS_DSN),
				"SQL Server",
				"DSN=" + DSName + "\0" +
				"Description=" + description + "\0" +
				"Trusted_Connection=" + ((trustedConn) ? "yes": "no") + "\0" +
				"Server=" + serverName + "\0" +
				"Database=" + dbName + "\0");
		}

		/// <summary>
		/// Změní systémový DSN.
		/// </summary>
		/// <param name="DSName">název DSN</param>
		/// <param name="description">popis DSN</param>
		/// <param name="serverName">název serveru, do nějž se přihlašuje</param>
		/// <param name="dbName">název databáze</param>
		/// <param name="trustedConn">Je připojení přes Windows autentifikaci?</param>
		/// <returns></returns>
		public static bool EditSystemDSN_SQLServer(string DSName, string description, 
			string serverName, string dbName, bool trustedConn)
		{
			// Uses the same attribute layout as the add call. With ODBC_CONFIG_SYS_DSN the named
			// DSN is changed in place.
			return SQLConfigDataSource(IntPtr.Zero,
				(int)(ODBC.Request.ODBC_CONFIG_SYS_DSN),
				"SQL Server",
				"DSN=" + DSName + "\0" +
				"Description=" + description + "\0" +
				"Trusted_Connection=" + ((trustedConn) ? "yes": "no") + "\0" +
				"Server=" + serverName + "\0" +
				"Database=" + dbName + "\0");
		}

		/// <summary>
		/// Smaže systémový DSN.
		/// </summary>
		/// <param name="DSName">název DSN</param>
		/// <returns></returns>
		public static bool RemoveSystemDSN_SQLServer(string DSName)
		{
			return SQLConfigDataSource(IntPtr.Zero,
				(int)(ODBC.Request.ODBC_REMOVE_SYS_DSN),
				"SQL Server", "DSN=" + DSName + "\0");
		}

		/// <summary>
		/// The values match the request codes of the ODBC installer API. Only the system DSN
		/// variants are used here.
		/// </summary>
		enum Request
		{
			ODBC_ADD_DSN	= 1,		/* Add data source	*/
			ODBC_CONFIG_DSN	= 2,		/* Configure (edit) data source	*/
			ODBC_REMOVE_DSN	= 3,		/* Remove data source	*/
			ODBC_ADD_SYS_DSN	= 4,		/* add a system DSN	*/
			ODBC_CONFIG_SYS_DSN	= 5,		/* Configure (edit) a system DSN	*/
			ODBC_REMOVE_SYS_DSN = 6,		/* remove a system DSN	*/
		}
	}
}
