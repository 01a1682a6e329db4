/*
 * Exposes the registry of active users and their transactions as server-side methods. Each public
 * method marked MethodSingl calls a private lowercase twin, which forwards to cActiveUsersStack,
 * where all user and transaction state lives. The transaction methods turn the stack's last and
 * longest transaction records per session into DataTables with fixed schemas, and they fill user
 * details with "Nezjištěno" when the registry has none. Forced rollback goes to the data-provider
 * cache instead of the stack.
 */
namespace CYVETO.CYVETOFramework
{
	using System;
	using System.Collections.Generic;
	using System.Data;

	using CYVETO.Sys.Data;

	using CYVETO.CYVETOFramework.Attribute;
	using CYVETO.CYVETOFramework.CYVETODataProviders;
	using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

	[ServerSideAttribute(ServerMode.Server)]
	class cActiveUsersSingl : cBaseForSingl
	{
		private void newUser(
			string sessionid,
			string login,
			string userid,
			string zamestnanec,
			string stredisko, 
			string nazevStrediska,
			string domain,
			string computer,
			string username)
		{
			cActiveUsersStack.NewUser(sessionid, login, userid, zamestnanec, stredisko, nazevStrediska, domain, computer, username);
		}
		/// <summary>
		/// The parameter order must match cActiveUsersStack.NewUser, because every value is passed
		/// by position.
		/// </summary>
		[MethodSinglAttribute]
		public void NewUser(
			string sessionid, 
			string login, 
			string userid,
			string zamestnanec,
			string stredisko, 
			string nazevStrediska, 
			string domain,
			string computer,
			string username)
		{
			newUser(sessionid,
				login,
				userid,
				zamestnanec,
				stredisko, 
				nazevStrediska, 
				domain,
				computer,
				username);
		}

		private void deleteUser(
			string sessionid)
		{
			cActiveUsersStack.DeleteUser(sessionid);
		}
		[MethodSinglAttribute]
		public void DeleteUser(
			string sessionid)
		{
			deleteUser(sessionid);
		}

		private void akcePriDeleteKillUser(
			string sessionid,
			bool nasilne)
		{
			cActiveUsersStack.AkcePriDeleteKillUser(sessionid, nasilne);
		}
		[MethodSinglAttribute]
		public void AkcePriDeleteKillUser(
			string sessionid,
			bool nasilne)
		{
			akcePriDeleteKillUser(sessionid, nasilne);
		}

		private void killUser(
			string sessionid)
		{
			cActiveUsersStack.KillUser(sessionid);
		}
		[MethodSinglAttribute]
		public void KillUser(
			string sessionid)
		{
			killUser(sessionid);
		}

		/// <summary>
		/// Returns the server clock taken after the stack update, so callers see when their
		/// activity was recorded.
		/// </summary>
		private DateTime updateUser(
			string sessionid)
		{
			cActiveUsersStack.UpdateUser(sessionid);
			return DateTime.Now;
		}
		[MethodSinglAttribute]
		public DateTime UpdateUser(
			string sessionid)
		{
			return updateUser(sessionid);
		}

		private DataTable getDataTable()
		{
			return cActiveUsersStack.GetActiveUsers();
		}
		[MethodSinglAttribute]
		public DataTable GetDataTable()
		{
			return getDataTable();
		}

		private DataTable getDataTable(string sessionid)
		{
			return cActiveUsersStack.GetActiveUser(sessionid);
		}
		[MethodSinglAttribute]
		public DataTable GetDataTable(string sessionid)
		{
			return getDataTable(sessionid);
		}

		/// <summary>
		/// On success the ref values are the stack's values; on failure all five are overwritten
		/// with "Nezjištěno" and the method returns false.
		/// </summary>
		private bool getUserInfo(
			string sessionid,
			ref string login,
			ref string username,
			ref string zamestnanec,
			ref string computer,
			ref string domain)
		{
			if (!cActiveUsersStack.GetUserInfo(sessionid, ref login, ref username, ref zamestnanec, ref computer, ref domain))
			{
				username = "Nezjištěno";
				computer = "Nezjištěno";
				zamestnanec = "Nezjištěno";
				login = "Nezjištěno";
				domain = "Nezjištěno";
				return false;
			}
			return true;
		}

