/*
 * Shows messages to code that works with the CYVETO enums. Each Show overload converts the
 * requested buttons and icon to Windows Forms values, calls AvMessageBox, and maps the returned
 * DialogResult back to CYVETODialogResult. The three private switch methods hold all the
 * translation and keep no state.
 */
using System;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Custom.Grids
{
	/// <summary>
	/// Windows Forms implementation of IMessageBox: shows the text through AvMessageBox.
	/// </summary>
	public class WinMessageBox : IMessageBox
	{
		#region IMessageBox Members

		public CYVETODialogResult Show(string text)
		{
			return prevedVysledek(AvMessageBox.Show(text));
		}

		public CYVETODialogResult Show(string text, string caption)
		{
			return prevedVysledek(AvMessageBox.Show(text, caption));
		}

		/// <summary>
		/// Passes CYVETOMessageBoxIcon.None so this overload goes through the same conversion path
		/// as the four-argument one.
		/// </summary>
		public CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, CYVETOMessageBoxIcon.None);
		}

		public CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons, CYVETOMessageBoxIcon icon)
		{
			return prevedVysledek(AvMessageBox.Show(text, caption, prevedTlacitka(buttons), prevedIkonu(icon)));
		}

		#endregion

		#region Prevody

		/// <summary>
		/// Any buttons value without its own case, OK included, falls to the default and becomes
		/// MessageBoxButtons.OK.
		/// </summary>
		private static MessageBoxButtons prevedTlacitka(CYVETOMessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case CYVETOMessageBoxButtons.AbortRetryIgnore: return MessageBoxButtons.AbortRetryIgnore;
				case CYVETOMessageBoxButtons.OKCancel: return MessageBoxButtons.OKCancel;
				case CYVETOMessageBoxButtons.RetryCancel: return MessageBoxButtons.RetryCancel;
				case CYVETOMessageBoxButtons.YesNo: return MessageBoxButtons.YesNo;
				case CYVETOMessageBoxButtons.YesNoCancel: return MessageBoxButtons.YesNoCancel;
				default: return MessageBoxButtons.OK;
			}
		}

		/// <summary>
		/// Icon values with no case here, such as None, become MessageBoxIcon.None, so no icon is
		/// requested.
		/// </summary>
		private static MessageBoxIcon prevedIkonu(CYVETOMessageBoxIcon icon)
		{
			switch (icon)
			{
				case CYVETOMessageBoxIcon.Error: return MessageBoxIcon.Error;
				case CYVETOMessageBoxIcon.Exclamation: return MessageBoxIcon.Exclamation;
				case CYVETOMessageBoxIcon.Information: return MessageBoxIcon.Information;
				case CYVETOMessageBoxIcon.Question: return MessageBoxIcon.Question;
				case CYVETOMessageBoxIcon.Warning: return MessageBoxIcon.Warning;
				case CYVETOMessageBoxIcon.Stop: return MessageBoxIcon.Stop;
				default: return MessageBoxIcon.None;
			}
		}

		/// <summary>
		/// Any result without a case here, such as DialogResult.None, maps to
		/// CYVETODialogResult.None.
		/// </summary>
		private static CYVETODialogResult prevedVysledek(DialogResult result)
		{
			switch (result)
			{
				case DialogResult.Abort: return CYVETODialogResult.Abort;
				case DialogResult.Cancel: return CYVETODialogResult.Cancel;
				case DialogResult.Ignore: return CYVETODialogResult.Ignore;
				case DialogResult.No: return CYVETODialogResult.No;
				case DialogResult.OK: return CYVETODialogResult.OK;
				case DialogResult.Retry: return CYVETODialogResult.Retry;
				case DialogResult.Yes: return CYVETODialogResult.Yes;
				default: return CYVETODialogResult.None;
			}
		}

		#endregion
	}
}
