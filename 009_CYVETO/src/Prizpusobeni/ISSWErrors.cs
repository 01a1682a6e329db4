/*
 * Error-reporting contract with three UserErrors overloads, from the exception alone up to
 * session, login, agenda, display and logging options.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for ISSWError.
	/// </summary>
	public interface ISSWErrors
	{
		void UserErrors(Exception ex , DBGuid session , DBString loginName , object agenda , bool modalni , int lifeTime, bool logovat, bool isMultiError, bool zmenPopisek);
		void UserErrors(Exception ex , DBGuid session , DBString loginName);        
		void UserErrors(Exception ex);
	}
}
