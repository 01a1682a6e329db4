using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.XAMLControls.Agendy
{
	/// <summary>
	/// Obecné menu agendy: standardní položky (přidat, opravit, smazat, tisk, historie, obnovit)
	/// nad seznamem agendy, s formulářem pro editaci daného typu a business objektem agendy.
	/// </summary>
	public class CYVETOObecneMenu : AvSeznamMenu, IOdstranSiObjekty
	{
		#region Privátní proměnné
		private Type form_type;
		private SmallBaseObject sdc;
		private bool odstranSiObjektyVolano = false;
		private string aktualniUID;
		private DataRow aktualniRadek;
		#endregion

		#region Konstruktor
		/// <param name="agenda">agenda, pro kterou je menu (AvSeznamMenu.Agenda)</param>
		/// <param name="form_type">typ formuláře pro přidání a opravu (může být null)</param>
		/// <param name="sdc">business objekt agendy (tabulka zobrazená v seznamu)</param>
		public CYVETOObecneMenu(PraAgenda agenda, Type form_type, SmallBaseObject sdc)
			: base(agenda)
		{
			this.form_type = form_type;
			this.sdc = sdc;
		}
		#endregion

		#region Vlastnosti
		public Type Form_type
		{
			get { return form_type; }
			set { form_type = value; }
		}

		public SmallBaseObject Sdc
		{
			get { return sdc; }
			set { sdc = value; }
		}

		/// <summary>
		/// Seznam agendy, nad kterým položky menu pracují (null, pokud agenda seznam nemá).
		/// </summary>
		public AvSeznamSCudly SeznamProMenu
		{
			get { return this.Agenda == null ? null : this.Agenda.Seznam as AvSeznamSCudly; }
		}

		/// <summary>
		/// UID a řádek z poslední synchronizace se seznamem.
		/// </summary>
		public string AktualniUID
		{
			get { return aktualniUID; }
		}

		public DataRow AktualniRadek
		{
			get { return aktualniRadek; }
		}
		#endregion

		#region Metody
		/// <summary>
		/// Naplní menu standardními položkami.
		/// </summary>
		public void AutomatickyVyplnPolozky()
		{
			this.SetItems(
				new AvItem(MenuItemType.Add, this),
				new AvItem(MenuItemType.Edit, this),
				new AvItem(MenuItemType.Delete, this),
				new AvItem(MenuItemType.Print, this),
				new AvItem(MenuItemType.PrintHistory, this),
				new AvItem(MenuItemType.Refresh, this),
				new AvItem(MenuItemType.RefreshCriteria, this));
		}

		/// <summary>
		/// Synchronizace se seznamem: zapamatuje si aktuální záznam.
		/// </summary>
		public void Synchronize(string UID, DataRow dr)
		{
			this.aktualniUID = UID;
			this.aktualniRadek = dr;
		}
		#endregion

		#region implementace IOdstranSiObjekty
		public bool OdstranSiObjektyVolano
		{
			get { return odstranSiObjektyVolano; }
		}

		public void OdstranSiObjekty()
		{
			odstranSiObjektyVolano = true;
			foreach (object item in this.Items)
			{
				if (item is IOdstranSiObjekty)
					((IOdstranSiObjekty)item).OdstranSiObjekty();
			}
			this.aktualniRadek = null;
		}
		#endregion
	}
}
