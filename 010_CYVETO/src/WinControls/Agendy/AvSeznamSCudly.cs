using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;

using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;

using InvokeDelegates =CYVETO.WinControls.Utils.InvokeDelegates;
using FixedStyle = DevExpress.XtraGrid.Columns.FixedStyle;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Signature of ProbihaNacitaniDatEvent: nastavProbihaNacitaniDat passes this control's UID,
	/// whether a load is running, and a text that is null on every call from the load paths and is
	/// set only through NastavRucneProbihaNacitaniDat.
	/// </summary>
	public delegate void ProbihaNacitaniDatDelegate(string uid, bool enabled, string text);

    /// <summary>
    /// Most visible state lives in AvROGrid1, which InitializeComponent creates and
    /// OdstranSiObjekty sets to null; the control itself keeps the data source, the load flags, the
    /// hierarchy backup and the filter and column mappings that the filter form reads back through
    /// the getters below.
    /// </summary>
    public class AvSeznamSCudly : Basic.AvUserControl, CYVETO.CYVETOFramework.IOptionToXML, CYVETO.CYVETOFramework.IKontrolaPameti,
        CYVETO.CYVETOFramework.IOdstranSiObjekty, ISeznamSCudlySeVsemaVlastnostmaWin, ISeznamSCudlySeVsemaVlastnostma, CYVETO.WinControls.Interfaces.ISeznamSCudly, CYVETO.WinControls.Interfaces.ISeznamProMenu, CYVETO.Prizpusobeni.IDataGridProAgendu,
        CYVETO.WinControls.Interfaces.IControl, CYVETO.WinControls.Interfaces.ICount
	{
		#region Event Items
		/// <summary>
		/// Hides the inherited DoubleClick event: handlers are attached to AvROGrid1.DoubleClick,
		/// so they fire for double-clicks on the grid, and adding or removing one after
		/// OdstranSiObjekty dereferences a null grid.
		/// </summary>
		public event System.EventHandler DoubleClick 
		{      
            add { AvROGrid1.DoubleClick += value; }      
            remove { AvROGrid1.DoubleClick -= value; }   
		}
		/// <summary>
		/// The same object is passed by ref to AvFilterTabPage.NaplnDefiniciFiltru in NastavFilter,
		/// requeryMaxCountThread, requeryBezCountThread and VratFilterProPodSeznam, so a value set
		/// here may be refilled or replaced on the next filter or load.
		/// </summary>
		public cDefiniceFiltru Definice
		{
			get
			{
				return definice;
			}
			set
			{
				definice=value;
			}
		}
		/// <summary>
		/// Per-instance id: it keys this control in the KontrolaPameti table, is given to the
		/// filter form as IdProTempHist, is passed to VratSqlWhereSimplDetailHist and is the key of
		/// the cTempFiltrHistorieDelete call in OdstranSiObjekty.
		/// </summary>
		private string guid=System.Guid.NewGuid().ToString();
		private cDefiniceFiltru definice=new cDefiniceFiltru();
		/// <summary>
		/// Set true only by UpravSeProRozbalSbal and UpravSeProRozpad; when true, Requery and the
		/// synchronous branch of RefreshDataset back up the shown rows before loading and restore
		/// them, reapply the Visible filter and reselect the remembered row afterwards.
		/// </summary>
		protected bool SeznamSCudlyProRozpad=false;
        /// <summary>
        /// Keys are values of the sloupecProPodrizeneRozbalovani column of rows whose Visible flag
        /// was true at backup time; it is created only by the two UpravSe methods, together with
        /// setting SeznamSCudlyProRozpad.
        /// </summary>
        protected Hashtable roRozbalenePolozky;
        /// <summary>
        /// Column whose text values form the hierarchy: a row belongs under another when its value
        /// starts with the other's value; UpravSeProRozpad replaces the default.
        /// </summary>
        protected string sloupecProPodrizeneRozbalovani = "cisloUctu";
		/// <summary>
		/// Key of the current row at backup time, or an empty string when no row was current;
		/// Requery and RefreshDataset pass it to SelectRows to refocus that row after reload.
		/// </summary>
		private string lastValueOfSloupecProPodrizeneRozbalovani;
		/// <summary>
		/// Set true by requeryThread and by RequeryVeVlakne after starting the worker; nothing in
		/// this file sets it back to false.
		/// </summary>
		private bool uzProbehlRequery = false;
    	/// <summary>
    	/// Filled only by the PraAgenda constructor from the agenda's Label; empty for the other
    	/// constructors.
    	/// </summary>
    	private string nazevNadrizAgendy = "";

    	/// <summary>
		/// Indikuje, zda doslo k plnemu nacteni obsahoveho gridu do komponenty (dataset)
		/// </summary>
		public bool UzProbehlRequery
		{
			// True after the first load has gone through requeryThread or a threaded start, even
			// if the table itself failed to load.
			get { return uzProbehlRequery; }
		}

		public void FixColumn(string column, FixedStyle fstyle)
		{
			AvROGrid1.FixColumn(column, fstyle);
		}

		public void FixColumns(string[] columns, FixedStyle[] fstyles)
		{
			AvROGrid1.FixColumns(columns, fstyles);
		}

		/// <summary>
		/// The getter returns an empty string once the grid is gone; the setter writes the same
		/// text to the grid and to the base control and needs AvROGrid1 to exist.
		/// </summary>
		public override string Text
		{
			get
			{
				string ret = ""; 
				if (AvROGrid1 != null)
				{
					ret = AvROGrid1.Text;
				}
				return ret;
			}
			set
			{
				AvROGrid1.Text = value;
				base.Text = value;
			}
		}

		/// <summary>
		/// Hides Control.Focus, which returns bool; this version focuses the grid and also records
		/// it as ActiveControl of this user control.
		/// </summary>
		public void Focus()
		{
			AvROGrid1.Focus();
			this.ActiveControl = AvROGrid1;
		}


		/// <summary>
		/// Called by OnSynchronize before SynchronizeEvent is raised; when set, both receive the
		/// call. OdstranSiObjekty and SaveOptionToXML() set it back to null.
		/// </summary>
		private Interfaces.AvISynchronize objektProSynchronizaci;
		/// <summary>
		/// Pokud je nastaven toutu property, pak se synchronize vola pouze na toto 
		/// synchronize (plus na seznam OnSynchronize, OnSynchronizeEvent)
		/// </summary>
		public Interfaces.AvISynchronize ObjektProSynchronizaci
		{
			get { return objektProSynchronizaci; }
			set { objektProSynchronizaci = value; }
		}
		#endregion

  		#region Formating methods
		/// <summary>
		/// Guarded so it can be called after OdstranSiObjekty has released the grid.
		/// </summary>
		public void ZrusZebru()
		{
			if(AvROGrid1 != null)
			{
				AvROGrid1.ZrusZebru();
			}
		}
		#endregion

		#region Properties and methods
		/// <summary>
		/// -1 means no current row; AvROGrid1_SelectionChange and refreshDatasetThread test for
		/// that value.
		/// </summary>
		public int CurrentRowNumber
		{
			get
			{
				return AvROGrid1.CurrentRowNumber;
			}
			set
			{
				AvROGrid1.CurrentRowNumber = value;
			}
		}

		public System.Data.DataRow CurrentDataRow
		{
			get
			{
				return AvROGrid1.CurrentDataRow;
			}
		}

		public  System.Data.DataTable GetDataTable()
		{
			return AvROGrid1.GetDataTable();
		}

		public void UnselectRow(int rowHandle)
		{
			AvROGrid1.UnselectRow(rowHandle);
		}

		public int SelectRows(string sColumn, string sValue)
		{
			return AvROGrid1.SelectRows(sColumn,sValue);
		}

		public void SelectRows(string sColumn, string[] sValues)
		{
			AvROGrid1.SelectRows(sColumn,sValues);
		}

		public void SelectRows(int[] radky)
		{
			AvROGrid1.SelectRows(radky);
		}

		public int[] GetSelectedRowsNumbers()
		{
			return AvROGrid1.GetSelectedRowsNumbers();
		}

		public string[,] GetGridColumns()
		{
			return AvROGrid1.GetGridColumns();
		}

		public string[] GetSummaryItem()
		{
			return AvROGrid1.GetSummaryItem();
		}
		public string GetFilter()
		{
			return AvROGrid1.GetFilter();
		}
		public string GetSort()
		{
			return AvROGrid1.GetSort();
		}

		/// <summary>
		/// SetSqlPanelTextVlakno writes here in the form "&lt;&lt;filter name&gt;&gt; " followed by
		/// the filter text.
		/// </summary>
		public string SqlPanelText
		{
			get { return AvROGrid1.SqlPanelText; }
			set { AvROGrid1.SqlPanelText = value; }
		}
		#endregion

		#region BeginUpdate, EndUpdate methods
		/// <summary>
		/// Refreshes the grid as well as the control itself, in that order.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh ();
			AvROGrid1.Refresh ();
		}
		/// <summary>
		/// Must be paired with EndUpdate; this overload passes false for odeberZdroj, so the grid
		/// keeps its data source during the update.
		/// </summary>
		public void BeginUpdate()
		{
			// 4.11.2005 - v pripade problemu s pameti NutilObjekt, nezavolsit odebrani nastaveni sloupcu
			AvROGrid1.BeginUpdate(false);
		}
		/// <summary>
		/// Volat pred provadenim BeginUpdate a EndUpdate se zdrojem dat
		/// </summary>
		/// <param name="odeberZdroj"></param>
		public void BeginUpdate(bool odeberZdroj)
		{
			AvROGrid1.BeginUpdate(odeberZdroj);
		}
		public void EndUpdate()
		{
			AvROGrid1.EndUpdate();
		}
		#endregion

		/// <summary>
		/// Vraci radky, ktere reprezentuji data v gridu (format standardniho DataRow), ale s daty z gridu
		/// </summary>
		/// <returns></returns>
		public DataRow[] GetSelectedRowsSpojeneSGridem()
		{
			return AvROGrid1.GetSelectedRowsSpojeneSGridem();
		}

		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
		{
			AvROGrid1.SetColumnNumericFormat(nazevSloupce, pocetDesetin);
		}

		public void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin)
		{
			AvROGrid1.SetColumnsNumericFormat(nazvySloupcu, pocetDesetin);
		}

		public void SetSortOrder(string[] columns, CYVETO.WinControls.Custom.ColumnSortOrder[] order)
		{
			AvROGrid1.SetSortOrder(columns, order);
		}
		#region Počet záznamů v gridu
		/// <summary>
		/// Nastaví datasource grdidu - doporučuje se nepoužívat - raději volat Requery
		/// </summary>
		/// <param name="sourceTable"></param>
		public void SetDataTable(System.Data.DataTable sourceTable)
		{
			// Bypasses requeryThread, so captions from XML, the default filter tab and
			// UzProbehlRequery are not touched by this call.
			AvROGrid1.SetDataTable(sourceTable);
		}

		public void SetDataTable(DataTable sourceTable, bool createColumns)
		{
			AvROGrid1.SetDataTable(sourceTable, createColumns);
		}

		public void SetDataTable(DataView sourceView, bool createColumns)
		{
			AvROGrid1.SetDataTable(sourceView, createColumns);
		}
		/// <summary>
		/// Lets the grid adjust its columns to the current mapping; requeryThread and the caption
		/// editor call it after a new table or new captions.
		/// </summary>
		public void UpravSloupce()
		{
			AvROGrid1.UpravSloupce();
		}
		public DataTable GetFilteredRows()
		{
			return AvROGrid1.GetFilteredRows();
		}
		/// <summary>
		/// Vrací back-up column-mapingu pro sloupce v této UC, které se zobrazi v diamantovém gridu.
		/// </summary>
		/// <returns></returns>
		public string[,] GetColumnMapping()
		{
			return AvROGrid1.GetColumnMapping();
		}


		/// <summary>
		/// způsobí, že při refreshi dat se vytvoří sloupce znovu
		/// </summary>
		public void DruhyRefreshKvuliSumamPodruhe()
		{
			// Makes the next data refresh create the grid columns again.
			AvROGrid1.druhyRefreshKvuliSumamPodruhe();
		}

		public void StopniTimerOdeberEvent()
		{
			AvROGrid1.StopniTimerOdeberEvent();
		}
		#endregion

		#region Properties and methods for rozpad
		/// <summary>
		/// nacte se jednou pro sloupec cisloUctu, pak se nema nacitat znovu,
		/// pokud do metody predhodim true
		/// </summary>
		/// <param name="nacistRozbalene"></param>
		public void UpravSeProRozbalSbal(bool nacistRozbalene)
		{
			// Turns on hierarchy mode without changing the key column (it stays cisloUctu unless
			// UpravSeProRozpad ran). Example: nacistRozbalene true gives the grid filter "Visible
			// = 0", false gives "Visible = 1". A fresh backup table replaces any earlier one.
			SeznamSCudlyProRozpad = true;
            roRozbalenePolozky = new Hashtable();
			AvROGrid1.FiltrujSe("Visible = " + (nacistRozbalene ? 0 : 1));
		}

		public virtual void UpravSeProRozpad(string sloupecId)
		{
			// sloupecId becomes both the grid's IDIdentifier and the column matched by prefix in
			// the show/hide code, so row ids must be the hierarchical keys themselves. After the
			// Visible filter is set, the filter tab strip and the grid's filter panel are switched
			// off.
			AvROGrid1.IDIdentifier = sloupecId;
			sloupecProPodrizeneRozbalovani = sloupecId;
			SeznamSCudlyProRozpad = true;
            roRozbalenePolozky = new Hashtable();
			setFiltrProRozpad();
			this.FilterEnabled = false;
			this.FilterTabPageVisible = false;
			AvROGrid1.ShowFilterPanel = false;
		}

		/// <summary>
		/// Virtual so a subclass can choose which rows stay in view; Requery and RefreshDataset
		/// call it again after restoring the shown rows.
		/// </summary>
		protected virtual void setFiltrProRozpad()
		{
			AvROGrid1.FiltrujSe("Visible = 1");
		}
		/// <summary>
		/// Fetches the grid's DataTable on every access, so each loop below works on the table set
		/// by the latest load.
		/// </summary>
		protected System.Data.DataTable tab
		{
			get { return AvROGrid1.GetDataTable(); }
		}

		private string getSynthFromDR
		{
			get { return AvROGrid1.CurrentDataRow["synth"].ToString(); }
		}

		/// <summary>
		/// -1 when no row is current; Convert.ToInt16 throws for a DBNull or an out-of-range uroven
		/// value.
		/// </summary>
		protected int getUrovenFromDR
		{
			get
			{
				int ret = -1;
				if (AvROGrid1.CurrentDataRow != null)
				{
					ret = Convert.ToInt16(AvROGrid1.CurrentDataRow["uroven"]);
				}
				return ret;
			}
		}

		/// <summary>
		/// Null when no row is current; the show/hide helpers treat a null key as a request to do
		/// nothing.
		/// </summary>
		private string getCisloUctuFromDR
		{
			get 
			{
				if (AvROGrid1.CurrentDataRow != null)
				{
					return AvROGrid1.CurrentDataRow[sloupecProPodrizeneRozbalovani].ToString();
				}
				return null;
			}
		}
		/// <summary>
		/// Changes only rows exactly one level below uroven whose key starts with cisloUctu.
		/// Example: current row "311" at uroven 1 makes level-2 rows such as "3111" or "31105"
		/// visible (rozbal true) or hidden, while "3121" and level-3 rows under "311" are left as
		/// they are. The three-character comparison needs cisloUctu to have at least three
		/// characters; a shorter value makes Substring throw.
		/// </summary>
		protected virtual void rozbalNeboSbal(string cisloUctu, int uroven, bool rozbal)
		{
			if (cisloUctu != null)
			{
				uroven += 1;
				// All rows are changed inside one BeginUpdate/EndUpdate pair and the grid's data
				// source is refreshed once at the end, rather than after each row.
				AvROGrid1.BeginUpdate();
				foreach (DataRow dr in tab.Rows)
				{
					if (Convert.ToInt16(dr["uroven"]) == uroven &&
						dr[sloupecProPodrizeneRozbalovani].ToString().Length >= cisloUctu.Length &&
						dr[sloupecProPodrizeneRozbalovani].ToString().Substring(0, 3) == cisloUctu.Substring(0, 3) &&
						dr[sloupecProPodrizeneRozbalovani].ToString().Substring(0, cisloUctu.Length) == cisloUctu)
					{
						dr["Visible"] = rozbal ? 1 : 0;
					}
				}
				AvROGrid1.EndUpdate();
				AvROGrid1.RefreshDataSource();
			}
		}
		/// <summary>
		/// Shows the direct children of the given key; the public Rozbal passes the current row's
		/// key and level.
		/// </summary>
		protected virtual void rozbal(string cisloUctu, int uroven)
		{
			rozbalNeboSbal(cisloUctu, uroven, true);
		}
		protected virtual void sbal(string cisloUctu, int uroven)
		{
			rozbalNeboSbal(cisloUctu, uroven, false);
		}
		/// <summary>
		/// Same prefix match as rozbalNeboSbal but for every level below, not just the next one.
		/// Example: hiding "311" at level 1 hides "3111" at level 2 and "31112" at level 3. Here
		/// the row key is cut to three characters before its length is checked, so a row key
		/// shorter than three characters throws.
		/// </summary>
		protected virtual void rozbalNeboSbalVse(string cisloUctu, int uroven, bool rozbal)
		{
			if (cisloUctu != null)
			{
				uroven += 1;
				AvROGrid1.BeginUpdate();
				foreach (DataRow dr in tab.Rows)
				{
					if (Convert.ToInt16(dr["uroven"]) >= uroven &&
						dr[sloupecProPodrizeneRozbalovani].ToString().Substring(0, 3) == cisloUctu.Substring(0, 3) &&
						cisloUctu.Length <= dr[sloupecProPodrizeneRozbalovani].ToString().Length &&
						dr[sloupecProPodrizeneRozbalovani].ToString().Substring(0, cisloUctu.Length) == cisloUctu)
					{
						dr["Visible"] = rozbal ? 1 : 0;
					}
				}
				AvROGrid1.EndUpdate();
				AvROGrid1.RefreshDataSource();
			}
		}
		protected virtual void rozbalVse(string cisloUctu, int uroven)
		{
			rozbalNeboSbalVse(cisloUctu, uroven, true);
		}
		protected virtual void sbalVse(string cisloUctu, int uroven)
		{
			rozbalNeboSbalVse(cisloUctu, uroven, false);
		}

		/// <summary>
		/// Marks every row visible regardless of level or key.
		/// </summary>
		public void RozbalUplneVse()
		{
			AvROGrid1.BeginUpdate();
			foreach (DataRow dr in tab.Rows)
			{
				dr["Visible"] = 1;
			}
			AvROGrid1.EndUpdate();
			AvROGrid1.RefreshDataSource();
		}

		/// <summary>
		/// Hides every row whose uroven is not 0, leaving only top-level rows in view.
		/// </summary>
		public void SbalUplneVse()
		{
			AvROGrid1.BeginUpdate();
			foreach (DataRow dr in tab.Rows)
			{
				if (Convert.ToInt32(dr["uroven"]) != 0)
				{
					dr["Visible"] = 0;
				}
			}
			AvROGrid1.EndUpdate();
			AvROGrid1.RefreshDataSource();
		}

		/// <summary>
		/// The four public variants act on the current row: its key and level feed the protected
		/// helpers, and with no current row the key is null and nothing changes.
		/// </summary>
		public virtual void RozbalVse()
		{
			rozbalVse(getCisloUctuFromDR, getUrovenFromDR);
		}
		public virtual void SbalVse()
		{
			sbalVse(getCisloUctuFromDR, getUrovenFromDR);
		}
		public virtual void Rozbal()
		{
			rozbal(getCisloUctuFromDR, getUrovenFromDR);
		}
		public virtual void Sbal()
		{
			sbal(getCisloUctuFromDR, getUrovenFromDR);
		}
		/// <summary>
		/// Decides by the current row's own Visible flag: when it is true all descendants are
		/// hidden, otherwise they are shown. Nothing happens without a current row.
		/// </summary>
		public void RozbalSbalVse()
		{
			DataRow dr = AvROGrid1.CurrentDataRow;
			if (dr != null)
			{
				if (Convert.ToBoolean(dr["Visible"]))
				{
					SbalVse();
				}
				else
				{
					RozbalVse();
				}
			}
		}
		/// <summary>
		/// Same decision as RozbalSbalVse but switches the whole table: a visible current row
		/// collapses everything to level 0, otherwise every row is shown.
		/// </summary>
		public void RozbalSbalUplneVse()
		{
			DataRow dr = AvROGrid1.CurrentDataRow;
			if (dr != null)
			{
				if (Convert.ToBoolean(dr["Visible"]))
				{
					SbalUplneVse();
				}
				else
				{
					RozbalUplneVse();
				}
			}
		}
		/// <summary>
		/// Callers run it only when SeznamSCudlyProRozpad is true, which in this file is set
		/// together with creating roRozbalenePolozky. Hashtable.Add throws ArgumentException if two
		/// visible rows share the same key value, and Convert.ToBoolean throws when Visible is
		/// DBNull.
		/// </summary>
		private void provedZalohuRozbalenychPolozek()
		{
            roRozbalenePolozky.Clear();
			if (AvROGrid1.CurrentDataRow != null)
			{
				this.lastValueOfSloupecProPodrizeneRozbalovani = AvROGrid1.CurrentDataRow[this.sloupecProPodrizeneRozbalovani].ToString();
			}
			else
			{
				this.lastValueOfSloupecProPodrizeneRozbalovani = "";
			}
			// Only rows with Visible true are remembered; hidden rows get no entry, so after
			// reload they keep whatever Visible value the new table carries.
			foreach (DataRow dr in tab.Rows)
			{
                if (Convert.ToBoolean(dr["Visible"]))
                {
                    roRozbalenePolozky.Add(dr[this.sloupecProPodrizeneRozbalovani], true);
                }
			}
		}

		private void provedObnovuRozbalenychPolozek()
		{
			OznacZaznamyVisible();
		}

		/// <summary>
		/// Sets Visible to 1 for remembered keys and never clears it for others. Keys are compared
		/// with Hashtable equality on the boxed column values, so the key column must keep the same
		/// type between loads.
		/// </summary>
		protected virtual void OznacZaznamyVisible()
		{
            foreach (DataRow dr in tab.Rows)
			{
				if (roRozbalenePolozky.ContainsKey(dr[sloupecProPodrizeneRozbalovani]))
				{
					dr["Visible"] = 1;
				}
			}
		}
		#endregion

		#region  IDIdentifier

		/// <summary>
		/// Column name used to read a row's id in FirstSynchronize, refreshDatasetThread and
		/// RefreshRow, and to find rows by id in SelectRows.
		/// </summary>
		public string IDIdentifier
		{
			get { return AvROGrid1.IDIdentifier;}
			set 
			{ 
				AvROGrid1.IDIdentifier = value;
			}
		}
		#endregion

		public void NastavViditelnostSumBaru(bool takJak)
		{
			AvROGrid1.NastavViditelnostSumBaru(takJak);
		}

		#region LoadKeyValue
		/// <summary>
		/// When non-null, GetTable calls LoadTable with this key instead of the parameterless
		/// LoadTable, on every load path.
		/// </summary>
		private string loadkeyvalue;
		public string LoadKeyValue
		{
			get {return loadkeyvalue;}
			set {loadkeyvalue = value;}
		}
		#endregion

		#region FocusedColumnName, FocusedValue
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string FocusedColumnName
		{
			// Name of the grid column that has focus; hidden from the designer and the property
			// grid.
			get {return AvROGrid1.FocusedColumnName;}
			set {AvROGrid1.FocusedColumnName = value;}
		}

		public object FocusedValue
		{
			get {return AvROGrid1.FocusedValue;}
		}
		#endregion

		#region Designer
		/// <summary>
		/// Public so other code can reach the grid directly; it becomes null after
		/// OdstranSiObjekty.
		/// </summary>
		public AvROGrid AvROGrid1;
		private AvFilterTabPage avFilterTabPage1;
        private Basic.AvButton btnPopiskySloupcu;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components;
		#endregion

		/// <summary>
		/// Adds this control to the given container between InitializeComponent and myInitComp; the
		/// trace lines are written only when Session.IsClient is true.
		/// </summary>
		public AvSeznamSCudly(System.ComponentModel.IContainer container)
		{
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
			InitializeComponent();
			container.Add(this);
			myInitComp();
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
		}


        #region Texty a popisky sloupců
        /// <summary>
        /// Nastaví guid pro tento seznam sloupců s diamant gridem. Na základě tohto guidu se vyhledají
        /// texty v xml a následně se převezmou namísto prvního parametru v metodě column-maping.
        /// Prvním parametrem mnoha column-mapping je guid sloupce z databáze.
        /// </summary>
        public string GuidProText
        {
            // Setting the value re-evaluates whether the column-caption button is shown, because a
            // non-empty GuidProText is one of its conditions.
            get { return AvROGrid1.GuidProText; }
            set 
            { 
                AvROGrid1.GuidProText = value;
                nastavBtnPopiskySloupcuEnabled();
            }
        }

        /// <summary>
        /// vraci nazev agendy, ke ktere tato kontrolka patri
        /// </summary>
        public string NazevNadrizAgendy
        {
            get { return nazevNadrizAgendy; }
        }
        #endregion
		/// <summary>
		/// nevyvolavejSynchroEventy starts true here, so OnSynchronize stays silent until
		/// FirstSynchronize clears it. The primary table name and prefix, used by NastavFilter and
		/// the where builders, come from the agenda, and the grid is set to LockChanges before
		/// GuidProText is assigned from the agenda's ID.
		/// </summary>
		public AvSeznamSCudly(CYVETO.CYVETOFramework.PraAgenda ag)
		{
			nevyvolavejSynchroEventy = true;
			primaryTableName = ag.PrimaryTableName;
			primaryTablePrefix = ag.PrimaryTablePrefix;
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
			InitializeComponent();
			AvROGrid1.LockChanges = true;
            nazevNadrizAgendy = ag.Label;
            GuidProText = ag.ID;
			myInitComp();
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
		}

		public AvSeznamSCudly()
		{
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, Begin initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
			InitializeComponent();
			myInitComp();
            if (CYVETO.CYVETOFramework.Session.IsClient)
            {
                Sys.AvTrace.WriteToTrace("Seznam s cudly, End initialize ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
		}

		/// <summary>
		/// When a parent form already exists the handle counts as present; otherwise hasHandle
		/// becomes true only when HandleCreated fires. hasHandle decides in nactiTabluVeVlakne
		/// whether a worker result is posted with BeginInvoke at once or waits for the handle.
		/// </summary>
		private void myInitComp()
		{	
			if (ParentForm != null)
			{
				hasHandle = true;
			}
			else
			{
				this.HandleCreated += new EventHandler(AvSeznamSCudly_HandleCreated);
			}
			this.HandleDestroyed += new EventHandler(AvTreeViewSCudly_HandleDestroyed);
			avFilterTabPage1.SeznamSCudly = this;
			// Registers the instance in the KontrolaPameti table under guid; the ObjektProLoad
			// setter later replaces the description with the control's full name path.
			CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(guid, "SeznamSCudly " + GuidForXML);
		}
		/// <summary>
		/// The where text comes from the filter tab strip, not from the data source's Where.
		/// </summary>
		public string VratFilterWhere()
		{
			return avFilterTabPage1.VratFilterWhere();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Stops any loading thread first (with abort true, which also asks the data store to
			// stop the running select), then removes the guid from the KontrolaPameti table; a
			// failure there is reported but disposal continues.
			zlikvidujThreadRequery(true);
            try
            {
                CYVETO.CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(guid);
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.AvROGrid1 = new CYVETO.WinControls.Custom.AvROGrid();
            this.avFilterTabPage1 = new CYVETO.WinControls.Agendy.AvFilterTabPage();
            this.btnPopiskySloupcu = new CYVETO.WinControls.Basic.AvButton();
            this.SuspendLayout();
            // AvROGrid1
            this.AvROGrid1.CurrentRowNumber = -1;
            this.AvROGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AvROGrid1.CheckBoxColumns = null;
            this.AvROGrid1.IDIdentifier = null;
            this.AvROGrid1.Location = new System.Drawing.Point(0, 24);
            this.AvROGrid1.Name = "AvROGrid1";
            this.AvROGrid1.Size = new System.Drawing.Size(352, 264);
            this.AvROGrid1.TabIndex = 1;
            this.AvROGrid1.SelectionChange += new CYVETO.WinControls.Custom.AvROGrid.EventHandlerA(this.AvROGrid1_SelectionChange);
            this.AvROGrid1.RowChange += new CYVETO.WinControls.Custom.AvROGrid.EventHandlerUID(this.OnSynchronize);
            this.AvROGrid1.DoubleClick += new System.EventHandler(this.AvROGrid1_DoubleClick);
            // avFilterTabPage1
            this.avFilterTabPage1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avFilterTabPage1.Name = "avFilterTabPage1";
            this.avFilterTabPage1.SeznamSCudly = null;
            this.avFilterTabPage1.Size = new System.Drawing.Size(352, 24);
            this.avFilterTabPage1.TabIndex = 2;
            // btnPopiskySloupcu
            this.btnPopiskySloupcu.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnPopiskySloupcu.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPopiskySloupcu.Location = new System.Drawing.Point(149, 0);
            this.btnPopiskySloupcu.Name = "btnPopiskySloupcu";
            this.btnPopiskySloupcu.Size = new System.Drawing.Size(112, 24);
            this.btnPopiskySloupcu.TabIndex = 3;
            this.btnPopiskySloupcu.Text = "Popisky sloupců";
            this.btnPopiskySloupcu.Visible = false;
            this.btnPopiskySloupcu.Enabled = false;
            this.btnPopiskySloupcu.Click += new System.EventHandler(this.btnPopiskySloupcu_Click);
            // AvSeznamSCudly
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnPopiskySloupcu,
                                                                          this.AvROGrid1,
                                                                          this.avFilterTabPage1});
            this.Name = "AvSeznamSCudly";
            this.Size = new System.Drawing.Size(352, 288);
            this.ResumeLayout(false);



        }
		#endregion

        /// <summary>
        /// The button's visibility depends on AvTrace.UserType, so the state is recomputed here.
        /// </summary>
        private void AvTrace_ZmenaUserTypeEvent_AvSeznamSCudly(object sender, EventArgs e)
        {
            nastavBtnPopiskySloupcuEnabled();
        }

        #region Popisky sloupců
        /// <summary>
        /// One of the conditions in nastavBtnPopiskySloupcuEnabledVeVlakne: while false the button
        /// stays hidden for every user type. nacistColumnMapingZXML sets it false when
        /// NahravatColumnMapingZXML is false.
        /// </summary>
        private bool btnPopiskySloupcuEnabled = true;
        public bool BtnPopiskySloupcuEnabled
        {
            get { return btnPopiskySloupcuEnabled; }
            set 
            {
                // The value is stored as given and the button is re-evaluated at once.
                bool povolit = value;
             
                if(value && AvROGrid1.GetColumnMapping() != null && GuidProText != null && GuidProText != "")
                {
                    povolit = true;
                }
                btnPopiskySloupcuEnabled = povolit;
                nastavBtnPopiskySloupcuEnabled();
            }
        }

        /// <summary>
        /// Odmaže nastavení z XML
        /// </summary>
        public void SmazNastaveniZXml()
        {
            // Deletes the grid layout saved under GuidForXML, then reloads the same way as the
            // last load: through RequeryVeVlakne while veVlakne is set, otherwise through Requery.
            AvROGrid1.SmazNastaveniZXml(GuidForXML);
            if (veVlakne)
            {
                RequeryVeVlakne();
            }
            else
            {
                Requery();
            }
        }


        private void btnPopiskySloupcu_Click(object sender, EventArgs e)
        {
            // Does nothing after OdstranSiObjekty. The grid's column mapping is read as rows of
            // (data column, caption, rights guid) and split into three arrays; the editor shows
            // the current captions next to puvodniPublicNames, the captions last passed in from
            // outside.
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    frmPopiskySloupcu frm = new frmPopiskySloupcu();

                    string[,] columnMapping = AvROGrid1.GetColumnMapping();

                    if (columnMapping != null)
                    {
                        string[] colNames = new string[columnMapping.GetLength(0)];
                        string[] publicNames = new string[columnMapping.GetLength(0)];
                        string[] guidPerMoc = new string[columnMapping.GetLength(0)];

                        for (int i = 0; i < colNames.Length; i++)
                        {
                            colNames[i] = columnMapping[i, 0];
                        }
                        for (int i = 0; i < publicNames.Length; i++)
                        {
                            publicNames[i] = columnMapping[i, 1];
                        }
                        for (int i = 0; i < guidPerMoc.Length; i++)
                        {
                            guidPerMoc[i] = columnMapping[i, 2];
                        }
                        frm.VytvorTextBoxy(colNames, publicNames, puvodniPublicNames);

                        if (frm.ShowAsDialog() == DialogResult.OK)
                        {
                            string[] newPublicNames = frm.NovePublicNames;

                            // jsouZmeny: some caption differs from what the grid shows now;
                            // jsouShodne: every caption equals the caller's original. Example:
                            // originals A,B, shown A,X, edited to A,B gives true and true, so the
                            // stored texts are deleted and the originals reapplied; edited to A,Y
                            // gives true and false, so A,Y are saved. Both loops index
                            // newPublicNames by position, so it must be at least as long as both
                            // compared arrays.
                            bool jsouZmeny = false;
                            bool jsouShodne = true;

                            int i = 0;
                            foreach (string s in publicNames)
                            {
                                if (s != newPublicNames[i])
                                {
                                    jsouZmeny = true;
                                }
                                i++;
                            }

                            i = 0;
                            foreach (string s in puvodniPublicNames)
                            {
                                if (s != newPublicNames[i])
                                {
                                    jsouShodne = false;
                                }
                                i++;
                            }

                            // vkladamJaZevnitr is raised around ColumnMapping so
                            // puvodniPublicNames keeps the caller's captions; UpravSloupce and
                            // ReadOptionFromXML(GuidForXML) then rebuild the columns and put back
                            // the saved layout, which new captions would otherwise reset.
                            if (jsouShodne)
                            {
                                Texty.SmazPopiskySloupcuProAgendu(GuidProText);
                                vkladamJaZevnitr = true;
                                ColumnMapping(colNames, puvodniPublicNames, guidPerMoc);
                                vkladamJaZevnitr = false;
                                AvROGrid1.UpravSloupce();
                                AvROGrid1.ReadOptionFromXML(GuidForXML);
                            }
                            if (jsouZmeny && !jsouShodne)
                            {
                                Texty.SavePopiskySloupcu(GuidProText, colNames, newPublicNames);
                                vkladamJaZevnitr = true;
                                ColumnMapping(colNames, newPublicNames, guidPerMoc);
                                vkladamJaZevnitr = false;
                                AvROGrid1.UpravSloupce();
                                AvROGrid1.ReadOptionFromXML(GuidForXML);
                            }
                        }
                    }
                    else
                    {
                        // A null column mapping means captions cannot be edited; the user only
                        // gets an information message.
                        AvMessageBox.Show("V tomto seznamu nejsou sloupce předdefinovány,\n\rtudíž není možné měnit jejich popisky.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (System.IO.IOException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není zaplněn nebo zda soubor není právě používán.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (UnauthorizedAccessException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze zapsat: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není chráněn proti zápisu a zda máte právo pro zápis.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
                }
            }
        }
        #endregion


		#region Selection
		/// <summary>
		/// The handler of EventHandler type
		/// </summary>
		public event EventHandlerAA SelectionChange;

		/// <summary>
		/// Passes the event on only when something is selected or no row is current
		/// (CurrentRowNumber -1); a zero count with a current row is not forwarded. ClearSelection
		/// raises SelectionChange(0) itself without this check.
		/// </summary>
		public void AvROGrid1_SelectionChange(int Pocet)
		{
			if (!odstranSiObjektyVolano)
			{
				if (SelectionChange != null)
				{
					if (Pocet > 0 || AvROGrid1.CurrentRowNumber == -1)
					{
						SelectionChange( Pocet);
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Needed by SetEnableOnMenuItem, which calls it without a null check.
		/// </summary>
		public AvFramesSeznamDetail MainFrame
		{
			get { return mainFrame; }
			set { mainFrame = value; }
		}
		private AvFramesSeznamDetail mainFrame;

		/// <summary>
		/// Nastaví stav menu. 
		/// 
		/// Bere v potaz nastaveni UID. 
		/// </summary>
		/// <param name="UID"></param>
		/// <param name="enable"></param>
		public void SetEnableOnMenuItem(string UID, bool enable)
		{
			// Does nothing while this control's UID is null; otherwise mainFrame must already be
			// set.
			if(this.UID != null)
			{
				mainFrame.SetEnableOnMenuItem(this.UID, UID, enable);
			}
		}

		/// <summary>
		/// Identifies this list in MainFrame menu calls and is sent as the first argument of
		/// ProbihaNacitaniDatEvent.
		/// </summary>
		private string uid;
		public string UID
		{
			get { return uid;}
			set { uid = value; }
		}

		#region Synchronize
		/// <summary>
		/// The handler of EventHandler type
		/// </summary>
		public event Interfaces.SynchronizeDelegate SynchronizeEvent;

		/// <summary>
		/// Set only after a synchronize with a real row id, so FirstSynchronize runs again on later
		/// calls while the list is empty.
		/// </summary>
		private bool probehloFirstSynchronize = false;
		/// <summary>
		/// Skips a current row that is Detached. Otherwise it cancels a pending row-change request
		/// in the grid, clears nevyvolavejSynchroEventy so OnSynchronize starts working, and
		/// announces the current row's id. When a row is current but its table has no IDIdentifier
		/// column, nothing is announced and the method can run again.
		/// </summary>
		public void FirstSynchronize()
		{
			if (!probehloFirstSynchronize)
			{
				if (AvROGrid1.CurrentDataRow == null ||
					AvROGrid1.CurrentDataRow.RowState != DataRowState.Detached)
				{
					AvROGrid1.zrusPozadavekNaRowChange();
					string UID = null;
					if (AvROGrid1.CurrentDataRow != null && AvROGrid1.CurrentDataRow.Table.Columns.Contains(IDIdentifier))
					{
						UID = AvROGrid1.CurrentDataRow[IDIdentifier].ToString();
					}
					nevyvolavejSynchroEventy = false;
					if (UID != null)
					{
						OnSynchronize(UID, AvROGrid1.CurrentDataRow);
						probehloFirstSynchronize = true;
					}
					else if (AvROGrid1.CurrentDataRow == null)
					{
						// An empty list is announced too (as RefreshRow does), so the menu disables its
						// row commands.
						OnSynchronize(null, null);
					}
				}
			}
		}

		/// <summary>
		/// While true, OnSynchronize drops every call, including those raised by the grid's
		/// RowChange during loading; FirstSynchronize clears it and nothing in this file sets it
		/// true except the PraAgenda constructor and the property setter.
		/// </summary>
		bool nevyvolavejSynchroEventy = false;
		/// <summary>
		/// Důležité pro FirstSynchronize, aby se nevyvolavaly synchro eventy. To
		/// živ vyvolative pri inicializaci. Nastaveni na true je v AvSeznamSCudly
		/// konstruktoru z PraAgenda.
		/// </summary>
		[DefaultValue(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public bool NevyvolavejSynchroEventy
		{
			get { return nevyvolavejSynchroEventy; }
			set { nevyvolavejSynchroEventy = value; }
		}

		/// <summary>
		/// Also wired to AvROGrid1.RowChange in InitializeComponent. When ObjektProSynchronizaci is
		/// set it is called first and SynchronizeEvent is raised after it; nothing runs after
		/// OdstranSiObjekty or while nevyvolavejSynchroEventy is true.
		/// </summary>
		public void OnSynchronize(string UID, System.Data.DataRow dr)
		{
			if (!odstranSiObjektyVolano)
			{
				if(!nevyvolavejSynchroEventy)
				{
					if(ObjektProSynchronizaci != null)
					{
						ObjektProSynchronizaci.Synchronize(UID, dr);
					}
					if(SynchronizeEvent != null)
					{
						SynchronizeEvent( UID, dr);
					}
				}
			}
		}
		#endregion





		/// <summary>
		/// Data source for every load path; requeryThread and the other load methods dereference it
		/// for loading and tracing, so it must be set before any Requery, RefreshDataset,
		/// FilterData or RefreshRow call.
		/// </summary>
		private CYVETO.CYVETOFramework.IDataSource objektProLoad;
		[DefaultValue(null)]

		public CYVETO.CYVETOFramework.IDataSource ObjektProLoad
		{
			get { return objektProLoad; }
			set 
			{
				// Setting a source copies its SQLObjectName into the grid's GuidProPravo and into
				// guidForXML while that is still empty, so the layout key becomes the SQL object
				// name unless GuidForXML was assigned earlier.
				objektProLoad = value;
				if (objektProLoad != null)
				{
					AvROGrid1.GuidProPravo = ObjektProLoad.SQLObjectName;
					if (guidForXML == null || guidForXML.Length == 0)
					{
						guidForXML = ObjektProLoad.SQLObjectName;
					}
					// A source without a session id gets the current session's id.
					if (objektProLoad.SessionId.IsNull)
					{
						objektProLoad.SessionId = CYVETO.CYVETOFramework.Session.Current.ID;
					}

                    // Builds a dotted path of control names from the outermost parent down.
                    // Example: this control "seznam" inside panel "pnl" on form "frmA" gives
                    // "frmA.pnl.seznam", and the memory-table description becomes "AvSeznamSCudly
                    // | " plus guidForXML plus " | frmA.pnl.seznam".
                    Control parent;
                    string nazev; //this objektProLoad musí mít nastavené hodnoty!!!

                    try
                    {
                        parent = Parent;
                        nazev = Name;

                        while (parent != null)
                        {
                            nazev = nazev = parent.Name + "." + nazev;
                            parent = parent.Parent;
                        }
                    
					    CYVETO.CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(guid, "AvSeznamSCudly | " + guidForXML + " | "+nazev);
                    }
                    catch(Exception ex)
                    {
                        // Errors while building the description are reported only when
                        // JsemNaProseku returns true; otherwise they are ignored.
                        if(CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                        {
                            CYVETOFramework.CYVETOErrors.UserErrors(ex);
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Picks the keyed overload only when a key is given; a null key loads with the source's
		/// own Where.
		/// </summary>
		public static DataTable GetTable(CYVETO.CYVETOFramework.IDataSource seznam, string loadKeyVal)
		{
			DataTable dt = null;
			if (loadKeyVal != null)
			{
				dt = seznam.LoadTable(loadKeyVal);
			}
			else 
			{
				dt = seznam.LoadTable();
			}				
			return dt;

		}

        #region Popisky sloupců
        /// <summary>
        /// Does nothing until the control has a handle; otherwise the update goes through AvInvoke,
        /// because callers include the worker thread through nastavProbihaNacitaniDat and
        /// nacistColumnMapingZXML.
        /// </summary>
        private void nastavBtnPopiskySloupcuEnabled()
        {
            if (IsHandleCreated)
            {
                AvInvoke(new InvokeDelegates.EmptyDelegate(nastavBtnPopiskySloupcuEnabledVeVlakne));
            }
        }

        private void nastavBtnPopiskySloupcuEnabledVeVlakne()
        {
            try
            {
                if (btnPopiskySloupcu != null)
                {
                    // The button is shown only when all of these hold: XML captions are enabled,
                    // the user type is Developer or AdvancedAdministrator, the grid has a column
                    // mapping, GuidProText is non-empty and btnPopiskySloupcuEnabled is true. It
                    // is then enabled only while no load is running.
                    if (NahravatColumnMapingZXML && (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Developer || CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.AdvancedAdministrator) && AvROGrid1 != null && AvROGrid1.GetColumnMapping() != null && GuidProText != null && GuidProText != "" && btnPopiskySloupcuEnabled)
                    {
                        btnPopiskySloupcu.Enabled = !probihaNacitaniDat;
                        btnPopiskySloupcu.Visible = true;
                    }
                    else
                    {
                        btnPopiskySloupcu.Enabled = false;
                        btnPopiskySloupcu.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
        }
        #endregion
        #region Nahození pracovního okna
        /// <summary>
        /// Read by each load entry point; when true they open a waiting window through CekaciOkno
        /// before loading and close it in their finally block.
        /// </summary>
        private bool nahoditWorkingOkno;
        /// <summary>
        /// Pokud je nastaveno na true, nahodi se okno s textem "Pravě se načítají data."
        /// </summary>
        public bool NahoditWorkingOkno
        {
            get { return nahoditWorkingOkno; }
            set { nahoditWorkingOkno = value; }
        }
        #endregion

		#region Requery s filterem a bez (vlákno)
		/// <summary>
		/// provede requery ve vlakne.
		/// </summary>
		public void RequeryVeVlakne()
		{
			// -1 means no row cap, so the worker loads the table directly with nactiTabluVeVlakne.
			RequeryVeVlakne(-1);		
		}

        /// <summary>
        /// PermanentConnection as it was before a threaded load switched it to false; Null until
        /// the first threaded start. It is written back after the worker finishes or fails, and
        /// also at the start of Requery, Requery(maxCount) and RequeryBezCount; no code here sets
        /// it back to Null, so later synchronous loads keep writing the saved value back.
        /// </summary>
        private CYVETO.CYVETOFramework.DBBool puvPermanentConnProVlakno = CYVETO.CYVETOFramework.DBBool.Null;
        /// <summary>
        /// Checked by both ReadOptionFromXML overloads; while false the saved layout is not
        /// applied.
        /// </summary>
        private bool allowReadOptionFromXML = true;
		/// <summary>
		/// provede requery ve vlakne.
		/// </summary>
		public void RequeryVeVlakne(int maxCount)
		{
			// Falls back to the synchronous Requery() when threaded loading is switched off in
			// AvTrace or the user type is ExternalUser or Load; that fallback does not use
			// maxCount.
			if (!Sys.AvTrace.PovolitRequeryVeVlakne || Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.ExternalUser || Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Load)
			{
				Requery();
			}
			else
			{
				string cekaniId = null;
				// Nahodi se pracovni okno
				if (nahoditWorkingOkno)
				{
					string text = "Právě se načítají data.";
					if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
					{
						text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
					}
					cekaniId = CekaciOkno.NahodOkno(text);
				}
				try
				{
					// Order matters: the loading state is switched on, the connection mode saved
					// and set to non-permanent for the worker, then requeryThread runs on this
					// thread with the where " 1=2 " so the grid gets columns and captions from an
					// empty result, and only then is the real where put back and the worker
					// started.
					nastavProbihaNacitaniDat(true, null);
					
					puvPermanentConnProVlakno = (CYVETO.CYVETOFramework.DBBool)objektProLoad.PermanentConnection;
                    objektProLoad.PermanentConnection = false;
					veVlakne = true;
					// Any value below -1 is treated as -1. Example: -5 becomes -1 and the worker
					// runs nactiTabluVeVlakne; 0 or more makes it run requeryMaxCountThread.
					if (maxCount < -1)
					{
						maxCount = -1;
					}
					maxCountProVlakno = maxCount;
					string where = objektProLoad.Where;
					objektProLoad.Where = " 1=2 ";
					Utils.Utils.AvApplicationDoEvents();
					requeryThread();
					objektProLoad.Where = where;
					Utils.Utils.AvApplicationDoEvents();
					if(maxCountProVlakno > -1)
					{
						threadRequery = new System.Threading.Thread(new System.Threading.ThreadStart(requeryMaxCountThread));
					}
					else
					{
						threadRequery = new System.Threading.Thread(new System.Threading.ThreadStart(nactiTabluVeVlakne));
					}
					threadRequery.Start();
					// The loading state is still on when this method returns; refreshniVInvoke or
					// the worker's catch blocks switch it off.
					uzProbehlRequery = true;
				}
				catch (Exception e)
				{
                    // On a failed start the connection mode is restored and the loading state
                    // ended here; the waiting window is closed in finally in both cases, as soon
                    // as the worker has started rather than when it ends.
                    if (!puvPermanentConnProVlakno.IsNull)
                    {
                        objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                    }
					nastavProbihaNacitaniDat(false, null);
					CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
				}
				finally
				{
					// Zavre se pracovni okno
					CekaciOkno.ShodOkno(cekaniId);                  
				}
			}
		}
		#endregion

		#region Probíhá načítání dat
		/// <summary>
		/// While true, nastavProbihaNacitaniDat ignores calls from the load paths. Example:
		/// NastavRucneProbihaNacitaniDat(true, t) shows the loading state and latches it; a later
		/// automatic nastavProbihaNacitaniDat(false, null) leaves it on until
		/// NastavRucneProbihaNacitaniDat(false, ...) is called.
		/// </summary>
		private bool zapnutoRucne = false;
		public void NastavRucneProbihaNacitaniDat(bool probiha, string text)
		{
			// Cleared first so this call passes the guard itself, then latched to the requested
			// state.
			zapnutoRucne = false;
			nastavProbihaNacitaniDat(probiha, text);
			zapnutoRucne = probiha;
		}
		public event ProbihaNacitaniDatDelegate ProbihaNacitaniDatEvent;
		/// <summary>
		/// Switching on clears zavolejBeginInvoke, so a result held back from an earlier load is
		/// not posted when the handle appears. It also changes the cursor through nahodHodiny or
		/// shodHodiny, updates the caption button, disables the filter tab strip while loading and
		/// raises ProbihaNacitaniDatEvent; exceptions are reported, not thrown.
		/// </summary>
		private void nastavProbihaNacitaniDat(bool probiha, string text)
		{
			try
			{
				if (!zapnutoRucne)
				{


					if (probiha)
					{
						zavolejBeginInvoke = false;
					}
					probihaNacitaniDat = probiha;
					if (probiha)
					{
						nahodHodiny(Cursors.AppStarting);
					}
					else
					{
						shodHodiny();
					}
					nastavBtnPopiskySloupcuEnabled();
					avFilterTabPage1.Enabled = !probiha;
					if (ProbihaNacitaniDatEvent != null)
					{
						ProbihaNacitaniDatEvent(uid, probiha, text);
					}
				}
			}
			catch(Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}

		}

		private bool probihaNacitaniDat = false;
		/// <summary>
		/// True between the start and end of a load; the caption button stays disabled and
		/// shodHodiny keeps the AppStarting cursor while it is set.
		/// </summary>
		public bool ProbihaNacitaniDat
		{
			get {return probihaNacitaniDat;}
		}
		#endregion

		#region Vlakno

		/// <summary>
		/// Set by the worker when its result is ready but the control has no handle;
		/// AvSeznamSCudly_HandleCreated then posts refreshniVInvoke.
		/// </summary>
		bool zavolejBeginInvoke = false;

		/// <summary>
		/// The current worker. Each threaded start stores a new thread here without stopping an
		/// older one; the guidForThread check in nactiTabluVeVlakne keeps an older load from
		/// posting its result.
		/// </summary>
		System.Threading.Thread threadRequery;
		/// <summary>
		/// True while the list is in threaded mode: RequeryVeVlakne and RequeryVeVlakneBezCount set
		/// it, the synchronous Requery variants and zlikvidujThreadRequery(true) clear it.
		/// RefreshDataset, SmazNastaveniZXml and the count and filter paths read it to choose the
		/// threaded route again.
		/// </summary>
		private bool veVlakne = false;
		/// <summary>
		/// Hand-off from the worker to refreshDatasetThread on the UI thread; cleared after use, by
		/// zlikvidujThreadRequery and by OdstranSiObjekty, which also disposes it.
		/// </summary>
		System.Data.DataTable tableProVlakno = null;

		/// <summary>
		/// Token of the newest nactiTabluVeVlakne call; OdstranSiObjekty sets it to null so a
		/// running load's result is dropped.
		/// </summary>
		private string guidForThread = null;
		/// <summary>
		/// Runs on the worker, and also inside requeryMaxCountThread or requeryBezCountThread when
		/// those run on the worker. Each call writes a fresh token; when another call or
		/// OdstranSiObjekty changes it during LoadTable, the result is not posted. Example: load A
		/// starts, load B starts and replaces the token, A returns first and throws
		/// InvisibleException, which the generic catch ignores because the token no longer matches;
		/// B is posted.
		/// </summary>
		private void nactiTabluVeVlakne()
		{
			if (!odstranSiObjektyVolano)
			{

				string guidProSouvisejiciVlakno = System.Guid.NewGuid().ToString().ToLower();
				guidForThread = guidProSouvisejiciVlakno;
				try
				{
					Utils.Utils.AvApplicationDoEvents();
					if (!odstranSiObjektyVolano)
					{
						tableProVlakno = AvSeznamSCudly.GetTable(objektProLoad, loadkeyvalue);
					}
					if (guidForThread != guidProSouvisejiciVlakno)
					{
						throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
					}
					if (veVlakne && !odstranSiObjektyVolano)
					{
						// With a handle the result is posted now; without one it waits until
						// AvSeznamSCudly_HandleCreated posts it.
						if (hasHandle)
						{
							zavolejBeginInvoke = false;
							this.BeginInvoke(new System.EventHandler(refreshniVInvoke));
						}
						else
						{
							zavolejBeginInvoke = true;
						}
					}
				}
				catch (System.InvalidOperationException)
				{
					// Only the load that still owns the token restores the connection mode and
					// ends the loading state; this exception is not reported.
					if (guidForThread == guidProSouvisejiciVlakno)
					{
                        if (!puvPermanentConnProVlakno.IsNull)
                        {
                            objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        }
						nastavProbihaNacitaniDat(false, null);
					}
				}
				catch(System.Threading.ThreadAbortException)
				{
                    // Sys.SharedFramework.ResetAbort is called before the cleanup, as in the other
                    // worker methods; cleanup again happens only for the load that owns the token.
                    Sys.SharedFramework.ResetAbort();
					if (guidForThread == guidProSouvisejiciVlakno)
					{
                        if (!puvPermanentConnProVlakno.IsNull)
                        {
                            objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        }
						nastavProbihaNacitaniDat(false, null);
					}
				}
				catch(Exception ex)
				{
					// Other errors are reported only for the current load; a superseded load,
					// including the InvisibleException above, ends silently.
					if (guidForThread == guidProSouvisejiciVlakno)
					{
                        if (!puvPermanentConnProVlakno.IsNull)
                        {
                            objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                        }
						nastavProbihaNacitaniDat(false, null);
						CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
					}
				}
			}
		}
		/// <summary>
		/// Set by myInitComp or HandleCreated, cleared by HandleDestroyed; read by the worker to
		/// choose between posting now and deferring.
		/// </summary>
		private bool hasHandle = false;
		/// <summary>
		/// Clears hasHandle so later worker results wait for a new handle instead of calling
		/// BeginInvoke on a destroyed one.
		/// </summary>
		private void AvTreeViewSCudly_HandleDestroyed(object sender, EventArgs e)
		{
			hasHandle = false;
		}

		/// <summary>
		/// Posts a result the worker held back while there was no handle; after OdstranSiObjekty
		/// nothing is done.
		/// </summary>
		private void AvSeznamSCudly_HandleCreated(object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				hasHandle = true;
				if (zavolejBeginInvoke)
				{
					this.BeginInvoke(new System.EventHandler(refreshniVInvoke));
				}
			}

		}
		/// <summary>
		/// UI-thread end of a threaded load: the worker's table is applied only while still in
		/// threaded mode, and then in every case the connection mode is restored, the loading state
		/// ended and zlikvidujThreadRequery(false) called, which clears the hand-off table and
		/// drops the thread reference once the thread has ended.
		/// </summary>
		private void refreshniVInvoke(object sender, EventArgs e)
		{
			if (!odstranSiObjektyVolano)
			{
				try
				{
					if (veVlakne)
					{
						refreshDatasetThread();
					}
				}
				catch (Exception ex)
				{
					CYVETOFramework.CYVETOErrors.UserErrors(ex);
				}
				finally
				{
                    if (!puvPermanentConnProVlakno.IsNull)
                    {
                        objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                    }
					nastavProbihaNacitaniDat(false, null);
					zlikvidujThreadRequery(false);
				}
			}
		}

		/// <summary>
		/// With abort false it only resets tableProVlakno and maxCountProVlakno and drops the
		/// thread reference if the thread has ended. With abort true it also leaves threaded mode,
		/// asks KillProcessInDataStore to stop "dsp_" + SQLObjectName + "_select" for this session,
		/// and aborts the thread. Example: SQLObjectName "Items" gives "dsp_Items_select". Every
		/// error is reported for developers only.
		/// </summary>
		private void zlikvidujThreadRequery(bool abort)
		{
			try
			{
				if (abort)
				{
					veVlakne = false;
				}
				tableProVlakno = null;
				maxCountProVlakno = -1;
				if (threadRequery != null)
				{
					if (abort || !threadRequery.IsAlive)
					{
                        if (abort)
                        {
                            // nejdriv odstran query co bezi na DBServeru:
                            try
                            {
                                if(objektProLoad != null && objektProLoad.SQLObjectName != null && objektProLoad.SQLObjectName != "")
                                {
                                    // The text sent along is "[" + login name + "] " followed by
                                    // the employee name, each part only when it is not null.
                                    string spid = "";
									if (!CYVETOFramework.Session.Current.LoginName.IsNull)
                                    {
                                        spid += "[" + CYVETOFramework.Session.Current.LoginName.ToString() + "] ";
                                    }
									if (!CYVETOFramework.Session.Current.JmenoZamestnance.IsNull)
                                    {
                                        spid += CYVETOFramework.Session.Current.JmenoZamestnance.ToString();
                                    }

									CYVETO.CYVETOFramework.CYVETODataCommunication.KillProcessInDataStore("dsp_" + objektProLoad.SQLObjectName + "_select", spid, CYVETO.CYVETOFramework.Session.Current.ID, false, false);
                                }
                            }
                            catch(Exception ex)
                            {
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
                            }
                        }
						Utils.Utils.AvApplicationDoEvents();
						threadRequery.Abort();
						threadRequery = null;
					}
				}
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

		}
		#endregion

  
        /// <summary>
        /// zavola CYVETO.CYVETOFramework.KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl
        /// </summary>
        public void OdstranSeZPameti()
        {

            // Passes this control to KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl, which receives
            // the control itself.
            CYVETO.CYVETOFramework.KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
        }




        #region Odmazaji se objekty
        /// <summary>
        /// řekne seznamu s cudly, že se mají odmazat jeho objekty
        /// </summary>
        public void OdstranSiObjekty()
        {
            // The flag is set first so event handlers, posted callbacks and worker steps that
            // check odstranSiObjektyVolano stop working during teardown. Each stage has its own
            // try block, so one failing stage does not skip the rest.
            odstranSiObjektyVolano = true;
            
            try
            {
                HandleCreated -= new EventHandler(AvSeznamSCudly_HandleCreated);
                HandleDestroyed -= new EventHandler(AvTreeViewSCudly_HandleDestroyed);
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
			// Clearing the token makes a running nactiTabluVeVlakne drop its result instead of
			// posting it.
			guidForThread = null;

			// The flag is set when a where built from the implicit filter contains
			// OddelovacHistWheru; the temporary history rows are then deleted through
			// cTempFiltrHistorieDelete, keyed by this instance's guid.
			if (promaznoutCTempFiltrHistorie)
			{
				try
				{
                    CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(guid, "cTempFiltrHistorieDelete", CYVETOFramework.Session.Current.ID);
					promaznoutCTempFiltrHistorie = false;
				}
				catch(Exception ex)
				{
					CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
				}
			}
			// Each sub-list is asked to release its own objects and its slot is cleared.
			try
			{
				if (seznamyObjectProVyber != null)
				{
					for (int i = 0; i < seznamyObjectProVyber.Length; i++)
					{
						if(seznamyObjectProVyber[i] != null)
						{
							seznamyObjectProVyber[i].OdstranSiObjekty();
							seznamyObjectProVyber[i] = null;
                        }
					}
				}
			}
			catch(Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
            try
            {
                if (tableProVlakno != null)
                {
                    tableProVlakno.Dispose();
                    tableProVlakno = null;
                }
                if (AvROGrid1 != null)
                {
                    AvROGrid1.SelectionChange -= new CYVETO.WinControls.Custom.AvROGrid.EventHandlerA(AvROGrid1_SelectionChange);
                    AvROGrid1.RowChange -= new CYVETO.WinControls.Custom.AvROGrid.EventHandlerUID(OnSynchronize);
                    AvROGrid1.DoubleClick -= new System.EventHandler(AvROGrid1_DoubleClick);
                    btnPopiskySloupcu.Click -= new System.EventHandler(this.btnPopiskySloupcu_Click);
                    if (!AvROGrid1.OdstranSiObjektyVolano)
                    {
                        AvROGrid1.OdstranSiObjekty();
                    }
                    // After this the forwarding members of this class throw
                    // NullReferenceException, because they use AvROGrid1 without a check.
                    AvROGrid1 = null;
                }
                ObjektProSynchronizaci = null;

				// The refresh timer is stopped and unhooked so timerTick cannot call
				// RefreshDataset on the released grid.
				if (tajmr != null)
				{
					tajmr.Interval = 1000000;
					tajmr.Stop();
					tajmr.Tick -= new System.EventHandler(timerTick);
					tajmr = null;
				}
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
            // The loading thread is stopped only after the grid and its events are released.
            zlikvidujThreadRequery(true);
            try
            {
                avFilterTabPage1.SeznamSCudly = null;
            }
            catch (Exception ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
            try
            {
                if (ContextMenuStrip != null)
                {
                    if (ContextMenuStrip is GridContextMenu)
                    {
                        ((GridContextMenu)ContextMenuStrip).Agenda = null;
                    }
                    ContextMenuStrip.Items.Clear();
                    ContextMenuStrip = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// One-way flag: only OdstranSiObjekty sets it, and nothing in this file clears it.
        /// </summary>
        bool odstranSiObjektyVolano = false;
        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }
        #endregion
		#region Requery

        /// <summary>
        /// provede requery a bere v potaz pripadne rozpadove seznamy
        /// </summary>
        public void Requery()
        {
            // Synchronous full load with the data source's current Where. It puts back a
            // connection mode saved by an earlier threaded load, leaves threaded mode and the row
            // cap, and in hierarchy mode backs up the shown rows before the load, then restores
            // them, reapplies the Visible filter and refocuses the remembered row.
            string cekaniId = null;
            // Nahodi se pracovni okno
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
                {
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                }
                cekaniId = CekaciOkno.NahodOkno(text);
            }
            try
            {
				nastavProbihaNacitaniDat(true, null);
				
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                veVlakne = false;
				maxCountProVlakno = -1;
				if (this.SeznamSCudlyProRozpad)
				{
					provedZalohuRozbalenychPolozek();
				}
                requeryThread();
				// v pripade hierarchie je potreba provest refresh jeste potom:
				if (this.SeznamSCudlyProRozpad)
				{
					provedObnovuRozbalenychPolozek();
					setFiltrProRozpad();
					// The remembered key is an empty string when no row was current before the
					// load.
					AvROGrid1.SelectRows(this.sloupecProPodrizeneRozbalovani,this.lastValueOfSloupecProPodrizeneRozbalovani);
				}
            }
            finally
            {
                // Zavre se pracovni okno
                nastavProbihaNacitaniDat(false, null);
                CekaciOkno.ShodOkno(cekaniId);
            }
        }

        /// <summary>
        /// Loads captions from XML, then the table. An OutOfMemoryException is reported and leaves
        /// tab null, in which case the grid keeps its previous table while the steps below still
        /// run. The current row is then set to 0, the columns adjusted and a default filter tab
        /// chosen by SetFixedFilters selected.
        /// </summary>
        private void requeryThread()
        {
            DateTime start = DateTime.Now;

            Sys.AvTrace.WriteToTrace("Begin Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            nacistColumnMapingZXML();
            System.Data.DataTable tab = null;
            try
            {
                tab = AvSeznamSCudly.GetTable(objektProLoad, loadkeyvalue);
            }
            catch(OutOfMemoryException ex)
            {
                CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }
			if (tab != null)
			{
				AvROGrid1.SetDataTable(tab);
			}
            AvROGrid1.CurrentRowNumber = 0;
            AvROGrid1.UpravSloupce();
            if (vychoziZalozkaProFiltr != 0)
            {
                avFilterTabPage1.VyberZalozku(vychoziZalozkaProFiltr);
            }
            uzProbehlRequery = true;

            // Elapsed time in ticks; at or above 3 × ZTickNaSec the end line is traced as a
            // Warning instead of a normal entry.
            long ticks = DateTime.Now.Ticks - start.Ticks;
            if (ticks < 3 * CYVETO.CYVETOFramework.cBaseDataCommunication.ZTickNaSec)
            {
                Sys.AvTrace.WriteToTrace("End Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
            else
            {
                Sys.AvTrace.WriteToTrace("End Requery, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.Sys.AvTrace.TraceType.Warning, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
        }

        /// <summary>
        /// Reads the current column mapping, passes the captions to Texty.VratPopiskySloupcu for
        /// GuidProText and, when it returns true, re-applies the mapping with vkladamJaZevnitr set,
        /// so puvodniPublicNames keeps the caller's captions for the caption editor. With
        /// NahravatColumnMapingZXML false the caption button is switched off instead. Caption-file
        /// access errors show a message and do not stop the load.
        /// </summary>
        private void nacistColumnMapingZXML()
        {
            Sys.AvTrace.WriteToTrace("Begin nacitani popisku z XML=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            nastavBtnPopiskySloupcuEnabled();

            #region Texty ze XML
            if(NahravatColumnMapingZXML)
            {
                try
                {
                    string[,] cm = AvROGrid1.GetColumnMapping();
                    if (cm != null && GuidProText != null && GuidProText != "")
                    {
                        string[] colNames = new string[cm.GetLength(0)];
                        string[] publicNames = new string[cm.GetLength(0)];
                        string[] guidPerMoc = new string[cm.GetLength(0)];

                        for (int i = 0; i < colNames.Length; i++)
                        {
                            colNames[i] = cm[i, 0];
                        }
                        for (int i = 0; i < publicNames.Length; i++)
                        {
                            publicNames[i] = cm[i, 1];
                        }
                        for (int i = 0; i < guidPerMoc.Length; i++)
                        {
                            guidPerMoc[i] = cm[i, 2];
                        }

                        if (Texty.VratPopiskySloupcu(GuidProText, colNames, publicNames))
                        {
                            vkladamJaZevnitr = true;
                            ColumnMapping(colNames, publicNames, guidPerMoc);
                            vkladamJaZevnitr = false;
                        }
                    }
                    
                }
                catch (System.IO.IOException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze stáhnout ze serveru: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není zaplněn nebo zda soubor není právě používán.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (UnauthorizedAccessException)
                {
                    AvMessageBox.Show("Soubor 'texty.xml' nelze stáhnout ze serveru: Přístup byl odepřen.\n\r\n\rOvěřte, zda disk není chráněn proti zápisu a zda máte právo pro zápis.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
                }
            }
            else
            {
                BtnPopiskySloupcuEnabled = false;
            }
            #endregion
            Sys.AvTrace.WriteToTrace("End nacitani popisku z XML=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }

        private bool nahravatColumnMapingZXML = true;
        public bool NahravatColumnMapingZXML
        {
            get { return nahravatColumnMapingZXML; }
            set { nahravatColumnMapingZXML = value; }
        }

        /// <summary>
        /// Row cap used by requeryMaxCountThread: 0 skips the count and loads directly, other
        /// values run the count query and compare against them; -1 is the reset value after each
        /// load.
        /// </summary>
        private int maxCountProVlakno = -1;
        /// <summary>
        /// Nenačítá se celý set, ale jen nějaký počet záznamů. Ostatní se přidají postupně až s pohybem scrollbaru.
        /// </summary>
        public void Requery(int maxCount)
        {
            // Synchronous counterpart of RequeryVeVlakne(maxCount). Values below -1 are not
            // normalised here, and -1 does not skip the count: requeryMaxCountThread then compares
            // the row count with 0, so any result of one row or more takes the too-many branch.
            string cekaniId = null;
            // Nahodi se pracovni okno
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
                {
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                }
                cekaniId = CekaciOkno.NahodOkno(text);
            }
            try
            {
				nastavProbihaNacitaniDat(true, null);
				
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                veVlakne = false;
                maxCountProVlakno = maxCount;
                requeryMaxCountThread();
            }
            finally
            {
                nastavProbihaNacitaniDat(false, null);
                CekaciOkno.ShodOkno(cekaniId);
            }
        }        

        private void requeryMaxCountThread()
        {
            // Decides which where to load with. For a non-zero cap it loads an empty structure
            // first when synchronous, reads the saved implicit filter for guidForXML (or the SQL
            // object name), builds its SQL where on a second data source, counts the rows and
            // compares the count with the cap. Depending on the count and the user's answer it
            // loads with the implicit where or opens the filter form through NastavFilter; each of
            // those branches loads and returns.
            Sys.AvTrace.WriteToTrace("Begin Requery (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            frmFilterProGrid frm = null;
            try
            {
                nacistColumnMapingZXML();
                bool jsouDefiniceJina = false;

                string nazevFiltru = null;
                string msgFilter = null;

                if (maxCountProVlakno != 0)
                {
                    // On the worker the empty structure was already loaded by RequeryVeVlakne on
                    // the UI thread, so it is loaded here only for the synchronous path.
                    if (!veVlakne)
                    {
                        objektProLoad.Where = " 1=2 ";
                        requeryThread();
                        objektProLoad.Where = null;
                    }

                    string implicitniWhere = null;
                    bool implicitr = true;
                    string[] polozky = null;
                    string[] typyPolozek = null;
                    string implFilterZDetailuHist = null;

                    // The implicit filter is looked up by the raw guidForXML, falling back to the
                    // SQL object name; the prefix used by GuidForXML is not part of this key.
                    string guidPerGuidForXML = guidForXML;
                    if (guidPerGuidForXML == null)
                    {
                        guidPerGuidForXML = objektProLoad.SQLObjectName;
                    }
                    
                    cSeznamKriterii.GetImplicitKompletniWhere(guidPerGuidForXML
                        , ref implicitniWhere, ref nazevFiltru, ref implicitr
                        , ref msgFilter, ref polozky, ref typyPolozek, ref implFilterZDetailuHist);

                    // jsouDefiniceJina becomes true when sub-list definitions exist and the
                    // implicit filter has at least one non-empty item; it selects the filter
                    // form's handling of sub-list parameters below.
                    if ((seznamyObjectProVyber != null || sezObjProVyberDefOnly != null) && polozky != null)
                    {
                        foreach (string pom in polozky)
                        {
                            if (pom != null && pom != "")
                            {
                                jsouDefiniceJina = true;
                                break;
                            }
                        }
                    }

                    // The count runs on a second source created through the source type's
                    // constructor taking (SQLObjectName, session ID), so any IDataSource used here
                    // needs such a constructor; the main source's Where is not changed while
                    // counting.
                    CYVETO.CYVETOFramework.IDataSource objProMaxCount = (CYVETO.CYVETOFramework.IDataSource)Activator.CreateInstance(ObjektProLoad.GetType(), new Object[] { objektProLoad.SQLObjectName, CYVETO.CYVETOFramework.Session.Current.ID });

                    definice.ReadFromSQLServer = true;
                    AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);

                    if (jsouDefiniceJina)
                    {
                        frm = new frmFilterProGrid();
                        frm.SeznamSCudly = this;
                        frm.VylovFilterProImplicit(ref definice);
                        if (msgFilter == null || msgFilter == "")
                        {
                            msgFilter = frm.GetCSSyntaxProImplicitSPodsez(nazevFiltru);
                        }
                    }
                    else if (msgFilter == null || msgFilter == "")
                    {
	                    msgFilter = frmFilterProGrid.SestavCzFilterSimplDetailHist(implicitniWhere, null, definice, implFilterZDetailuHist, null);
                    }
				    // A separator OddelovacHistWheru in the implicit where marks use of the
				    // temporary history table, which OdstranSiObjekty then deletes.
				    if (implicitniWhere != null && implicitniWhere.IndexOf(frmFilterProGrid.OddelovacHistWheru) > -1)
				    {
					    promaznoutCTempFiltrHistorie = true;
				    }

                    bool filtrovalDetailHist = false;
                    // The where built here is also kept in sqlWhereImplicit, which becomes the
                    // main source's Where whenever the implicit filter is chosen.
                    objProMaxCount.Where = frmFilterProGrid.VratSqlWhereSimplDetailHist(implicitniWhere, definice, implFilterZDetailuHist, ref filtrovalDetailHist, primaryTableName, primaryTablePrefix, nazevProcProNaplneniTmpHist, guid, false);

                    string sqlWhereImplicit = objProMaxCount.Where;

                    objProMaxCount.SessionId = objektProLoad.SessionId;

                    // Nejdrive se zkusi dat pocet zaznamu z SQL serveru
                    int pocetZJobu = maxCountProVlakno++;
                    // pocetZJobu took the cap while the field was raised by one, so the test below
                    // compares the count with cap + 1. Example: cap 500 — a count of 501 loads
                    // directly, 502 or more asks the user. When the count query does not run
                    // (ExternalUser or implicitr false) pocetZJobu stays 500, below 501, and no
                    // question is asked.
                    if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.ExternalUser)
                    {
                        if (implicitr)
                        {
                            // The count is requested by a "select" entry in the main source's
                            // AdditionalParms table, which is handed to the count source as well;
                            // the entry is removed after counting, and NastavFilter removes it
                            // too. Hashtable.Add throws if a "select" entry is still present.
                            Hashtable ht = new Hashtable();
                            ht = objektProLoad.AdditionalParms;
                            ht.Add("select", "select count(*) as pocet");
                            objProMaxCount.AdditionalParms = ht;
                            if (frm != null)
                            {
                                frm.PridejParametryPodSeznamu(objProMaxCount, nazevFiltru);
                            }
                            
                            sqlWhereImplicit = objProMaxCount.Where;
                            try
                            {
                                System.Data.DataTable tb = objProMaxCount.LoadTable((string)null);
                                // A result without rows or without the pocet column counts as zero
                                // rows.
                                if (tb != null && tb.Rows.Count > 0 && tb.Columns.Contains("pocet"))
                                {
                                    pocetZJobu = Convert.ToInt32(tb.Rows[0]["pocet"]);
                                }
                                else
                                {
                                    pocetZJobu = 0;
                                }
                            }
                            catch (System.Runtime.Remoting.RemotingException ex)
                            {
                                // A remoting error whose message contains "requested service not
                                // found" is ignored silently; pocetZJobu then keeps the cap value
                                // and the final load below runs without a question.
                                if (ex.Message.ToLower().IndexOf("requested service not found") == -1)
                                {
                                    CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
                                }
                            }
						    catch(Exception ex)
						    {
							    // Other errors are reported with a flag that is true when the main
							    // source's Where is longer than 7000 characters.
							    bool sqlProDataSet = false;
							    if (objektProLoad.Where != null)
							    {
								    sqlProDataSet = objektProLoad.Where.Length > 7000;
							    }
							    CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName, null, true, 0, true, false, sqlProDataSet);
						    }
                            objektProLoad.AdditionalParms.Remove("select");

                            // Too many rows: a filter counts as meaningful when non-empty and not
                            // exactly " 1 = 1 ". With a meaningful filter or sub-list items the
                            // user is asked; No opens the filter form through NastavFilter(true,
                            // true), Yes loads with the implicit where and shows its name and text
                            // in the SQL panel. Without one the form opens directly.
                            if (pocetZJobu > maxCountProVlakno)
                            {
                                if ((implicitniWhere != null && implicitniWhere.Length > 0 && implicitniWhere != " 1 = 1 ") || jsouDefiniceJina)
                                {
                                    if (DialogResult.Yes != AvMessageBoxDetail.Show("Implicitní výběr vrací příliš velké množství záznamů.\nChcete jej přesto použít?\n\nNázev výběru: \"" + nazevFiltru + "\"\nPocet:" + pocetZJobu.ToString(), "Výběr dat", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, false, msgFilter, "Výběrová kritéria: ", false))
                                    {
                                        NastavFilter(true, true);
                                        if (veVlakne)
                                        {
                                            nactiTabluVeVlakne();
                                        }
                                        else
                                        {
                                            Requery();
                                        }
                                        if (frm != null)
                                        {
                                            frm.OdstranSeZPameti();
                                            frm = null;
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        // Zobrazime zaloznu implicitni
                                        ObjektProLoad.Where = sqlWhereImplicit;
                                        if (veVlakne)
                                        {
                                            nactiTabluVeVlakne();
                                        }
                                        else
                                        {
                                            Requery();
                                        }
                                        SetSqlPanelText(nazevFiltru, msgFilter);
                                        if (frm != null)
                                        {
                                            frm.OdstranSeZPameti();
                                            frm = null;
                                        }
                                        return;
                                    }
                                }
                                else
                                {
                                    NastavFilter(true, true);
                                    if (veVlakne)
                                    {
                                        nactiTabluVeVlakne();
                                    }
                                    else
                                    {
                                        Requery();
                                    }
                                    if (frm != null)
                                    {
                                        frm.OdstranSeZPameti();
                                        frm = null;
                                    }
                                    return;
                                }
                            }
                            else if (pocetZJobu == 0)
                            {
                                // For an empty result the question is asked when the filter is
                                // meaningful or any items array exists (polozky non-null, even
                                // with only empty entries); otherwise the implicit where is loaded
                                // without asking.
                                if ((implicitniWhere != null && implicitniWhere.Length > 0 && implicitniWhere != " 1 = 1 ") || polozky != null)
                                {
                                    if (DialogResult.Yes != AvMessageBoxDetail.Show("Implicitní výběr nevrací žádné záznamy.\nChcete jej přesto použít?\n\nNázev výběru: \"" + nazevFiltru + "\"\nPocet:" + pocetZJobu.ToString(), "Výběr dat", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, false, msgFilter, "Výběrová kritéria: ", false))
                                    {
                                        NastavFilter(true, true);
                                        if (veVlakne)
                                        {
                                            nactiTabluVeVlakne();
                                        }
                                        else
                                        {
                                            Requery();
                                        }
                                        if (frm != null)
                                        {
                                            frm.OdstranSeZPameti();
                                            frm = null;
                                        }
                                        return;
                                    }
                                    else
                                    {
                                        // Zobrazime zaloznu implicitni
                                        ObjektProLoad.Where = sqlWhereImplicit;
                                        if (veVlakne)
                                        {
                                            nactiTabluVeVlakne();
                                        }
                                        else
                                        {
                                            Requery();
                                        }
                                        SetSqlPanelText(nazevFiltru, msgFilter);
                                        if (frm != null)
                                        {
                                            frm.OdstranSeZPameti();
                                            frm = null;
                                        }
                                        return;
                                    }
                                }
                                else
                                {
                                    // Zobrazime zaloznu implicitni
                                    ObjektProLoad.Where = sqlWhereImplicit;
                                    if (veVlakne)
                                    {
                                        nactiTabluVeVlakne();
                                    }
                                    else
                                    {
                                        Requery();
                                    }
                                    if (frm != null)
                                    {
                                        frm.OdstranSeZPameti();
                                        frm = null;
                                    }
                                    return;
                                }
                            }
                        }
                    }

                    // No question was needed: the implicit where becomes the main source's Where,
                    // and sub-list parameters are added to it when the filter form was created for
                    // them.
                    ObjektProLoad.Where = sqlWhereImplicit;
                    if (frm != null)
                    {
                        frm.PridejParametryPodSeznamu(ObjektProLoad, nazevFiltru);
                        frm.OdstranSeZPameti();
                        frm = null;
                    }
                    sqlWhereImplicit = ObjektProLoad.Where;
                    ObjektProLoad.Where = sqlWhereImplicit;
                }

                // Jinak se nacte cely dataset
                if (veVlakne)
                {
                    // Final load: on the worker it calls nactiTabluVeVlakne on this same thread;
                    // synchronously it goes through Requery(), which resets the cap to -1.
                    nactiTabluVeVlakne();
                }
                else
                {
                    Requery();
                }

                // With a cap of 0 no filter was read, so the panel text becomes an empty string.
                SetSqlPanelText(nazevFiltru, msgFilter);
            }
            catch (System.InvalidOperationException ex)
            {
                // Ends the loading state and restores the connection; this exception is reported
                // only on the synchronous path.
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
				nastavProbihaNacitaniDat(false, null);
                if (!veVlakne)
                {
                    CYVETOFramework.CYVETOErrors.UserErrors(ex);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // Sys.SharedFramework.ResetAbort is called before the connection mode is restored
                // and the loading state ended.
                CYVETO.Sys.SharedFramework.ResetAbort();
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
				nastavProbihaNacitaniDat(false, null);
            }
            catch (System.Exception ex)
            {
                nastavProbihaNacitaniDat(false, null);
                CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
            finally
            {
                if (frm != null)
                {
                    // The filter form is released here whatever branch returned or failed.
                    frm.OdstranSeZPameti();
                    frm = null;
                }
                Sys.AvTrace.WriteToTrace("End Requery (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
            }
        }

        #region Requery Bez Count
        /// <summary>
        /// Synchronous load without counting: loads the empty structure with " 1=2 ", puts back the
        /// Where, then requeryBezCountThread replaces it with the where built from the implicit
        /// filter and loads through Requery().
        /// </summary>
        public void RequeryBezCount()
        {
            string cekaniId = null;
            // Nahodi se pracovni okno
            if (nahoditWorkingOkno)
            {
                string text = "Právě se načítají data.";
                if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
                {
                    text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                }
                cekaniId = CekaciOkno.NahodOkno(text);
            }
            try
            {
				nastavProbihaNacitaniDat(true, null);
                veVlakne = false;
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                string where = objektProLoad.Where;
                objektProLoad.Where = " 1=2 ";
                maxCountProVlakno = -1;
                requeryThread();
                objektProLoad.Where = where;
				requeryBezCountThread();
            }
            finally
            {
                nastavProbihaNacitaniDat(false, null);
                CekaciOkno.ShodOkno(cekaniId);
            }
        }       

		/// <summary>
		/// Set by the where builders when the implicit where uses the history separator;
		/// OdstranSiObjekty clears it after deleting the temporary rows.
		/// </summary>
		private bool promaznoutCTempFiltrHistorie = false;
        /// <summary>
        /// provede requery ve vlakne.
       	/// </summary>
		public void RequeryVeVlakneBezCount()
        {
            // Falls back to RequeryBezCount under the same conditions as RequeryVeVlakne. The
            // empty structure is loaded on this thread before the worker starts; the worker runs
            // requeryBezCountThread, which reaches nactiTabluVeVlakne on that same worker thread.
            if (!Sys.AvTrace.PovolitRequeryVeVlakne || Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.ExternalUser || Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Load)
            {
                RequeryBezCount();
            }
            else
            {
                string cekaniId = null;
                // Nahodi se pracovni okno
                if (nahoditWorkingOkno)
                {
                    string text = "Právě se načítají data.";
                    if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
                    {
                        text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
                    }
                    cekaniId = CekaciOkno.NahodOkno(text);
                }
                try
                {
					nastavProbihaNacitaniDat(true, null);
					
                    // The connection mode is saved before it is set to false, so refreshniVInvoke
                    // or the worker's catch blocks can put it back.
                    puvPermanentConnProVlakno = (CYVETO.CYVETOFramework.DBBool)objektProLoad.PermanentConnection;
                    objektProLoad.PermanentConnection = false;
                    string where = objektProLoad.Where;
                    objektProLoad.Where = " 1=2 ";
                    maxCountProVlakno = -1;
                    requeryThread();
                    objektProLoad.Where = where;
                    veVlakne = true;
                    Utils.Utils.AvApplicationDoEvents();
                    threadRequery = new System.Threading.Thread(new System.Threading.ThreadStart(requeryBezCountThread));
                    threadRequery.Start();
                }
                catch (Exception e)
                {
                    if (!puvPermanentConnProVlakno.IsNull)
                    {
                        objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                    }
					nastavProbihaNacitaniDat(false, null);
                    CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
                }
                finally
                {
                    // Zavre se pracovni okno
                    CekaciOkno.ShodOkno(cekaniId);
                }
            }
        }       

        /// <summary>
        /// Reads the implicit filter as requeryMaxCountThread does but writes the resulting where
        /// straight into the main source and never counts rows.
        /// </summary>
        private void requeryBezCountThread()
        {
            frmFilterProGrid frm = null;
            try
            {
                nacistColumnMapingZXML();
                bool jsouDefiniceJina = false;
				
                string msgFilter = null;
                string implicitniWhere = null;
                string nazevFiltru = null;
                bool implicitr = true;
                string[] polozky = null;
                string[] typyPolozek = null;
                string implFilterZDetailuHist = null;
				string guidPerGuidForXML = guidForXML;
				if (guidPerGuidForXML == null)
				{
					guidPerGuidForXML = objektProLoad.SQLObjectName;
				}
                cSeznamKriterii.GetImplicitKompletniWhere(guidPerGuidForXML
					, ref implicitniWhere, ref nazevFiltru, ref implicitr
					, ref msgFilter, ref polozky, ref typyPolozek, ref implFilterZDetailuHist);


				definice.ReadFromSQLServer = true;
				AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true);

				// Unlike requeryMaxCountThread, only seznamyObjectProVyber is considered here, not
				// the definition-only array.
				if (seznamyObjectProVyber != null && polozky != null)
				{
					foreach (string pom in polozky)
					{
						if (pom != null && pom != "")
						{
							jsouDefiniceJina = true;
							break;
						}
					}
				}

				if (jsouDefiniceJina)
				{
                    frm = new frmFilterProGrid();
                    frm.SeznamSCudly = this;
                    
                    frm.VylovFilterProImplicit(ref definice);
					if (msgFilter == null || msgFilter == "")
					{
						msgFilter = frm.GetCSSyntaxProImplicitSPodsez(nazevFiltru); 
					}
				}
				else if (msgFilter == null || msgFilter == "")
				{
					msgFilter = frmFilterProGrid.SestavCzFilterSimplDetailHist(implicitniWhere, null, definice, implFilterZDetailuHist, null);
				}
				if (implicitniWhere != null && implicitniWhere.IndexOf(frmFilterProGrid.OddelovacHistWheru) > -1)
				{
					promaznoutCTempFiltrHistorie = true;
				}

                bool filtrovalDetailHist = false;
                objektProLoad.Where = frmFilterProGrid.VratSqlWhereSimplDetailHist(implicitniWhere, definice, implFilterZDetailuHist, ref filtrovalDetailHist, primaryTableName, primaryTablePrefix, nazevProcProNaplneniTmpHist, guid, false);

                if (frm != null)
                {
                    frm.PridejParametryPodSeznamu(ObjektProLoad, nazevFiltru);
                    frm.OdstranSeZPameti();
                    frm = null;
                }
				// Read as (meaningful implicit where) || polozky != null: with either, the
				// implicit where is loaded and its name shown in the SQL panel; otherwise the
				// filter form opens first through NastavFilter(true, true) and its result is
				// loaded.
				if (implicitniWhere != null && implicitniWhere.Length > 0 && implicitniWhere != " 1 = 1 " || polozky != null)
				{
					if(veVlakne)
					{
						nactiTabluVeVlakne();
					}
					else
					{
						Requery();
					}
					SetSqlPanelText(nazevFiltru, msgFilter);
				}
				else
				{
					NastavFilter(true, true);
					if(veVlakne)
					{
						nactiTabluVeVlakne();
					}
					else
					{
						Requery();
					}
				}

            }
            catch (System.InvalidOperationException ex)
            {
                // Same cleanup as in requeryMaxCountThread; on the worker this exception is not
                // reported.
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                nastavProbihaNacitaniDat(false, null);
                if (!veVlakne)
                {
                    CYVETOFramework.CYVETOErrors.UserErrors(ex);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                nastavProbihaNacitaniDat(false, null);
            }
            catch (System.Exception ex)
            {
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
                nastavProbihaNacitaniDat(false, null);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
            finally
            {
                if (frm != null)
                {
                    frm.OdstranSeZPameti();
                    frm = null;
                }
            }
        }
        #endregion

		#region FilterData
		public void FilterData()
		{
			FilterData(false);
		}

		public void FilterData(bool vzdyBezVlakna)
		{
			CYVETO.Sys.AvTrace.WriteToTrace("Begin RefreshDataset(maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
			// Data is reloaded only when NastavFilter returns true. vzdyBezVlakna is passed as
			// NastavFilter's requery argument, not to RefreshDataset, so the reload still follows
			// veVlakne.
			if (NastavFilter(true, vzdyBezVlakna))
			{
				RefreshDataset();
			}
			CYVETO.Sys.AvTrace.WriteToTrace("End RefreshDataset (maxCount), sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());                    

		}
		#endregion

        /// <summary>
        /// Default procedure name given to the filter form and to VratSqlWhereSimplDetailHist for
        /// filling the temporary history table.
        /// </summary>
        private string nazevProcProNaplneniTmpHist = "cHistoryShow";
        public string NazevProcProNaplneniTmpHist
        {
            get { return nazevProcProNaplneniTmpHist; }
            set { nazevProcProNaplneniTmpHist = value; }
        }

        #region primaryTableName, primaryTablePrefix
        /// <summary>
        /// Only when this is non-empty does NastavFilter set up the filter form's history tab; the
        /// PraAgenda constructor fills it from the agenda.
        /// </summary>
        private string primaryTableName;
        public string PrimaryTableName
        {
            get { return primaryTableName; }
            set { primaryTableName = value; }
        }
        private string primaryTablePrefix;

        public string PrimaryTablePrefix
        {
            get { return primaryTablePrefix; }
            set { primaryTablePrefix = value; }
        }
        #endregion

		#region Filter
		/// <summary>
		///  provede NastavFilter a dle hodnoty bool pk provede broseni v SeznSCudlyProBr
		/// </summary>
		/// <param name="vyber">Kdyz true tak bere v potaz filtr (Where z konstruktoru), nebo specialni vstupni filtr.</param>
		/// <param name="requery">Kdyz true, requery se neprovede, ale pocka se na dalsi pozaduvek od uzivatele</param>
		public bool NastavFilter(bool vyber, bool requery)
		{
			// Returns true only when the form produced a filter and either a where was set from it
			// or vyber is true; it returns false when VylovFilter reports nothing filled and on
			// any error. ExternalUser skips the form entirely and returns true.
			bool vratNull = true;
			if (Sys.AvTrace.UserType != Sys.AvTrace.UserTypeEnum.ExternalUser)
			{
				this.nahodHodiny(Cursors.WaitCursor);
				
				string cekaniId = null;
				// The waiting window is shown except in threaded mode with requery true.
				if (!veVlakne || !requery)
				{
					cekaniId = CekaciOkno.NahodOkno("Probíhá inicializace filtru...");
				}
				frmFilterProGrid frm = null;
				try
				{
					// The definition is refilled by ref before it is named and handed to the form,
					// so earlier changes to Definice may not survive this call.
					AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, vyber); 
					definice.ReadFromSQLServer = true;
					definice.Nazev = "Vstupní výběr";
					definice.Vyber = vyber;

					frm = new frmFilterProGrid();
					if (primaryTableName != null && primaryTableName != "")
					{
                        frm.NazevProcProNaplneniTmpHist = nazevProcProNaplneniTmpHist;
						frm.IdProTempHist = guid;
						frm.PrimaryTableName = primaryTableName;
						frm.PrimaryTablePrefix = primaryTablePrefix;
						frm.InitTpgHistorie();
					}
					frm.SeznamSCudly = this;
					bool vyplnenFilter = frm.VylovFilter(ref definice, cekaniId);

					// Removes a "select" count entry that may still be in the main source's
					// parameters before new ones are added.
					objektProLoad.AdditionalParms.Remove("select");
                    
					// An empty expression is turned into null so the checks below treat it as no
					// expression.
					if (definice.Vyraz != null && definice.Vyraz.Length == 0)
					{
						definice.Vyraz = null;
					}
					string nazevFiltru = null;
					AvSeznamSCudlyWhere[] implFilter = null;
                    string simplFilter = null;

					if (vyplnenFilter)
					{
						nazevFiltru = frm.GetFilterName();
                        implFilter = frm.GetAvSeznamSCudlyWhereObecne();
                        simplFilter = frm.SestavCzFilterSimplDetailHist(implFilter);
					}

					bool whereNastaven = false;
					// Tady se predavaji parametry do sql serveru:
					// naplneni resp. naplneni se aktualizuje temporary tabulka
					if (definice.Vyraz != null || implFilter != null)
					{
                        if (vyplnenFilter)
                        {
                            ObjektProLoad.Where = definice.Vyraz;
                            if (definice.Vyraz != null)
                            {
                                // Doubles each doubled single quote. Example: name = ''A'' becomes
                                // name = ''''A''''.
                                ObjektProLoad.Where = definice.Vyraz.Replace("''", "''''");
                            }

                            
                            frm.PridejParametryPodSeznamu(ObjektProLoad, null);
                            SetSqlPanelText(nazevFiltru, simplFilter);
                            whereNastaven = true;
                        }
					}
					else if (vyplnenFilter)
					{
                            frm.PridejParametryPodSeznamu(ObjektProLoad, null);
                            SetSqlPanelText(nazevFiltru, simplFilter);
					}

					// Without a where from the form: requery true sets " 1=2 " when nothing was
					// filled and null when the form was filled but gave no expression; requery
					// false keeps the old Where when nothing was filled.
					if (!whereNastaven)
					{
						if (requery)
						{
							ObjektProLoad.Where = vyplnenFilter ? null : " 1=2 ";
						}
						else
						{
							ObjektProLoad.Where = vyplnenFilter ? null : ObjektProLoad.Where;
						}
						if (!vyber)
						{	
							vratNull = false;
						}
					}
					if (vratNull && !vyplnenFilter)
					{
						vratNull = false;
					}
				}
				catch (Exception ex)
				{
                    vratNull = false;
					CYVETOFramework.CYVETOErrors.UserErrors(ex);
				}
				finally
				{
					if (frm != null)
					{
						frm.OdstranSeZPameti();
						frm = null;
					}
					CekaciOkno.ShodOkno(cekaniId);
					this.shodHodiny();
				}

    
			}
            return vratNull;

		}

        /// <summary>
        /// Counter of nested cursor requests. Example: a load and a filter each call nahodHodiny,
        /// giving 2; the first shodHodiny leaves 1 and keeps AppStarting while loading, the second
        /// reaches 0 and restores Default. Both methods do nothing without a parent form or when
        /// the parent form's ToString contains "Hlavní okno aplikace".
        /// </summary>
        private int pocetHodin = 0;
        private void nahodHodiny(Cursor cur)
        {
            if (this.ParentForm != null && this.ParentForm.ToString().IndexOf("Hlavní okno aplikace") == -1)
            {
                ++pocetHodin;
                this.Cursor = cur;
            }
        }

        private void shodHodiny()
        {
            if (this.ParentForm != null && this.ParentForm.ToString().IndexOf("Hlavní okno aplikace") == -1)
            {
                --pocetHodin;
                if (pocetHodin < 1)
                {
                    this.Cursor = Cursors.Default;
                }
                else if (ProbihaNacitaniDat)
                {
                    this.Cursor = Cursors.AppStarting;
                }
            }
        }

		#region FilterExpression
		/// <summary>
		/// Expression the sub-list filter form started from and returned last;
		/// VratFilterProPodSeznam reads and writes it.
		/// </summary>
		private string filterExpression;

		/// <summary>
		/// Tuto property se volá jen podsez, kterýkoliv sez je podsez nějakého headeru
		/// </summary>
		/// <param name="guidProFrmWorking"></param>
		/// <returns></returns>
		public bool VratFilterProPodSeznam(string guidProFrmWorking)
		{
			// Runs the filter form in sub-list mode, starting from the last filterExpression, and
			// stores the form's new expression back; returns VylovFilter's result, or false on
			// error. The definition is refilled once more after the form closes.
			bool vratNull = true;
			frmFilterProGrid frm = null;
			try
			{
				AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true); 
				definice.ReadFromSQLServer = true;
				definice.Nazev = "Vstupní výběr - pro podseznam " + Text;
				definice.Vyber = true;

				frm = new frmFilterProGrid();
				frm.SetFilterProPodSeznam();
				frm.SeznamSCudly = this;
				definice.Vyraz = filterExpression; 		
				vratNull = frm.VylovFilter(ref definice, guidProFrmWorking);
				filterExpression = frm.FilterExpression;
				
				AvFilterTabPage.NaplnDefiniciFiltru(ref definice, this, true); 


			}
			catch (Exception ex)
			{
				vratNull = false;
				CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				if (frm != null)
				{
					frm.OdstranSeZPameti();
					frm = null;
				}
			}
            return vratNull;

		}

		public string FilterExpression
		{
			get { return filterExpression; }
			set { filterExpression = value; }
		}

		#endregion

		/// <summary>
		/// Metoda provádí invoke stejnojmenné metody. Otázkou je, jestli chceme tento overhead. Je to takto tady zavedeno, protože často se tato metoda
		/// pouze volá z vlákna
		/// </summary>
		/// <param name="nazev"></param>
		/// <param name="cs"></param>
		public void SetSqlPanelText(string nazev, string cs)
		{
			AvInvoke(new InvokeDelegates.String2Delegate(SetSqlPanelTextVlakno), new object[] {nazev, cs});
		}

		public void SetSqlPanelTextVlakno(string nazev, string cs)
		{
			// Example: nazev "Active" and cs "Status = 1" give "<<Active>> Status = 1"; a null or
			// empty name gives just cs.
			if (nazev == null) { nazev = "";}
			if (nazev != null && nazev.Length > 0)
			{nazev = "<<" + nazev + ">> ";}
			AvROGrid1.SqlPanelText = nazev + cs;
		}

		public string VratCeskyVyrazFiltru()
		{
			string ret = null;
			// Returns null without a data source or with an empty Where; otherwise Where is
			// converted using the column names, names and types of a freshly filled filter
			// definition.
			if (objektProLoad != null && objektProLoad.Where != null && objektProLoad.Where.Length > 0)
			{
				cDefiniceFiltru def = new cDefiniceFiltru();
				AvFilterTabPage.NaplnDefiniciFiltru(ref def, this, true);
                ret = CYVETO.WinControls.Filter.FilterSluzby.VratCSSynataxi(objektProLoad.Where, def.ColumnNames, def.Names, def.Types);
            }
			return ret;
		}
		#endregion

		#region RefreshDataset
		public void RefreshDataset()
		{
			RefreshDataset(false);
		}

		/// <summary>
		/// Threaded mode (veVlakne and not vzdyBezVlakna) only starts nactiTabluVeVlakne and
		/// returns with the loading state still on; that path does no backup of shown rows.
		/// Otherwise the reload runs here, with backup and restore in hierarchy mode, and errors
		/// are reported with a flag for a Where longer than 7000 characters.
		/// </summary>
		public void RefreshDataset(bool vzdyBezVlakna)
		{
			try
			{
				nastavProbihaNacitaniDat(true, null);

				Utils.Utils.AvApplicationDoEvents();
				if (veVlakne && !vzdyBezVlakna)
				{
					puvPermanentConnProVlakno = (CYVETO.CYVETOFramework.DBBool)objektProLoad.PermanentConnection;
					objektProLoad.PermanentConnection = false;
					threadRequery = new System.Threading.Thread(new System.Threading.ThreadStart(nactiTabluVeVlakne));
					threadRequery.Start();

				}
				else	
				{
					string cekaniId = null;
					try
					{
						// Nahodi se pracovni okno
						if (nahoditWorkingOkno)
						{
							string text = "Právě se načítají data.";
							if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
							{
								text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
							}
							cekaniId = CekaciOkno.NahodOkno(text);
						}
						nahodHodiny(Cursors.WaitCursor);

						if (this.SeznamSCudlyProRozpad)
						{
							provedZalohuRozbalenychPolozek();
						}
					
						this.refreshDatasetThread();

						// v pripade hierarchie je nutne provest refresh jeste potom:
						if (this.SeznamSCudlyProRozpad)
						{
							provedObnovuRozbalenychPolozek();
							setFiltrProRozpad();
							AvROGrid1.SelectRows(this.sloupecProPodrizeneRozbalovani, this.lastValueOfSloupecProPodrizeneRozbalovani);
						}


					}
					catch (Exception ex)
					{
						int sqlLength = 0;
						if (objektProLoad.Where != null)
						{
							sqlLength = objektProLoad.Where.Length;
						}
						CYVETOFramework.CYVETOErrors.UserErrors(
							ex
							, CYVETOFramework.Session.Current.ID
							, CYVETOFramework.Session.Current.LoginName
							, null
							, true
							, 0
							, true
							, false
							, sqlLength > 7000); 								
					}
					finally
					{
						nastavProbihaNacitaniDat(false, null);
						CekaciOkno.ShodOkno(cekaniId);
						this.shodHodiny();
					}
				}
			}
			catch(Exception)
			{
                // Restores the connection mode and ends the loading state before rethrowing to the
                // caller.
                if (!puvPermanentConnProVlakno.IsNull)
                {
                    objektProLoad.PermanentConnection = puvPermanentConnProVlakno.ToBoolean();
                }
				nastavProbihaNacitaniDat(false, null);
				throw;
			}

		}
		#endregion

		#region ZnovuVytvoritSloupcePriRefreshDataset
		/// <summary>
		/// Passed to the grid as createColumns on each refresh of the data set.
		/// </summary>
		private bool znovuVytvoritSloupcePriRefreshDataset = false;
		public bool ZnovuVytvoritSloupcePriRefreshDataset
		{
			get {return znovuVytvoritSloupcePriRefreshDataset;}
			set {znovuVytvoritSloupcePriRefreshDataset = value;}
		}
		#endregion

		/// <summary>
		/// Takes the worker's table in threaded mode, otherwise loads synchronously. It remembers
		/// the current row's id, row number and the selected ids, sets the new table, fires the
		/// grid's row change, refreshes the filter tab strip and restores the position; the whole
		/// update runs between BeginUpdate and EndUpdate.
		/// </summary>
		private void refreshDatasetThread()
		{
			if(!odstranSiObjektyVolano)
			{
				AvROGrid1.BeginUpdate();
				try
				{
					CYVETO.Sys.AvTrace.WriteToTrace("Begin RefreshDataset, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
					System.Data.DataTable dt;
					if (veVlakne && tableProVlakno != null)
					{
						dt = tableProVlakno;
					}
					else
					{
						dt = AvSeznamSCudly.GetTable(objektProLoad, loadkeyvalue);
					}
					tableProVlakno = null;
					string UID = null;
					int rChnum = AvROGrid1.CurrentRowNumber;
					if (AvROGrid1.CurrentDataRow != null && 
						AvROGrid1.CurrentDataRow.Table.Columns.Contains(IDIdentifier))
					{
						UID = AvROGrid1.CurrentDataRow[IDIdentifier].ToString();
					}
					string[] oznaceneUIDs = AvROGrid1.GetOznacenaID();
					AvROGrid1.SetDataTable(dt, znovuVytvoritSloupcePriRefreshDataset); 
					AvROGrid1.vyvolejRowChange();
					avFilterTabPage1.RefreshFiltr();

					// Position fallback: the old id's row when found, otherwise the old row
					// number; with no old id, row 0 when nothing is current. Example: row 7 had id
					// "A" and "A" is gone after reload, so row 7 is focused again.
					if (UID != null)
					{
						AvROGrid1.CurrentRowNumber = AvROGrid1.SelectRows(IDIdentifier, UID);
					}
					// In multi-select mode the old selection is cleared and reapplied by id, so
					// rows that no longer exist drop out of it.
					if (IsMultiSelect && oznaceneUIDs != null)
					{
						AvROGrid1.ClearSelection();
						AvROGrid1.SelectRows(IDIdentifier, oznaceneUIDs);
					}
					if (UID != null && AvROGrid1.CurrentRowNumber == -1)
					{
						AvROGrid1.CurrentRowNumber = rChnum;
					}
					if (UID == null && AvROGrid1.CurrentRowNumber == -1)
					{
						AvROGrid1.CurrentRowNumber = 0;
					}
					CYVETO.Sys.AvTrace.WriteToTrace("End RefreshDataset, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
				}
				finally
				{
					AvROGrid1.EndUpdate();
				}
				this.ShowSelectedRow();
			}
		}
		#endregion

		#region RefreshRows, RefreshRow

		/// <summary>
		/// Pridano mezProRefreshRow. Pokud je poslano mene id v seznamID, nez je mezname v mezProRefreshRow, tak se provede RefreshRow, jinak se Requery
		/// </summary>
		/// <param name="seznamID"></param>
		/// <param name="mezProRefreshRow"></param>
		public void RefreshRows(System.Collections.ArrayList seznamID, int mezProRefreshRow)
		{
			// Example: with mezProRefreshRow 10, eleven ids trigger one full RefreshDataset, while
			// ten ids trigger ten RefreshRow calls.
			if(seznamID.Count > mezProRefreshRow)
			{
				this.RefreshDataset();
			}
			else
			{
				this.RefreshRows(seznamID);
			}
		}
		/// <summary>
		/// Each id is refreshed on its own, so each gets its own LoadTable call and loading state.
		/// </summary>
		public void RefreshRows(System.Collections.ArrayList seznamID)
		{
			foreach(string id in seznamID)
			{
				this.RefreshRow(id);
			}
		}

		/// <summary>
		/// pokud není v agendě datasource, provede se Requery
		/// </summary>
		/// <param name="uid"></param>
		public void RefreshRow(string uid)
		{
			// A null or empty uid is rejected; the message appears only when JsemNaProseku returns
			// true.
			if (uid == null || uid == "")
			{
				if (CYVETOFramework.Enviroment.JsemNaProseku())
				{
					CYVETO.WinControls.Basic.AvMessageBox.Show("Do metody AvSeznamSCudly.RefreshRow nelze poslat null.");
				}
				return;
			}
			string cekaniId = null;
			// Nahodi se pracovni okno
			if (nahoditWorkingOkno)
			{
				string text = "Právě se načítají data.";
				if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
				{
					text += " (" + objektProLoad.SQLObjectName.ToString() + ")";
				}
				cekaniId = CekaciOkno.NahodOkno(text);
			}
			this.nahodHodiny(Cursors.WaitCursor);
			AvROGrid1.BeginUpdate();
			try
            {
				nastavProbihaNacitaniDat(true, null);

                CYVETO.Sys.AvTrace.WriteToTrace("Begin RefreshRow, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

				// Loads only this id through LoadTable(uid); the first returned row replaces the
				// grid row, and null is passed when the id returns no rows.
				System.Data.DataTable dt = null;
				if (objektProLoad != null)
				{
					dt =  objektProLoad.LoadTable(uid);
					if (dt != null && dt.Rows.Count > 0)
					{ 
						AvROGrid1.RefreshRow(uid, dt.Rows[0]);
					}
					else
					{
						AvROGrid1.RefreshRow(uid, null);
					}
				}
				// The row is focused and synchronized only when at most one row is selected, so a
				// multi-selection is kept.
				bool selectPokud = true;
				if (GetSelectedRows() != null)
				{
					selectPokud = GetSelectedRowsCount() <= 1;
				}
				if (selectPokud)
				{
	                int rowNumberSelected = AvROGrid1.SelectRows(IDIdentifier, uid);
					if (rowNumberSelected != -1)
					{
						this.OnSynchronize(uid, AvROGrid1.CurrentDataRow);
					}
				}
				dt = AvROGrid1.GetDataTable(); 
				if (objektProLoad != null)
				{
					// Afterwards an empty table announces "no row" to the synchronize targets, and
					// a one-row table focuses row 0.
					if (dt.Rows.Count == 0)
					{
						OnSynchronize(null, null);
					}
					else if (dt.Rows.Count == 1)
					{
						AvROGrid1.CurrentRowNumber = 0;
					}
				}

                CYVETO.Sys.AvTrace.WriteToTrace("End RefreshRow, sqlObjectName=" + objektProLoad.SQLObjectName.ToString(), this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());               
            }
            catch (Exception ex)
            {
				nastavProbihaNacitaniDat(false, null);
                CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }
			finally
			{
				nastavProbihaNacitaniDat(false, null);
				AvROGrid1.EndUpdate();
				this.ShowSelectedRow();
				this.shodHodiny();
				CekaciOkno.ShodOkno(cekaniId);
			}

		}

		#endregion

        #region ColumnMapping
        /// <summary>
        /// Raised only around ColumnMapping calls made from inside this class, so
        /// puvodniPublicNames is not replaced by captions coming from XML or the editor.
        /// </summary>
        bool vkladamJaZevnitr = false;
        /// <summary>
        /// The caption array from the last outside ColumnMapping call, stored as the same array
        /// reference; the editor compares against it to choose between deleting and saving stored
        /// captions.
        /// </summary>
        private string[] puvodniPublicNames;
        public void ColumnMapping(string[] dataSetNames, string[] publicNames)
        {
            // Duplicate column names are checked only for the Developer user type, and the result
            // is shown as a message, not thrown.
            if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
            {
                this.duplicitniSloupce(dataSetNames, "Pole dataSetNames předané do metody ColumnMapping, obsahuje duplicitní názvy sloupců", true);
            }

            #region Texty ze XMLka
            if (!vkladamJaZevnitr)
            {
                puvodniPublicNames = publicNames;
            }
            #endregion
            AvROGrid1.ColumnMapping(dataSetNames, publicNames);
            nastavBtnPopiskySloupcuEnabled();
        }

        public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo)
        {
            if (Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer)
            {
                this.duplicitniSloupce(dataSetNames, "Pole dataSetNames předané do metody ColumnMapping, obsahuje duplicitní názvy sloupců", true);
            }
            #region Texty ze XMLka
           if (!vkladamJaZevnitr)
            {
                puvodniPublicNames = publicNames;
            }
            #endregion

            AvROGrid1.ColumnMapping(dataSetNames, publicNames, guidsProPravo);
            nastavBtnPopiskySloupcuEnabled();
        }
        #endregion

		/// <summary>
		/// Metoda vyhleda ve stringu poli trabuje duplicity, duplicity vypise do stristingu a ten vrati.
		/// </summary>
		/// <param name="dataSetNames"></param>
		/// <returns></returns>
		private string duplicitniSloupce(string[] dataSetNames, string hlaska, bool hlaskaDevelopersOnly)
		{
			// Each name is compared with every name; the first match is itself and a second match
			// adds it to the list. Example: {"a","b","a"} gives "a, " for the first "a", nothing
			// for "b" and "a, " again for the last "a", so the result after trimming is "a, a".
			// Null when there are no duplicates or the array is null.
			string duplicity = null; 
			if(dataSetNames != null)
			{
				foreach(string dsName in dataSetNames)
				{
					bool jizZde = false;
					foreach(string dsNameZdroj in dataSetNames)
					{
						if(dsName == dsNameZdroj)
						{
							if (jizZde)
							{
								duplicity += dsName + ", ";
								break;
							}
							else
							{
								jizZde = true;
							}
						}
					}
				}
				if (duplicity != null && duplicity.EndsWith(", "))
				{
					duplicity = duplicity.Substring(0, duplicity.Length - 2);
				}
				if (duplicity != null && duplicity != "" && hlaska != null && hlaska != "" )
				{
					if(!hlaskaDevelopersOnly || CYVETO.Sys.AvTrace.UserType == Sys.AvTrace.UserTypeEnum.Developer )
					{
						string nadpis = "Info";
						if(hlaskaDevelopersOnly)
						{
							nadpis = "Developers only message";
						}
						CYVETO.WinControls.Basic.AvMessageBox.Show(hlaska +":\r\n\r\n" + duplicity, nadpis);
					}
				}
			}
			return duplicity;
		}



		#region Filtrování a řazení - speciální kolekce
		/// <summary>
		/// Unless the grid reports Zamceno, the current row number is assigned back to the grid
		/// after filtering.
		/// </summary>
		public virtual void FiltrujSe(string filter)
		{
			AvROGrid1.FiltrujSe(filter);
			if (!AvROGrid1.Zamceno)
			{
				AvROGrid1.CurrentRowNumber = AvROGrid1.CurrentRowNumber; 
			}
		}

        /// <summary>
        /// Keys are new two-element arrays {uid, publicName}; Dictionary compares arrays by
        /// reference, so duplicate uids do not collide and lookups need the same array instances
        /// returned by GetAdditionalFilterConditions.
        /// </summary>
        private Dictionary<string[], Type> additionalFilterConditions = null;
        public void SetAdditionalFilterConditions(string[] uids, string[] publicNames, Type[] types)
        {
            // Each failed check shows a message only when JsemNaProseku returns true and stops the
            // remaining steps; the earlier conditions are then left unchanged.
            bool jdeSeDal = true;
            if(uids == null)
            {
                if(CYVETOFramework.Enviroment.JsemNaProseku())
                {
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr uids nemůže být null.");
                }
                jdeSeDal = false;
            }
            if(jdeSeDal && publicNames == null)
            {
                if (CYVETOFramework.Enviroment.JsemNaProseku())
                {
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr publicNames nemůže být null.");
                }
                jdeSeDal = false;
            }
            if(jdeSeDal && types == null)
            {
                if (CYVETOFramework.Enviroment.JsemNaProseku())
                {
                    AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: parametr types nemůže být null.");
                }
                jdeSeDal = false;
            }
            if(jdeSeDal)
            {
                if(uids.Length != types.Length || uids.Length != publicNames.Length)
                {
                    if (CYVETOFramework.Enviroment.JsemNaProseku())
                    {
                        AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: pole předaná do metody musí mít shodnou délku.");
                    }
                    jdeSeDal = false;
                }
            }
            if (jdeSeDal)
            {
                if(uids.Length == 0)
                {
                    if (CYVETOFramework.Enviroment.JsemNaProseku())
                    {
                        AvMessageBox.Show("AvSeznamSCudly.SetAdditionalFilterConditions: pole předaná do metody musí obsahovat alespoň jednu položku.");
                    }
                    jdeSeDal = false;
                }
            }
            if(jdeSeDal)
            {
                if (additionalFilterConditions == null)
                {
                    this.additionalFilterConditions = new Dictionary<string[], Type>();
                }
                else
                {
                    this.additionalFilterConditions.Clear();
                }
                foreach(string uid in uids)
                {
                    // The dictionary's growing Count is the index into publicNames and types.
                    // Example: uids {u1, u2} pair u1 with publicNames[0] and types[0], then u2
                    // with index 1.
                    this.additionalFilterConditions.Add(new string[] {uid, publicNames[additionalFilterConditions.Count] }, types[additionalFilterConditions.Count]);
                }
            }
        }

        public Dictionary<string[], Type> GetAdditionalFilterConditions()
        {
            return additionalFilterConditions;
        }

        #region Mapping pro filtrování
        private string[] simpleFilterMapping;

        private string[,] filterMapping;

        private Dictionary<string, Type> typesForFilterTypeMapping = null;
        private Dictionary<string, object> objectsForFilterTypeMapping = null;
        private Type[] realFilterTypeMapping;
        /// <summary>
        /// Pro operátory v diamant gridu - pro comboboxy atd. Použité v metodě PrevedUidNaSQLWhere
        /// </summary>
        /// <param name="nazevSloupecku"></param>
        /// <param name="typ"></param>
        public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ)
        {
            SetFilterTypeMapping(nazevSloupecku, typ, null);
        }
        /// <summary>
        /// Pro operátory v diamant gridu - pro comboboxy atd. Použité v metodě PrevedUidNaSQLWhere
        /// </summary>
        /// <param name="nazevSloupecku"></param>
        /// <param name="typ"></param>
        /// <param name="realTypy"></param>
        public void SetFilterTypeMapping(string[] nazevSloupecku, string[] typ, Type[] realTypy)
        {
            // Replaces earlier mappings. realTypy may be null, which leaves every entry of
            // realFilterTypeMapping null; when given it must be at least as long as typ.
            if (nazevSloupecku.Length != typ.Length)
            {
                throw new Exception("Pole předaná do metody SetFilterTypeMapping musí mít shodnou délku.");
            }
            this.filterMapping = new string[typ.Length, 2];
            this.realFilterTypeMapping = new Type[typ.Length];

            for (int i = 0; i < typ.Length; i++)
            {
                this.filterMapping[i, 0] = nazevSloupecku[i];
                this.filterMapping[i, 1] = typ[i];
                if (realTypy != null)
                {
                    realFilterTypeMapping[i] = realTypy[i];
                }
            }
        }
        
        /// <summary>
        /// Mapping přímo na typ. Není ě potřeba se držet nějakých definic, máme zde plnou moc.
        /// </summary>
        public Dictionary<string, Type> TypesForFilterTypeMapping
        {
            get { return typesForFilterTypeMapping; }
        }
        /// <summary>
        /// Mapping přímo na object, který má být použit k převodu v metodě Convert.ChangeType
        /// </summary>
        public Dictionary<string, object> ObjectsForFilterTypeMapping
        {
            get { return objectsForFilterTypeMapping; }
        }

        /// <summary>
        /// Adds one column; Dictionary.Add throws ArgumentException when the column is already
        /// mapped. The object overload below follows the same rule.
        /// </summary>
        public void SetFilterTypeMapping(string _nazevSloupecku, Type _typ)
        {
            if(this.typesForFilterTypeMapping == null)
            {
                this.typesForFilterTypeMapping = new Dictionary<string,Type>();
            }
            this.typesForFilterTypeMapping.Add(_nazevSloupecku, _typ);
        }

        public void SetFilterTypeMapping(string _nazevSloupecku, object _object)
        {
            if (this.objectsForFilterTypeMapping == null)
            {
                this.objectsForFilterTypeMapping = new Dictionary<string, object>();
            }
            this.objectsForFilterTypeMapping.Add(_nazevSloupecku, _object);
        }

        public Type[] GetRealFilterTypeMapping()
        {
            return this.realFilterTypeMapping;
        }



        public string[,] GetFilterTypeMapping()
        {
            return filterMapping;
        }
        #endregion

        #region Podseznamy

        #region Dynamic (runtime) sub-seznamy (rozpad)
        /// <summary>
        /// Sub-list wrappers; OdstranSiObjekty asks each non-null entry to release its objects and
        /// clears the slot.
        /// </summary>
        private AvSeznamSCudlyProFilterObject[] seznamyObjectProVyber;

        public ISeznamSCudlySeVsemaVlastnostma[] GetSeznamyProVyber()
        {
            if (seznamyObjectProVyber == null)
            {
                return null;
            }
            else
            {
                ISeznamSCudlySeVsemaVlastnostma[] pom = new ISeznamSCudlySeVsemaVlastnostma[seznamyObjectProVyber.Length];
                for (int i = 0; i < seznamyObjectProVyber.Length; i++)
                {
                    pom[i] = seznamyObjectProVyber[i].SeznamSCudly;
                }
                return pom;
            }
        }

        /// <summary>
        /// definice pro sezObjProVyberDefOnly muze definovat jen control nebo type, predek controlu, nebo interface.
        /// </summary>
        AvSeznamSCudlyProFilterDefOnly[] sezObjProVyberDefOnly;

        public AvSeznamSCudlyProFilterDefOnly[] GetSeznamyDefOnlyProVyber()
        {
            return this.sezObjProVyberDefOnly;
        }

        /// <summary>
        /// Keeps the definitions and allocates a wrapper array of the same length whose entries
        /// start as null, then gives each definition its index and this grid.
        /// </summary>
        public void SetSeznamyProVyber( AvSeznamSCudlyProFilterDefOnly[] sezObjProVyberDefOnly)
        {
            this.sezObjProVyberDefOnly = sezObjProVyberDefOnly;
            seznamyObjectProVyber = new AvSeznamSCudlyProFilterObject[sezObjProVyberDefOnly.Length];
            for (int i = 0; i < this.sezObjProVyberDefOnly.Length; i++)
            {
                this.sezObjProVyberDefOnly[i].NastavIndexAGridAgendy(i, this);
            }
        }

        public AvSeznamSCudlyProFilterObject[] GetSeznamyObjectProVyber()
        {
            return seznamyObjectProVyber;
        }

        /// <summary>
        /// Wraps each given list in its own AvSeznamSCudlyProFilterObject and clears any
        /// definition-only array that was not set here.
        /// </summary>
        public void SetSeznamyProVyber(AvSeznamSCudly[] seznamyProVyber)
        {
            seznamyObjectProVyber = new AvSeznamSCudlyProFilterObject[seznamyProVyber.Length];
            for (int i = 0; i < seznamyProVyber.Length; i++)
            {
                seznamyObjectProVyber[i] = new AvSeznamSCudlyProFilterObject(seznamyProVyber[i]);
            }
        }

        /// <summary>
        /// Only an array of AvSeznamSCudlyProFilterDefOnly is accepted; any other array is ignored.
        /// </summary>
        public void SetSeznamyProVyber(object[] definitions)
        {
            if (definitions is AvSeznamSCudlyProFilterDefOnly[])
            {
                SetSeznamyProVyber((AvSeznamSCudlyProFilterDefOnly[])definitions);
            }
        }
        #endregion

        #region Static  (compile time) sub-seznamy (master - detail, dynfilter)
        private string idParentSQLColumnName = null;
        public string IdParentSQLColumnName
        {
            get { return idParentSQLColumnName; }
            set { idParentSQLColumnName = value; }
        }
        /// <summary>
        /// Tato property definuje, ze sloupec, ktery je predan v metode SetSQLColumnMapping, naleva se jako hodnota
        /// nadrizene agendy pro podsez v teto metode Where. Sloupce z IdSqlColumnMaping jsou omezeny vyrazem id = Where.
        /// Jestlize je v IdSqlColumnMaping vetsi pocet sloupcu, pak je Where pouzito jednou pro kazdy z nich s OR.
        /// </summary>
        private string idSqlColumnMaping = null;
        public string IdSqlColumnMaping
        {
            get { return idSqlColumnMaping; }
            set { idSqlColumnMaping = value; }
        }

        private string hlavickaIdParamertName = null;
        public string HlavickaIdParamertName
        {
            get { return hlavickaIdParamertName; }
            set { hlavickaIdParamertName = value; }
        }

        private string[,] sqlColumnMapping = null;

        /// <summary>
        /// Replaces the whole mapping; the arrays must have the same length.
        /// </summary>
        public void SetSQLColumnMapping(string[] nazevSloupecku, string[] nazevProSQL)
        {
            if (nazevSloupecku.Length != nazevProSQL.Length)
            {
                throw new Exception("Pole předaná do metody SetSQLColumnMapping musí mít shodnou délku.");
            }
            this.sqlColumnMapping = new string[nazevProSQL.Length, 2];

            for (int i = 0; i < nazevProSQL.Length; i++)
            {
                this.sqlColumnMapping[i, 0] = nazevSloupecku[i];
                this.sqlColumnMapping[i, 1] = nazevProSQL[i];
            }
        }

        /// <summary>
        /// Stejná jako predcházející metoda, ale umožňuje míchat ostatní metody ColumnMapping do v posloupnosti jak má být napsáno.
        /// Např: 
        ///     seznam.ColumnMapping(new string[] {"idOdpVedouci", "vedouciSkupiny.idOdpVedouci"}, new string[]{"ID odp. vedoucího", "ID odp. vedoucího"});
        ///     seznam.SetSQLColumnMapping("idOdpVedouci", "Main.idOdpVedouci");
        ///     seznam.ColumnMapping(new string[]{"vedouciSkupiny", "vedouciSkupiny.jmenoPrijmeniTituly"}, new string[]{"Služební zařazení", "Služební zařazení"});
        /// </summary>
        /// <param name="nazevSloupecku"></param>
        /// <param name="nazevProSQL"></param>
        public void SetSQLColumnMapping(string nazevSloupecku, string nazevProSQL)
        {
            // Appends by copying into an array one row longer. Example: after two pairs, a third
            // call creates a 3×2 array, copies rows 0 and 1, and writes the new pair into row 2,
            // since i ends at 2 after the copy loop.
            if (string.IsNullOrEmpty(nazevSloupecku) || string.IsNullOrEmpty(nazevProSQL))
            {
                throw new Exception("Parametr nemůže být prázdný.");
            }
            int i;
            if (this.sqlColumnMapping == null)
            {
                this.sqlColumnMapping = new string[1, 2];
                i = 0;
            }
            else
            {
                string[,] pom = this.sqlColumnMapping;
                this.sqlColumnMapping = new string[pom.GetLength(0) + 1, 2];
                for (i = 0; i < pom.GetLength(0); i++)
                {
                    this.sqlColumnMapping[i, 0] = pom[i, 0];
                    this.sqlColumnMapping[i, 1] = pom[i, 1];
                }
            }
            this.sqlColumnMapping[i, 0] = nazevSloupecku;
            this.sqlColumnMapping[i, 1] = nazevProSQL;
        }

        public string[,] GetSQLColumnMapping()
        {
            return this.sqlColumnMapping;
        }


        private string[,] filterColumnMapping = null;
        public void SetFilterColumnMapping(string nazevSloupecku, string nazevProFilter)
        {
            // Same append-by-copy scheme as SetSQLColumnMapping(string, string), for the filter
            // column mapping.
            if (string.IsNullOrEmpty(nazevSloupecku) || string.IsNullOrEmpty(nazevProFilter))
            {
                throw new Exception("Parametr nemůže být prázdný.");
            }
            int i;
            if (this.filterColumnMapping == null)
            {
                this.filterColumnMapping = new string[1, 2];
                i = 0;
            }
            else
            {
                string[,] pom = this.filterColumnMapping;
                this.filterColumnMapping = new string[pom.GetLength(0) + 1, 2];
                for (i = 0; i < pom.GetLength(0); i++)
                {
                    this.filterColumnMapping[i, 0] = pom[i, 0];
                    this.filterColumnMapping[i, 1] = pom[i, 1];
                }
            }
            this.filterColumnMapping[i, 0] = nazevSloupecku;
            this.filterColumnMapping[i, 1] = nazevProFilter;
        }

        public void SetFilterColumnMapping(string[] nazevSloupecku, string[] nazevProFilter)
        {
            // The array overload replaces every earlier filter column mapping, including pairs
            // added one at a time.
            if (nazevSloupecku.Length != nazevProFilter.Length)
            {
                throw new Exception("Pole předaná do metody SetFilterColumnMapping musí mít shodnou délku.");
            }
            this.filterColumnMapping = new string[nazevProFilter.Length, 2];

            for (int i = 0; i < nazevProFilter.Length; i++)
            {
                this.filterColumnMapping[i, 0] = nazevSloupecku[i];
                this.filterColumnMapping[i, 1] = nazevProFilter[i];
            }
        }

        public string[,] GetFilterColumnMapping()
        {
            return this.filterColumnMapping;
        }

        public void SetSimpleFilterMapping(string[] nazevSloupecku)
        {
            // Copies the names into a new array, so later changes to the caller's array do not
            // affect the mapping.
            this.simpleFilterMapping = new string[nazevSloupecku.Length];
            for (int i = 0; i < nazevSloupecku.Length; i++)
            {
                this.simpleFilterMapping[i] = nazevSloupecku[i];
            }
        }

        public string[] GetSimpleFilterMapping()
        {
            return this.simpleFilterMapping;
        }

        private string[,] fixedFilters;
        public void SetFixedFilters(string[] nazevFiltru, string[] vyraz)
        {
            SetFixedFilters(nazevFiltru, vyraz, 0);
        }

        /// <summary>
        /// Each pair adds a filter tab. A non-zero vychozi is stored and selected by requeryThread
        /// after each load, while 0 keeps any earlier default.
        /// </summary>
        public void SetFixedFilters(string[] nazevFiltru, string[] vyraz, int vychozi)
        {
            if (nazevFiltru.Length != vyraz.Length)
            {
                throw new Exception("Pole předaná do metody SetFixedFilters musí mít shodnou délku.");
            }
            this.fixedFilters = new string[vyraz.Length, 2];

            for (int i = 0; i < vyraz.Length; i++)
            {
                this.fixedFilters[i, 0] = nazevFiltru[i];
                this.fixedFilters[i, 1] = vyraz[i];
            }
            nahodPevneFiltry(vychozi);
        }
        private void nahodPevneFiltry(int vychozi)
        {
            if (this.fixedFilters != null)
            {
                for (int i = 0; i < this.fixedFilters.GetLength(0); i++)
                {
                    avFilterTabPage1.PridejZalozkuSFiltrem(this.fixedFilters[i, 0], this.fixedFilters[i, 1], true);
                }
            }
            if (vychozi != 0)
            {
                vychoziZalozkaProFiltr = vychozi;
            }
        }
        /// <summary>
        /// Index of the filter tab selected after each load; 0 means none is selected by
        /// requeryThread.
        /// </summary>
        int vychoziZalozkaProFiltr = 0;
        #endregion
        #endregion
        #endregion

		#region SeznamSCudly
		public string[] CheckBoxColumns
		{
			get { return AvROGrid1.CheckBoxColumns;}
			set 
			{ 
				AvROGrid1.CheckBoxColumns = value;	
			}
		}

		public string[] InvisibleColumns
		{
			get { return AvROGrid1.InvisibleColumns;}
			set 
			{ 
				AvROGrid1.InvisibleColumns = value;	
			}
		}

		public string[] LongDateTimeColumns
		{
			get 
			{
				return AvROGrid1.LongDateTimeColumns;
			}
			set 
			{
				AvROGrid1.LongDateTimeColumns = value;	
			}
		}

		#region - Selection
		public bool IsMultiSelect
		{
			get
			{
				return AvROGrid1.IsMultiSelect;				
			}
			set
			{
				AvROGrid1.IsMultiSelect = value;
			}
		}
        public bool ShowFiltrMenu
        {
            // Constant false.
            get { return false; }
        }
		
		public int GetSelectedRowsCount()
		{
			return AvROGrid1.GetSelectedRowsCount();
		}
		public DataTable GetSelectedRows()
		{
			return  AvROGrid1.GetSelectedRows();
		}
		public void SelectAll()
		{
			AvROGrid1.SelectAll();
		}

		/// <summary>
		/// Raises SelectionChange(0) directly, without the check in AvROGrid1_SelectionChange.
		/// </summary>
		public void ClearSelection()
		{
			AvROGrid1.ClearSelection();
			if(SelectionChange!= null)
			{
				SelectionChange(0);
			}
		}
		#endregion
		#endregion

		#region Methods and properties from BaseSeznamSCudly

		#region Serialization of the grid format to XML
		/// <summary>
		/// Prepended with "_" to guidForXML in GuidForXML; used only for that key.
		/// </summary>
		private string prefixForGuidForXML;
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]
		public string PrefixForGuidForXML
		{
			get { return prefixForGuidForXML; }
			set { prefixForGuidForXML = value; }
		}
		private string guidForXML; 
        /// <summary>
        /// vraci guidForXML, ale s nazvem Sql objektu
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public string GuidForXML_old
        {
            // Layout key without the prefix: guidForXML, or SQLObjectName when guidForXML is
            // empty. A RemotingException is reported only when its message contains "Requested
            // Service not found", otherwise it is ignored, and ret keeps guidForXML in both cases.
            get 
            {
                string ret = guidForXML;
                try
                {
                    if (string.IsNullOrEmpty(guidForXML) && objektProLoad != null)
                    {
                        ret = objektProLoad.SQLObjectName;
                    }
                }
                catch (System.Runtime.Remoting.RemotingException ex)
                {
                    if (ex.Message.IndexOf("Requested Service not found") != -1)
                    {
                        CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
                    }
                }
                return ret;
            }
        }  
        
        /// <summary>
		/// vraci prefixForGuidForXML + "_" + guidForXML, ale v pripade null vraci nazev objektu
		/// </summary>
        [DefaultValue(null)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public string GuidForXML
		{
			// Examples: prefix "P" and guid "G" give "P_G"; prefix "P", empty guid and SQL object
			// "X" give "PX" without an underscore; everything empty gives "". The remoting case is
			// handled as in GuidForXML_old.
			get 
			{
				string ret = prefixForGuidForXML;
				if (!string.IsNullOrEmpty(prefixForGuidForXML) && !string.IsNullOrEmpty(guidForXML))
				{
					ret += "_";
				}
				ret += guidForXML;
				try
				{
					if (string.IsNullOrEmpty(guidForXML) && objektProLoad != null)
					{
						ret += objektProLoad.SQLObjectName;
					}
				}
				catch (System.Runtime.Remoting.RemotingException ex)
				{
					if (ex.Message.IndexOf("Requested Service not found") != -1)
					{
						CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
					}
				}
				return ret;
			}
			set { guidForXML = value; }
		}

		public void SaveOptionToXML(string uid)
		{
			AvROGrid1.SaveOptionToXML(uid);
		}
		  
		/// <summary>
		/// Besides saving the grid layout under GuidForXML and the filter tab settings, it detaches
		/// ObjektProSynchronizaci and stops the refresh timer, so afterwards the list no longer
		/// synchronizes or refreshes by itself.
		/// </summary>
		public void SaveOptionToXML()
		{
			try
			{
                this.ObjektProSynchronizaci = null;
				AvROGrid1.SaveOptionToXML(GuidForXML);
				avFilterTabPage1.SaveOptionToXML(); 
				
				if(tajmr != null)
				{
					tajmr.Interval = 1000000;
					tajmr.Stop();
					tajmr.Tick -= new System.EventHandler(timerTick);
					tajmr = null;
				}
			}
			catch (Exception ex)
			{
                CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}
		}

        /// <summary>
        /// Pokud je nastaveno na false, v tomto seznamu se vlastnosti
        /// nenacitaji, i kdyz je volano ReadOptionFromXml.
        /// </summary>
        public bool AllowReadOptionFromXML
        {
            get { return allowReadOptionFromXML; }
            set { allowReadOptionFromXML = value; }
        }
		public void ReadOptionFromXML(string uid)
		{
            if (allowReadOptionFromXML)
            {
                AvROGrid1.ReadOptionFromXML(uid);
            }
		}

		public void ReadOptionFromXML()
		{
			if (allowReadOptionFromXML)
			{
				// Falls back to the key without the prefix when nothing is stored under the
				// prefixed key.
				if (AvROGrid1.OptionInXMLExists(GuidForXML))
				{
					AvROGrid1.ReadOptionFromXML(GuidForXML);
				}
				else
				{
					AvROGrid1.ReadOptionFromXML(GuidForXML_old);
				}
				avFilterTabPage1.ReadOptionFromXML();
			}
		}
		#endregion


		#region DoubleClick
		public CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick
		{
			get {return AvROGrid1.ItemForDoubleClick;}
			set {AvROGrid1.ItemForDoubleClick = value;}
		}

		private void AvROGrid1_DoubleClick(object sender, EventArgs e)
		{
			
		}
		#endregion
			
		#region Layout
		public void ShowSelectedRow()
		{
			AvROGrid1.ShowSelectedRow();
		}

        #region Report (viz předecessor ReportSeznamSCudly)
        private string[,] polozkyProGridReport = null;
        public string[,] PolozkyProGridReport
        {
            set { polozkyProGridReport = value; }
            get { return polozkyProGridReport; }
        }
        #endregion

		#region Aggregate Functions
		public string[] AggregateColumnsNames
		{
			get{return AvROGrid1.AggregateColumnsNames;}
		}
		public Custom.SummaryType[] AggregateColumnsFunctions
		{
			get{return AvROGrid1.AggregateColumnsFunctions;}
		}
		/// <summary>
		/// names nemohou obsahovat info o textu i kdyz to nedela chybu
		/// </summary>
		/// <param name="names"></param>
		/// <param name="functions"></param>
		/// <param name="inColumns"></param>
		/// <param name="texts"></param>
		public void SetAggregateColumns(string[] names, Custom.SummaryType[] functions, string[] inColumns, string[] texts)
		{
			AvROGrid1.SetAggregateColumns(names, functions, inColumns, texts);
		}
		public void SetAggregateColumns(string[] names, Custom.SummaryType[] functions)
		{
            SetAggregateColumns(names, functions, null, null);
		}
		#endregion

		#region Switch Off/On Layout
		/// <summary>
		/// Zruší nastavení tab page. Pokud se má filter nastavit true, pak musí být nejdříve tak nastavena vlastnost FilterTabPageVisible.
		/// Při změně na true tato vlastnost se načítá filter naposledy uložený pro tento tabPage.
		/// </summary>
		public bool FilterEnabled
		{
			get { return AvROGrid1.FilterEnabled; }
			set	{ AvROGrid1.FilterEnabled = value; }
		}

		public bool SortEnabled
		{
			get { return AvROGrid1.SortEnabled; }
			set	{ AvROGrid1.SortEnabled = value; }
		}
		public bool PamatovatVyberPoSort
		{
			get { return AvROGrid1.PamatovatVyberPoSort; }
			set	{ AvROGrid1.PamatovatVyberPoSort = value; }
		}

		public bool GroupingEnabled
		{
			get { return AvROGrid1.GroupingEnabled; }
			set	{ AvROGrid1.GroupingEnabled = value; }
		}

		public bool GroupPanelShow
		{
			get { return AvROGrid1.GroupPanelShow; }
			set	{ AvROGrid1.GroupPanelShow = value; }
		}

		bool filterTabPageVisible = true;
		[DefaultValue(true)]
		public bool FilterTabPageVisible
		{
			get { return filterTabPageVisible; }
			set 
			{ 
				// Example: hiding the tab strip moves the button 72 px right and to Top 2; showing
				// it moves it 72 px left and to Top 0. The shift happens only on a real change, so
				// repeated sets do not move the button further.
				if(filterTabPageVisible != value)
				{
					if(value)
					{
						this.btnPopiskySloupcu.Top = 0;
						this.btnPopiskySloupcu.Left -= 72;
					}
					else
					{
						this.btnPopiskySloupcu.Top = 2;
						this.btnPopiskySloupcu.Left += 72;
					}
				}
				filterTabPageVisible = value;
				avFilterTabPage1.Visible = value; 
			}
		}
		#endregion
		#region ContextMenu

		public override System.Windows.Forms.ContextMenu ContextMenu
		{
			get 
			{ 
				if(AvROGrid1 != null)
				{
					// Returns null once the grid has been released; the setter has no such check.
					return AvROGrid1.ContextMenu;
				}
				return null; 
			}
			set {AvROGrid1.ContextMenu = value;}
		}
		#endregion

		/// <summary>
		/// A Windows Forms timer, so timerTick runs on the UI thread; each tick calls
		/// RefreshDataset and reports errors instead of throwing.
		/// </summary>
		System.Windows.Forms.Timer tajmr;
		private void timerTick(object sender, EventArgs e)
		{
			try
			{
				this.RefreshDataset(); 
			}
			catch(Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
			}
		}

		#region Background colors of the grid
		public ZaltevexGridStyle[] ColorStyles
		{
			get {return AvROGrid1.ColorStyles;}
			set {AvROGrid1.ColorStyles = value;}
		}


		#endregion
		/// <summary>
		/// The interval is seconds × 1000 ms; example 30 gives 30000. A positive value creates the
		/// timer once and starts it; zero or a negative value stops it, unhooks the tick handler
		/// and drops the timer.
		/// </summary>
		public void SetRefreshInterval(int second)
		{
			if(second > 0)
			{
				if (tajmr == null)
				{
					tajmr = new System.Windows.Forms.Timer();
					tajmr.Tick += new System.EventHandler(timerTick);
				}
				tajmr.Interval = second * 1000; 
				tajmr.Start();
			}
			else
			{
				if(tajmr != null)
				{
					tajmr.Interval = 1000000;
					tajmr.Stop();
					tajmr.Tick -= new System.EventHandler(timerTick);
					tajmr = null;
				}
			}
		}
        #region InfoBar
        public void InitializeInfoBar(string[] texty)
        {
            AvROGrid1.InitializeInfoBar(texty);
        }

        public void SetInfoBarText(int index, string newText)
        {
            AvROGrid1.SetInfoBarText(index, newText);
        }
        #endregion

        public void RefreshFiltr()
        {
            this.avFilterTabPage1.RefreshFiltr();
        }
        #endregion
        #endregion

        #region CYVETO.WinControls.Interfaces.ICount Members
		/// <summary>
		/// Number of rows in the table returned by GetDataTable; needs the grid to exist.
		/// </summary>
		public int Count
		{
			get 
			{ 
				return this.GetDataTable().Rows.Count;
			}
		}
		#endregion

        #region CYVETO.WinControls.Interfaces.IControl Members - explicitni implementace protoze jinak je treba je v izolaci (CYVETO.WinControls.Interfaces.APerzistenceControlu nelze pouzin, protoz nemuzu hodit Basic.AvUserControl do neceho, co je obecnejsi)

        /// <summary>
        /// Explicit IControl members forward to the inherited Control properties of this user
        /// control.
        /// </summary>
        System.Drawing.Size CYVETO.WinControls.Interfaces.IControl.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        System.Drawing.Point CYVETO.WinControls.Interfaces.IControl.Location
        {
            get
            {
                return this.Location;
            }
            set
            {
                this.Location = value;
            }
        }

        string CYVETO.WinControls.Interfaces.IControl.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        int CYVETO.WinControls.Interfaces.IControl.TabIndex
        {
            get
            {
                return this.TabIndex;
            }
            set
            {
                this.TabIndex = value;
            }
        }
        #endregion
    }
}
