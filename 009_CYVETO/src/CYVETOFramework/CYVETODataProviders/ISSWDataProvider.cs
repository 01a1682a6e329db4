/*
 * Data provider contract: queries and row counts return a CYVETODataProviderReturnValue, commands
 * return nothing, and transactions begin with parameters before commit or rollback.
 */
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

namespace CYVETO.CYVETOFramework.CYVETODataProviders
{
	public interface ISSWDataProvider
	{
		CYVETODataProviderReturnValue GetData(CYVETODataProviderRequestParams parameters);
		CYVETODataProviderReturnValue GetRowsCount(CYVETODataProviderRequestParams parameters);
		void ExecuteNonQuery(CYVETODataProviderRequestParams parameters);
		void BeginTransaction(CYVETODataProviderTranParams parameters); 
		void CommitTransaction();
		void RollbackTransaction();
		CYVETOTransactionInfo TransactionInfo { get; }
		/// <summary>
		/// Disposal goes through this method, since the interface does not extend IDisposable.
		/// </summary>
		void CYVETODispose();
		bool KillProcess(CYVETODataProviderKillProcessParams parameters);
		string GetConnectionString();
		string GetLastExecErrorRequestText();
	}
}
