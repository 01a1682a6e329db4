using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;

using CYVETO.Sys;

using CYVETO.LanbeVan.GlobalniCiselniky;

namespace CYVETO.LanbeVan.SharedClasses
{
	public class AgendaVolitelneTexty: PraAgenda, IUniqueColumns
	{
		/// <summary>
		/// Určuje, z jakého modulu je agenda volána.
		/// </summary>
		public AgVolitelneTexty.Modul Modul 
		{
			get
			{
				return m_modul;
			}
			private set
			{
				m_modul = value;
			}
		}
		/// <summary>
		/// GC is the default and means shared code lists with no module filter. The constructor
		/// always overwrites it with the given module.
		/// </summary>
		private AgVolitelneTexty.Modul m_modul = AgVolitelneTexty.Modul.GC;

		private IDefiniceAgendy m_agenda;

		/// <summary>
		/// Seznam modelu.
		/// </summary>
		protected ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly;

		/// <summary>
		/// Agenda definice volitelných textů spuštěná ze seznamu agend: texty všech modulů (GC).
		/// </summary>
		/// <param name="agenda">Definice agendy ze seznamu agend.</param>
		public AgendaVolitelneTexty(IDefiniceAgendy agenda) : this(agenda, AgVolitelneTexty.Modul.GC)
		{
		}

