/*
 * Base form whose AvInvoke runs a delegate on the thread that owns the form.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Základní formulář aplikace.
	/// </summary>
	public class AvForm : Form
	{
		public AvForm()
		{
		}

		public virtual object AvInvoke(Delegate method)
		{
			return AvInvoke(method, null);
		}

		public virtual object AvInvoke(Delegate method, params object[] args)
		{
			Object retValue = null;
			try
			{
				// From another thread, once the handle exists, the call is queued with
				// BeginInvoke, so the IAsyncResult is returned rather than the method's result.
				if (IsHandleCreated && InvokeRequired)
				{
					retValue = BeginInvoke(method, args);
				}
				else
				{
					retValue = method.DynamicInvoke(args);
				}
			}
			catch (Exception e)
			{
				if (e.InnerException != null && !(e.InnerException is ArgumentException))
				{
					CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
				}
			}
			return retValue;
		}
	}
}
