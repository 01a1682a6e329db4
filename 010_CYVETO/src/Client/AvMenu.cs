using System;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO
{
	/// <summary>
	/// Menu agendy se standardnimi polozkami (pridat, opravit, smazat, tisk, tisk historie, obnovit,
	/// vyber) pro editacni formular, business objekt a webovy ovladac agendy. Agendy si polozky
	/// skladaji pres SetItems.
	/// </summary>
	public class AvMenu : AvSeznamMenu
	{
		#region Standardni polozky
		private AvItem itemAdd;
		private AvItem itemEdit;
		private AvItem itemDelete;
		private AvItem itemPrint;
		private AvItem itemPrintHistory;
		private AvItem itemRefresh;
		private AvItem itemRefreshCriteria;
		#endregion

		/// <summary>
		/// Vytvori standardni polozky pro formular typu formType, objekt sdc a webovy ovladac
		/// usrControlProPridatOpravit a nastavi je vsechny jako polozky menu.
		/// </summary>
		public AvMenu(PraAgenda agenda, Type formType, SmallBaseObject sdc, string usrControlProPridatOpravit)
			: base(agenda)
		{
			itemAdd = new AvItem(MenuItemType.Add, agenda, sdc, formType, usrControlProPridatOpravit);
			itemEdit = new AvItem(MenuItemType.Edit, agenda, sdc, formType, usrControlProPridatOpravit);
			itemDelete = new AvItem(MenuItemType.Delete, agenda, sdc, formType, usrControlProPridatOpravit);
			itemPrint = new AvItem(MenuItemType.Print, agenda, sdc, formType, usrControlProPridatOpravit);
			itemPrintHistory = new AvItem(MenuItemType.PrintHistory, agenda, sdc, formType, usrControlProPridatOpravit);
			itemRefresh = new AvItem(MenuItemType.Refresh, agenda, sdc, formType, usrControlProPridatOpravit);
			itemRefreshCriteria = new AvItem(MenuItemType.RefreshCriteria, agenda, sdc, formType, usrControlProPridatOpravit);
			SetItems(itemAdd, itemEdit, itemDelete, itemPrint, itemPrintHistory, itemRefresh, itemRefreshCriteria);
			// the agenda's menu in the main window is captioned with the agenda's name
			Caption = agenda.Label;
		}

		#region Vlastnosti
		/// <summary>
		/// ID agendy, ke ktere menu patri.
		/// </summary>
		public string ID
		{
			get { return Agenda == null ? null : Agenda.ID; }
		}

		public AvItem ItemAdd
		{
			get { return itemAdd; }
		}

		public AvItem ItemEdit
		{
			get { return itemEdit; }
		}

		public AvItem ItemDelete
		{
			get { return itemDelete; }
		}

		public AvItem ItemPrint
		{
			get { return itemPrint; }
		}

		public AvItem ItemPrintHistory
		{
			get { return itemPrintHistory; }
		}

		public AvItem ItemRefresh
		{
			get { return itemRefresh; }
		}

		public AvItem ItemRefreshCriteria
		{
			get { return itemRefreshCriteria; }
		}
		#endregion
	}
}
