using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Data;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework.CYVETODataProviders {
	/// <summary>
	/// Server-side singleton that forwards each call to a fresh CYVETODataProviderServerOnly bound
	/// to the caller's session.
	/// </summary>
	[ServerSideAttribute(ServerMode.SinglAlways)]
	public class CYVETODataProviderSingl : cBaseForSingltOn
	{
		public CYVETODataProviderSingl()
			:
			base()
		{
		}


		/// <summary>
		/// provede dotaz do databáze podle požadavku přes proxy
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		public virtual CYVETODataProviderReturnValue GetDataThroughProxy(CYVETODataProviderRequestParams parameters, DBGuid sessionId)
		{
			// The proxy variants are virtual so a subclass can route calls differently; the
			// non-proxy methods are the ones marked for the singleton.
			return CYVETODataProviderSingl_Proxy.GetData(parameters, sessionId);
		}

		/// <summary>
		/// provede dotaz do databáze podle požadavku
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		[MethodSinglAttribute]
		public CYVETODataProviderReturnValue GetData(CYVETODataProviderRequestParams parameters, DBGuid sessionId)
		{
			CYVETODataProviderServerOnly obj = new CYVETODataProviderServerOnly(sessionId);
			CYVETODataProviderReturnValue returnValue = obj.GetData(parameters);
			// pokud je dataset naplnen, nastavime SerializationFormat tohoto datasetu na BINARY, protože v 1.1 je tam bug, který způsobuje, že je potřeba binárním formátem přenášet jen částecně a ne kompletně
			if ((returnValue.ResultDataset != null) && (AvTrace.DataSetRemotingFormat == SerializationFormat.Binary))
				DataSetMain.SetDataSetRemotingFormatToBinary(returnValue.ResultDataset);
			// The binary remoting format is applied only when tracing config asks for it and a
			// dataset exists; otherwise the default format travels.
			return returnValue;
		}

		/// <summary>
		/// zjisti pocet radku přes proxy
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		public virtual CYVETODataProviderReturnValue GetRowsCountThroughProxy(CYVETODataProviderRequestParams parameters, DBGuid sessionId)
		{
			return CYVETODataProviderSingl_Proxy.GetRowsCount(parameters, sessionId);
		}

		/// <summary>
		/// provede dotaz do databáze podle požadavku
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		[MethodSinglAttribute]
		public CYVETODataProviderReturnValue GetRowsCount(CYVETODataProviderRequestParams parameters, DBGuid sessionId)
		{
			CYVETODataProviderServerOnly obj = new CYVETODataProviderServerOnly(sessionId);
			CYVETODataProviderReturnValue returnValue = obj.GetRowsCount(parameters);
			// pokud je dataset naplnen, nastavime SerializationFormat tohoto datasetu na BINARY, protože v 1.1 je tam bug, který způsobuje, že je potřeba binárním formátem přenášet jen částecně a ne kompletně
			if ((returnValue.ResultDataset != null) && (AvTrace.DataSetRemotingFormat == SerializationFormat.Binary))
				DataSetMain.SetDataSetRemotingFormatToBinary(returnValue.ResultDataset);
			return returnValue;
		}

		/// <summary>
		/// spusti dany prikaz s nastavenymi parametry ale neveraci zadna data
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		[MethodSinglAttribute]
		public void ExecuteNonQuery(CYVETODataProviderRequestParams parameters, DBGuid sessionId)
		{
			CYVETODataProviderServerOnly obj = new CYVETODataProviderServerOnly(sessionId);
			obj.ExecuteNonQuery(parameters);
		}

		/// <summary>
		/// zjisti nastaveni datumu a cisel v databazi
		/// </summary>
		/// <returns></returns>
		[MethodSinglAttribute]
		public GetDateAndDecimalInStringFromDataStoreReturnValue  GetDateAndNumberInStringFromDataStore(DBGuid sessionId)
		{
			// The stored procedure reports how the database renders dates and numbers, letting the
			// client match its own parsing.
			CYVETODataProviderRequestParams parameters = new CYVETODataProviderRequestParams();
			parameters.CommandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.StoredProcedure;
			parameters.ObjectName = "ZjistiNastaveniDatumuACisla";
			parameters.SetParam("sessionid", (sessionId.IsNull ? (object)DBNull.Value : sessionId.ToGuid()));
			CYVETODataProviderServerOnly obj = new CYVETODataProviderServerOnly(sessionId);
			CYVETODataProviderReturnValue returnValue = obj.GetData(parameters);
			DataSet ds = returnValue.ResultDataset as DataSet;
			// Expects exactly one row with datum1, datum2 and PI; a null date or an empty result
			// throws an exception.
			DataRow dr = ds.Tables[0].Rows[0];

			GetDateAndDecimalInStringFromDataStoreReturnValue retVal = new GetDateAndDecimalInStringFromDataStoreReturnValue();
			// DateTime.ToString uses the server thread culture, so the returned text shows the
			// server formatting, not the client's.
			retVal.Date1 = ((DateTime)dr["datum1"]).ToString(); 
			retVal.Date2 = ((DateTime)dr["datum2"]).ToString();
			retVal.Number = dr["PI"].ToString();

			return retVal;

		}

		/// <summary>
		/// zabi vybraný SQL proces
		/// </summary>
		/// <param name="parameters"></param>
		/// <param name="sessionId"></param>
		[MethodSinglAttribute]
		public void KillProcess(CYVETODataProviderKillProcessParams parameters, DBGuid sessionId)
		{
			try
			{
				// The connection is created without the session id, so the kill does not run on
				// the connection of the session being killed.
				CYVETODataProviderServerOnly obj = new CYVETODataProviderServerOnly(false);
				obj.KillProcess(parameters);

                AvTrace.WriteToTrace("UkonciSQLProces, provedl: " + parameters.Executor + ", procedura: " + parameters.KillOnlyObjecName + ", za session ID: " + sessionId.ToString() + ", vše za session ID: " + parameters.AllForSessionId.ToString() + ", vše za všechny session ID: " + parameters.AllForAllSessionIds.ToString());
			}
			catch (Exception errin)
			{
				AvTrace.WriteToTrace("UkonciSQLProces ERROR, provedl: " + parameters.Executor + ", procedura: " + parameters.KillOnlyObjecName + ", za session ID: " + sessionId.ToString() + ", vše za session ID: " + parameters.AllForSessionId.ToString() + ", vše za všechny session ID: " + parameters.AllForAllSessionIds.ToString() + ", ERROR: " + errin.Message);
				// The failure is traced with the same details as success and then rethrown
				// unchanged to the caller.
				throw;
			}
		}

		/// <summary>
		/// zjisteni SQL posledniho prikazu u kterého došlo k chybě
		/// </summary>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		[MethodSinglAttribute]
		public string GetLastExecErrorSqlCommand(DBGuid sessionId)
		{
			string retVal = null;
			// A null session yields null instead of querying the connection info.
			if( !sessionId.IsNull)
			{
				SessionConnectInfoContainer sessionInfoContainer = CYVETODataProviderServerOnly.GetSessionConnectDetailInfo( sessionId.ToGuid() );
				retVal = sessionInfoContainer.LastExecErrorSqlCommand;
			}
			return retVal;
		}
	}
}
