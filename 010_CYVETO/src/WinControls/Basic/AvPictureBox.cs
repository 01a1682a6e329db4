/*
 * Picture box that Skryta can hide while keeping its background; AvInvoke runs a delegate, posted
 * to the UI thread when called from another thread, and reports inner failures other than
 * ArgumentException instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Obrázek; Skryta = true jej nezobrazuje (obrázek v pozadí, ikony).
	/// </summary>
	public class AvPictureBox : PictureBox
	{
		private bool skryta;

		public AvPictureBox()
		{
		}

		/// <summary>
		/// Skrytý obrázek se nevykresluje, zůstává jen pozadí.
		/// </summary>
		[DefaultValue(false)]
		public bool Skryta
		{
			get { return skryta; }
			set
			{
				skryta = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (skryta)
			{
				return;
			}
			base.OnPaint(pe);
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
				if (IsHandleCreated && InvokeRequired)
				{
					// BeginInvoke returns an IAsyncResult at once, so here the caller gets that,
					// not the delegate's result.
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
			// Stays null when the call threw.
			return retValue;
		}
	}
}