		private DataTable getUserTransactions(DBGuid sessionId)
		{
			// Each last/longest pair adds two rows, the last transaction with ismax false and the
			// longest with ismax true, so three pairs give six rows.
			DataTable dt = getUtranTableSchema();

			Dictionary<Guid, CYVETOTransactionInfo_LastLongestPair> ht = cActiveUsersStack.GetUserTransactions(sessionId);

			if (ht != null && ht.Count > 0)
			{
				foreach (CYVETOTransactionInfo_LastLongestPair li in ht.Values)
				{
					string login;
					string username;
					string zamestnanec;
					string computer;
					string domain;

					// Defaults are set first because ref arguments must be assigned; the result of
					// getUserInfo is ignored since both branches leave usable values.
					login = "Nezjištěno";
					username = "Nezjištěno";
					zamestnanec = "Nezjištěno";
					computer = "Nezjištěno";
					domain = "Nezjištěno";
					getUserInfo(
						li.SessionId.ToString(),
						ref login,
						ref username,
						ref zamestnanec,
						ref computer,
						ref domain);

					addUTranDataRow(dt, li.LastTransaction, login, username, zamestnanec, computer, domain, false);
					addUTranDataRow(dt, li.LongestTransaction, login, username, zamestnanec, computer, domain, true);
				}
			}
			return dt;
		}

		private void addUTranDataRow(DataTable dt, CYVETOTransactionInfo tran,
			string login, string username, string zamestnanec, string computer, string domain,
			bool isMax)
		{
			DataRow dr = dt.NewRow();
			dr["id"] = tran.TransactionId;
			dr["sessionid"] = ((DBGuid)tran.SessionId).ToGuid();
			dr["dbservername"] = tran.DBServerName;
			dr["dbname"] = tran.DBName;
			dr["transcount"] = tran.TransactionCoutMax;
			// Timestamps are stored as text in "dd.MM.yyyy HH:mm:ss.fff" form, so these columns
			// are strings and not DateTime; a null time leaves the cell DBNull.
			if (tran.TransactionInit != null) dr["transinit"] = ((DateTime)tran.TransactionInit).ToString("dd.MM.yyyy HH:mm:ss.fff");
			if (tran.TransactionStart != null) dr["transbegin"] = ((DateTime)tran.TransactionStart).ToString("dd.MM.yyyy HH:mm:ss.fff");
			if (tran.TransactionEnd != null) dr["transend"] = ((DateTime)tran.TransactionEnd).ToString("dd.MM.yyyy HH:mm:ss.fff");
			// When start is null the init time is used: with init 10:00:00.000, no start and end
			// 10:00:02.500, transtime is 2.5 seconds. It stays DBNull without an end, or without
			// both start and init.
			if ((tran.TransactionStart ?? tran.TransactionInit) != null &&
			    tran.TransactionEnd != null)
				dr["transtime"] = 
					((DateTime)tran.TransactionEnd - 
					(DateTime)(tran.TransactionStart ?? tran.TransactionInit)).TotalSeconds;
			dr["transresume"] = tran.TransactionState.ToString();
			dr["ismax"] = isMax;
			dr["login"] = login;
			dr["username"] = username;
			dr["zamestnanec"] = zamestnanec;
			dr["computer"] = computer;
			dr["domain"] = domain;
			dt.Rows.Add(dr);
		}

		private DataTable getUtranTableSchema()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("id", typeof(Guid));
			dt.Columns.Add("sessionid", typeof(Guid));
			dt.Columns.Add("dbservername");
			dt.Columns.Add("dbname");
			dt.Columns.Add("transcount", typeof(int));
			dt.Columns.Add("transinit");
			dt.Columns.Add("transbegin");
			dt.Columns.Add("transend");
			dt.Columns.Add("transtime", typeof(decimal));
			dt.Columns.Add("transresume");
			dt.Columns.Add("ismax", typeof(bool));
			// Nothing in this class fills transactionInfo.
			dt.Columns.Add("transactionInfo");
			dt.Columns.Add("login");
			dt.Columns.Add("username");
			dt.Columns.Add("zamestnanec");
			dt.Columns.Add("computer");
			dt.Columns.Add("domain");
			return dt;
		}