		/// <summary>
		/// Agenda definice volitelných textů.
		/// </summary>
		/// <param name="agenda">Definice agendy, pro kterou je AgendaVolitelneTexty zavolána.</param>
		/// <param name="modul">Modul, z kterého je agenda volána.</param>
		public AgendaVolitelneTexty(IDefiniceAgendy agenda, AgVolitelneTexty.Modul modul):base(agenda)
		{
			this.m_agenda = agenda;
			this.m_modul = modul;
			// The agenda starts in "OLD" mode. The add and edit handlers switch this to "ADD" or
			// "EDIT" before opening the form.
			this.Operace = "OLD";
			AvTrace.WriteToTrace("Begin AgendaVolitelneTexty " + m_modul , this, Session.Current.ID.ToString());

			// pro filter
			Hashtable h = new Hashtable();
			DataProSeznam dataSeznamu = new DataProSeznam("cGcText", Session.Current.ID);
			if(!m_modul.Equals(AgVolitelneTexty.Modul.GC))
			{
				h.Add("modul", m_modul.ToString());
			}
			else
			{
				// The key is still added for the GC module, but with a null value, so the loader
				// always finds a "modul" entry. Here that entry means no module restriction.
				h.Add("modul", null);
			}

			// When the calling agenda carries an ID, its AdditionalParms replace the whole table
			// built above. The "modul" filter is then dropped rather than merged, and the list
			// loads with the caller's parameters only.
			if (m_agenda.Parms.ID != null)
			{
				h = m_agenda.Parms.AdditionalParms;
			}
			dataSeznamu.AdditionalParms = h;

			// vizuální menu
			this.NadpisNadAgendou = "Volitelné texty";
			if(!m_modul.Equals(AgVolitelneTexty.Modul.GC))
			{
				this.NadpisNadAgendou += " pro modul " + m_modul.ToString();
			}

			// model
			m_SeznamSCudly = HlavniTrida.Instance.VratSeznamSCudly(this);
			// The loader with its filter parameters must be attached before the column mappings
			// and the Requery below use it.
			m_SeznamSCudly.ObjektProLoad = dataSeznamu;

			// combosy, reportovaci nazvy
			m_SeznamSCudly.ColumnMapping(AgVolitelneTexty.DataSetNames(), AgVolitelneTexty.PublicNames(), AgVolitelneTexty.DataSetNames());

			// SQL nazvy sloupcu
			m_SeznamSCudly.SetSQLColumnMapping(AgVolitelneTexty.DataSetNames(),
				new string[]{"GCT.popis", "GCT.volitelnyText","MO.kodModulu","MO.kodModulu", "AG.popis", "GCT.platnostOd", "GCT.platnostDo"});

			// filtry
			m_SeznamSCudly.InvisibleColumns = new string[]{"kodModulu"};
			// The module filter shows popisModul but filters on the hidden kodModulu column. The
			// SQL mapping above maps both columns to MO.kodModulu.
			m_SeznamSCudly.SetFilterColumnMapping(new string[]{"popisModul"}, new string[]{"kodModulu"});
			m_SeznamSCudly.SetFilterTypeMapping(
				new string[] {"popisModul", "popisAgenda"},
				new string[] {"", ""},
				new Type[] {typeof(CiselnikModulWhere), typeof(CiselnikAgendaWhere)});

			// nastaveni max poctu zaznamu
			int databaseMaxRecordCount = FilterSluzby.FormMaxRecordCount();
			// The row limit is looked up by the loader's SQL object name, with the database-wide
			// limit as the fallback. That is why ObjectProLoad must be set first, and why Requery
			// comes only after Seznam is assigned.
			int thisFormMaxRecordCount = FilterSluzby.ThisFormMaxRecordCount(this.m_SeznamSCudly.ObjektProLoad.SQLObjectName, databaseMaxRecordCount);

			// zobrazeni seznamu
			this.Seznam = m_SeznamSCudly;
			this.m_SeznamSCudly.Requery(thisFormMaxRecordCount);

			// menu
			AvMenu menu = new AvMenu(this, typeof(frmVolitelneTexty), new CYVETO.LanbeVan.GlobalniCiselniky.cGcText(Session.Current.ID),
                "GLobalniCiselniky/wusrVolitelneTextu.ascx");

			AvItem itemPridej = new AvItem(MenuItemType.Custom, this, null);
			itemPridej.ID = "ADD";
			itemPridej.Label = "&Přidat";
			itemPridej.Description = "Přidá záznam do seznamu.";
			itemPridej.IcoFileNad = @"\Images\univerzalni\pridat.ico";
			itemPridej.Action += new CancelEventHandler(itemPridej_OnItemClick);
            itemPridej.ActionWeb += new CancelEventHandler(itemPridej_OnItemClickWeb);

			AvItem itemOprav = new AvItem(MenuItemType.Custom, this, null);
			itemOprav.ID = "EDIT";
			itemOprav.Label = "&Opravit";
			itemOprav.Description = "Opraví záznam v seznamu.";
			itemOprav.IcoFileNad = @"\Images\univerzalni\opravit.ico";
			itemOprav.Action += new CancelEventHandler(itemOprav_OnItemClick);
            itemOprav.ActionWeb += new CancelEventHandler(itemOprav_OnItemClickWeb);

			AvItem itemSmaz = new AvItem(MenuItemType.Custom, this, null);
			itemSmaz.ID = "DELETE";
			itemSmaz.Label = "&Smazat";
			itemSmaz.Description = "Zruší záznam ze seznamu.";
			itemSmaz.IcoFileNad = @"\Images\univerzalni\smazat.ico";
			itemSmaz.Action += new CancelEventHandler(itemSmaz_OnItemClick);
            itemSmaz.ActionWeb += new CancelEventHandler(itemSmaz_OnItemClickWeb);
			// Only delete is added to the toolbar group, so the other custom items stay in the
			// menu.
			itemSmaz.Group |= AvSeznamMenu.Item.ItemLocation.Toolbar;

			AvItem itemTiskText = new AvItem(MenuItemType.Custom, this, null);
			itemTiskText.ID = "TISK_TEXT";
			itemTiskText.Label = "Tisk te&xtu";
			itemTiskText.Description = "Vytiskne volitený text.";
			itemTiskText.IcoFile = @"\Images\univerzalni\printer1.ico";
            itemTiskText.ActionWeb += new CancelEventHandler(itemTiskText_OnItemClickWeb);
			itemTiskText.Action += new CancelEventHandler(itemTiskText_OnItemClick);

			AvMenu avMenu = menu;
			// The order of this array sets the order of the menu items. EDIT, DELETE and TISK_TEXT
			// are the IDs that Synchronize turns on and off.
			avMenu.SetItems(new AvItem[]
				{
					itemPridej,
					itemOprav,
					itemSmaz,
					avMenu.ItemPrint,
					itemTiskText,
					avMenu.ItemPrintHistory,
					avMenu.ItemRefresh,
					avMenu.ItemRefreshCriteria
				}
				);
			this.AvMenu = avMenu;


			// protože se nesynchronizují filtry s okny
			((CYVETO.Prizpusobeni.IDataGridProAgendu)this.m_SeznamSCudly).SynchronizeEvent +=
				new SynchronizeDelegate(this.Synchronize);

			AvTrace.WriteToTrace("End AgendaVolitelneTexty " + m_modul , this, Session.Current.ID.ToString());
		}

