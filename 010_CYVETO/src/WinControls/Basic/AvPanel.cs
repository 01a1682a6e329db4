/*
 * A panel with a helper that runs a delegate on the UI thread when needed, and a lookup that
 * returns the checked AvRadioButton among its direct children.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic;

public class AvPanel : Panel
{
    public virtual object AvInvoke(Delegate method)
    {
        return AvInvoke(method, null);
    }
    public virtual object AvInvoke(Delegate method, params object[] args)
    {
        Object retValue = null;
        try
        {
            // Across threads the call is queued with BeginInvoke, so the result is an
            // IAsyncResult, not the delegate's return value. Before a handle exists, or on the
            // owning thread, the delegate runs synchronously.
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
            // Exceptions from DynamicInvoke arrive with an InnerException. They are reported
            // unless that inner exception is an ArgumentException, and in every case the method
            // then returns null.
            if (e.InnerException != null && !(e.InnerException is ArgumentException))
            {
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
            }
        }
        return retValue;
    }

    public AvRadioButton VratRadioButton()
    {
        // Only direct children are searched, in Controls order, and the result is null when none
        // of them is checked.
        foreach (Control ctrl in Controls)
        {
            if (ctrl is AvRadioButton && ((AvRadioButton)ctrl).Checked)
            {
                return (AvRadioButton)ctrl;
            }
        }
        return null;
    }
}
