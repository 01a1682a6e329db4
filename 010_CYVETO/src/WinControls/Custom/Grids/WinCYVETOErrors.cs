/*
 * Adapts the ISSWErrors contract to the Windows Forms client by passing each call straight on to
 * the static CYVETOErrors, keeping no state of its own.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of ISSWErrors that forwards every call to CYVETOErrors.
	/// </summary>
	public class WinCYVETOErrors : ISSWErrors
	{
		#region ISSWErrors Members

		public void UserErrors(Exception ex, DBGuid session, DBString loginName, object agenda, bool modalni, int lifeTime, bool logovat, bool isMultiError, bool zmenPopisek)
		{
			// The agenda arrives as object, and the as-cast passes null on instead of throwing
			// when it is not a PraAgenda.
			CYVETOErrors.UserErrors(ex, session, loginName, agenda as PraAgenda, modalni, lifeTime, logovat, isMultiError, zmenPopisek);
		}

		public void UserErrors(Exception ex, DBGuid session, DBString loginName)
		{
			CYVETOErrors.UserErrors(ex, session, loginName);
		}

		public void UserErrors(Exception ex)
		{
			CYVETOErrors.UserErrors(ex);
		}

		#endregion
	}
}