		/// <summary>
		/// Sestavi formular se seznamem a se seznamem buttonu na spodni liste.
		/// </summary>
		public override Control SestavDetail()
		{
			AvDetailTabProAgendu d = new AvDetailTabProAgendu(new frmVolitelneTexty(this),
				"cHistoryShow",
				"cGcText");

			// aby se dala seznamu zavolat synchronizace pri ulozeni
			((CYVETO.Prizpusobeni.IDataGridProAgendu)(ISeznamSCudlySeVsemaVlastnostma)this.Seznam).ObjektProSynchronizaci = d;

			return d;
		}

		/// <summary>
		/// Výpis atributů, kterých hodnota nesmí ve sloupci existovat na dvou různých 
		/// objektech vedle sebe (v případě sérií číselníků musí kombinace bodoty ve 
		/// sloupci a ve sloupci vedle být unikátní)
		/// </summary>
		/// <returns>The columns.</returns>
		public string GetUniqueColumns()
		{
			// Description ("popis") must be unique among the texts.
			return "popis";
		}

		#region item akce

		/// <summary>
		/// Vytiskne volitelné Texty
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void itemTiskText_OnItemClick (object sender, CancelEventArgs e)
		{
			// CurrentRowNumber is -1 when no row is selected. The edit and delete handlers use the
			// same guard, so a menu click with no selection does nothing.
			if(this.m_SeznamSCudly.CurrentRowNumber > -1)
			{
				// The right is checked only after a row is selected. With no selection the handler
				// returns silently and no denial is raised.
				if(!Session.Current.Rights.IsAccessExecute("cGcText_TiskTextu"))
				{
					throw new AccessDeniedException("Přístup k funkci odmítnut.");
				}

				// Clone copies only the schema, so the report gets a one-row table with the same
				// columns as the grid. ImportRow keeps the row's values and state, and
				// AcceptChanges marks the copy Unchanged before it is handed to the report.
				DataTable tabulkaProTisk = this.m_SeznamSCudly.GetDataTable().Clone();
				tabulkaProTisk.ImportRow(this.m_SeznamSCudly.CurrentDataRow);
				tabulkaProTisk.AcceptChanges();

				ShowReport.ReportGrid(null, this, "GlobalniCiselniky\\GC100.rpt", false, true, true, false, tabulkaProTisk, false, null,
					"AVME/GC-100", "Volitelné texty", null);

			}
		}

		/// <summary>
		/// Založí nový zápis z číselníku.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void itemPridej_OnItemClick (object sender, CancelEventArgs e)
		{
            // vyrobi prazdny form
			this.Operace = "ADD";
			frmVolitelneTexty fm = new frmVolitelneTexty(this);
			fm.Nacti(null, null);
			fm.NadpisNadForm += "Volitelné texty - zadání nového";
			// The form refreshes this list after a save, so a new or edited row appears without a
			// full Requery.
			fm.ObjektProRefresh = this.m_SeznamSCudly;
			fm.ClearForm();

			fm.ShowAsForm(this);
		}

