/*
 * Wraps a LightGrid and a status bar into a list control that several list, menu and agenda
 * interfaces can host. Many of its interface members return fixed values or have empty bodies, so
 * only part of the interface surface is active. When the grid's current cell changes,
 * dataGrid1_CurrentCellChanged compares the row with posledneVybranyRadek. If the row is new,
 * Synchronize passes the row's IDIdentifier value to SynchronizeEvent subscribers and then to
 * ObjektProSynchronizaci. RefreshRow reloads one row through ObjektProLoad and merges it into the
 * displayed table. IsSeachCriteria switches the context menu between the agenda's GridContextMenu
 * and a local search menu whose items run MenuItem1_Click.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Base;
using CYVETO.WinControls.Agendy;
using CYVETO.Sys;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base
{
	public class LightSeznamSCudly : System.Windows.Forms.UserControl, CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostmaWin, CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma, CYVETO.WinControls.Interfaces.ISeznamSCudly,
		CYVETO.WinControls.Interfaces.ISeznamProMenu, CYVETO.Prizpusobeni.IDataGridProAgendu, CYVETO.WinControls.Interfaces.IControl, CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
		#region NepouziteVlastnosti
		/// <summary>
		/// Only OdstranSiObjekty writes the backing flag, and it only ever sets it to true, so once
		/// true the value stays true for the life of the instance.
		/// </summary>
		public bool OdstranSiObjektyVolano
		{
			get
			{
				return odstranSiObjektyVolano;
			}
		}
        /// <summary>
        /// Umožní odstranit instanci této třídy
        /// </summary> 
		public void OdstranSiObjekty()
		{
			// Records the call before unbinding, so callers can check OdstranSiObjektyVolano; the
			// grid is then left with no DataSource.
			odstranSiObjektyVolano = true;
			dataGrid.DataSource = null;
		}

		bool odstranSiObjektyVolano = false;

        // rozsireni filtru
        public System.Collections.Generic.Dictionary<string[], Type> GetAdditionalFilterConditions()
        {
            // Returns null, not an empty dictionary, so callers must check for null before
            // enumerating.
            return null;
        }        


		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel pozicePocetPanel;
		/// <summary>
		/// Source used by RefreshRow (LoadTable) and by the "Hledat" menu item (Where); both
		/// dereference it without a null check, so it must be set before either runs.
		/// </summary>
		private CYVETOFramework.IDataSource objektProLoad;

		public CYVETO.CYVETOFramework.IDataSource ObjektProLoad
		{
			get { return objektProLoad; }
			set { objektProLoad = value; }
		}

		public void ColumnMapping(string[] dataSetNames, string[] publicNames)
		{
			dataGrid.ColumnMapping(dataSetNames, publicNames);
		}

        /// <summary>
        /// Unlike the two-argument overload, this one does not forward anything to the grid.
        /// </summary>
        public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo)
        {
        }

		public void SetSQLColumnMapping(string[] dataSetNames, string[] sqlNames)
		{
		}

        /// <summary>
        /// LongDateTimeColumns and CheckBoxColumns always read as null, and their setters discard
        /// the value.
        /// </summary>
        public string[] LongDateTimeColumns
        {
            get { return null; }
            set { }
        }

        public string[] CheckBoxColumns
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Backing delegate for SynchronizeEvent, invoked by Synchronize and FirstSynchronize; it
        /// is null while nobody is subscribed, which both callers check.
        /// </summary>
        WinControls.Interfaces.SynchronizeDelegate r;
        public event WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent
        {
            add
            {
                r += value;
            }
            remove
            {
                r -= value;
            }
        }

        /// <summary>
        /// Second synchronization target, notified after the SynchronizeEvent subscribers in
        /// Synchronize.
        /// </summary>
        WinControls.Interfaces.AvISynchronize objektProSynchronizaci;
        public WinControls.Interfaces.AvISynchronize ObjektProSynchronizaci
		{
			get { return objektProSynchronizaci; }
			set { objektProSynchronizaci = value; }
		}

		private string uid;

		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// Runs synchronously on the calling thread through Requery(-1).
		/// </summary>
		public void RequeryVeVlakne()
		{
			RequeryVeVlakne(-1);
		}

		public void RequeryVeVlakne(int maxCount)
		{
			Requery(-1);
		}

		// Kvůli volání sp pro naplnění do dočasné tabulky v historii
		private string nazevProcProNaplneniTmpHist = "cHistoryShow";
		public string NazevProcProNaplneniTmpHist
		{
			get { return nazevProcProNaplneniTmpHist; }
			set { nazevProcProNaplneniTmpHist = value; }
		}

        string primaryTableName;

        public string PrimaryTableName
        {
            get { return primaryTableName; }
            set { primaryTableName = value; }
        }

        string primaryTablePrefix;

        public string PrimaryTablePrefix
        {
            get { return primaryTablePrefix; }
            set { primaryTablePrefix = value; }
        }

        private CYVETOFramework.PraAgenda agenda;
        public CYVETOFramework.PraAgenda Agenda
        {
            get { return agenda; }
        }

        /// <summary>
        /// Direct cast: throws InvalidCastException when agenda is some other PraAgenda, and yields
        /// null when agenda is null; JeToAgendaIsprofin tests the type first.
        /// </summary>
        public AgendaIsprofinBase iAgenda
        {
            get { return (AgendaIsprofinBase)agenda; }
        }

		/// <summary>
		/// When the grid has no table, falls back to a full RefreshDataset. Otherwise it looks the
		/// row up by uid in a freshly loaded source table and in the displayed table. A row in the
		/// source but not displayed is appended and selected; a row in both is overwritten and
		/// selected; a row missing from the source is removed from the display. The cell-change
		/// handler then runs manually to resynchronize and update the status bar.
		/// </summary>
		public void RefreshRow(string uid)
		{
			DataTable vlastnichSeznamyDataTable = GetDataTable();
			if (vlastnichSeznamyDataTable == null)
			{
                RefreshDataset();
                return;
			}

            // Clearing the last row makes the handler at the end treat the current row as new, so
            // Synchronize fires even if the selection index did not move.
            posledneVybranyRadek = -1;

			// Otestuji, jestli existuje ve zdroji, pokud ne tak smazu

			DataTable zdrojoveDataTable = ObjektProLoad.LoadTable(uid);

            // Rows.Find needs a primary key, so the key is temporarily set to the id column and
            // then restored. The id column must hold unique, non-null values, or setting the key
            // throws.
            DataColumn[] zdrojPrimKey = zdrojoveDataTable.PrimaryKey;
            zdrojoveDataTable.PrimaryKey = new DataColumn[] { zdrojoveDataTable.Columns[iDIdentifier] };
            DataRow zdrojovyDataTableRow = zdrojoveDataTable.Rows.Find(uid);
			zdrojoveDataTable.PrimaryKey = zdrojPrimKey;
			
			DataColumn [] radek1PrimKey = vlastnichSeznamyDataTable.PrimaryKey;
            vlastnichSeznamyDataTable.PrimaryKey = new DataColumn[] { vlastnichSeznamyDataTable.Columns[iDIdentifier] };
			DataRow vlastniSeznamyDataTableRow = vlastnichSeznamyDataTable.Rows.Find(uid);
			vlastnichSeznamyDataTable.PrimaryKey = radek1PrimKey;

			// poku existuje ve zdroji tak ho ulozim
			if (zdrojovyDataTableRow != null)
			{
				// nejdrive otestuji jestli existuje v zobrazovane tabullce
				if (vlastniSeznamyDataTableRow == null)
				{
					vlastniSeznamyDataTableRow = vlastnichSeznamyDataTable.NewRow();
					// ItemArray copies values by position, so the source and displayed tables must
					// have the same column order and count.
					vlastniSeznamyDataTableRow.ItemArray = zdrojovyDataTableRow.ItemArray;
					vlastnichSeznamyDataTable.Rows.Add(vlastniSeznamyDataTableRow);

					SelectRowByID(vlastniSeznamyDataTableRow[iDIdentifier]);
				}
				else
				{
					vlastniSeznamyDataTableRow.ItemArray = zdrojovyDataTableRow.ItemArray;
                    SelectRowByID(vlastniSeznamyDataTableRow[iDIdentifier]);
				}
			}
			else // pokud neexistuje ve zdroji, tak ho odeberu, shořin pokud existuje
			{
				if (vlastniSeznamyDataTableRow != null)
					vlastnichSeznamyDataTable.Rows.Remove(vlastniSeznamyDataTableRow);
			}

			// The handler ignores its arguments, so passing nulls is enough.
			dataGrid1_CurrentCellChanged(null, null);
		}

        /// <summary>
        /// Selektuje řádek dle Id
        /// </summary>
        /// <param name="id">id</param>
        private void SelectRowByID(object id)
        {
            // Linear scan of the current view, comparing against grid column 0, so the id must be
            // the first grid column. Equals on boxed values also requires the same type: an int 5
            // does not match a long 5.
            for (int i = 0, pocet = dataGrid.CurrentView.Count; i < pocet; i++)
            {
                if (id.Equals(dataGrid[i, 0]))
                {
                    dataGrid.CurrentRowIndex = i;
                    dataGrid.Select(i);
                    break;
                }
            }
        }

		/// <summary>
		/// -1 means no row has been synchronized yet; resetting it forces the next cell-change to
		/// synchronize.
		/// </summary>
		private int posledneVybranyRadek = -1;

		/// <summary>
		/// Always reports false; the setter discards the value.
		/// </summary>
		public bool NevyvolavejSynchroEventy
		{
			get { return false; }
			set { }
		}

		public void OnSynchronize(string UID, DataRow dr)
		{
		}

		private DataRow firstSynchronizeDataRow;
		private bool firstSynchronizeNahradit;

		/// <summary>
		/// Raises SynchronizeEvent with caMain.PrvniSynchro only if Synchronize has not already
		/// notified subscribers, because Synchronize sets firstSynchronizeNahradit.
		/// ObjektProSynchronizaci is skipped when the grid's current table style is
		/// "HledaciBatulka"; otherwise it gets the current row, or nulls when CurrentRowNumber is
		/// -1.
		/// </summary>
		public void FirstSynchronize()
		{
            if (r != null && !firstSynchronizeNahradit)
                r(caMain.PrvniSynchro, null);
            bool preskocit = false;
            DataGridTableStyle _dgts = dataGrid.GetCurrentStyle();
            if (_dgts != null)
                preskocit = _dgts.MappingName == "HledaciBatulka";

			if (ObjektProSynchronizaci != null && !preskocit)
			{
				if (CurrentRowNumber > -1)
					ObjektProSynchronizaci.Synchronize(CurrentDataRow[IDIdentifier].ToString(), CurrentDataRow);
				else
					ObjektProSynchronizaci.Synchronize(null, null);
			}
		}

		public DataRow CurrentDataRow
		{
			get { return dataGrid.CurrentDataRow; }
		}

   		/// <summary>
   		/// Always false; the backing delegate t for ProbihaNacitaniDatEvent is never invoked in
   		/// this control.
   		/// </summary>
   		public bool ProbihaNacitaniDat
		{
			get { return false; }
		}

		ProbihaNacitaniDatDelegate t;
		public event ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent
		{
			add
			{
				t += value;
			}
			remove
			{
				t -= value;
			}
		}

		public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ)
        {}
        public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ, Type[] realTypy) { }

		public void SetFilterColumnMapping(string[] nazevSloupecku, string[] nazevProFilter)
		{
			
		}

        public CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick
        {
            get { return itemForDoubleClick; }
            set { itemForDoubleClick = value; }
        }

        CYVETOFramework.AvSeznamMenu.Item itemForDoubleClick;

        public CYVETO.WinControls.Custom.ZaltevexGridStyle[] ColorStyles
        {
            get { return dataGrid.ColorStyles; }
            set { dataGrid.ColorStyles = value; }
        }

		public string GuidForXML
		{
			get { return ""; }
			set { }
		}

            [System.ComponentModel.DefaultValueAttribute(null)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public string PrefixForGuidForXML
		{
            get { return ""; }
            set { }
		}

		public void SetAggregateColumns(string[] names, SummaryType[] functions)
		{
		}

        string iDIdentifier = "id";
        /// <summary>
        /// Nazev sloupce pro ID
        /// </summary>
        public string IDIdentifier
        {
            get { return iDIdentifier; }
            set { iDIdentifier = value; }
        }

		#endregion
		private System.ComponentModel.Container components;
		private LightGrid dataGrid;

		/// <summary>
		/// InitializeComponent creates dataGrid and sets its LightSeznam to null, so the
		/// back-reference and the CurrentCellChanged subscription must come after it.
		/// </summary>
		public LightSeznamSCudly(CYVETOFramework.PraAgenda agenda)
		{
			InitializeComponent();
			dataGrid.LightSeznam = this;
			this.agenda = agenda;

			this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
		}

        /// <summary>
        /// Vrátí true pokd jde o 2.0 agendu
        /// </summary>
        /// <returns></returns>
        public bool JeToAgendaIsprofin()
        {
            return agenda is AgendaIsprofinBase;
        }

        /// <summary>
        /// Leaves agenda null, so Requery always calls ZobrazData(false), NazevNadrizAgendy returns
        /// "", and PovolitMenuAgendyVMainMenu would throw on Agenda.
        /// </summary>
        public LightSeznamSCudly()
        {
            InitializeComponent();
            dataGrid.LightSeznam = this;
            this.dataGrid.CurrentCellChanged += new System.EventHandler(this.dataGrid1_CurrentCellChanged);
        }

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}			
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.dataGrid = new CYVETO.EDS.Base.LightGrid();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.pozicePocetPanel = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pozicePocetPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid.AlternatingBackColor = System.Drawing.Color.Lavender;
			this.dataGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dataGrid.BackColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid.BackgroundColor = System.Drawing.Color.LightGray;
			this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.ColorStyles = null;
			this.dataGrid.DataMember = "";
			this.dataGrid.DoubleClickItem = null;
			this.dataGrid.FlatMode = true;
			this.dataGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
			this.dataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
			this.dataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.dataGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid.IsMultiSelect = false;
			this.dataGrid.LightSeznam = null;
			this.dataGrid.LinkColor = System.Drawing.Color.Teal;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid1";
			this.dataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
			this.dataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
			this.dataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
			this.dataGrid.Size = new System.Drawing.Size(600, 352);
			this.dataGrid.TabIndex = 0;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 356);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.pozicePocetPanel});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(600, 20);
			this.statusBar.SizingGrip = false;
			this.statusBar.TabIndex = 1;
			this.statusBar.Text = "Info:";
			// 
			// pozicePocetPanel
			// 
			this.pozicePocetPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.pozicePocetPanel.Text = "0/0";
			this.pozicePocetPanel.Width = 150;
			// 
			// LightSeznamSCudly
			// 
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.dataGrid);
            this.Name = "LightSeznamSCudly";
			this.Size = new System.Drawing.Size(600, 376);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pozicePocetPanel)).EndInit();
			this.ResumeLayout(false);

		}

		AvContextMenu localMenuVyhledavani;
		GridContextMenu localMenuZAgendy;

		/// <summary>
		/// Both items share MenuItem1_Click, which tells them apart by Text, so renaming "Hledat"
		/// changes which branch runs. Only the search item has the Ctrl+F shortcut.
		/// </summary>
		void createLocalMenu()
		{
			localMenuVyhledavani = new AvContextMenu();
			AvMenuItem menuVyhledat = new AvMenuItem("Hledat", new System.EventHandler(this.MenuItem1_Click));
			menuVyhledat.Shortcut = Shortcut.CtrlF;
			AvMenuItem menuZpet = new AvMenuItem("Zpět", new System.EventHandler(this.MenuItem1_Click));
			localMenuVyhledavani.MenuItems.Add(menuVyhledat);
			localMenuVyhledavani.MenuItems.Add(menuZpet);
		}

		/// <summary>
		/// A GridContextMenu is stored as the agenda menu, and its item with UID "OPRAV" becomes
		/// the grid's double-click item; if several items match, the last one wins. In search mode
		/// the visible menu is left alone, and the stored menu returns when IsSeachCriteria is set
		/// to false.
		/// </summary>
		public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip;
			}
			set
			{
				if (value is GridContextMenu)
				{
					localMenuZAgendy = value as GridContextMenu;
					for (int i1 = 0, count1 = localMenuZAgendy.MenuItems.Count; i1 < count1; i1++)
					{
						AvMenuItem _item = localMenuZAgendy.MenuItems[i1] as AvMenuItem;
						if (_item != null && dataGrid != null)
						{
							if ("OPRAV".Equals(_item.UID))
							{
								dataGrid.DoubleClickItem = _item;
							}
						}
					}
				}
				if (!isSeachCriteria)
					base.ContextMenuStrip = value;
			}
		}

		bool isSeachCriteria = false;
		public bool IsSeachCriteria
		{
			get
			{
				return isSeachCriteria;
			}
			set
			{
				// True builds the search menu on first use and shows it. False restores the stored
				// agenda menu, which is null if no GridContextMenu was ever assigned.
				isSeachCriteria = value;
				if (value == true)
				{
					if (localMenuVyhledavani == null)
						createLocalMenu();
					base.ContextMenuStrip = localMenuVyhledavani;
				}
				else
				{
					base.ContextMenuStrip = localMenuZAgendy;
				}
			}
		}

		/// <summary>
		/// Requires a non-null Agenda. Each item goes through SetEnableOnMenuItem, which does
		/// nothing until UID and MainFrame are set.
		/// </summary>
		private void PovolitMenuAgendyVMainMenu(bool povolit)
		{
			foreach (CYVETOFramework.AvSeznamMenu.Item it in Agenda.AvMenu.Items)
			{
				SetEnableOnMenuItem(it.ID, povolit);
			}
		}

		public void FilterData()
		{
			FilterData(false);
		}

		/// <summary>
		/// Both overloads only open the grid's selection conditions.
		/// </summary>
		public void FilterData(bool vzdyBezVlakna)
		{
			dataGrid.ZobrazVyberovePodminky();
		}

		public void SetAdditionalFilterConditions(string[] uids, string[] publicNames, Type[] types)
		{
		}

		public void Requery()
		{
			Requery(-1);
		}

		/// <summary>
		/// With a top-level agenda (no NadAgenda), any maxCount except int.MinValue shows the
		/// selection conditions. For example, Requery() passes -1 and opens the conditions, while
		/// Requery(int.MinValue), a sub-agenda or no agenda calls ZobrazData(false) instead.
		/// </summary>
		public void Requery(int maxCount)
		{
			if (maxCount != int.MinValue && agenda != null && agenda.NadAgenda == null)
			{
				dataGrid.ZobrazVyberovePodminky();
			}
			else
				dataGrid.ZobrazData(false);
		}

		/// <summary>
		/// If ZobrazData(true) returns false, the selection conditions are shown instead; the
		/// status bar is updated in either case.
		/// </summary>
		public void RefreshDataset()
		{
            posledneVybranyRadek = -1;
			if (!dataGrid.ZobrazData(true))
				dataGrid.ZobrazVyberovePodminky();
			UpdateStatusBar();
		}

		public bool IsMultiSelect
		{
			get { return dataGrid.IsMultiSelect; }
			set { dataGrid.IsMultiSelect = value; }
		}

		public int CurrentRowNumber
		{
			get { return dataGrid.CurrentRowNumber; }
			set { dataGrid.CurrentRowNumber = value; }
		}

		public string NazevNadrizAgendy
		{
			get
			{
				if (agenda != null)
					return agenda.Label;
				else return "";
			}
		}

		public void UpravSloupce()
		{
			dataGrid.UpravSloupce();
		}

		public DataTable GetDataTable()
		{
			return dataGrid.GetDataTable();
		}

		public DataTable GetSelectedRows()
		{
			return dataGrid.GetSelectedRows(); 
		}

		/// <summary>
		/// Also refreshes the grid and the position text, so callers need only this one call.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			dataGrid.Refresh();
			UpdateStatusBar();
		}

		public void ZrusZebru()
		{
			dataGrid.ZrusZebru();
		}

		AvFramesSeznamDetail mainFrame;

		public AvFramesSeznamDetail MainFrame
		{
			get { return mainFrame; }
			set
			{
				mainFrame = value;
			}
		}

		/// <summary>
		/// Passes this list's UID as the owner of the menu item; silently does nothing when UID or
		/// MainFrame is missing.
		/// </summary>
		public void SetEnableOnMenuItem(string UID, bool enable)
		{
			if (this.UID != null && mainFrame != null)
				mainFrame.SetEnableOnMenuItem(this.UID, UID, enable);
		}

		public string[,] GetGridColumns()
		{
			return dataGrid.GetGridColumns();
		}

		public string GetSort()
		{
			return dataGrid.GetSort();
		}

		/// <summary>
		/// "Hledat" copies the grid's WHERE clause into ObjektProLoad.Where and reloads. Any other
		/// item (the "Zpět" item) tries to show already loaded data, and falls back to the
		/// selection conditions when ZobrazDataJizNactena returns false.
		/// </summary>
		public void MenuItem1_Click(object sender, System.EventArgs e)
		{
			if (sender is AvMenuItem)
			{
				if (((AvMenuItem)sender).Text == "Hledat")
				{
                    ObjektProLoad.Where = dataGrid.VratWhere();
					RefreshDataset();
				}
				else
				{
					if (!dataGrid.ZobrazDataJizNactena())
                        dataGrid.ZobrazVyberovePodminky();
				}
			}
		}

		/// <summary>
		/// Selection and synchronization happen only when the row number differs from the last one,
		/// and Synchronize is skipped in search mode. The status bar is updated on every call.
		/// </summary>
		void dataGrid1_CurrentCellChanged(object ignored1, System.EventArgs ignored2)
		{
			if (CurrentRowNumber != posledneVybranyRadek)
			{
				posledneVybranyRadek = CurrentRowNumber;
                dataGrid.Select(posledneVybranyRadek);
				if (!IsSeachCriteria)
					Synchronize();
			}
			UpdateStatusBar();
		}

		void UpdateStatusBar()
		{
			// Example: CurrentRowIndex 4 in a 20-row view gives "5/20"; with no current row (-1)
			// it gives "0/20".
			pozicePocetPanel.Text = (this.dataGrid.CurrentRowIndex + 1) + "/" + this.dataGrid.CurrentView.Count;
		}

        /// <summary>
        /// Records the current row (or null), raises SynchronizeEvent with the IDIdentifier value
        /// as a string, then notifies ObjektProSynchronizaci. The id comes from ToString, so a
        /// DBNull id is sent as an empty string.
        /// </summary>
        public void Synchronize()
        {
        	if (CurrentRowNumber > -1)
			{
				firstSynchronizeDataRow = CurrentDataRow;
			}
			else
			{
				firstSynchronizeDataRow = null;
			}
			
			if (r != null)
			{
				if (CurrentRowNumber > -1)
				{
					firstSynchronizeDataRow = CurrentDataRow;
					r(CurrentDataRow[IDIdentifier].ToString(), firstSynchronizeDataRow);
				}
				else
					r(null, null);
                // Set only when there are subscribers, so a later FirstSynchronize still raises
                // PrvniSynchro if nobody was listening here.
                firstSynchronizeNahradit = true;
			}
			if (ObjektProSynchronizaci != null)
			{
				if (CurrentRowNumber > -1)
					ObjektProSynchronizaci.Synchronize(CurrentDataRow[IDIdentifier].ToString(), CurrentDataRow);
				else
					ObjektProSynchronizaci.Synchronize(null, null);
			}
        }

		/// <summary>
		/// From here on, most interface members are fixed: flags read true except GroupPanelShow,
		/// text and mapping members read null or "", and setters and void methods have empty
		/// bodies.
		/// </summary>
		public string SqlPanelText
		{
			get
			{
				return null;
			}
			set
			{

			}
		}

		public bool FilterEnabled
		{
			get
			{
				return true;
			}
			set
			{
				
			}
		}

		public bool GroupingEnabled
		{
			get
			{
				return true;
			}
			set
			{
				
			}
		}

		public bool FilterTabPageVisible
		{
			get
			{
				return true;
			}
			set
			{
				
			}
		}

		public string[] InvisibleColumns
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public bool UzProbehlRequery
		{
			get
			{
				return true;
			}
		}

		public string LoadKeyValue
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public bool SortEnabled
		{
			get
			{
				return true;
			}
			set
			{
				
			}
		}

		public string[,] PolozkyProGridReport
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public string IdParentSQLColumnName
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public bool NahoditWorkingOkno
		{
			get
			{
				return true;
			}
			set
			{
				
			}
		}

		public cDefiniceFiltru Definice
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public string FilterExpression
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public string HlavickaIdParamertName
		{
			get
			{
                return null;
			}
            set
            {
            }
		}

		public string IdSqlColumnMaping
		{
			get
			{
				return null;
			}
			set
			{
				
			}
		}

		public bool GroupPanelShow
		{
			get
			{
				return false;
			}
			set
			{
				
			}
		}

		public string GuidProText
		{
			get
			{
				return "";
			}
			set
			{
				
            }
		}

		public void StopniTimerOdeberEvent()
		{
            
		}

		public void DruhyRefreshKvuliSumamPodruhe()
		{
			
		}

		public void ShowSelectedRow()
		{
		}

		public void FiltrujSe(string filter)
		{
		}

		public bool VratFilterProPodSeznam(string guidProFrmWorking)
		{
			return true;

		}

        #region Pouzivane metody pro lucky data
        /// <summary>
        /// Nic nevraci, existuje kvuli kompatibilite s OPRAV 2004
        /// </summary>
        /// <returns></returns>
        public Type[] GetRealFilterTypeMapping()
        {
            return null;
        }

        /// <summary>
        /// Nic nevraci, existuje kvuli kompatibilite s OPRAV 2004
        /// </summary>
        /// <returns></returns>
        public string[,] GetFilterTypeMapping()
        {
            return null;
        }

        public string[,] GetSQLColumnMapping()
        {
            return null;
        }

        /// <summary>
        /// Nic nevraci, existuje kvuli kompatibilite s OPRAV 2004
        /// </summary>
        /// <returns></returns>
        public string[,] GetFilterColumnMapping()
        {
            return null;
        }

		public AvSeznamSCudlyProFilterObject[] GetSeznamyObjectProVyber()
		{
			return null;
		}

		public AvSeznamSCudlyProFilterDefOnly[] GetSeznamyDefOnlyProVyber()
		{
			return null;
		}
        #endregion

		public string[,] GetColumnMapping()
		{
			return null;
		}

		public void SmazNastaveniZXml()
		{ }

        #region Pouzivane metody pro 2004
        public DataTable GetFilteredRows()
        {
            return null;
        }
        #endregion

        public void ReadOptionFromXML()
		{
		}

		public void ReadOptionFromXML(string uid)
		{
        }

		public void SaveOptionToXML()
		{
		}

        public void SaveOptionToXML(string uid)
        {
		}

        public void SetSortOrder(string[] columns, ColumnSortOrder[] order)
        {		
		}

        public void SetDataTable(System.Data.DataTable sourceTable)
        {
        }

		public void SetDataTable(DataTable sourceTable, bool createColumns)
		{
		}

		public void SetDataTable(DataView sourceView, bool createColumns)
		{
		}

		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
		{
		}

		public void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin)
		{
		}

		public string GetFilter()
		{
            return null;
		}

		public void BeginUpdate()
		{
		}

        public void BeginUpdate(bool odeberZdroj)
        {
        }

		public void EndUpdate()
		{
		}

		public DataRow[] GetSelectedRowsSpojeneSGridem()
		{
			return null;
		}

		public void RefreshDataset(bool vzdyBezVlakna)
		{
		}

		public void UnselectRow(int rowHandle)
		{
		}

        /// <summary>
        /// Sorting the view by sColumn lets DataView.Find search that column. The new Sort stays on
        /// the view, so the displayed order changes. The returned index refers to the sorted view,
        /// or is -1 when there is no match.
        /// </summary>
        public int SelectRows(string sColumn, string sValue)
        {
			System.Data.DataView dv = dataGrid.CurrentView;
			dv.Sort = sColumn;
			int index = dv.Find(sValue);

			if (index == -1)
				return -1;
			
			if (index > -1)
			{
				dataGrid.CurrentRowIndex = index;
				dataGrid.Select(index);
			}
			
			return index;
        }

		public void SelectRows(string sColumn, string[] sValues)
		{
		}

		public void SelectRows(int[] radky)
		{
		}

		public int[] GetSelectedRowsNumbers()
		{
			return null;
		}

        public void SetRefreshInterval(int second)
        { }

        public void RequeryVeVlakneBezCount()
        { }

        public void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts)
        {
        }

		EventHandlerAA u;
		public event EventHandlerAA SelectionChange
		{
			add
			{
				u += value;
			}
			remove
			{
				u -= value;
			}
		}

		public void InitializeInfoBar(string[] texty)
		{
		}

		public void SetInfoBarText(int index, string newText)
		{
		}

		public string[] GetSummaryItem()
		{
			return null;
		}

		public bool ShowFiltrMenu
		{
			get { return true; }
		}

		public System.Collections.Generic.Dictionary<string, Object> ObjectsForFilterTypeMapping
		{
			get { return null; }
		}

		public void SetFilterTypeMapping(string _nazevSloupecku, Object _object)
		{ 
		}

		public void SetFilterTypeMapping(string _nazevSloupecku, Type _typ)
		{
		}

		public System.Collections.Generic.Dictionary<string, Type> TypesForFilterTypeMapping
		{
			get { return null; }
		}

		public void SetSQLColumnMapping(string nazevSloupecku, string nazevProSQL)
		{
		}


		public void SetSeznamyProVyber(object[] definitions)
		{
		}

		public void SetFilterColumnMapping(string nazevSloupecku, string nazevProFilter)
		{
		}
		#region ISeznamSCudly Members


		/// <summary>
		/// Explicit IControl members forward straight to the Control base properties.
		/// </summary>
		System.Drawing.Size CYVETO.WinControls.Interfaces.IControl.Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		System.Drawing.Point CYVETO.WinControls.Interfaces.IControl.Location
		{
			get
			{
				return base.Location;
			}
			set
			{
				base.Location = value;
			}
		}

		string CYVETO.WinControls.Interfaces.IControl.Name
		{
			get
			{
				return base.Name;
			}
			set
			{
				base.Name = value;
			}
		}

		int CYVETO.WinControls.Interfaces.IControl.TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
			}
		}

		#endregion
	}
}