		[MethodSinglAttribute]
		public DataTable GetUtranInfoTableSchema()
		{
			return getUtranInfoTableSchema();
		}

		private DataTable getUtranInfoTableSchema()
		{
			// Gives one row per class/method call recorded in a single transaction.
			DataTable dt = new DataTable("classes");
			dt.Columns.Add("sessionid", typeof(Guid));
			dt.Columns.Add("tranID", typeof(Guid));
			dt.Columns.Add("porCis", typeof(int));
			dt.Columns.Add("className");
			dt.Columns.Add("methodName");			
			dt.Columns.Add("callFromMethodName");
			dt.Columns.Add("dbProcedureName");
			dt.Columns.Add("startTime");
			dt.Columns.Add("endTime");
			dt.Columns.Add("duration", typeof(decimal));
			return dt;
		}

		[MethodSinglAttribute]
		public DataTable GetUserTransactions(DBGuid sessionId)
		{
			return getUserTransactions(sessionId);
		}

		[MethodSinglAttribute]
		public DataTable GetUserTransactionsInfo(DBGuid sessionId, bool maxTran)
		{
			return getUserTransactionsInfo(sessionId, maxTran);
		}

		private DataTable getUserTransactionsInfo(DBGuid sessionId, bool maxTran)
		{
			// A null or empty session id throws before the stack is queried.
			if (sessionId.IsNull)
			{
				throw new Exception("sessionId.IsNull");
			}
			else 
				if (sessionId.ToGuid() == Guid.Empty)
			{
				throw new Exception("sessionId == Guid.Empty");
			}
			
			DataTable dt = getUtranInfoTableSchema();
			Dictionary<Guid, CYVETOTransactionInfo_LastLongestPair> ht = cActiveUsersStack.GetUserTransactions(sessionId);
			if (ht != null && ht.Count > 0)
			{
				foreach (CYVETOTransactionInfo_LastLongestPair li in ht.Values)
				{
					// Only the first pair the enumeration yields is used; maxTran picks its
					// longest transaction instead of its last.
					addUTranInfoToTable(sessionId, dt,
						maxTran ? li.LongestTransaction : li.LastTransaction);
					break;
				}
			}
			return dt;
		}

		private void addUTranInfoToTable(DBGuid sessionId, DataTable dt, CYVETOTransactionInfo tran)
		{
			// porCis counts from 1 in list order, and duration is in milliseconds: start
			// 10:00:00.100 and end 10:00:00.350 give 250. endTime and duration stay DBNull while
			// EndTime is null.
			int i = 1;
			foreach (CYVETOTransactionInfo_ClassMethod cmi in tran.ListOfClassesAndMethods)
			{
				DataRow dr = dt.NewRow();
				if (!sessionId.IsNull)
				{
					dr["sessionid"] = sessionId.ToGuid();
				}
				dr["tranID"] = tran.TransactionId;
				dr["porCis"] = i;
				dr["className"] = cmi.ClassName;
				dr["methodName"] = cmi.MethodName;
				dr["callFromMethodName"] = cmi.CallFromMethodName;
				dr["dbProcedureName"] = cmi.DBProcedureName;
				dr["startTime"] = cmi.StartTime.ToString("dd.MM.yyyy HH:mm:ss.fff");
				if (cmi.EndTime != null)
				{
					dr["endTime"] = ((DateTime)cmi.EndTime).ToString("dd.MM.yyyy HH:mm:ss.fff");
					dr["duration"] = ((DateTime)cmi.EndTime - cmi.StartTime).TotalMilliseconds;
				}
				dt.Rows.Add(dr);
				i++;
			}
		}

		[MethodSinglAttribute]
		public void RollbackniNasilneTransakci(string sessionId)
		{
			rollbackniNasilneTransakci(sessionId);
		}

		private void rollbackniNasilneTransakci(string sessionId)
		{
			// The string session id is cast to DBGuid to find the provider that holds its
			// transaction in the cache.
			CYVETODataProviderServerOnlyCache.Instance.DisposeItExistsCYVETODataProviderInTransactionInCollectionAndThrowException((DBGuid)sessionId, true);
		}

	}

}
