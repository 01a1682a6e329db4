namespace CYVETO.CYVETOFramework 
{
	using System;
	using System.Data;

	using CYVETO.CYVETOFramework.Security;
	using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

	using CYVETO.CYVETOFramework.Attribute;
	using CYVETO.CYVETOFramework.CYVETODataProviders;

	/// <summary>
	/// Summary description for cServerInfo.
	/// </summary>
	[ServerSideAttribute(ServerMode.Server)]
	class cServerInfo : cBaseForSingl
	{
		public cServerInfo()
		{
		}
		~cServerInfo()
		{ }

		[MethodSinglAttribute()]
		public DateTime GetNow()
		{
			// Server local time, not UTC.
			return DateTime.Now;
		}
		[MethodSinglAttribute()]
		public string GetServerPath()
		{
			return Enviroment.GetAppPath();
		}

		[MethodSinglAttribute()]
		public SessionConnectInfoCollection GetDbCollection()
		{
			return getDbCollection();
		}

		private SessionConnectInfoCollection getDbCollection()
		{
			return CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersConnectionParamsCollection.GetDBNames();
		}

		[MethodSinglAttribute()]
		public NH_DBString_DBString_ServerDBName GetUserDbInfo(
			DBGuid sessionid)
		{
			return getUserDbInfo(sessionid);
		}

		private NH_DBString_DBString_ServerDBName getUserDbInfo(
			DBGuid sessionid)
		{
			NH_DBString_DBString_ServerDBName retVal = new NH_DBString_DBString_ServerDBName();

			// The clone session (of copies of objects, e.g. the old state of a saved one) stands for
			// the current session, as in ServerSession.
			if (sessionid == cBaseDataCommunication.CloneGuid)
			{
				// The flag is raised only around the Session.Current read and lowered right after
				// it.
				Session.potlacitChybuNaCurrent = true;
				sessionid = Session.Current.ID;
				Session.potlacitChybuNaCurrent = false;
			}

			SessionConnectPublicInfo sci = CYVETODataProviderServerOnly.GetSessionConnectInfo(
				sessionid.ToGuid());

			retVal.DBServerName = sci.DBServerName;
			retVal.DBName = sci.DBName;

			return retVal;
		}

		[MethodSinglAttribute()]
		public NH_String_String_String_ServerDBName GetDefaultDbInfo()
		{
			return getDefaultDbInfo();
		}

		private NH_String_String_String_ServerDBName getDefaultDbInfo()
		{
			NH_String_String_String_ServerDBName retVal = new NH_String_String_String_ServerDBName();

			CYVETODataProviderConnectionParams cp = 
				CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersConnectionParamsCollection.GetDefault();

			if (cp!=null)
			{
				retVal.RetValue = cp.Alias;
				retVal.DBServerName = cp.DBServerName;
				retVal.DBName = cp.DBName;
			}

			return retVal;
		}

		[MethodSinglAttribute()]
		public string GetMemoryAvailableRAMServer()
		{
			return cServerInfoC.GetMemoryRAMStatic();
		}

		[MethodSinglAttribute()]
		public string GetMemoryGCGetTotalMemory()
		{
			return cServerInfoC.GetMemoryGCGetTotalMemoryStatic();
		}

		/// <summary>
		/// Vrati jmeno serveru bez instance nazvu serveru - oddelovac je zpetne lomitko.
		/// </summary>
		/// <param name="compName">Jmeno serveru vcetne instance pro vraceni jen jmena serveru.</param>
		/// <returns>Jmeno serveru</returns>
		private static string getServerName(string compName)
		{
			// Splits "SERVER\INSTANCE" at the first backslash, so "SRV\SQL1" gives "SRV". With no
			// backslash, or one at position 0, the input is returned unchanged.
			string retVal = compName;
			int pos;
			pos = compName.IndexOf(@"\", 0);
			if (pos > 0)
			{
				retVal = compName.Substring(0, pos);
			}
			return retVal;
		}

		[MethodSinglAttribute()]
		public string GetMemoryRAMStatic(string compName)
		{
			string retVal = getMemoryRAMStatic(compName);
			return retVal;
		}
		
		/// <summary>
		/// Vrati informace o pameti RAM na serveru.
		/// </summary>
		/// <param name="compName">Nazev prostredi, na kterem se meri (DB server).</param>
		/// <returns>Informace o pameti RAM.</returns>
		public static string getMemoryRAMStatic(string compName)
		{
			// Failures come back as the exception message rather than as an exception.
			string retVal = "---";
			try
			{
				compName = getServerName(compName);
				System.Diagnostics.PerformanceCounter pc =
					new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes",
					null, compName);
				retVal = pc.NextValue().ToString() + "MB";
			}
			catch (Exception ex)
			{
				retVal = ex.Message;
			}
			return retVal;
		}


		[MethodSinglAttribute()]
		public string GetCPUStatic()
		{
			string retVal = getCPUStatic();
			return retVal;
		}

		/// <summary>
		/// Vrati informace o CPU serveru.
		/// </summary>
		/// <returns>Informace o cpu.</returns>
		public static string getCPUStatic()
		{
			// With several processors the loop keeps the last Name; with none the result stays
			// empty. Errors are returned as the message text.
			string retVal = "";
			try
			{
				System.Management.ManagementObjectSearcher moSearcher = new
					System.Management.ManagementObjectSearcher
					(@"root\CIMV2",
					"SELECT * FROM Win32_Processor");
				foreach (System.Management.ManagementObject queryObj in
					moSearcher.Get())
				{
					retVal = queryObj["Name"].ToString();
				}
			}
			catch (Exception ex)
			{
				retVal = ex.Message;
			}
			return retVal;
		}

		[MethodSinglAttribute()]
		public string GetMemorySQLUsedRAMStatic(string compName)
		{
			string retVal = getMemorySQLUsedRAMStatic(compName);
			return retVal;
		}

		/// <summary>
		/// Vrati jmeno instance, na kterou se pripojuje.
		/// </summary>
		/// <param name="compName">Jmeno serveru vcetne instance - oddelovac je zpetne lomitko.</param>
		/// <returns>Jmeno serverIo</returns>
		private static string getInstName(string compName)
		{
			// "SRV\SQL1" gives "SQL1"; a name without a backslash gives an empty string.
			int pos = compName.IndexOf("\\");
			string retVal = "";
			if (pos > -1)
			{
				retVal = compName.Substring(pos + 1);
			}
			return retVal;
		}

		/// <summary>
		/// Vrati informace o vyuziti pameti RAM na SQL serveru.
		/// </summary>
		/// <param name="compName">Nazev prostredi, na kterem se meri (SQL server+instance).</param>
		/// <returns>Informace o vyuziti pameti RAM na SQL serveru.</returns>
		public static string getMemorySQLUsedRAMStatic(string compName)
		{
			string instName = getInstName(compName);
			compName = getServerName(compName);
			System.Diagnostics.PerformanceCounter pc;
			try
			{
				// The SQLServer category is tried first. If it cannot be opened, the MSSQL$
				// category built from the instance name is used. Errors from the second attempt
				// are not caught.
				pc = new System.Diagnostics.PerformanceCounter("SQLServer:Memory Manager", "Total Server Memory (KB)",
					null, compName);
			}
			catch (Exception)
			{
				pc = new System.Diagnostics.PerformanceCounter("MSSQL$" + instName + ":Memory Manager", "Total Server Memory (KB)",
					null, compName);
			}
			// The counter reports KB; dividing by 1024 gives MB, rounded by Convert.ToInt32.
			// Example: 2097152 KB gives "2048MB".
			string retVal = Convert.ToInt32(pc.NextValue()/1024).ToString() + "MB";
			return retVal;
		}

		[MethodSinglAttribute()]
		public string GetProcessorTotalTimeStatic(string compName)
		{
			string retVal = getProcessorTotalTimeStatic(compName);
			return retVal;
		}

		/// <summary>
		/// Vrati informace o vytizeni procesoru serveru.
		/// </summary>
		/// <param name="compName">Nazev prostredi, na kterem se meri (DB server).</param>
		/// <returns>Informace o vytizeni procesoru serveru.</returns>
		public static string getProcessorTotalTimeStatic(string compName)
		{
			compName = getServerName(compName);
			System.Diagnostics.PerformanceCounter pc = 
				new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time",
				"_Total", compName);
			// The first NextValue of a rate counter returns 0, so sampling repeats until a
			// non-zero value arrives.
			float f = 0;
			while(f==0)
			{
				f  = pc.NextValue();
			}
			string retVal = f.ToString() + "%";
			return retVal;
		}

		[MethodSinglAttribute()]
		public DataTable GetSystemInfoServer()
		{
			return cServerInfoC.GetSystemInfo("S");
		}

		[MethodSinglAttribute()]
		public DataTable GetSystemInfoSQLServer(DBGuid sId)
		{
			// Casting null selects the overload that takes CYVETODataProviderParameters.
			return CYVETODataCommunication.GetDataTableFromDataStore(
				"cSQLLanguageSettings",
				sId, (CYVETODataCommunication.CYVETODataProviderParameters)null);
		}

		[MethodSinglAttribute()]
		public AvPerformanceCounter GetAvPerformanceCounter(int index)
		{
			return AvPerformanceCounterCategory.GetAvPerformanceCounter(index);
		}

		[MethodSinglAttribute()]
		public int GetAvPerformanceCounterLength()
		{
			return AvPerformanceCounterCategory.GetAvPerformanceCounterLength();
		}

		[MethodSinglAttribute()]
		public KumulativniServerInfo VratServerInfo()
		{
			return vratServerInfo();
		}

		private KumulativniServerInfo vratServerInfo()
		{
			KumulativniServerInfo retVal = new KumulativniServerInfo();

			retVal.ServerGuid = cServerGuid_Proxy.GetCurrentID();
			retVal.ServerTime = DateTime.Now;

			return retVal;
		}
	}


 [Serializable]
	public class KumulativniServerInfo
	{

		private DateTime serverTime;
		private string serverGuid;


		public KumulativniServerInfo()
		{ }


		public DateTime ServerTime
		{
     get { return this.serverTime; }
     set { this.serverTime = value; }
	}

  public string ServerGuid
  {
   get { return this.serverGuid; }
   set { this.serverGuid = value; }
  }
	}

	/// <summary>
	/// Server GUID.	
	/// </summary>
	[ServerSideAttribute(ServerMode.Server)]
	class cServerGuid : cBaseForSingltOn
	{
		/// <summary>
		/// Static, so every cServerGuid in the process reports the same id. It is created by the
		/// first constructor call and kept for the life of the process.
		/// </summary>
		static Guid cur_id;
		public cServerGuid()
		{
			if (cur_id==Guid.Empty)
				cur_id = Guid.NewGuid();
		}

		[MethodSinglAttribute]
		public string GetCurrentID()
		{
			return cur_id.ToString();
		}
	}
}
