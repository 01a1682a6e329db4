/*
 * Makes a detail tab act as an IDetailForm by forwarding every member to the form set in Form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Zalozka detailu s formularem: jako detail (IDetailForm) preposila vse svemu formulari.
	/// </summary>
	public class AvTabPageWithForm : AvTabPage, IDetailForm
	{
		/// <summary>
		/// Must be set to a form that also implements IDetailForm before any IDetailForm member is
		/// used.
		/// </summary>
		private AvFormBasedOnUserControl form;

		public AvTabPageWithForm(string text)
			: base(text)
		{
		}

		/// <summary>
		/// Formular na zalozce.
		/// </summary>
		public AvFormBasedOnUserControl Form
		{
			get { return form; }
			set { form = value; }
		}

		private IDetailForm detail
		{
			// The cast throws for a form that does not implement the interface; while Form is
			// null, the cast gives null and every forwarded call fails.
			get { return (IDetailForm)form; }
		}

		#region IDetailForm
		public void Nacti(string uid, DataRow dr)
		{
			detail.Nacti(uid, dr);
		}

		public string NadpisNadForm
		{
			get { return detail.NadpisNadForm; }
			set { detail.NadpisNadForm = value; }
		}

		public object RefreshObject
		{
			get { return detail.RefreshObject; }
			set { detail.RefreshObject = value; }
		}

		public MenuItemType ItemType
		{
			get { return detail.ItemType; }
			set { detail.ItemType = value; }
		}

		public void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e)
		{
			detail.NactiDoTextBoxuNewBusiness(sender, e);
		}

		public DialogResult ShowAsDialog()
		{
			// Returns the form's dialog result unchanged.
			return detail.ShowAsDialog();
		}

		public void ShowAsForm(PraAgenda agenda)
		{
			detail.ShowAsForm(agenda);
		}
		#endregion
	}
}
