/*
 * Sends named data-store requests through a provider object and returns tables, datasets or row
 * counts; it also triggers process kills. Every read path funnels into executeRequestInDataStore.
 * That method packs the object name, command type, parameters and the "id", "sessionid" and
 * optional "where" values into one request. It then calls GetRowsCountThroughProxy for the
 * row-count action and GetDataThroughProxy for any other action, on a caller-supplied provider or
 * on a new one made for that call. The GetDataTableFromDataStore overloads all end in
 * GetDataTableFromDataStoreVS2010, which is the only path that fills in a missing session id. The
 * parameter class converts to and from Hashtable, and both conversions yield null for null or
 * empty input.
 */
using System.Collections;
using System.Data;
using System.IO.Compression;
using System.Security.Cryptography;
using System;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework
{
	public class CYVETODataCommunication
	{
		/// <summary>
		/// Parametry definice
		/// </summary>
		[Serializable]
		public class CYVETODataProviderParameters: CYVETODataProviderRequestAdditionalParams
		{
			public CYVETODataProviderParameters()
			{
			}
			/// <summary>
			/// Deserialization constructor; it hands the serialization data to the base so this
			/// [Serializable] type can be rebuilt from a stream.
			/// </summary>
			public CYVETODataProviderParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
				: base(info, context)
			{
			}
			/// <summary>
			/// Shortcut for a parameter set that holds a single name/value pair.
			/// </summary>
			public CYVETODataProviderParameters(string oneParameterName, object oneParameterValue)
				: this()
			{
				this.Add(oneParameterName, oneParameterValue);
			}
			/// <summary>
			/// Returns null, not an empty table, when the set has no entries, because it uses the
			/// static converter below.
			/// </summary>
			public Hashtable ToHashtable()
			{
				return GetHashTableFromCYVETODataProviderParameters(this);
			}

		}


		/// <summary>
		/// Returns null rather than an empty set when the table is null or has no entries;
		/// otherwise each key is stored under its ToString() text with its value unchanged.
		/// </summary>
		public static CYVETODataProviderParameters GetCYVETODataProviderParametersFromHashTable(Hashtable additionalParms)
		{
			CYVETODataProviderParameters additionalParams = null;
			if (additionalParms != null && additionalParms.Count > 0)
			{
				additionalParams = new CYVETODataProviderParameters();
				foreach (DictionaryEntry de in additionalParms)
				{
					additionalParams.Add(de.Key.ToString(), de.Value);
				}
			}
			return additionalParams;
		}
		/// <summary>
		/// Mirror of the method above: null for a null or empty set, otherwise a Hashtable with the
		/// same keys and values, read by enumerating the set as string/object pairs.
		/// </summary>
		public static Hashtable GetHashTableFromCYVETODataProviderParameters(CYVETODataProviderParameters additionalParms)
		{
			Hashtable additionalParams = null;
			if (additionalParms != null && additionalParms.Count > 0)
			{
				additionalParams = new Hashtable();
				foreach (System.Collections.Generic.KeyValuePair<string, object> kp in additionalParms)
				{
					additionalParams.Add(kp.Key, kp.Value);
				}
			}
			return additionalParams;
		}

		/// <summary>
		/// triggernutí kill procesu
		/// </summary>
		public static void KillProcessInDataStore(string killOnlyObjecName, string executor, DBGuid sessionId, bool allForSessionId = false, bool allForAllSessionIds = false)
		{
			// The arguments are copied unchanged into the kill parameters, and the session id also
			// goes to the static proxy's KillProcess as a separate argument.
			CYVETODataProviderKillProcessParams killproc = new CYVETODataProviderKillProcessParams()
			{
				  AllForAllSessionIds = allForAllSessionIds,
				  AllForSessionId = allForSessionId,
				  Executor = executor,
				  KillOnlyObjecName = killOnlyObjecName,
				  SessionId = sessionId
			};

			CYVETODataProviderSingl_Proxy.KillProcess(killproc, sessionId);
		}

		/// <summary>
		/// These overloads only supply null for the id, where, parameters and provider they lack,
		/// and forward down to GetDataTableFromDataStoreVS2010.
		/// </summary>
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, string id)
		{
			return GetDataTableFromDataStore(objectName, sessionId, id, null, null);
		}
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, string id, string where)
		{
			return GetDataTableFromDataStore(objectName, sessionId, id, where, null);
		}
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, CYVETODataProviderParameters parameters)
		{
			return GetDataTableFromDataStore(objectName, sessionId, null, null, parameters);
		}
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, string where, CYVETODataProviderParameters parameters)
		{
			return GetDataTableFromDataStore(objectName, sessionId, null, where, parameters);
		}
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, string id, string where, CYVETODataProviderParameters parameters)
		{
			return GetDataTableFromDataStore(objectName, sessionId, id, where, parameters, null);
		}
		public static System.Data.DataTable GetDataTableFromDataStore(string objectName, DBGuid sessionId, string id, string where,CYVETODataProviderParameters parameters, CYVETODataProviderSingl differentSingl)
		{
			return GetDataTableFromDataStoreVS2010(objectName, sessionId, id, where, parameters, differentSingl);
		}
		public static System.Data.DataTable GetDataTableFromDataStoreVS2010(string objectName, DBGuid sessionId = default(DBGuid), string id = null, string where = null, CYVETODataProviderParameters parameters = null, CYVETODataProviderSingl differentSingl = null)
		{
			// A null session id is replaced by the current session's ID on a client; on the server
			// the call throws instead. The other public read methods do not do this and send a
			// null id as DBNull.
			if (sessionId.IsNull)
			{
				if (Session.IsClient)
					sessionId = Session.Current.ID;
				else
					throw new Exception("GetDataTableFromDataStoreVS2010 nelze na serveru volat bez sessionId");
			}

			// Always a Store request with ExecuteCommandScalarThisFirst; differentSingl is passed
			// on so a caller can use its own provider instance.
			CYVETODataProviderReturnValue retVal = executeRequestInDataStore(objectName, sessionId, id, where, parameters, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst, CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum.Store, differentSingl);

			DataTable retVal_DataTable = null;
			if (retVal.ResultDataset != null && retVal.ResultDataset.Tables.Count > 0)
			{
				// Only the first table is returned. Removing it from its DataSet detaches it, so
				// the caller can add it to another DataSet; ADO.NET refuses that for a table still
				// owned by one. The result is null when there is no dataset or it has no tables.
				retVal_DataTable = retVal.ResultDataset.Tables[0];
				retVal.ResultDataset.Tables.Remove(retVal_DataTable);
			}
			return retVal_DataTable;
		}

		public static System.Data.DataSet GetDataSetFromDataStore(string objectName, DBGuid sessionId, string id = null, string where = null, CYVETODataProviderParameters parameters = null)
		{
			// Same request as the table path, but the whole DataSet is returned and may be null.
			// ExecuteRequestInDataStore below differs only in sending ExecuteCommand as the
			// command type.
			return getDataSetFromDataStore(objectName, sessionId, id, where, parameters, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst);
		}

		public static System.Data.DataSet ExecuteRequestInDataStore(string objectName, DBGuid sessionId, string id = null, string where = null, CYVETODataProviderParameters parameters = null)
		{
			return getDataSetFromDataStore(objectName, sessionId, id, where, parameters, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommand);
		}

		private static System.Data.DataSet getDataSetFromDataStore(string objectName, DBGuid sessionId, string id = null, string where = null, CYVETODataProviderParameters parameters = null, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum commandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst)
		{
			CYVETODataProviderReturnValue retVal = executeRequestInDataStore(objectName, sessionId, id, where, parameters, commandType, CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum.Store);
			return retVal.ResultDataset;
		}

		public static int GetResultRowCountFromDataStore(string objectName, DBGuid sessionId)
		{
			return GetResultRowCountFromDataStore(objectName, sessionId, null, null, null);
		}

		public static int GetResultRowCountFromDataStore(string objectName, DBGuid sessionId, string where = null, CYVETODataProviderParameters parameters = null)
		{
			return GetResultRowCountFromDataStore(objectName, sessionId, null, where, parameters);
		}

		public static int GetResultRowCountFromDataStore(string objectName, DBGuid sessionId, string id, string where = null, CYVETODataProviderParameters parameters = null)
		{
			// An absent count is mapped to -1, so a result without RowCount gives -1, while zero
			// rows give 0.
			int? res = GetResultRowCountNullableFromDataStore(objectName, sessionId, id, where, parameters);
			if (!res.HasValue)
				return -1;
			return res.Value;
		}

		public static int? GetResultRowCountNullableFromDataStore(string objectName, DBGuid sessionId, string id = null, string where = null, CYVETODataProviderParameters parameters = null)
		{
			// The StoreRowscount action makes executeRequestInDataStore call
			// GetRowsCountThroughProxy instead of GetDataThroughProxy.
			CYVETODataProviderReturnValue retVal = executeRequestInDataStore(objectName, sessionId, id, where, parameters, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst, CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum.StoreRowscount);
			return retVal.RowCount;
		}
		private static CYVETODataProviderReturnValue executeRequestInDataStore(string objectName, DBGuid sessionId, string id = null, string where = null, CYVETODataProviderParameters parameters = null, CYVETODataProviderRequestParams.CYVETOCommandTypeEnum commandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst, CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum requestAction = CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum.Store, CYVETODataProviderSingl differentSingl = null)
		{
			CYVETODataProviderRequestParams request = new CYVETODataProviderRequestParams();
			request.CommandType = commandType;
			request.ObjectName = objectName;
			request.Parameters = parameters;

			// A null or empty id becomes DBNull, so the provider always gets an "id" key.
			// "sessionid" is likewise always present: DBNull for a null id, otherwise a Guid.
			request.SetParam("id", String.IsNullOrEmpty(id) ? System.DBNull.Value : (object)id.ToString());
            request.SetParam("sessionid", sessionId.IsNull ? System.DBNull.Value : (object)sessionId.ToGuid());

			// "where" is added only when non-empty, so otherwise the request has no "where" key at
			// all, unlike "id" and "sessionid".
			if (!String.IsNullOrEmpty(where))
				request.SetParam("where", where);

			// Without a caller-supplied provider, a new CYVETODataProviderSingl is created for
			// this one request.
			if (differentSingl == null)
				differentSingl = new CYVETODataProviderSingl();

            CYVETODataProviderReturnValue retVal = null;
			if (requestAction == CYVETODataProviderRequestParams.CYVETODataProviderRequestActionEnum.StoreRowscount)
			{
				retVal = differentSingl.GetRowsCountThroughProxy(request, sessionId);
			}
			else
			{
				retVal = differentSingl.GetDataThroughProxy(request, sessionId);
			}
			return retVal;
		}

	}
}