		/// <summary>
		/// Opraví zvolený záznam z číselníku.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void itemOprav_OnItemClick (object sender, CancelEventArgs e)
		{
			if(this.m_SeznamSCudly.CurrentRowNumber > -1)
			{
				// The "id" column of the selected row is passed to Nacti as a string. The add
				// handler passes null instead to get an empty form.
				string ID = m_SeznamSCudly.CurrentDataRow["id"].ToString();

                // vyrobí formulář a naplní ho
				this.Operace = "EDIT";
				frmVolitelneTexty fm = new frmVolitelneTexty(this);
				fm.Nacti(ID, null);
				fm.NadpisNadForm += "Volitelné texty - oprava ";
				fm.ObjektProRefresh = this.m_SeznamSCudly;
				fm.ShowAsForm(this);
			}
		}

		/// <summary>
		/// Smaže zvolený zápis z číselníku.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void itemSmaz_OnItemClick (object sender, CancelEventArgs e)
		{
			if(this.m_SeznamSCudly.CurrentRowNumber > -1)
			{
				// najde objekt
				string ID = m_SeznamSCudly.CurrentDataRow["id"].ToString();
				cGcText gcText = new cGcText(Session.Current.ID);
				// The record is loaded again by the id from the grid row, and the delete is done
				// on that loaded object. The prompt appears only after this load.
				gcText = (cGcText)gcText.ClientLoad(ID);

				if (AvMessageBox.Show("Opravdu chcete smazat vybraný záznam?","Volitelné texty",MessageBoxButtons.YesNo,MessageBoxIcon.Question)
					== DialogResult.Yes)
				{
					try
					{
						// The delete and the row refresh share one try block. If the delete
						// throws, RefreshRow is skipped and the grid keeps the row. The error goes
						// to UserErrors and is not rethrown, so the menu action ends normally.
						gcText.ClientHardDelete(gcText.ID);
						((CYVETO.Prizpusobeni.IDataGridProAgendu)this.m_SeznamSCudly).RefreshRow(gcText.ID);
					}
					catch(Exception exc)
					{
						CYVETOErrors.UserErrors(exc, Session.Current.ID ,  Session.Current.LoginName , this);
					}
				}            
			}
		}


        /// <summary>
        /// Vyvola akci pro zalozeni zaznamu pocitac.
        /// </summary>
        public void itemPridej_OnItemClickWeb(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Vyvola akci pro upravu zaznamu pocitac.
        /// </summary>
        public void itemOprav_OnItemClickWeb(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Vyvola akci pro odstraneni zaznamu pocitac.
        /// </summary>
        public void itemSmaz_OnItemClickWeb(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Vyvola akci pro tisk zaznamu pocitac.
        /// </summary>
        public void itemTiskText_OnItemClickWeb(object sender, CancelEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Synchronizace agendy protože filtry nejsou "propojeny" s okny.
        /// </summary>
        /// <param name="UID">ID zalozeneho/opraveneho zaznamu. NULL, pokud nic synchronizuju.</param>
        /// <param name="dr">Model byl zavolán z tohoto řádku. NULL, pokud je aktuální zázna neviditelny..</param>
        public void Synchronize(string UID, DataRow dr)
        {
            // v pripade existence a upravitelnosti aktualniho zaznamu, povol edit a del
            if (dr != null)
            {
                // Only saved rows (Unchanged or Modified) enable edit, delete and text printing. A
                // non-null row in any other state, such as Added or Detached, leaves the three
                // items exactly as they were, so they are neither enabled nor disabled here.
                if ((dr.RowState == DataRowState.Unchanged) 
                    || (dr.RowState == DataRowState.Modified))
                {
                    ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("EDIT", true);
                    ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("DELETE", true);
                    ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("TISK_TEXT", true);
                }
            }
                // jinak sni je
            else
            {
                ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("EDIT", false);
                ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("DELETE", false);
                ((ISeznamProMenu)this.m_SeznamSCudly).SetEnableOnMenuItem("TISK_TEXT", false);
            }
        }

	}
}
