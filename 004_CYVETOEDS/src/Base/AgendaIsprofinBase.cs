/*
 * Base for list-and-detail agendas. Construction runs InitAgenda, which asks a chain of virtual
 * hooks for the form, the SQL object, and the column, filter, aggregate and style mappings. It
 * wires these into a grid obtained from HlavniTrida, loads the data, then attaches the menu and a
 * tabbed detail with a history tab. Subclasses override the of_ hooks. Several defaults only show
 * a message or return null, so of_GetNewForm, of_SetParms and of_GetColumnMapings must be
 * overridden for a working agenda. Menu uids reaching of_udalostMenu dispatch to add, edit,
 * delete, print, refresh and filter actions on the grid's current row.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Base
{
	public class AgendaIsprofinBase : CYVETO.CYVETOFramework.PraAgenda, IAutomatAgenda
	{		
		/// <summary>
		/// Parent agenda; this class never assigns it, and only AgendaPodIsprofinBase sets it.
		/// </summary>
		protected CYVETO.CYVETOFramework.PraAgenda mainAgenda;
		/// <summary>
		/// Filter type arrays filled together by of_GetFilterTypeMapping and passed as a set to
		/// SetFilterTypeMapping; they stay null unless of_SetFilterTypeMappingInsert was called.
		/// </summary>
		protected string[] nazevSloupecku;
		protected string[] typ;
		protected Type[] realTypy;

		/// <summary>
		/// Read once in InitAgenda, so ZrusZebru only takes effect when called before that point,
		/// for example from one of the hooks InitAgenda calls.
		/// </summary>
		private bool zrusZebru = false;
		/// <summary>
		/// Result of set_MaxRecordsCount; the value Int32.MaxValue selects the parameterless
		/// Requery overload.
		/// </summary>
		private int maxRecordsCount;

		/// <summary>
		/// Created lazily by of_SetFilterTypeMappingInsert and accumulates every inserted column.
		/// </summary>
		private cFiltrTypeMapping icFiltrTypeMapping;
		
		/// <summary>
		/// Casts Seznam on every access, so it is usable only after InitAgenda has assigned Seznam.
		/// </summary>
		protected ISeznamSCudlySeVsemaVlastnostma grid {	get { return (ISeznamSCudlySeVsemaVlastnostma)this.Seznam; } }
        public string is_Nadpis = "";
        public string is_NazevAkce = "";
        public string is_evid_cis = "";
        public string is_Akce_ID = "";
        public string jmenoSestavy;

		public string Program
		{
			get{ return is_evid_cis; }
			set{ is_evid_cis = value; }
		}
		public string Program_ID
		{
			get{ return is_Akce_ID; }
			set{ is_Akce_ID = value; }
		}
		/// <summary>
		/// These defaults are replaced in InitAgenda from the detail form and from of_SetParms; the
		/// two history names feed the history tab and the history print.
		/// </summary>
		protected string SQLObjectName = "";
		protected string historicObject = "";
		protected string historicObjectTable = "";
		/// <summary>
		/// Key column passed to the history print; it is set from of_getUniqueColumns only when the
		/// column mapping is non-null.
		/// </summary>
		private string is_uniqueColumns = "";
		private DefiniceParametruProAgendu parametryProAgendu;

		public AgendaIsprofinBase(IDefiniceAgendy agenda) : this(agenda, null)
		{
		}
		/// <summary>
		/// The parameters are stored before InitAgenda because its requery choice reads them. The
		/// heading is set afterwards, so it overrides anything InitAgenda put into
		/// NadpisNadAgendou.
		/// </summary>
		public AgendaIsprofinBase(IDefiniceAgendy agenda, DefiniceParametruProAgendu parametryProAgendu) : base (agenda)
		{
            this.parametryProAgendu = parametryProAgendu;
            InitAgenda();
			this.NadpisNadAgendou = agenda.Label;
		}

		/// <summary>
		/// Does not run InitAgenda; callers such as AgendaPodIsprofinBase call it themselves once
		/// their own fields are set.
		/// </summary>
		public AgendaIsprofinBase(CYVETO.CYVETOFramework.PraAgenda nadagenda, string IDAgendy, string idForXML) : base(nadagenda, IDAgendy, idForXML)
		{
		}

		protected void ZrusZebru()
		{
			zrusZebru = true;
		}

		protected virtual void InitAgenda()
		{
			// The form is built in detail mode; it supplies the SQL object and table prefix and
			// later becomes the detail. A null from of_GetNewForm fails on the next line.
			frmIsprofinUPBase frmAgenda = of_GetNewForm(true);
			SQLObjectName = frmAgenda.objectProForm.SQLObjectName;
			// Example: prefix "x_" and object "Obj" give "x_Obj".
			historicObjectTable = frmAgenda.objectProForm.is_SQLTablePrefix + SQLObjectName;
			historicObject = "cHistoryShow";
			// A subclass may replace the heading and all three names by reference; the list data
			// object below uses SQLObjectName as it stands after this call.
			of_SetParms(ref is_Nadpis
					, ref SQLObjectName
					, ref historicObject
					, ref historicObjectTable);
			IsDataProSeznam aSeznam = new IsDataProSeznam(SQLObjectName, CYVETO.CYVETOFramework.Session.Current.ID);
			of_SetAdditionalParms(ref aSeznam);
			// This local shadows the inherited Seznam until it is assigned to the property after
			// the style setup.
			ISeznamSCudlySeVsemaVlastnostma Seznam = CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.VratSeznamSCudly(this);
			Seznam.ObjektProLoad = aSeznam;
			// The default layout key is the application identifier followed by the SQL object
			// name; a non-null set_GuidforXML result replaces it, and that hook is called twice.
			Seznam.GuidForXML = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString() + aSeznam.SQLObjectName;
			if(set_GuidforXML() != null)
			{
				Seznam.GuidForXML = set_GuidforXML();
			}
			string [] dataSetNames, publicNames;
			of_GetColumnMapings(out dataSetNames
					, out publicNames);
			// A subclass can alter the arrays in place; a null dataSetNames skips the
			// unique-column and column mapping steps below.
			of_ModifyColumnMapings(ref dataSetNames
				, ref publicNames);

			string[] nazevSloupecku;
			string[] nazevProFiltr;
			// This local nazevSloupecku shadows the field and is reused for the SQL mapping; each
			// block runs only when its hook returned non-null columns.
			of_SetFilterColumnMapping(out nazevSloupecku
					, out nazevProFiltr);
			if(nazevSloupecku != null)
			{
				Seznam.SetFilterColumnMapping(nazevSloupecku
					, nazevProFiltr);
			}

			string[] nazevProSQLProceduru;
			of_SetSQLColumnMapping(out nazevSloupecku
					, out nazevProSQLProceduru);
			if(nazevSloupecku != null)
			{
				Seznam.SetSQLColumnMapping(nazevSloupecku
					, nazevProSQLProceduru);
			}

			// The first call lets subclasses register columns through
			// of_SetFilterTypeMappingInsert; the second copies the collected entries, given
			// dataSetNames, into the three fields tested next.
			of_SetFilterTypeMapping(ref dataSetNames);
			of_GetFilterTypeMapping(ref dataSetNames);
			if(this.nazevSloupecku != null)
			{
				Seznam.SetFilterTypeMapping(this.nazevSloupecku
					, this.typ
					, this.realTypy);
			}

			if(dataSetNames != null)
			{
				// The default returns dataSetNames[0], so an empty array throws here.
				is_uniqueColumns = of_getUniqueColumns(dataSetNames);
				Seznam.ColumnMapping(dataSetNames, publicNames);
			}

			string[] columnNames;
			SummaryType[] functions;
			of_SetAggregateColumns(out columnNames, out functions);
			if(columnNames != null)
			{
				Seznam.SetAggregateColumns(columnNames, functions);
			}
			of_SetCheckBoxColumns(out columnNames);
			if(columnNames != null)
			{
				Seznam.CheckBoxColumns = columnNames;
			}
			of_SetLongDateFormatColumns(out columnNames);
			if(columnNames != null)
			{
				Seznam.LongDateTimeColumns = columnNames;
			}
			ZaltevexGridStyle[] barevneStyly = this.of_setColorStyles();
			if(barevneStyly != null)
			{
                Seznam.ColorStyles = barevneStyly;
			}

			if(this.zrusZebru)
			{
				Seznam.ZrusZebru();
			}

			// From here on the grid property works; set_MaxRecordsCount below reads
			// grid.GuidForXML.
			this.Seznam = (System.Windows.Forms.Control)(object)Seznam;
			
			this.maxRecordsCount = set_MaxRecordsCount();
			MenuIsprofinBase aMenu = null;
			// A LightSeznamSCudly gets its menu before the first load, and other grids get it
			// after the load; PrirazovatUdalostMenu is cleared on both paths.
			if((object)this.grid is LightSeznamSCudly)
			{
				this.PrirazovatUdalostMenu = false;
				aMenu = this.of_GetNewMenu();
				this.grid.SynchronizeEvent += aMenu.Synchronize;
				this.AvMenu = aMenu;
			}
		
			// With a mandatory filter and a preselected record id, a light grid loads with
			// int.MinValue and other grids use RequeryVeVlakne. Otherwise the limit from
			// set_MaxRecordsCount applies, with Int32.MaxValue meaning the parameterless Requery;
			// the default limit is 0 when no layout key is set.
			if(this.parametryProAgendu != null && this.parametryProAgendu.ZobrazitFilter == DefiniceParametruProAgendu.ZobrazitFilterEnum.povinne && this.parametryProAgendu.IdZaznamuVCiselniku != null && this.parametryProAgendu.IdZaznamuVCiselniku != "")
			{
				if((object)this.grid is LightSeznamSCudly)
				{
					this.grid.Requery(int.MinValue);
				}
				else
				{
					this.grid.RequeryVeVlakne();
				}
			}
			else if (maxRecordsCount != Int32.MaxValue)
				this.grid.Requery(maxRecordsCount);
			else
				this.grid.Requery();
			if(!((object)this.grid is LightSeznamSCudly))
			{
				this.PrirazovatUdalostMenu = false;
				aMenu = this.of_GetNewMenu();
				this.grid.SynchronizeEvent += aMenu.Synchronize;
				this.AvMenu = aMenu;
			}
		
			// No detail is built in web-interface mode. The detail becomes the grid's sync target
			// only if it implements AvISynchronize, and PridejZalozkyDoDetailu runs only for a
			// non-null detail.
			if(!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
			{
				Control aControl = this.of_GetDetail(frmAgenda);
				Seznam.ObjektProSynchronizaci = aControl as AvISynchronize;
				this.Detail = aControl;
				if(aControl != null)
					this.PridejZalozkyDoDetailu();
			}
			// Needs both Seznam and AvMenu, which are set above; a double-click then triggers the
			// OPRAV menu item.
			this.setItemForDoubleClick("OPRAV");
			// Called last, after the data, menu and detail are in place.
			of_postRequery();
		}

	    /// <summary>
	    /// Wraps the form in a tabbed detail and adds a "Historie" tab whose grid lists changes of
	    /// historicObjectTable through the historicObject SQL object; the two arrays pair six data
	    /// columns with their captions by position.
	    /// </summary>
	    public virtual Control of_GetDetail(CYVETO.WinControls.Custom.AvFormBasedOnUserControl detailForm)
		{
			CYVETO.WinControls.Agendy.AvDetailTabProAgendu aDetail = new  CYVETO.WinControls.Agendy.AvDetailTabProAgendu(detailForm);

			CYVETO.WinControls.Agendy.frmHistorieDoDetailu aDetailCHistory = new CYVETO.WinControls.Agendy.frmHistorieDoDetailu();
			aDetailCHistory.ObjectTable = this.historicObjectTable;
			aDetailCHistory.SQLObjectName = this.historicObject;

			ISeznamSCudlySeVsemaVlastnostma gridHistory = aDetailCHistory.GridHistorie ;
			string[] aHodText = {"poradoveCisloZmeny", "property", "staraHodnota", "novaHodnota", "interniCas", "login"};
			string[] aDetText = {"Poř. č. změny"
				, "Vlastnost"
				, "Původní hodnota"
				, "Nová hodnota"
				, "Systémové datum"
				, "Uživatel"
			};
			gridHistory.ColumnMapping(aHodText, aDetText);
			aDetailCHistory.GridHistorie.UpravSloupce();
		
			aDetail.AddFormAsTabPage(aDetailCHistory, "Historie");
		
			return aDetail;
		}

		public virtual void of_postRequery()
		{
		}

		public virtual void of_SetAdditionalParms(ref IsDataProSeznam aSeznam)
		{
		}

		/// <summary>
		/// The default only shows a message, and this class never calls it.
		/// </summary>
		public virtual void of_SetParmsPodAgenda(ref string as_NadpisNadAgendou,ref string as_Label)
		{
			CYVETO.WinControls.Basic.AvMessageBox.Show("Nejsou nastaveny parametry PodAgendy");
		}                        
		
		/// <summary>
		/// The default shows a message and returns a one-column placeholder mapping, so InitAgenda
		/// can continue.
		/// </summary>
		public virtual void of_GetColumnMapings(out string[] dataSetNames
									,out string[] publicNames)
		{
			CYVETO.WinControls.Basic.AvMessageBox.Show("Nejsou nastaveny parametry Agendy");
			dataSetNames = new string[]{"Nastavit sloupce"};
			publicNames = new string[]{"Nastavit sloupce"};
		}

		public virtual void of_ModifyColumnMapings(ref string[] dataSetNames
												   ,ref string[] publicNames )
		{
		}

		/// <summary>
		/// Re-runs both mapping hooks on each call, so the result reflects the same modifications
		/// the grid received.
		/// </summary>
		public virtual IsHash of_GetColumnMapping()
		{
			string[] dataSetNames;
			string[] publicNames;
			of_GetColumnMapings(out dataSetNames
				, out publicNames);
			of_ModifyColumnMapings(ref dataSetNames, ref publicNames);

			IsHash ih = new IsHash(dataSetNames, publicNames);
			return ih;
		}

		/// <summary>
		/// Returns only the data-set side of the mapping.
		/// </summary>
		public virtual string[] of_GetFilterColumns()
		{
			string[] dataSetNames;
			string[] publicNames;
			of_GetColumnMapings(out dataSetNames
				, out publicNames);
			of_ModifyColumnMapings(ref dataSetNames, ref publicNames);

			return dataSetNames;
		}

		/// <summary>
		/// Returns an empty IsHash when no SQL mapping is defined.
		/// </summary>
		public virtual IsHash of_GetSQLColumnMapping()
		{
			string[] columnNames;
			string[] functions;
			of_SetSQLColumnMapping(out columnNames
					, out functions);
			if(columnNames == null)
			{
				return new IsHash();
			}
			
			IsHash ih = new IsHash(columnNames, functions);
			return ih;
		}

        protected virtual void of_SetFilterColumnMapping(out string[] nazevSloupecku
            , out string[] nazevProFiltr)
        {
            nazevSloupecku = null;
            nazevProFiltr = null;
        }

        protected virtual void of_SetSQLColumnMapping(out string[] nazevSloupecku
            , out string[] nazevProSQLProceduru)
        {
            nazevSloupecku = null;
            nazevProSQLProceduru = null;
        }

		protected virtual void of_SetFilterTypeMapping(ref string[] dataSetNames)
		{
		}

		/// <summary>
		/// Entries added after InitAgenda has collected the mapping are not passed to the grid.
		/// </summary>
		protected void of_SetFilterTypeMappingInsert(string sloupec, string typ, Type realType)
		{
			if(this.icFiltrTypeMapping == null)
			{
				this.icFiltrTypeMapping = new cFiltrTypeMapping();
			}
			icFiltrTypeMapping.Add(sloupec, typ, realType);
		}

		/// <summary>
		/// InitAgenda calls the ref overload, never this out overload.
		/// </summary>
		protected virtual void of_SetFilterTypeMapping(out string[] nazevSloupecku
			, out string[] typ)
		{
			nazevSloupecku = null;
			typ = null;
		}

		/// <summary>
		/// Leaves the fields null when nothing was inserted, which makes InitAgenda skip
		/// SetFilterTypeMapping.
		/// </summary>
		private void of_GetFilterTypeMapping(ref string[] dataSetNames)
		{
			if(this.icFiltrTypeMapping != null)
			{
				this.icFiltrTypeMapping.GetItems(ref dataSetNames, 
					out this.nazevSloupecku,
					out this.typ,
					out this.realTypy);
			}
		}

		protected virtual void of_SetAggregateColumns(out string[] nazevSloupecku
			, out SummaryType[] functions)
		{
			nazevSloupecku = null;
			functions = null;
		}
		
		public virtual void of_SetParms(ref string as_Nadpis
			,ref string SQLObjectName
			,ref string historicObject
			,ref string historicObjectTable)
		{
			CYVETO.WinControls.Basic.AvMessageBox.Show("Nejsou nastaveny parametry Agendy");
		}
		
		public virtual MenuIsprofinBase of_GetNewMenu()
		{
			return new MenuIsprofinStandard (this, this.is_Nadpis);
		}

		/// <summary>
		/// Shows a message and returns null; of_GetNewForm(bool) delegates here, so a subclass must
		/// override one of the two.
		/// </summary>
		public virtual frmIsprofinUPBase of_GetNewForm()
		{
			CYVETO.WinControls.Basic.AvMessageBox.Show("Nejsou nastaveny parametry Agendy - formulář");
			return null;
		}

		public virtual Type of_GetTypeForm()
		{
			return null;
		}

        public virtual string of_GetWebForm()
        {
            return null;
        }

        public virtual frmIsprofinUPBase of_GetNewForm(bool ab_Detail)
        {
            return of_GetNewForm();
        }
		/// <summary>
		/// Returns null; the message appears only for the Programator user type.
		/// </summary>
		public virtual cIsprofinCommunication of_getBusinessObject()
		{
			if(CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Programator)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Nejsou nastaveny parametry Agendy - BusinessClass");
			}		
			return null;
		}

		/// <summary>
		/// Takes the first mapped data-set column as the unique key and throws
		/// IndexOutOfRangeException on an empty array.
		/// </summary>
		public virtual string of_getUniqueColumns(string[] dataSetNames)
		{
			return dataSetNames[0];
		}

        public virtual CYVETO.WinControls.Custom.ZaltevexGridStyle[] of_setColorStyles()
        {
            return null;
        }


        #region Pomocne Metody

		/// <summary>
		/// Works on a shallow Clone of the existing table. It replaces any non-null entry under
		/// aParm and assigns the new table back, so the old Hashtable object is left unchanged.
		/// Example: {a:1} plus ("a","2") yields a new {a:"2"}.
		/// </summary>
		protected void of_addHastableStringParmForPraSeznam(IsDataProSeznam aSeznam, string aParm, string aValue)
		{
			Hashtable pepa = new Hashtable();
			if(aSeznam.AdditionalParms !=null )
			{
				pepa = (Hashtable) aSeznam.AdditionalParms.Clone();
			}
			if(pepa[aParm] != null)
			{
				pepa.Remove(aParm);
			}
			pepa.Add(aParm, aValue);
			aSeznam.AdditionalParms = pepa;
		}

        


        /// <summary>
        /// vrátí sloupce oznacujici pole, ktera maji byt zacrkovavaci
        /// </summary>
        /// <param name="nazevSloupecku"></param>
        protected virtual void of_SetCheckBoxColumns(out string[] nazevSloupecku)
        {
            nazevSloupecku = null;
        }

        /// <summary>
        /// vrátí sloupce oznacujici pole, ktera maji byt představeny jako celé
        /// </summary>
        /// <param name="nazevSloupecku"></param>
        protected virtual void of_SetLongDateFormatColumns(out string[] nazevSloupecku)
        {
            nazevSloupecku = null;
        }

		#endregion

        protected virtual void PridejZalozkyDoDetailu()
        {
        }

        /// <summary>
        /// Assumes Detail is the AvDetailTabProAgendu built by of_GetDetail; a different detail
        /// type throws InvalidCastException.
        /// </summary>
        protected void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText)
        {
            ((CYVETO.WinControls.Agendy.AvDetailTabProAgendu)this.Detail).AddFormAsTabPage(form, tabText);
        }

        protected virtual string set_GuidforXML()
        {
            return null;
        }
        /// <summary>
        /// Returns 0 when the grid has no layout key. Otherwise it returns the per-layout limit
        /// from FilterSluzby, with the global FormMaxRecordCount passed as the second argument.
        /// </summary>
        protected virtual int set_MaxRecordsCount()
        {
            int InitialLoadingRecords = 0;
            if (this.grid.GuidForXML != null && this.grid.GuidForXML.CompareTo("") != 0)
            {
                InitialLoadingRecords = FilterSluzby.ThisFormMaxRecordCount(this.grid.GuidForXML, FilterSluzby.FormMaxRecordCount());
            }
            return InitialLoadingRecords;
        }


        //------------------AUTOMAT----
        private void jedenCyklusAutomatu(DataRow dr)
		{
			// Opens a non-detail form loaded with the row, then waits 1520 ms and pumps messages
			// so the form is shown. It then saves via SaveFormAutomat. The form is closed even if
			// the save throws, and the exception still propagates; a null row does nothing.
			if (dr != null)
			{
				frmIsprofinUPBase frmKnihovna = of_GetNewForm(false);

				frmKnihovna.Nacti (dr);

				frmKnihovna.ShowAsForm(this);

				System.Threading.Thread.Sleep(1520);
				Application.DoEvents();

				try
				{
					frmKnihovna.SaveFormAutomat ();
				}

				finally
				{
					frmKnihovna.Thisform.Close();
				}
				Application.DoEvents();
			}
		}


		/// <summary>
		/// Needs at least three rows. Each of the three cycles picks the row whose index equals the
		/// current clock second, falling back to the loop index when the table is shorter. Example:
		/// 100 rows at second 42 edits row 42, while 20 rows at second 42 in cycle 1 edits row 1.
		/// </summary>
		public void SpustAutomat()
		{
            ISeznamSCudlySeVsemaVlastnostma aSeznam = (ISeznamSCudlySeVsemaVlastnostma)this.Seznam;
			DataTable dt = aSeznam.GetDataTable();
			int CasOdstupu=3;

			if (dt.Rows.Count < CasOdstupu)
				return;

			for(int i=0; i<= CasOdstupu-1;i++)
			{

				int Sekundy = DateTime.Now.Second;
				
				if (dt.Rows.Count <= Sekundy)
					Sekundy=i;

				jedenCyklusAutomatu(dt.Rows[Sekundy]);
			}
		}

		/// <summary>
		/// Returns the session right for right_uid; the warning box appears only when the right is
		/// denied and zobrazitZeNeniPravo is true.
		/// </summary>
		public bool CheckRights(string right_uid, bool zobrazitZeNeniPravo)
		{
			bool isRightGranted = CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute(right_uid);
			if (!isRightGranted)
			{
				if (zobrazitZeNeniPravo)
				{
					CYVETO.WinControls.Basic.AvMessageBox.Show("Pro tuto funkci nemáte dostatečná práva.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			return isRightGranted;
		}


		public virtual void of_Pridat()
		{
			// The form is shown first and then loaded with no row.
			frmIsprofinUPBase frmAgenda = this.of_GetNewForm(false);
			frmAgenda.ShowAsForm(this);
			frmAgenda.Nacti(null);
		}

		public virtual void of_Opravit()
		{
			// The wait window is closed in finally even if opening fails; with no current row
			// (index -1) nothing opens.
			string cekaciOkno = CekaciOkno.NahodOkno("Probíhá otevírání formuláře.");
			try
			{
				if(this.grid.CurrentRowNumber > -1)
				{
					frmIsprofinUPBase frmAgenda = this.of_GetNewForm(false);
					frmAgenda.ShowAsForm(this);
					frmAgenda.Nacti(this.grid.CurrentDataRow);
				}
			}
			finally
			{
				CekaciOkno.ShodOkno(cekaciOkno);
			}
		}

		public virtual void of_Smazat()
		{
			// Acts only with a current row, whose "id" column supplies the record id. Deletion
			// runs only after a Yes answer. Errors go to CYVETOErrors.UserErrors with the session
			// id and login, and the business object is reset afterwards.
			if(this.grid.CurrentRowNumber > -1)
			{
				cIsprofinCommunication ic = this.of_getBusinessObject();
				ic.ID = this.grid.CurrentDataRow["id"].ToString();
                if (CYVETO.WinControls.Basic.AvMessageBox.Show("Opravdu chcete vybraný záznam zrušit ?", is_Nadpis, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					try
					{
	                    ic.ClientHardDelete(ic.ID);
						this.grid.RefreshRow(ic.ID);
					}
					catch(Exception ex)
					{
						CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
					}
					finally
					{
						ic.Reset();
					}
			}
		}

		public virtual void of_Tisknout()
		{
			if(this.grid.CurrentRowNumber > -1)
			{
                // Prints a Copy of the whole grid table using the General.rpt template and
                // jmenoSestavy, so the grid's own table is not handed to the report.
                CYVETO.WinControls.Report.ShowReport.ReportGrid(this.grid, this, "General.rpt", true, false, true, true, this.grid.GetDataTable().Copy(),true, null, this.jmenoSestavy,null,null);

			}
		}

		public virtual void of_TisknoutHistorii()
		{
			if(this.grid.CurrentDataRow != null)
				CYVETO.WinControls.Report.ShowReport.TiskHistorie(this, "cHistoryShow", historicObjectTable, is_uniqueColumns, this.grid.CurrentDataRow["id"].ToString());
		}

		public virtual void of_Obnovit()
		{
			this.grid.RefreshDataset();
		}

		public virtual void of_Vybrat()
		{
			this.grid.FilterData();
		}

		public virtual void of_udalostMenu(string uid)
		{
			// Does nothing in web-interface mode. Each action accepts two uids, and unknown uids
			// are ignored; print and refresh show the wait cursor for their duration.
			if (!CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
			switch(uid)
			{
				case "ADD":
				case "PRIDEJ":					
					of_Pridat();
					break;
				case "EDIT":
                case "OPRAV":                    
					of_Opravit();
					break;
				case "DELETE":
				case "SMAZ":
					of_Smazat();
					break;
				case "PRINT":
                case "TISK":
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					of_Tisknout();
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
					break;
				case "PRINTHISTORY":
                case "TISKHISTORIE":
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					of_TisknoutHistorii();
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
					break;
				case "REFRESH":
					System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
					of_Obnovit();
					System.Windows.Forms.Cursor.Current = Cursors.Arrow;
					break;
				case "REFRESHCRITERIA":
				case "VYBER":
					of_Vybrat();
					break;
				default:
					break;
			}			
		}

		protected void setItemForDoubleClick(string itemName)
		{
            // Does nothing until both Seznam and AvMenu exist; the menu resolves itemName to the
            // item run on double-click.
            if (this.Seznam != null && this.AvMenu != null)
            {
                ((ISeznamSCudlySeVsemaVlastnostma)(this.Seznam)).ItemForDoubleClick =
                    ((MenuIsprofinBase)this.AvMenu).GetItemForDoubleClick(itemName);
            }
		}
	}
}
