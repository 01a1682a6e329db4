/*
 * Wraps a read-only grid view and a status bar into one list control that binds a DataView, builds
 * and formats its columns, and reports the focused record to subscribers. Focus changes go through
 * focuseRowChanged into a countdown that a 100 ms timer drains, so RowChange fires only once focus
 * has stayed on one row for several ticks; selection changes raise SelectionChange and refresh the
 * status bar at once. LockChanges and the nested BeginUpdate/EndUpdate counter hold these
 * notifications back during bulk work, and releasing them replays the notifications or restores
 * the saved state, optionally detaching the data source and reselecting rows afterwards. Column
 * order, sorting, grouping, widths, fixed columns and summaries can be saved to and read back from
 * per-user configuration keyed by a uid, and column visibility can be driven by a mapping checked
 * against user rights. OdstranSiObjekty tears everything down once, and after that every event
 * handler returns without acting.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Basic;
using CYVETO.CYVETOFramework.TransparentProxy;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Composite control made of the grid, its single GridView and a status bar. Most public
    /// members forward to gridView, so they must not be called after OdstranSiObjekty has set
    /// gridView to null.
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDAName("CYVETOCustom:SSWROGrid")]
    [DefaultEvent("RowChange")]
    public class AvROGrid : System.Windows.Forms.UserControl, CYVETO.CYVETOFramework.IKontrolaPameti, IOdstranSiObjekty
	{
        #region Udalosti a stav
        /// <summary>
        /// Signature of ProGsExpressionEvent; the only argument is this control.
        /// </summary>
        public delegate void MyDelegate_GS(object sender);
        /// <summary>
        /// Raised on every grid click before the selection fix-up in grid_Click runs.
        /// </summary>
        public event MyDelegate_GS ProGsExpressionEvent;

        /// <summary>
        /// Relayed from the grid view's own ShowCustomizationForm, with the original sender and
        /// arguments.
        /// </summary>
        public event System.EventHandler ShowCustomizationForm;
        /// <summary>
        /// Relayed from the grid view's own HideCustomizationForm, with the original sender and
        /// arguments.
        /// </summary>
        public event System.EventHandler HideCustomizationForm;

        /// <summary>
        /// Menu item that grid_DoubleClick triggers; null means a double click only raises the
        /// DoubleClick event.
        /// </summary>
        private CYVETOFramework.AvSeznamMenu.Item itemForDoubleClick;

        /// <summary>
        /// Polozka ktera se spusti po vyvolani double clicku na gridu
        /// </summary>
        public CYVETO.CYVETOFramework.AvSeznamMenu.Item ItemForDoubleClick
        {
            set { itemForDoubleClick = value; }
            get { return itemForDoubleClick; }
        }
        /// <summary>
        /// Per-instance key under which the constructor registers this control in the
        /// KontrolaPameti table; Dispose removes it and ReadOptionFromXML updates its description.
        /// </summary>
        private string guid = System.Guid.NewGuid().ToString();
        /// <summary>
        /// The designer creates two panels, PozicePocet and SqlCriteria, so every caller panel
        /// added by InitializeInfoBar sits at its own index plus this offset.
        /// </summary>
        private int puvodniPocetStatusPanelu = 2;

        /// <summary>
        /// Guard against re-entry while gridView_MouseDown is raising OnMouseClick.
        /// </summary>
        private bool semVgridView_MouseDown = false;
        /// <summary>
        /// Value copied into the library's Handled flag after the control's MouseClick subscribers
        /// have run; see EventHandled.
        /// </summary>
        private bool eventHandled = false;
        /// <summary>
        /// Captions passed to InitializeInfoBar, in the order the extra panels were added.
        /// </summary>
        private string[] statusBarText;
        /// <summary>
        /// Backing field for the Text property, which the displayed control does not use.
        /// </summary>
        private string text = "";

        /// <summary>
        /// Set once by OdstranSiObjekty; every event handler checks it first and does nothing when
        /// it is true.
        /// </summary>
        private bool odstranSiObjektyVolano = false;
        /// <summary>
        /// Set by srovnejOznaceni and consumed by the CurrentRowNumber setter, which then skips one
        /// focuseRowChanged call and clears the flag.
        /// </summary>
        private bool blah = false;
        /// <summary>
        /// UID of the most recent focus change, held until the countdown raises RowChange with it.
        /// </summary>
        private string lastUID;
        /// <summary>
        /// DataRow of the most recent focus change, paired with lastUID.
        /// </summary>
        private DataRow lastDataRow;
        /// <summary>
        /// RowChange countdown: -1 means idle, a positive value is the number of timer ticks left,
        /// and reaching 0 raises RowChange. vyvolejRowChange sets it to 5.
        /// </summary>
        private int sasaJede = -1;
        #endregion

        /// <summary>
        /// Repository handed to the grid as ExternalRepository; it holds the two editor items
        /// below.
        /// </summary>
        DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository1;
        /// <summary>
        /// Default editor of the view: no border, cannot be focused.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Grid control hosting gridView; SetDataTable assigns sourceView to its DataSource.
        /// </summary>
        private CYVETO.WinControls.Basic.AvGrid grid;
        /// <summary>
        /// The only view of the grid; selection, focus, sorting and column state are all read from
        /// it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// Check editor that UpravSloupce attaches to the columns named in CheckBoxColumns.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Status bar docked under the grid; AvROGrid_Resize keeps it at the bottom edge.
        /// </summary>
        private CYVETO.WinControls.Basic.AvStatusBar StatusBar1;
        /// <summary>
        /// Right-aligned panel that updateStatusBar fills with position, count and, in multiselect
        /// mode, the selected count.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel PozicePocet;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Spring panel whose text SqlPanelText reads and writes.
        /// </summary>
        private System.Windows.Forms.StatusBarPanel SqlCriteria;
        /// <summary>
        /// Drives the RowChange countdown; set to null by StopniTimerOdeberEvent, so any use after
        /// that must check it for null.
        /// </summary>
        private System.Windows.Forms.Timer timerProVyvolaniRowChange;

        /// <summary>
        /// Registers the instance for memory tracking, builds the designer layout, then wires view
        /// events and starts the countdown timer. The timer runs from construction until
        /// StopniTimerOdeberEvent.
        /// </summary>
        public AvROGrid()
		{
			// Registration pairs the guid with a description; ReadOptionFromXML later refines the
			// description and Dispose removes the entry.
			CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(guid, "AvROGrid ");
			InitializeComponent();
		    // BestFitColumns measures at most 30 rows per column, so width calculation on large
		    // tables stays bounded.
		    gridView.BestFitMaxRowCount = 30;
			grid.LookAndFeel.SetWindowsXPStyle();
			gridView.OptionsView.EnableAppearanceEvenRow = true;
			gridView.OptionsView.EnableAppearanceOddRow = true;
			gridView.OptionsSelection.EnableAppearanceHideSelection = false;
            
            // GridLocalizer.Active is static, so assigning the Czech localizer here changes the
            // grid texts for the whole process, not just this instance.
            DevExpress.XtraGrid.Localization.GridCZLocalizer cs = new DevExpress.XtraGrid.Localization.GridCZLocalizer();
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = cs;

            // Likewise replaces the editor localizer for the whole process.
            EditCZLocalizer ces = new EditCZLocalizer();
            DevExpress.XtraEditors.Controls.Localizer.Active = ces;

            // Focus changes go to focuseRowChanged, the entry point of the RowChange countdown.
            gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(focuseRowChanged);
			gridView.EndSorting +=new EventHandler(sortChanged);
			gridView.OptionsView.ColumnAutoWidth = false;
			gridView.SelectionChanged +=new DevExpress.Data.SelectionChangedEventHandler(RefreshPoSelectionChanged);
			gridView.RowCellDefaultAlignment+=new DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventHandler(gridView_RowCellDefaultAlignment);
			// The handler is attached to MouseUp although it is named after MouseDown; the click
			// logic therefore runs on button release.
			gridView.MouseUp+=new MouseEventHandler(gridView_MouseDown);
            gridView.ShowCustomizationForm += new EventHandler(gridView_ShowCustomizationForm);
            gridView.HideCustomizationForm += new EventHandler(gridView_HideCustomizationForm);

			// A 100 ms interval with the countdown of 5 set in vyvolejRowChange means RowChange is
			// raised on the fifth tick after the last focus change, roughly 0.4 to 0.5 s later.
			timerProVyvolaniRowChange = new Timer();
			timerProVyvolaniRowChange.Interval = 100; 
			timerProVyvolaniRowChange.Tick += new EventHandler(vyridPozadavekNaRowChange);
			timerProVyvolaniRowChange.Start();
			
			grid.Tag="Design";
		}

		/// <summary>
		/// Makes the grid re-read its bound DataView, for example after FiltrujSe changes the row
		/// filter.
		/// </summary>
		public void RefreshDataSource()
		{
			grid.RefreshDataSource();
		}

        /// <summary>
        /// Pokud je true, na gridu jde udelat prava klikani mysi vypnout nebo zapnout slouceni sloupcu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]		
        [Browsable(false),DefaultValue(true)]
        public bool EnableColumnMenu
        {
            // Passes straight through to the view's column header menu option.
            get { return this.gridView.OptionsMenu.EnableColumnMenu; }
            set { this.gridView.OptionsMenu.EnableColumnMenu = value; }
        }

		/// <summary>
		/// Turns a left single click on the view into this control's MouseClick, then lets
		/// subscribers suppress the view's own handling by setting EventHandled, whose value is
		/// copied into the DXMouseEventArgs.Handled flag.
		/// </summary>
		private void gridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Double clicks (Clicks 2) and other buttons are ignored, and the flag stops
			// OnMouseClick from re-entering this method.
			if(!semVgridView_MouseDown && e.Button == System.Windows.Forms.MouseButtons.Left && e.Clicks == 1)
			{
				try
				{
					// Set inside try so the finally block clears it even when a MouseClick
					// subscriber throws.
					semVgridView_MouseDown = true;
					OnMouseClick(e);
					((DXMouseEventArgs)e).Handled = eventHandled;
				}
				finally
				{
					// Cleared in finally; if it stayed true, every later click would be ignored.
					semVgridView_MouseDown = false;
				}
			}
		}

        /// <summary>
        /// Forwards the view's event with the view as sender.
        /// </summary>
        private void gridView_HideCustomizationForm(object sender, EventArgs e)
        {
            if (HideCustomizationForm != null) HideCustomizationForm(sender, e);
        }

        /// <summary>
        /// Forwards the view's event with the view as sender.
        /// </summary>
        private void gridView_ShowCustomizationForm(object sender, EventArgs e)
        {
            if (ShowCustomizationForm != null) ShowCustomizationForm(sender, e);
        }
        /// <summary>
        /// Opens the view's column customization form; the Show/HideCustomizationForm events then
        /// fire through the relays above.
        /// </summary>
        public void ColumnsCustomization()
        {
            gridView.ColumnsCustomization();
        }

		/// <summary>
		/// Vlastnost, která se pouzije pro reseni problemu, kdy uzivatel provede rozsirenou
		/// akci mysi na gridu a potrebuje, aby standardni udalost uz nedostala Event.Handled.
		/// </summary>
		public bool EventHandled
		{
			// Read by gridView_MouseDown straight after MouseClick subscribers run, so a
			// subscriber sets it during its own handler; the value persists until changed again.
			get { return eventHandled; }
			set { eventHandled = value; }
		}

		/// <summary>
		/// Appends one status bar panel per caption after the two built-in panels and sizes each to
		/// its contents. With two captions, panels 2 and 3 are added. A null array adds nothing,
		/// and calling it twice adds the panels twice.
		/// </summary>
		public void InitializeInfoBar(string[] texty)
		{
			// Stored even when null, so statusBarText reflects the last call.
			statusBarText = texty;
			if (statusBarText != null)
			{
				for(int i = 0; i < statusBarText.Length; i++)
				{
				   StatusBar1.Panels.Add(statusBarText[i]);
				   // The new panel is addressed at i plus the offset because Panels.Add appends
				   // after PozicePocet and SqlCriteria.
				   StatusBar1.Panels[i + puvodniPocetStatusPanelu].AutoSize = StatusBarPanelAutoSize.Contents;
				}
		    }
        }

		/// <summary>
		/// index counts only the panels added by InitializeInfoBar: index 0 maps to panel 2. An
		/// index outside the panels is reported to the user as an informational error that carries
		/// the status bar, index and text.
		/// </summary>
		public void SetInfoBarText(int index, string newText)
		{
			// Shifts the caller's index past the two built-in panels.
			index = index + puvodniPocetStatusPanelu;
			try
			{
                // Throws for an index beyond the panel count, which the catch below turns into a
                // report.
                StatusBar1.Panels[index].Text = newText;
            }
			catch(Exception abc)
			{
			    try
			    {
			        // Builds a diagnostic message including the exception text so the failing
			        // index and text can be traced.
			        string aaa = "Nepodařilo se nastavit text v informačním panelu agendy: " + abc.Message;

			        aaa += ", statusBar = " + (StatusBar1 != null ? StatusBar1.ToString() : "null") ;
			        aaa += ", index = " + index;
			        aaa += ", newText = " + (newText != null ? "'" + newText + "'" : "null");	

                    // Wrapped as OnlyInformationException with the original exception attached as
                    // HlavniChyba.
                    CYVETOErrors.UserErrors(new OnlyInformationException(aaa) { HlavniChyba = abc });

			    }
                catch(Exception def)
                {
                    // If building or reporting the message fails, that failure is reported
                    // instead, so nothing leaks from this method.
                    CYVETOErrors.UserErrors(def);
                }
            }

		}

		/// <summary>
		/// Declared without override, so it hides the UserControl Text; values are kept only in the
		/// private field and are not shown anywhere.
		/// </summary>
		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		/// <summary>
		/// True until StopniTimerOdeberEvent has run once; it makes that method a one-shot.
		/// </summary>
		private bool pannaStopni = true;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public string FocusedColumnName
		{
			get
			{
				// Returns the field name, not the caption, of the focused column; null when
				// nothing is focused or the view is gone.
				if(gridView != null && gridView.FocusedColumn != null)
				{
					return gridView.FocusedColumn.FieldName;
				}
				else
				{
					return null;
				}
			}
			set
			{
			    // An unknown or null name is silently ignored and focus stays where it was.
			    if (value != null && this.gridView != null && this.gridView.Columns[value] != null)
			    {
			        this.gridView.FocusedColumn = gridView.Columns[value];
			    }
			}
		}

		public object FocusedValue
		{
			get
			{
				// Returns null only when the view has already been released.
				if(gridView != null)
				{
					return gridView.FocusedValue;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Shrinks this control and the given parent to the total width of the visible columns plus
		/// a horizontal scrollbar's width, but only when the columns are narrower than the control.
		/// Example: columns 100 and 150 in a 400-wide control give 250, which is greater than 20
		/// and less than 420, so both widths become 250 plus the scrollbar width.
		/// </summary>
		public void ZmensiVelikostNaVnitrniSirku(Control parent)
		{
			// Sums the widths of columns with VisibleIndex above -1; hidden columns do not count.
			int celkovaSirka = 0;
			if(gridView != null)
			{
				foreach(GridColumn sl in gridView.Columns)
				{
					if(sl.VisibleIndex > -1) celkovaSirka += sl.Width;
				}
			}
            
            // A total of 20 or less is treated as no columns at all, so the control is left
            // unchanged.
            if (celkovaSirka > 20 && celkovaSirka < this.Width + 20)
            {
                // Uses the width of a newly created HScrollBar as the allowance added to the
                // total.
                int sirkaHorzScrollBaru = new HScrollBar().Width;
                this.Width = celkovaSirka + sirkaHorzScrollBaru;
                parent.Width = celkovaSirka + sirkaHorzScrollBaru;
            }
        }

		/// <summary>
		/// Like ZmensiVelikostNaVnitrniSirku, but it resizes in both directions and adds a vertical
		/// scrollbar's width, giving the parent 20 more pixels than this control.
		/// </summary>
		public void ZmenVelikostNaVnitrniSirku(Control parent)
		{
			int celkovaSirka = 0;
			if(gridView != null)
			{
				foreach(GridColumn sl in gridView.Columns) 
				{
					if(sl.VisibleIndex > -1)celkovaSirka += sl.Width;
				}
			}

            // Resizes whenever the total exceeds 20 and differs from Width plus 20, so it can also
            // widen the control.
            if (celkovaSirka > 20 && celkovaSirka != this.Width + 20)
            {
                int sirkaVertScrollBaru = new VScrollBar().Width;
                this.Width = celkovaSirka + sirkaVertScrollBaru;
                // The parent gets an extra 20 pixels over this control's new width.
                parent.Width = celkovaSirka + sirkaVertScrollBaru + 20;
            }
        }

		/// <summary>
		/// Delegates to the framework routine that recursively releases every control nested in
		/// this one.
		/// </summary>
		public void OdstranSeZPameti()
		{
            CYVETO.CYVETOFramework.KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
		}

        /// <summary>
        /// One-shot teardown. It stops the timer and detaches handlers first so no handler runs
        /// against released objects, then disposes editors, unbinds and disposes the view and the
        /// grid, and finally drops the data. Each stage has its own try/catch, so a failing stage
        /// is reported to developers and the later stages still run.
        /// </summary>
        public virtual void OdstranSiObjekty()
        {
            // A second call returns at once; the flag is set before any work so handlers that fire
            // during teardown already see it.
            if (!odstranSiObjektyVolano)
            {
                this.odstranSiObjektyVolano = true;

                #region V bloku try-catch kvuli problemum se zapojeni (zablokovani na cas) timeru v prostredi MDA.

                #region Stop timeru na vstup do jakehokoli event handleru v timeru.
                try
                {
                    // Stopping the timer comes first so a pending countdown cannot raise RowChange
                    // while the view is being disposed.
                    this.StopniTimerOdeberEvent();

                    // Only the currently assigned menu is detached; menus assigned earlier through
                    // the ContextMenu setter keep their handler.
                    if (this.ContextMenu != null)
                    {
                        this.ContextMenu.Popup -= new EventHandler(menu_Popup);
                    }

                    // These removals mirror the subscriptions made in the constructor and
                    // InitializeComponent.
                    this.gridView.FocusedRowChanged -= new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(focuseRowChanged);
                    this.gridView.EndSorting -= new EventHandler(sortChanged);
                    this.gridView.SelectionChanged -= new DevExpress.Data.SelectionChangedEventHandler(RefreshPoSelectionChanged);
                    this.gridView.RowCellDefaultAlignment -= new DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventHandler(gridView_RowCellDefaultAlignment);
                    this.grid.Click -= new EventHandler(grid_Click);
                    this.grid.DoubleClick -= new EventHandler(grid_DoubleClick);
                    this.gridView.MouseDown -= new MouseEventHandler(gridView_MouseDown);

                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);
                }
                #endregion

                #region Uvolneni persistentRepository1, repositoryItemTextEdit1, repositoryItemCheckEdit1.
                try
                {
                    // The repository and its two items are disposed before the view so columns no
                    // longer hold live editors.
                    this.persistentRepository1.Dispose();
                    this.persistentRepository1 = null;

                    this.repositoryItemTextEdit1.Dispose();
                    this.repositoryItemTextEdit1 = null;

                    this.repositoryItemCheckEdit1.Dispose();
                    this.repositoryItemCheckEdit1 = null;

                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);

                }
                #endregion

                #region Odprojeni zdroje dat a hlavniho viewu od gridu.
                try
                {
                    // The data source and the main view are detached before either is disposed, so
                    // the grid does not render a disposed view or read a released table.
                    this.grid.DataSource = null;
                    this.grid.MainView = null;

                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);
                }
                #endregion

                #region Uvolneni gridView.
                try
                {
                    // gridView is null from here on; any public member that uses it will fail
                    // afterwards.
                    this.gridView.Dispose();
                    this.gridView = null;
                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);
                }
                #endregion

                #region Uvolneni grid.
                try
                {
                    // grid is null from here on.
                    this.grid.Dispose();
                    this.grid = null;
                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);
                }
                #endregion

                #region Vyhozeni dat.
                try
                {
                    // Clears the cached focused row before its table is disposed.
                    this.currentDataRow = null;
                    if (sourceView != null)
                    {
                        // Disposes the underlying DataTable itself, which other holders of that
                        // table will also see.
                        sourceView.Table.Dispose();
                        try
                        {
                            sourceView.Table = null;
                        }
                        catch
                        {
                        }
                        sourceView = null;
                    }
                }
                catch (Exception pokus)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(pokus);
                }
                #endregion

                #endregion

            }
        }

        /// <summary>
        /// Pokud je true, byl zavolan Dispose.
        /// </summary>
        public bool OdstranSiObjektyVolano
        {
            // Lets owners check whether OdstranSiObjekty has already run before calling into the
            // grid.
            get { return odstranSiObjektyVolano; }
        }


        /// <summary>
        /// Stops the RowChange timer for good: it stops the timer, detaches its Tick handler and
        /// drops the reference, and later calls do nothing. Any pending RowChange is lost.
        /// </summary>
        public void StopniTimerOdeberEvent()
		{
			// pannaStopni prevents a second run from dereferencing the timer field, which is null
			// afterwards.
			if(pannaStopni)
			{
                // The interval is raised before Stop so that, even if a tick is already queued,
                // the next one would be far away.
                this.timerProVyvolaniRowChange.Interval = 1000000;
				this.timerProVyvolaniRowChange.Stop();
				this.timerProVyvolaniRowChange.Tick -= new EventHandler(vyridPozadavekNaRowChange);
				// After this, SaveOptionToXML relies on its null check to skip the timer.
				this.timerProVyvolaniRowChange = null;
				
				// Marks the one-shot as done.
				this.pannaStopni = false;
			}
		}

		/// <summary>
		/// Get nebo Set SqlDebug pro gridove seznamy
		/// </summary>
		public string SqlPanelText
		{
			// Reads and writes the spring panel of the status bar.
			get	{ return this.SqlCriteria.Text; }
			set	{ this.SqlCriteria.Text = value; }
		}

		/// <summary>
		/// Removes the memory-tracking entry made in the constructor, then disposes designer
		/// components; it does not call OdstranSiObjekty.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs for both disposing and finalizer paths, so the table entry is removed in either
			// case.
			KontrolaPameti.OdmazniObjektZTabulky(guid);
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Delegates the per-column decimal format to the grid helper, passing this view.
		/// </summary>
		public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin)
		{
			grid.SetColumnNumericFormat(nazevSloupce, pocetDesetin, gridView);
		}

		/// <summary>
		/// Nastavi vicekrat stejnou desetinnou formatovaci masku - setri CPU
		/// </summary>
		/// <param name="nazvySloupcu"></param>
		/// <param name="pocetDesetin"></param>
		public void SetColumnsNumericFormat(string[] nazvySloupcu, int pocetDesetin)
		{
            // Applies the same decimal count to each named column in turn; a null array throws.
            foreach (string s in nazvySloupcu) this.grid.SetColumnNumericFormat(s, pocetDesetin, this.gridView);
		}

		/// <summary>
		/// Metoda vrací DataTable s již filtrovanými záznamy.
		/// </summary>
		/// <returns></returns>
		public DataTable GetFilteredRows()
		{
			// Copies only the schema of the bound table, so the result starts empty with identical
			// columns. SetDataTable must have been called first, since source is null otherwise.
			DataTable filtrovanaTabulka = this.source.Clone();
			// DataRowCount counts rows that pass the current filter, so the loop visits exactly
			// the rows the user sees, in their sorted order.
			int count = gridView.DataRowCount;

			for (int i=0; i < count; i++)
			{
				filtrovanaTabulka.ImportRow (gridView.GetDataRow(i));
			}
			return filtrovanaTabulka;
		}

		/// <summary>
		/// Runs on every selection change and is also called directly with null arguments. While a
		/// BeginUpdate is open or LockChanges is set it does nothing, so bulk selection does not
		/// raise SelectionChange once per row.
		/// </summary>
		private void RefreshPoSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
            // Handlers may still fire during teardown, so the disposed flag is checked first.
            if (!this.odstranSiObjektyVolano)
            {
                // Both guards must be clear; LockChanges=false replays this method so suppressed
                // changes are reported once.
                if (pocetBeginUpdate == 0 && !LockChanges)
                {
                    if (this.SelectionChange != null)
                    {
                        // Subscribers receive only the number of selected rows, not the rows
                        // themselves.
                        SelectionChange(this.gridView.SelectedRowsCount);
                    }
                    // Status bar, repaint and focused cell colours are refreshed in this order so
                    // the focused cell style reflects the new selection.
                    this.updateStatusBar();
                    this.grid.Invalidate();
                    nastavFocusedCellStyle();
                }
            }
        }



        /// <summary>
        /// Turns off the zebra striping by giving even rows the same style as odd rows.
        /// </summary>
        public void ZrusZebru()
		{
			// AddReplace overwrites the EvenRow style created in InitializeComponent.
			grid.Styles.AddReplace("EvenRow", grid.Styles["OddRow"]);
		}

		public bool ShowFilterPanel
		{
            get
            {
                // Passes through to the view's filter panel visibility.
                return  this.gridView.OptionsView.ShowFilterPanel;
            }
            set
            {
                this.gridView.OptionsView.ShowFilterPanel = value;
            }
		}

        /// <summary>
        /// Also read by EndUpdate, which reapplies a saved row filter only while this is true.
        /// </summary>
        private bool filterEnabled = true;
        [DefaultValue(true)]
        public bool FilterEnabled
        {
            get
            {
                return this.filterEnabled;
            }
            set
            {
                // Keeps the view's AllowFilter equal to the flag.
                this.filterEnabled = value;
                if (value)
                {
                    this.gridView.OptionsCustomization.AllowFilter = true;
                }
                else
                {
                    this.gridView.OptionsCustomization.AllowFilter = false;
                }

            }
        }

        /// <summary>
        /// Only mirrors the flag into AllowSort; the flag itself is not read elsewhere here.
        /// </summary>
        private bool sortEnabled = true;
        [DefaultValue(true)]
        public bool SortEnabled
        {
            get
            {
                return this.sortEnabled;
            }
            set
            {
                this.sortEnabled = value;
                
                
                this.gridView.OptionsCustomization.AllowSort = value;
                

            }
        }


        /// <summary>
        /// Multiselect changes the meaning of many methods: CurrentRowNumber also selects the row,
        /// focuseRowChanged may leave no current row, and the status bar shows a selected count.
        /// </summary>
        private bool isMultiSelect = false;

        [DefaultValue(false)]
        public bool IsMultiSelect
        {
            get
            {
                return this.isMultiSelect;
            }
            set
            {
                // The view option is written only when the value actually changes.
                if (value != this.isMultiSelect)
                {
                    this.isMultiSelect = value;
                    if (value)
                    {
                        this.gridView.OptionsSelection.MultiSelect = true;
                    }
                    else
                    {
                        this.gridView.OptionsSelection.MultiSelect = false;
                    }
                }
            }
        }


        public int[] GetSelectedRowsNumbers()
        {
            // Returns the view's row handles as given, including negative group row handles.
            return this.gridView.GetSelectedRows();
        }

        /// <summary>
        /// Detects the multiselect state where rows are selected but no row is focused and no
        /// current row is recorded, and sets blah so the next CurrentRowNumber assignment does not
        /// re-raise focuseRowChanged.
        /// </summary>
        private void srovnejOznaceni()
        {
            // Runs only while no current row is known and the first selected handle is a data row
            // rather than a group row.
            if (currentRowNumber == -1 && this.gridView.SelectedRowsCount > 0 && gridView.GetSelectedRows()[0] > -1)
            {
                // blah is true only when multiselect is on, rows exist, something is selected and
                // the focused handle is negative.
                this.blah = this.isMultiSelect
                    && this.gridView.DataRowCount > 0
                    && this.gridView.SelectedRowsCount > 0
                    && this.gridView.FocusedRowHandle < 0;
            }
        }

        /// <summary>
        /// Metoda vraci oznacene radky spojene s odpovídajícím DataRow v seznamu.
        /// </summary>
        /// <returns></returns>
        public DataRow[] GetSelectedRowsSpojeneSGridem()
        {
            // Returns null when no current row is recorded or nothing is selected.
            DataRow[] selectedRow = null;
            // Runs first so that the blah flag reflects the present focus and selection state.
            this.srovnejOznaceni();

            // Jen pokud je aktualni radek nastaven a zaroven je oznacen alespon jeden zaznam.
            if (currentRowNumber > -1 && this.gridView.SelectedRowsCount > 0)
            {
                // Sized by the view's selected count, so any entries skipped below because of
                // negative handles remain null at the end.
                selectedRow = new DataRow[this.gridView.SelectedRowsCount];
                int[] pole = this.gridView.GetSelectedRows();

                // Pokud je null == je singleSelect, vyplnim pole ktere jinak obsahuje cisla oznacenych radku.
                if (pole == null)
                    pole = new int[] { this.currentRowNumber };

                // Prochazím pole oznacených radku aby byly vraceny v poradi podle zadanych kriterii.
                int celkem = pole.GetLength(0) - 1;

                // Write position in the result, advancing only for data rows.
                int pocitadlo = 0;

                // Walks the selected handles from last to first, so handles [2, 5, 7] yield the
                // rows for 7, 5 and 2 in that order.
                for (int n = celkem; n >= 0; n--)
                {
                    // Pokud jsou zde hodnoty, které nejsou vyplneny nastane exception.
                    if (pole[n] >= 0)
                    {
                        // Nastavim do pole aktuální oznacený záznam.
                        selectedRow[pocitadlo] = this.gridView.GetDataRow(pole[n]);
                        // Group rows have negative handles and are skipped, leaving trailing
                        // nulls.
                        pocitadlo++;
                    }
                }
            }

            // Callers such as GetSelectedIDs must allow for null entries in the array.
            return selectedRow;
        }
        /// <summary>
        /// Metoda vraci počet vybraných řádků.
        /// </summary>
        /// <returns></returns>
        public int GetSelectedRowsCount()
        {
            // Count as reported by the view, including any selected group rows.
            return gridView.SelectedRowsCount;
        }
        /// <summary>
        /// Metoda vraci oznacene radky, ve formatu DataTable.
        /// </summary>
        public DataTable GetSelectedRows()
        {
            // Stays null when nothing is selected; callers must check it.
            DataTable tableSelectedRow = null;

            // Refreshes blah before reading the selection, as in GetSelectedRowsSpojeneSGridem.
            this.srovnejOznaceni();

			// Unlike GetSelectedRowsSpojeneSGridem, this does not require a current row.
			if (this.gridView.SelectedRowsCount > 0)
            {
				// Empty table with the bound table's schema; requires SetDataTable to have been
				// called.
				tableSelectedRow = this.source.Clone();

                // In single-select mode the view may return null; the next line then falls back to
                // the current row.
                int[] selectedRow = this.gridView.GetSelectedRows();

                // Pokud je null == je singleSelect, vyplnim pole ktere jinak obsahuje cisla oznacenych radku.
                if (selectedRow == null) selectedRow = new int[] { this.currentRowNumber };
                

                // Prochazím pole oznacených radku aby byly vraceny v poradi podle zadanych kriterii.
                int cnt = selectedRow.GetLength(0);

                // Nastavim do Data Table, všechny oznacené záznamy.
                for (int n = 0; n < cnt; n++)
                {
                    // Pokud jsou zde hodnoty, které nejsou vyplneny nastane exception.
					if (selectedRow[n] >= 0) tableSelectedRow.ImportRow (this.gridView.GetDataRow (selectedRow[n]));
                }
            }


            // ImportRow copies values, so edits to the returned table do not reach the grid, and
            // rows come in the order the view reports them.
            return tableSelectedRow;
        }

        /// <summary>
        /// Metoda vrací pole uid označených řádků. V tom případě není třeba použít metodu
        /// GetSelectedRows().
        /// </summary>
        /// <returns>Pole uid označených řádek na seznamu. Pokud není označen žádný
        /// z řádků, vrací se null.</returns>
        public string[] GetSelectedIDs()
        {
            // Builds on the DataRow array, so the order is reversed as described there and null
            // slots stay null.
            DataRow[] selected = this.GetSelectedRowsSpojeneSGridem();
            // Returns null instead of an empty array when nothing is selected.
            if (selected == null || selected.Length == 0) return null;

            string[] returned = new string[selected.Length];

            int i=0;
            foreach (DataRow dr in selected)
            {
                // Reads the literal column "id", independent of IDIdentifier; a missing column
                // throws.
                if (dr != null) returned[i] = dr["id"].ToString();
                i++;
            }

            return returned;
        }

        /// <summary>
        /// metoda vrací hodnotu konkrétního sloupce u označených řádků
        /// </summary>
        /// <param name="column">Sloupec, ze které se mají hodnoty vrátit.</param>
        /// <returns>Pole hodnot odpovídajících sloupců.</returns>
        public string[] GetSelectedColumns(string column)
        {
            // Same traversal as GetSelectedIDs, but reads the caller's column.
            DataRow[] selected = this.GetSelectedRowsSpojeneSGridem();
            if (selected == null || selected.Length == 0) return null;

            string[] returned = new string[selected.Length];

            int i = 0;
            foreach (DataRow dr in selected)
            {
                // A missing column throws; null rows leave a null entry.
                if (dr != null) returned[i] = dr[column].ToString();
                i++;
            }

            return returned;
        }

        //Nastaví text v pravém panelu na gridu
        private void updateStatusBar()
        {
            // Shows the one-based position over the number of visible data rows: current row 2 of
            // 10 gives "3/ 10", and no current row (-1) gives "0/ 10".
            this.PozicePocet.Text = Convert.ToString(this.CurrentRowNumber + 1) + "/ " + this.gridView.DataRowCount.ToString();
            int selRows = 0;
            try
            {
                selRows = this.GetSelectedRowsCount();
            }
            catch 
            {
            }
            // In multiselect mode appends the selected count, for example ", označených 4"; a
            // failed count read leaves it at 0.
            if (this.IsMultiSelect) this.PozicePocet.Text += ", označených " + selRows;
        }

        /// <summary>
        /// Remembering the selection across sorts needs both this property and the user
        /// configuration switch read in sortChanged.
        /// </summary>
        private bool pamatovatVyberPoSort = false;
        public bool PamatovatVyberPoSort
        {
            get
            {
                return this.pamatovatVyberPoSort;
            }
            set
            {
                this.pamatovatVyberPoSort = value;
            }
        }

        /// <summary>
        /// Runs after the user re-sorts. With remembering enabled in multiselect mode it re-selects
        /// the same row handles; otherwise it re-reports focus, because the row at a given handle
        /// may now hold a different record.
        /// </summary>
        private void sortChanged(object sender, EventArgs e)
        {
            bool pamatovatVyber = false;
            if (this.pamatovatVyberPoSort)
            {
                // The user setting is read only when the property is on; its value must be exactly
                // "true", and the default is "false".
                pamatovatVyber = AvClientUserConfigSingl.GetProperty("AvSestavySettings\\ParametryEM\\PamatovatVyberPoSort","false") == "true";
            }

            // When remembering is on but the view is not multiselect, nothing at all happens after
            // the sort.
            if (pamatovatVyber)
            {
                if (this.IsMultiSelect)
                {
                    // Captured before ClearSelection, which would empty it.
                    int[] oznacene = this.gridView.GetSelectedRows();
                    if (oznacene != null)
                    {
                        this.gridView.ClearSelection();
                        foreach (int vybrano in oznacene)
                        {
                            this.gridView.SelectRow(vybrano);
                        }
                        // Returns early so the focus reset in the else branch cannot undo the
                        // restored selection.
                        return;
                    }
                }
            }
            else
            {
                if (!odstranSiObjektyVolano)
                {
                    if (this.isMultiSelect)
                    {
                        // In multiselect mode, sorting moves to the first row, which also selects
                        // it and re-reports focus; then focus is reported once more.
                        this.CurrentRowNumber = 0;
                        focuseRowChanged(null, null);
                    }
                    else
                    {
                        // In single-select mode only row 0 is re-reported; other positions rely on
                        // the view's own FocusedRowChanged.
                        if (this.CurrentRowNumber == 0) focuseRowChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// While true, focuseRowChanged and RefreshPoSelectionChanged do nothing; see the setter
        /// for how changes are caught up.
        /// </summary>
        private bool lockChanges = false;

        public bool LockChanges
        {
            set
            {
                // Setting false always replays focus and selection handling, even if the lock was
                // already off, so the status bar and RowChange catch up with everything done
                // during the lock.
                lockChanges = value;
                // Setting true only stores the flag.
                if (!lockChanges)
                {
                    focuseRowChanged(null, null);
                    RefreshPoSelectionChanged(null, null);
                }
            }
            get
            {
                return lockChanges;
            }
        }

        #region Nastaveni ContextMenu

        /// <summary>
        /// Core of focus tracking. It works out the current row number, the current DataRow and its
        /// UID from the focused handle, schedules RowChange and updates the status bar. In
        /// multiselect mode with nothing selected and row 0 focused, the current row becomes -1 and
        /// no record is reported.
        /// </summary>
        private void focuseRowChanged(object o, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                if (!this.LockChanges)
                {
                    // Stays null when no data row qualifies or the id column cannot be read.
                    string UID = null;

                    // Cleared first so that a negative focus or an empty grid reports a null row.
                    currentDataRow = null;
                    // Group rows (negative handles) and empty results skip straight to reporting
                    // null.
                    if (this.gridView.FocusedRowHandle >= 0 && this.gridView.DataRowCount > 0)
                    {

                        // Accepts the focus if single-select, or anything is selected, or the
                        // focused row is past row 0; only the multiselect, nothing-selected, row-0
                        // case is rejected.
                        if (!isMultiSelect || // Je-li vypnut multiselect
                            this.gridView.SelectedRowsCount > 0 || // nebo je vybrano...
                            isMultiSelect &&
                            this.gridView.FocusedRowHandle > 0) // ... nestačí-li výběr, povolím specifický krok:
                        {
                            // currentRowNumber is the focused handle, so it is a view row handle
                            // rather than a DataTable index.
                            currentRowNumber = this.gridView.FocusedRowHandle;
                            DataRow dr = this.gridView.GetDataRow(CurrentRowNumber);
                            try
                            {
                                // Falls back to "id" when IDIdentifier is null; the setter never
                                // stores null, so the fallback only covers that path.
                                string colName = IDIdentifier == null
                                                     ? "id"
                                                     : IDIdentifier;
                                UID = dr[colName].ToString();
                            }
                            catch (Exception)
                            {
                            }
                            currentDataRow = dr;
                        }
                        else
                        {
                            // A rejected focus clears the current row number without touching the
                            // focused handle.
                            currentRowNumber = -1;
                        }
                    }

                    // Only schedules the event; the timer raises RowChange later, and a newer
                    // focus change before then replaces these values.
                    this.vyvolejRowChange(UID, this.currentDataRow);

                    this.updateStatusBar();
                    // In single-select mode focus and selection coincide, so selection handling is
                    // run here as well.
                    if (!this.isMultiSelect)
                    {
                        this.RefreshPoSelectionChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Colours the focused cell: with the selection colours when the current row is selected,
        /// otherwise with the colours of its zebra stripe so the focused cell does not stand out.
        /// If the stripe's style has been removed, the FocusedCell style is removed instead. Any
        /// failure is reported with the session details.
        /// </summary>
        private void nastavFocusedCellStyle()
        {
            try
            {
                // Checks whether currentRowNumber is among the selected handles; a null array
                // counts as not selected.
                int[] pole = this.gridView.GetSelectedRows();
                bool selected = false;
                if (pole != null)
                {
                    foreach (int i in pole)
                    {
                        if (i == this.currentRowNumber)
                        {
                            selected = true;
                            break;
                        }
                    }
                }

                // The style may have been removed by an earlier call, so it is looked up rather
                // than assumed.
                ViewStyle focusedCell = null;
                if (grid.Styles.Contains("FocusedCell"))
                {
                    focusedCell = grid.Styles["FocusedCell"];
                }

                // Selected current row gets the same dark blue background and white text as the
                // SelectedRow style.
                if (selected)
                {
                    // Recreates the FocusedCell style when it had been removed, using the same
                    // settings as InitializeComponent.
                    if (focusedCell == null)
                        grid.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyle("FocusedCell", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(10)), ((System.Byte)(10)), ((System.Byte)(138))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));

                    else
                    {
                        // Otherwise recolours the existing style in place.
                        focusedCell.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(10)), ((System.Byte)(10)), ((System.Byte)(138)));
                        focusedCell.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
                    }

                }
                else
                {
                    // Parity of the current row chooses which stripe colours to copy.
                    int currentRowNum = this.currentRowNumber;
                    bool sudeCislo = false;
                    // Example: row 4 gives 2.0, which equals its rounding, so it is even; row 3
                    // gives 1.5, which Math.Round turns into 2, so it is odd; -1 also ends up odd.
                    if (currentRowNum / 2.0 == (Math.Round(currentRowNum / 2.0))) sudeCislo = true;
                    // Even row numbers take the white background and black text of the OddRow
                    // style.
                    if (sudeCislo)
                    {
                        // Without an OddRow style the FocusedCell style is removed instead.
                        if (grid.Styles.Contains("OddRow"))
                        {
                            if (focusedCell != null)
                            {
                                focusedCell.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
                                focusedCell.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
                            }
                        }
                        else grid.Styles.Remove("FocusedCell");
                    }
                    else
                    {
                        // Odd row numbers take the grey 223 background of the EvenRow style when
                        // that style still exists.
                        if (grid.Styles.Contains("EvenRow"))
                        {
                            if (focusedCell != null)
                            {
                                focusedCell.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223)));
                                focusedCell.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
                            }
                        }
                        else grid.Styles.Remove("FocusedCell");
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported with the session id and login rather than thrown to the
                // caller.
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Every menu assigned here gets menu_Popup attached so a pending RowChange is flushed
        /// before the menu opens.
        /// </summary>
        public override ContextMenu ContextMenu
        {
            get { return base.ContextMenu; }
            set
            {
                base.ContextMenu = value;
                // The previous menu is not detached here; OdstranSiObjekty detaches only the menu
                // current at that time.
                if (value != null) value.Popup += new EventHandler(menu_Popup);
            }
        }

        /// <summary>
        /// When a RowChange is still counting down, it forces the countdown to 0 and runs the tick
        /// handler at once, so RowChange subscribers update before the menu's commands act on the
        /// current row.
        /// </summary>
        private void menu_Popup(object sender, EventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                // An idle countdown (-1) or one already at 0 leaves the event alone.
                if (sasaJede > 0)
                {
                    sasaJede = 0;
                    vyridPozadavekNaRowChange(null, null);
                }
            }
        }
        #endregion



        /// <summary>
        /// Cancels any pending RowChange; internal, so other classes in the assembly can call it.
        /// </summary>
        internal void zrusPozadavekNaRowChange()
        {
            sasaJede = -1;
        }

        #region Metody pro obsluhu RowChange
        /// <summary>
        /// Timer tick: decrements a positive countdown and, when it reaches 0, marks it idle and
        /// raises RowChange with the stored UID and row. Starting from 5, ticks move it to 4, 3, 2,
        /// 1 and raise the event on the fifth tick.
        /// </summary>
        private void vyridPozadavekNaRowChange(object sender, EventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                // Idle (-1) is never decremented, so an idle timer does nothing.
                if (this.sasaJede > 0)
                    this.sasaJede--;

                // Also reached directly from menu_Popup after it sets 0.
                if (this.sasaJede == 0)
                {
                    // Marked idle before raising, so a subscriber that moves focus starts a new
                    // countdown instead of being cancelled.
                    sasaJede = -1;
                    try
                    {
                        if (this.RowChange != null) RowChange(this.lastUID, this.lastDataRow);
                    }
                    catch (Exception eax)
                    {
                        CYVETOErrors.UserErrors(eax, Session.Current.ID, Session.Current.LoginName, null);
                    }
                }
            }
        }

        /// <summary>
        /// Re-schedules RowChange with the values last reported, for callers in the assembly that
        /// need subscribers to reload.
        /// </summary>
        internal void vyvolejRowChange()
        {
            this.vyvolejRowChange(this.lastUID, this.lastDataRow);
        }

        /// <summary>
        /// Stores the pair and restarts the countdown at 5, so rapid focus changes keep pushing
        /// RowChange back and only the last one is raised.
        /// </summary>
        private void vyvolejRowChange(string UID, DataRow dr)
        {
            if (!this.odstranSiObjektyVolano)
            {
                lastUID = UID;
                lastDataRow = dr;
                // Each call restarts the five-tick wait regardless of the current value.
                sasaJede = 5;
            }
        }
        #endregion

        /// <summary>
        /// Column whose value is reported as UID; defaults to "id".
        /// </summary>
        private string idIdentifier = "id";

        [DefaultValue("id")]
        public string IDIdentifier
        {
            get
            {
                return idIdentifier;
            }
            set
            {
                // A null assignment is ignored, so the field always holds a name.
                if (value != null) idIdentifier = value;
            }
        }

        /// <summary>
        /// Signature of RowChange: the UID string from the IDIdentifier column and the focused
        /// DataRow, either of which may be null.
        /// </summary>
        public delegate void EventHandlerUID(string UID, System.Data.DataRow dr);
        public event EventHandlerUID RowChange;


        /// <summary>
        /// Signature of SelectionChange: only the selected row count.
        /// </summary>
        public delegate void EventHandlerA(int iPocet);

        public event EventHandlerA SelectionChange;

        /// <summary>
        /// Moves to the first row, which in multiselect mode also selects it alone, and then
        /// selects every row.
        /// </summary>
        public void SelectAll()
        {
            // Done first because the CurrentRowNumber setter clears the selection in multiselect
            // mode.
            this.CurrentRowNumber = 0;
            this.gridView.SelectAll();
        }

        /// <summary>
        /// Clears the selection and the current row with notifications held back, then restores the
        /// previous lock state. If the lock was off, restoring it replays focus and selection
        /// handling once.
        /// </summary>
        public void ClearSelection()
        {
            // Saves the caller's lock state so nested locks are not released early.
            bool close = this.LockChanges;
            this.LockChanges = true;

            this.gridView.ClearSelection();
            // Set directly, bypassing the setter, so no row is focused or selected again.
            currentRowNumber = -1;

            // Restoring false goes through the LockChanges setter and triggers the replay.
            this.LockChanges = close;
        }

        /// <summary>
        /// Returns the ReturnedFields value of the first row, in view order, whose sSearchField
        /// text starts with sWhere, ignoring case; null when none matches. Only the overlap of the
        /// two lengths is compared: with sWhere "nov", "Novak" matches, while "No" compares "no"
        /// with "nov" and fails.
        /// </summary>
        public string FindRecord(string sSearchField, string ReturnedFields, string sWhere)
        {
            DataRow dr;
            int iDelkaRetezce = 0;

            for (int i = 0; i < this.gridView.RowCount; i++)
            {
                dr = this.gridView.GetDataRow(i);
                if (dr == null) continue;
                // Compares up to the shorter of the two lengths, so Substring never runs past the
                // cell text.
                iDelkaRetezce = dr[sSearchField].ToString().Length < sWhere.Length ? dr[sSearchField].ToString().Length : sWhere.Length;

                // Case is ignored through ToLower on both sides.
                if (dr[sSearchField].ToString().Substring(0, iDelkaRetezce).ToLower() == sWhere.ToLower())
                {

                    return dr[ReturnedFields].ToString();

                }
            }

            // No match, or no rows at all, gives null.
            return null;
        }

        /// <summary>
        /// Metoda slouží k tomu, aby byly ve sloupci sColumn označné hodnoty, jejichž hodnotou je hodnota v argumentu sValue.
        /// </summary>
        /// <param name="sColumn"></param>
        /// <param name="sValue"></param>
        public int SelectRows(string sColumn, string sValue)
        {
            // Nejprve je třeba otestovat, zda je to možné.

            if (this.gridView.Columns[sColumn] != null)
            {
                // Finds the first visible data row whose sColumn text starts with sValue, ignoring
                // case, makes it the current row and returns its handle; returns -1 when the
                // column is missing or nothing matches. Selection is not touched except through
                // the CurrentRowNumber setter.
                int rozsah;
                int cisloVpoli;
                for (int n = 0; n < this.gridView.DataRowCount; n++)
                {
                    // Converts the visible position into a row handle so the scan follows the
                    // on-screen order, grouping included.
                    cisloVpoli = this.gridView.GetVisibleRowHandle(n);
                    if (!this.gridView.IsGroupRow(cisloVpoli))
                    {
                        // Group rows are skipped because they have no DataRow to compare.
                        rozsah = this.NalezeniRadku(cisloVpoli, sColumn, sValue);
                        if (rozsah > -1) return rozsah;
                    }
                }

            }
            // While a BeginUpdate with a detached source is open, the current selection is saved
            // again so EndUpdate restores it; this is reached only when no match returned earlier.
            if (this.odebranZdrojVBeginUpd)
                this.oznaceneRadkyProBegUpd = this.GetSelectedRowsNumbers();

            return -1;
        }

        /// <summary>
        /// Tests one row handle and, on a match, makes it the current row and returns it; otherwise
        /// returns -1. With sValue "ab", "Abc" matches; with sValue "abc", "Ab" does not, because
        /// the whole sValue must equal the start of the cell.
        /// </summary>
        private int NalezeniRadku(int rowHandlerRadku, string sColumn, string sValue)
        {
            int rozsah = -1;

            DataRow dr;
            int iDelkaRetezce = 0;

            dr = this.gridView.GetDataRow(rowHandlerRadku);
            if (dr != null)
            {
                // Provést-li se porovnání řetězců, pak je třeba nejprve určit délku větší proměnné.

                iDelkaRetezce = sValue.Length <= dr[sColumn].ToString().Length ? sValue.Length : dr[sColumn].ToString().Length;

                // The cell prefix has sValue's length unless the cell is shorter, in which case
                // the full cell must equal sValue.
                if (sValue.ToLower() == dr[sColumn].ToString().Substring(0, iDelkaRetezce).ToLower())
                {
                    this.CurrentRowNumber = rowHandlerRadku;
                    rozsah = rowHandlerRadku;
                }
            }

            return rozsah;
        }

        /// <summary>
        /// Selects, or in single-select mode focuses, every data row whose sColumn text exactly
        /// equals one of sValues, with notifications held back. In multiselect mode focus ends on
        /// the last match; in single-select mode the last match also wins because each match moves
        /// focus. Comparison is case-sensitive.
        /// </summary>
        public void SelectRows(string sColumn, string[] sValues)
        {
            DataRow dr;
            int poradi = 0;

            bool close = this.LockChanges;
            int indexNejzazsihoRadkuKteryVyhovuje = -1;

            // Locked so each SelectRow or focus move does not raise SelectionChange or schedule
            // RowChange.
            this.LockChanges = true;
            for (int i = 0; i < this.gridView.DataRowCount; i++)
            {
                dr = this.gridView.GetDataRow(i);
                // Only whether the value occurs matters; the returned position is not used beyond
                // the -1 test.
                poradi = Array.LastIndexOf(sValues, dr[sColumn].ToString());
                if (poradi != -1)
                {
                    // Pokud je je aktivováno hromadné označování záznamů, pak se vyberou všechny vybrané.
                    // Jinak je to pouze první řádek.
                    if (this.gridView.OptionsSelection.MultiSelect)
                    {
                        // Adds to the existing selection; callers wanting only these rows clear
                        // first, as RefreshRow does.
                        this.gridView.SelectRow(i);
                        indexNejzazsihoRadkuKteryVyhovuje = i;
                    }
                    else
                    {
                        // Single-select: focusing is the selection, so later matches replace
                        // earlier ones.
                        this.gridView.FocusedRowHandle = i;
                    }
                }
            }

            // Keeps the selection that EndUpdate will restore in step with this one.
            if (this.odebranZdrojVBeginUpd)
                this.oznaceneRadkyProBegUpd = this.GetSelectedRowsNumbers();

            // Focus moves to the last matched row only in multiselect mode; in single-select mode
            // it is already there.
            if (indexNejzazsihoRadkuKteryVyhovuje != -1)
            {
                this.gridView.FocusedRowHandle = indexNejzazsihoRadkuKteryVyhovuje;
            }
            this.ShowSelectedRow();
            // Restores the caller's lock; if it was off, focus and selection handling run once for
            // the whole batch.
            this.LockChanges = close;
        }

        /// <summary>
        /// metoda ktera najde roky ve vyberu
        /// </summary>
        /// <param name="sColumn"></param>
        /// <param name="sWhereStart"></param>
        /// <param name="sWhereEnd"></param>
        public void SelectRows(string sColumn, string sWhereStart, string sWhereEnd, int iPocatek, int iMaxLenght)
        {
            // Selects rows whose numeric sColumn value lies in a range built from prefixes. Values
            // must start with at least sWhereStart and are capped by padding sWhereStart with 9s
            // up to iMaxLenght digits; an optional sWhereEnd limits the prefix of that length.
            // Nothing is selected unless sWhereStart has at least iPocatek characters. The
            // selection is cleared first and the first hit is scrolled into view.
            string doplnek = "";
            bool close = this.LockChanges;


            this.LockChanges = true;

            gridView.ClearSelection();

            // An empty start becomes "0", so every value qualifies on the lower bound.
            if (sWhereStart.Length == 0) sWhereStart = "0";

            // The start must be at least iPocatek characters long; otherwise the cleared selection
            // stays empty.
            if (sWhereStart.Length >= iPocatek && sWhereStart.Length > 0)
            {
                int i = 0;

                // Pads to the maximum length with 9s: start "12" with iMaxLenght 5 gives "999", so
                // the upper bound is 12999.
                for (i = 0; i < iMaxLenght - sWhereStart.Length; i++)
                {
                    doplnek = doplnek + "9";

                }

                int index = 0;

                DataRow dr = null;
                int pocitadlo = 0;


                // Scans rows in view order; null rows are skipped.
                for (int n = 0; n < this.gridView.DataRowCount; n++)
                {
                    dr = this.gridView.GetDataRow(n);
                    if (dr != null)
                    {
                        // Values shorter than the start string are skipped, so Substring below
                        // cannot run past the end.
                        if (dr[sColumn].ToString().Length >= sWhereStart.Length)
                        {
                            // Ošetření pro to, že nebude zadán konec intervalu.
                            if (sWhereEnd.Length == 0)
                            {
                                try
                                {
                                    // Parses the whole value first so a non-numeric cell produces
                                    // a readable message instead of a FormatException.
                                    Convert.ToInt64(dr[sColumn].ToString());
                                }
                                catch
                                {
                                    // Throws out of the method; the lock taken above is not
                                    // restored on this path.
                                    throw new Exception("Při označování řádků bylo očekáváno číslo, ale hodnota neni číselná: '" + dr[sColumn].ToString() + "'"); ;
                                }
                                // Example for start "12", max 5: 12345 has prefix 12 ≥ 12 and
                                // 12345 ≤ 12999, so it is selected; 13000 has prefix 13 but
                                // exceeds 12999, so it is not.
                                if (Convert.ToInt64(dr[sColumn].ToString().Substring(0, sWhereStart.Length)) >= 
                                    Convert.ToInt64(sWhereStart) && 
                                    Convert.ToInt64(dr[sColumn].ToString()) <= 
                                    Convert.ToInt64(sWhereStart + doplnek))
                                {
                                    pocitadlo++;
                                    index = n;
                                    gridView.SelectRow(index);
                                    if (pocitadlo == 1)
                                    {
                                        // Ošetření pro to, že bude vrácena jen první hodnota.
                                        this.ShowSelectedRow();
                                    }
                                }
                            }
                            else
                            {
                                // With an end given, the value must also have a prefix of the
                                // end's length no greater than the end: with end "15", 12345
                                // passes because 12 ≤ 15.
                                if (Convert.ToInt64(dr[sColumn].ToString().Substring(0, sWhereStart.Length)) >= Convert.ToInt64(sWhereStart) && Convert.ToInt64(dr[sColumn].ToString()) <= Convert.ToInt64(sWhereStart + doplnek) && Convert.ToInt64(dr[sColumn].ToString().Substring(0, sWhereEnd.Length)) <= Convert.ToInt64(sWhereEnd))
                                {
                                    pocitadlo++;
                                    index = n;
                                    gridView.SelectRow(index);
                                    if (pocitadlo == 1)
                                    {
                                        // Ošetření pro to, že bude vrácena jen první hodnota.
                                        this.ShowSelectedRow();
                                    }
                                }
                            }

                            // When the end string is long enough, rows whose end-length prefix is
                            // at most the end and whose start-length prefix is at least the start
                            // are also selected, without the 9s cap; with start "12", end "15" and
                            // iPocatek 2, 14500 is selected here because 12 ≤ 14 ≤ 15.
                            if (sWhereEnd.Length >= iPocatek)
                            {
                                if (Convert.ToInt64(dr[sColumn].ToString().Substring(0, sWhereEnd.Length)) <= Convert.ToInt64(
                                    sWhereEnd) && Convert.ToInt64(dr[sColumn].ToString().Substring(0, sWhereStart.Length)
                                    ) >= Convert.ToInt64(sWhereStart))
                                {
                                    index = n;
                                    gridView.SelectRow(index);
                                }
                            }
                        }
                    }
                }
            }
            // Updates the selection that EndUpdate will restore.
            if (this.odebranZdrojVBeginUpd)
                this.oznaceneRadkyProBegUpd = this.GetSelectedRowsNumbers();

            this.LockChanges = close;
        }

        /// <summary>
        /// Replaces the selection with the given row handles, focuses and scrolls to the first one,
        /// and records them for EndUpdate while a BeginUpdate with a detached source is open. A
        /// null or empty array just clears the selection.
        /// </summary>
        public void SelectRows(int []radky)
        {
            // The saved selection is reset first so an empty request also clears what EndUpdate
            // restores.
            if (this.odebranZdrojVBeginUpd)
                this.oznaceneRadkyProBegUpd = null;

            gridView.ClearSelection();
            if (radky != null && radky.Length > 0)
            {
                if (this.odebranZdrojVBeginUpd)
                    this.oznaceneRadkyProBegUpd = new int[radky.Length];

                int i = 0;
                // Handles are used as given; no range check is made here.
                foreach (int radek in radky)
                {
                    if (this.odebranZdrojVBeginUpd)
                        this.oznaceneRadkyProBegUpd[i] = radek;

                    gridView.SelectRow(radek);
                    if (i == 0)
                    {
                        // Ošetření pro to, že bude vrácena jen první hodnota.
                        this.ShowSelectedRow();
                        // Focus is set after ShowSelectedRow; in single-select mode
                        // ShowSelectedRow therefore scrolls to the focus held before the move.
                        gridView.FocusedRowHandle = radek;
                    }
                    i++;

                }
            }
        }

        /// <summary>
        /// Row handle of the current record, or -1 when there is none; kept separately from the
        /// view's focused handle because in multiselect mode the two can differ.
        /// </summary>
        private int currentRowNumber = -1;
        /// <summary>
        /// Setting clamps the value, focuses that row and, in multiselect mode, makes it the only
        /// selected row, then runs focuseRowChanged unless srovnejOznaceni set blah. Errors are
        /// reported with session details and not thrown.
        /// </summary>
        public int CurrentRowNumber
        {
            set
            {
                if (this.gridView != null)
                {
                    try
                    {
                        // Values past the end clamp: with 10 rows, 15 becomes 9; with no rows the
                        // result is -1.
                        if (value >= this.gridView.DataRowCount)
                        {
                            if (this.gridView.DataRowCount == 0) currentRowNumber = -1;
                            else currentRowNumber = this.gridView.DataRowCount - 1;
                        }
                        else
                        {
                            currentRowNumber = value;
                        }

                        // Only -1 skips focusing.
                        if (currentRowNumber != -1)
                        {
                            // Setting FocusedRowHandle raises FocusedRowChanged, whose handler can
                            // set currentRowNumber to -1 in multiselect mode when nothing is
                            // selected yet, so the value is saved here.
                            int tmpCurrentRowNumber = this.currentRowNumber;

                            this.gridView.FocusedRowHandle = this.currentRowNumber;

                            if (this.IsMultiSelect)
                            {
                                // Restores the value the focus event may have cleared before
                                // selecting the row.
                                this.currentRowNumber = tmpCurrentRowNumber;

                                this.gridView.ClearSelection();
                                this.gridView.SelectRow(this.currentRowNumber);
                            }

                            // blah suppresses exactly one focuseRowChanged call and is cleared
                            // when it does.
                            if (this.blah)
                                this.blah = false;
                            else
                                this.focuseRowChanged(null, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                    }
                }
            }
            get
            {
                return this.currentRowNumber;
            }
        }

        /// <summary>
        /// Set only by focuseRowChanged and cleared by OdstranSiObjekty.
        /// </summary>
        private DataRow currentDataRow = null;
        public DataRow CurrentDataRow
        {
            get
            {
                return currentDataRow;
            }
        }

        /// <summary>
        /// Returns the IDIdentifier values of the selected rows in multiselect mode; null in
        /// single-select mode, when nothing is selected, or when the column is absent.
        /// </summary>
        public string[] GetOznacenaID()
        {
            string[] returned = null;
            if (IsMultiSelect)
            {
                DataTable ting = GetSelectedRows();
                // Checks the column on the copied table so a missing IDIdentifier gives null
                // instead of throwing.
                if (ting != null && ting.Rows.Count > 0 && ting.Columns.Contains(IDIdentifier))
                {
                    returned = new string[ting.Rows.Count];
                    for (int i = 0; i < returned.Length; i++)
                    {
                        returned[i] = ting.Rows[i][IDIdentifier].ToString();
                    }
                }
            }
            return returned;
        }

        /// <summary>
        /// Updates one record of the bound table, matched by id text ignoring case. A null newRow
        /// removes the match; otherwise its values are copied by column position, and an id that is
        /// not found is appended with ImportRow. newRow must have its columns in the same order as
        /// the table.
        /// </summary>
        private void refreshRow(string uid, DataRow newRow)
        {
            bool musisemPridat = true;
            // IDIdentifier is never null through its setter, so this resolves to IDIdentifier.
            string sloupecID = IDIdentifier == null ? "id" : IDIdentifier;

            DataTable zdroj = this.GetDataTable();

            foreach (DataRow editovana in zdroj.Rows)
            {
                // uid must not be null here; RefreshRow rejects null and empty uids before calling
                // this method.
                if (editovana[sloupecID].ToString().ToLower() == (uid).ToLower())
                {
                    musisemPridat = false;
                    // Removal stops the loop at once, since the collection being enumerated has
                    // changed.
                    if (newRow == null)
                    {
                        zdroj.Rows.Remove(editovana);
                        break;
                    }
                    else
                    {
                        // Copies column by column into the existing row so the DataRow object, and
                        // any reference held to it, stays the same.
                        for (int i = 0; i < zdroj.Columns.Count; i++)
                        {
                            editovana[i] = newRow[i];
                        }
                        break;
                    }
                }
            }
            // No match means the record is new to this list.
            if (musisemPridat)
            {
                zdroj.ImportRow(newRow);
            }
        }

        /// <summary>
        /// Applies a single record change from outside and keeps the user's position, filter and
        /// selection. The sequence is: open an update, capture the selected ids, filter and current
        /// row, change the table, restore the row, re-report focus when the changed record is the
        /// current one, reapply the filter, close the update, restore the multiselect selection and
        /// recompute summaries.
        /// </summary>
        public void RefreshRow(string uid, DataRow newRow)
        {
            // Null or empty uid does nothing; the message is shown only when
            // Enviroment.JsemNaProseku() returns true.
            if (uid == null || uid == "")
            {
                if (Enviroment.JsemNaProseku())
                    AvMessageBox.Show("Do metody AvROGrid.RefreshRow nelze poslat null.");

                return;
            }

            AvTrace.WriteToTrace("Begin refreshRow", this, this.vratSessionId());

            // Paired with the EndUpdate further down; every return after this point goes through
            // that EndUpdate.
            BeginUpdate();

            // Ids are captured instead of handles because removing or adding a row can shift
            // handles.
            string[] selectedID = GetOznacenaID();
            string filter = this.GetFilter();

            // Remembered so the user stays on the same position after the change.
            int currRow = this.CurrentRowNumber;

            // Changes the bound table while the grid is inside BeginUpdate.
            this.refreshRow(uid, newRow);

            // Reassigned immediately so focus and the current record follow the changed table.
            this.CurrentRowNumber = currRow;
            if (this.gridView.RowCount > 0)
            {
                this.grid.Refresh();
                string sloupecID = IDIdentifier == null ? "id" : IDIdentifier;

                try
                {
                    // Re-reports focus when the changed record is the current one, so RowChange
                    // subscribers see the new values.
                    if (uid == CurrentDataRow[sloupecID].ToString())
                    {
                        focuseRowChanged(null, null);
                    }
                }
                catch (System.Data.RowNotInTableException)
                {
                    // A current row removed from its table throws RowNotInTableException here,
                    // which also means focus must be re-reported.
                    focuseRowChanged(null, null);
                }
                catch (System.NullReferenceException)
                {
                    focuseRowChanged(null, null);
                }
            }

            // pokud je právě nastavený na aktualizující kontrol filtr, je potřeba ho obnovit

            this.FiltrujSe(null);
            if (filter != null && filter.Length > 0)
            {
                this.FiltrujSe(filter);
            }


            // Set once more after reapplying the filter, because refiltering can move focus;
            // errors are ignored.
            try
            {
                this.CurrentRowNumber = currRow;
            }
            catch
            {
            }

            this.EndUpdate();

            // Selection is rebuilt by id after EndUpdate, since EndUpdate may have restored
            // handles that now point at other rows.
            if (this.IsMultiSelect && selectedID != null)
            {
                this.ClearSelection();
                this.SelectRows(IDIdentifier, selectedID);

                if (this.CurrentRowNumber == -1)
                {
                    try
                    {
                        this.CurrentRowNumber = currRow;
                    }
                    catch
                    {
                    }
                }
            }

            this.refreshSumy();
            AvTrace.WriteToTrace("End refreshRow", this, this.vratSessionId());
        }

        /// <summary>
        /// Table behind the bound DataView, or null before the first SetDataTable; several public
        /// methods dereference it without checking.
        /// </summary>
        private DataTable source
        {
            get
            {
                if (this.sourceView != null)
                {
                    return this.sourceView.Table;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Returns the bound table itself, not a copy; changes to it show in the grid.
        /// </summary>
        public DataTable GetDataTable()
        {
            return this.source;
        }

        /// <summary>
        /// Sets the default horizontal alignment of a cell from the static AvGrid settings for
        /// text, numbers and dates. For each type, Left maps to Near, Center to Center and any
        /// other value to Far. Column types not listed keep the view's default.
        /// </summary>
        private void gridView_RowCellDefaultAlignment(object sender, DevExpress.XtraGrid.Views.Base.RowCellAlignmentEventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                // Type is matched by its full name string.
                if (e.Column.ColumnType.ToString() == "System.String")
                {
                    HorizontalAlignment zarovnani = AvGrid.ZarovnaniTextu;
                    switch (zarovnani)
                    {
                        case HorizontalAlignment.Left:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
                            break;
                        case HorizontalAlignment.Center:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
                            break;
                        default:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                    }
                }

                // Byte, Decimal, Double, Int16, Int32 and Int64 share the number setting; other
                // numeric types such as Single are not included.
                if (e.Column.ColumnType.ToString() == "System.Byte" ||
                    e.Column.ColumnType.ToString() == "System.Decimal" ||
                    e.Column.ColumnType.ToString() == "System.Double" ||
                    e.Column.ColumnType.ToString() == "System.Int16" ||
                    e.Column.ColumnType.ToString() == "System.Int32" ||
                    e.Column.ColumnType.ToString() == "System.Int64")
                {
                    HorizontalAlignment zarovnani = AvGrid.ZarovnaniCisel;
                    switch (zarovnani)
                    {
                        case HorizontalAlignment.Left:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
                            break;
                        case HorizontalAlignment.Center:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
                            break;
                        default:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                    }
                }

                // Only DateTime uses the date setting.
                if (e.Column.ColumnType.ToString() == "System.DateTime")
                {
                    HorizontalAlignment zarovnani = AvGrid.ZarovnaniDatumu;
                    switch (zarovnani)
                    {
                        case HorizontalAlignment.Left:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
                            break;
                        case HorizontalAlignment.Center:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Center;
                            break;
                        default:
                            e.HorzAlignment = DevExpress.Utils.HorzAlignment.Far;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// DataView bound to the grid; its Table is what source returns and OdstranSiObjekty
        /// disposes.
        /// </summary>
        private DataView sourceView = null;

        /// <summary>
        /// Binds a table and builds its columns, as the three-argument overload does with
        /// createColumns true.
        /// </summary>
        public void SetDataTable(DataTable sourceTable)
        {
            SetDataTable(sourceTable, true);
        }
		
		/// <summary>
		/// Each call wraps the table in a new DataView, so a filter set on an earlier view is not
		/// carried over.
		/// </summary>
		public void SetDataTable(DataTable sourceTable, bool createColumns)
		{
			SetDataTable(new DataView(sourceTable), createColumns);
		}
		
        /// <summary>
        /// Binds the view and, when createColumns is true, rebuilds the columns with formatting,
        /// aggregates and colour rules. It then applies a sort order stored earlier, raises
        /// BylVyvolanRefreshDat, recomputes summaries and restores the view's RowFilter. Everything
        /// runs inside the grid's BeginUpdate/EndUpdate.
        /// </summary>
        public void SetDataTable(DataView sourceView, bool createColumns)
        {
            this.grid.BeginUpdate();
            AvTrace.WriteToTrace("Begin SetDataTable", this, this.vratSessionId());
            // A null view keeps the previously bound one, so this call can rebind the current view
            // with fresh columns.
            if (sourceView != null)
            {
                this.sourceView = sourceView;
            }


            string rowFilter = "";
            try
            {
                // Read before binding because assigning DataSource can change the filter; it is
                // compared and restored at the end.
                rowFilter = this.sourceView.RowFilter;
                AvTrace.WriteToTrace("SetDataTable - pred prirazenim DataSource", this, this.vratSessionId());
                this.grid.DataSource = this.sourceView;
                AvTrace.WriteToTrace("SetDataTable - po prirazeni DataSource", this, this.vratSessionId());
            }
            catch (Exception tab)
            {
                CYVETOErrors.UserErrors(tab, Session.Current.ID, Session.Current.LoginName);
            }

            AvTrace.WriteToTrace("SetDataTable - po prirazeni CS", this, this.vratSessionId());

            #region nacitaci cast
            // With createColumns false, existing columns and their settings are kept, and
            // aggregates and colour rules are not applied again.
            if (createColumns)
            {
                this.grid.MainView.PopulateColumns();
                AvTrace.WriteToTrace("SetDataTable - po populate columns", this, this.vratSessionId());
                for (int i = 0; i < this.gridView.Columns.Count; i++)
                {
                    try
                    {
                        GridColumn column = this.gridView.Columns[i];
                        // Columns cannot take focus, which fits a grid that is never edited.
                        column.Options = column.Options & ~ColumnOptions.CanFocused;
                        // Decimal columns default to two decimals with space-grouped thousands
                        // unless the grid lists a different decimal count for that field.
                        if (column.ColumnType.ToString() == "System.Decimal")
                        {
                            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                            column.DisplayFormat.FormatString = "# ### ### ### ### ##0.00";
                            // SeznamJinychNumericFormat maps field names to decimal counts that
                            // replace the two-decimal default.
                            if ((grid.SeznamJinychNumericFormat != null) && (grid.SeznamJinychNumericFormat.Contains(column.FieldName)))
                            {
                                this.grid.SetColumnNumericFormat(column.FieldName, Convert.ToInt32(grid.SeznamJinychNumericFormat[column.FieldName].ToString()), this.gridView);
                            }
                        }

                        // Only DateTime columns named in LongDateTimeColumns show the time; others
                        // keep the view's default format.
                        if (column.ColumnType.ToString() == "System.DateTime" && this.existInArray(LongDateTimeColumns, column.FieldName))
                        {
                            column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                            column.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
                        }

                        // With GroupingEnabled false, each column is also barred from being
                        // grouped individually.
                        if (!GroupingEnabled)
                        {
                            column.Options = column.Options & ~ ColumnOptions.CanGrouped;
                        }
                    }
                    catch (Exception tab)
                    {
                        CYVETOErrors.UserErrors(tab, Session.Current.ID, Session.Current.LoginName);
                    }
                }
                AvTrace.WriteToTrace("SetDataTable - po vytvoreni sloupcu", this, this.vratSessionId());
                // The footer is switched on when any aggregate has been set with
                // SetAggregateColumns.
                if (this.aggregateColumnsNames != null)
                {
                    this.NastavViditelnostSumBaru(true);
                    for (int i = 0; i < this.aggregateColumnsNames.Length; i++)
                    {
                        try
                        {
                            // By default the summary shows under its own column;
                            // aggregateColumnsShowInColumn can redirect it to another column.
                            string columnInWhichWillBeShowed = this.aggregateColumnsNames[i];
                            if (this.aggregateColumnsShowInColumn != null && this.aggregateColumnsShowInColumn[i] != null)
                            {
                                columnInWhichWillBeShowed = this.aggregateColumnsShowInColumn[i];
                            }
                            GridColumn column = this.gridView.Columns[this.aggregateColumnsNames[i]];
                            GridColumn sumColumn = this.gridView.Columns[columnInWhichWillBeShowed];
                            // SummaryType is cast to the library's summary type by numeric value,
                            // so their members must match one for one.
                            sumColumn.SummaryItem.SummaryType = (DevExpress.Data.SummaryItemType)this.aggregateColumnsFunctions[i];

                            if (this.aggregateColumnsPopis != null && this.aggregateColumnsPopis[i] != null)
                                sumColumn.SummaryItem.DisplayFormat = this.aggregateColumnsPopis[i] + AvGrid.GetColumnFormatString(this.gridView.Columns[this.aggregateColumnsNames[i]]);
                            else
                                sumColumn.SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[this.aggregateColumnsNames[i]], this.aggregateColumnsFunctions[i]);

                            new GridGroupSummaryItem(sumColumn.SummaryItem.SummaryType, sumColumn.FieldName, column, sumColumn.DisplayFormat.FormatString);
                            // A group summary for the same function is added so every group row
                            // also shows the aggregate.
                            this.gridView.GroupSummary.Add((DevExpress.Data.SummaryItemType)this.aggregateColumnsFunctions[i], this.aggregateColumnsNames[i], this.gridView.Columns[columnInWhichWillBeShowed]);
                            if (this.aggregateColumnsPopis != null && this.aggregateColumnsPopis[i] != null)
                                this.gridView.GroupSummary[this.gridView.GroupSummary.Count - 1].DisplayFormat = this.aggregateColumnsPopis[i] + AvGrid.GetColumnFormatString(this.gridView.Columns[this.aggregateColumnsNames[i]]);
                            else
                                this.gridView.GroupSummary[this.gridView.GroupSummary.Count - 1].DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[this.aggregateColumnsNames[i]], this.aggregateColumnsFunctions[i]);
                        }
                        catch (Exception tab)
                        {
                            // A failure, such as an unknown column name, is shown in a message box
                            // naming the column, and the loop carries on.
                            string tabular = tab.Message + "(SC " + this.aggregateColumnsNames[i] + ")";
                            AvMessageBox.Show(tabular, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }                
                AvTrace.WriteToTrace("SetDataTable - po sumacnich sloupcich", this, this.vratSessionId());
                // Colour rules need the new columns, so they are built after column creation.
                rozeberBarvicky();
                AvTrace.WriteToTrace("SetDataTable - po vyladeni barev", this, this.vratSessionId());
            }
            #endregion
            // Applies a sort order that setSortOrder stored because no columns existed at the
            // time, then clears it so it is used only once.
            if(sortColumns != null)
            {
                setSortOrder(sortColumns, sortOrder);
                this.sortColumns = null;
                this.sortOrder = null;
                AvTrace.WriteToTrace("SetDataTable - po sort order", this, this.vratSessionId());
            }

            // Raised with null event arguments after the data and columns are in place.
            if (this.er != null)
            {
                this.er(this, null);
                AvTrace.WriteToTrace("SetDataTable - po BylVyvolanRefreshDat", this, this.vratSessionId());
            }

            AvTrace.WriteToTrace("SetDataTable - .EndUpdate()", this, this.vratSessionId());
            this.refreshSumy();
            AvTrace.WriteToTrace("SetDataTable - po refreshSumy", this, this.vratSessionId());

            // Restores the filter only when binding changed it.
            if (this.sourceView.RowFilter != rowFilter) this.sourceView.RowFilter = rowFilter;

            AvTrace.WriteToTrace("End SetDataTable", this, this.vratSessionId());
            // Closes the grid's BeginUpdate from the start of this method so the grid redraws
            // once.
            this.grid.EndUpdate();
        }

        /// <summary>
        /// Turns each entry of ColorStyles into a named style with the entry's background colour
        /// and a format condition on its column. A style name that already exists makes the style
        /// Add throw, and that entry is skipped, so a rebuild does not duplicate styles.
        /// </summary>
        private void rozeberBarvicky()
        {
            if (this.colorStyles != null)
            {
                for (int i = 0; i < this.colorStyles.Length; i++)
                {
                    // A missing column is reported with a warning; when Enviroment.JsemNaProseku()
                    // is true, the table is also written to an XML debug file.
                    if (this.gridView.Columns[this.colorStyles[i].ColumnName] == null)
                    {
                        CYVETO.WinControls.Basic.AvMessageBox.Show("Sloupeček " + this.colorStyles[i].ColumnName + " není součástí tabulky, proto nebude fungovat barevné rozlišování řádků.",
                                                                "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (Enviroment.JsemNaProseku())
                        {
                            CYVETO.WinControls.Basic.AvMessageBox.Show("Ladící soubor bude uložen na C:\\ladim.xml.",
                                                                    "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.source.WriteXml("c:\\ladim.xml");
                        }
                    }
                    // Starts at Equal so any condition not listed in the switch falls back to
                    // equality.
                    FormatConditionEnum podminka = FormatConditionEnum.Equal;
                    switch (this.colorStyles[i].Podminka)
                    {
                        case ColorConditionsEnum.Between:
                            podminka = FormatConditionEnum.Between;
                            break;
                        case ColorConditionsEnum.Equal:
                            podminka = FormatConditionEnum.Equal;
                            break;
                        case ColorConditionsEnum.Greater:
                            podminka = FormatConditionEnum.Greater;
                            break;
                        case ColorConditionsEnum.GreaterOrEqual:
                            podminka = FormatConditionEnum.GreaterOrEqual;
                            break;
                        case ColorConditionsEnum.Less:
                            podminka = FormatConditionEnum.Less;
                            break;
                        case ColorConditionsEnum.LessOrEqual:
                            podminka = FormatConditionEnum.LessOrEqual;
                            break;
                        case ColorConditionsEnum.NotBetween:
                            podminka = FormatConditionEnum.NotBetween;
                            break;
                        case ColorConditionsEnum.NotEqual:
                            podminka = FormatConditionEnum.NotEqual;
                            break;
                    }
                    ViewStyle viewStyle;

                    // Adding fails for a name that is already registered.
                    try
                    {
                        viewStyle = grid.Styles.Add(colorStyles[i].StyleName, string.Empty);
                    }
                    catch (ArgumentException)
                    {
                        // Skips to the next entry without adding its condition.
                        continue;
                    }

                    viewStyle.BackColor = this.colorStyles[i].Barva;

                    // Hodnota1 and Hodnota2 are the condition's values; only Between and
                    // NotBetween use both.
                    StyleFormatCondition fc = new StyleFormatCondition(podminka, null, this.colorStyles[i].StyleName,
                                                                       this.colorStyles[i].Hodnota1, this.colorStyles[i].Hodnota2,
                                                                       this.gridView.Columns[this.colorStyles[i].ColumnName], true);
                    this.gridView.FormatConditions.Add(fc);
                }
            }
        }

        /// <summary>
        /// Groups by the given columns with the first name as the outermost level, then expands
        /// every group. Unknown names throw.
        /// </summary>
        public void Grupovani(string[] columns)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                // Group index follows array position: ["Rok", "Mesic"] groups by Rok first, then
                // by Mesic within it.
                gridView.Columns[columns[i]].GroupIndex = i;
            }
            // Expanded so all data rows stay visible after grouping.
            this.gridView.ExpandAllGroups();
        }

        /// <summary>
        /// True when any selected handle is a group row; false for no selection.
        /// </summary>
        public bool IsSelectedGroupRow()
        {
            {
                if (this.gridView.GetSelectedRows() != null)
                {
                    foreach (int i in this.gridView.GetSelectedRows())
                    {
                        if (this.gridView.IsGroupRow(i)) return true;
                    }
                }
                return false;
            }
        }

        public void SetColumnWidth(string columnName, int width)
        {
            this.gridView.Columns[columnName].Width = width;
        }

        public void SetHeaderText(string columnName, string newText)
        {
            this.gridView.Columns[columnName].Caption = newText;
        }

        /// <summary>
        /// Pokud je hodnota VisibleIndex == -1, sloupec není zobrazen.
        /// </summary>
        /// <returns></returns>
        public bool IsColumnVisible(string columnName)
        {
            // Unknown column names throw.
            return this.gridView.Columns[columnName].VisibleIndex > -1;
        }

        private void HideColumn(int columnNumber)
        {
            // VisibleIndex -1 hides a column while it remains in the view.
            this.gridView.Columns[columnNumber].VisibleIndex = -1;
        }

        public void HideColumn(string columnName)
        {
            this.gridView.Columns[columnName].VisibleIndex = -1;
        }

        /// <summary>
        /// Hides every column; UpravSloupce then shows the permitted ones again.
        /// </summary>
        public void HideAll()
        {
            foreach (GridColumn column in this.gridView.Columns)
            {
                column.VisibleIndex = -1;
            }
        }

        /// <summary>
        /// Index 0 moves the column to the front, pushing the others right.
        /// </summary>
        public void ShowColumn(string columnName)
        {
            this.gridView.Columns[columnName].VisibleIndex = 0;
        }

        /// <summary>
        /// Returns the array itself, with rows of data name, caption and rights suffix, or null
        /// before ColumnMapping.
        /// </summary>
        public string[,] GetColumnMapping()
        {
            return this.visibleColumnDefinition;
        }

        /// <summary>
        /// One row per mapped column: [i,0] data column name, [i,1] caption, [i,2] suffix for the
        /// rights key.
        /// </summary>
        private string[,] visibleColumnDefinition;

        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        private string guidProText = null;
        public string GuidProText
        {
            set { guidProText = value; }
            get { return guidProText; }
        }

        /// <summary>
        /// Uses the data column names as the rights suffixes.
        /// </summary>
        public void ColumnMapping(string[] dataSetNames, string[] publicNames)
        {
            ColumnMapping(dataSetNames, publicNames, dataSetNames);
        }

        /// <summary>
        /// Defines which columns UpravSloupce may show, with their captions and rights suffixes;
        /// all three arrays must have the same length or an OnlyInformationException is thrown.
        /// </summary>
        public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo)
        {
            if (dataSetNames.Length != publicNames.Length || dataSetNames.Length != guidsProPravo.Length)
                throw new OnlyInformationException("Pole předaná do metody ColumnMapping musí mít shodnou délku.");

            // Replaces any earlier mapping completely.
            this.visibleColumnDefinition = new string[dataSetNames.Length, 3];
            for (int i = 0; i < dataSetNames.Length; i++)
            {
                this.visibleColumnDefinition[i, 0] = dataSetNames[i];
                this.visibleColumnDefinition[i, 1] = publicNames[i];
                this.visibleColumnDefinition[i, 2] = guidsProPravo[i];
            }
        }

        /// <summary>
        /// Session id for the trace entries; an empty string when the session is not available.
        /// </summary>
        private string vratSessionId()
        {
            string uzivatel = "";

            try
            {
                uzivatel = Session.Current.ID.ToString();
            }
            catch (SpatnePouzitiSessionException)
            {
            }

            return uzivatel;
        }

        /// <summary>
        /// Checks column rights; see the overload.
        /// </summary>
        public void UpravSloupce()
        {
            this.UpravSloupce(false);
        }

        /// <summary>
        /// Rebuilds column visibility: applies pending fixed columns, hides everything, then shows
        /// the mapped columns the user may see, with their captions, check editors and
        /// hidden-column exceptions, and best-fits the widths. Without a mapping it only hides
        /// InvisibleColumns. The work runs inside BeginUpdate/EndUpdate so the grid redraws once.
        /// </summary>
        public void UpravSloupce(bool bezKontrolyPrav)
        {
            this.BeginUpdate();
            try
            
            {
                // Tells EndUpdate to run this method again once a detached data source has been
                // rebound.
                this.volanoUpravSloupcePoBeginUpd = true;
                // Fixed-column requests made before the columns existed are applied now.
                setFixColumnsAfterCreateColumns();
                // A column is shown unless write access to its rights key is denied.
                ConditionList condition = CYVETO.CYVETOFramework.Security.ConditionList.Write;
                if (this.visibleColumnDefinition != null)
                {
                    AvTrace.WriteToTrace("Begin - AvROGrid.UpravSloupce()", this, this.vratSessionId());
                    // The collection is read live, so the captions and options changed below take
                    // effect at once.
                    GridColumnCollection columns = this.gridView.Columns;

                    // Nejprve všechny nastavím jako neviditebné.
                    this.HideAll();

                    // Unmapped columns are also removed from the customization form, so users
                    // cannot bring them back.
                    foreach (GridColumn column in columns)
                    {
                        column.Options = column.Options & ~ColumnOptions.ShowInCustomizationForm;
                    }

                    // Walks the mapping backwards because ShowColumn puts each column at index 0.
                    // For [A, B, C], C goes to 0, then B pushes it to 1, then A goes first, ending
                    // as A, B, C.
                    for (int i = this.visibleColumnDefinition.GetLength(0) - 1; i >= 0; i--)
                    {
                        try
                        {
                            // The key is GuidProPravo, "_" and the suffix from the mapping;
                            // bezKontrolyPrav skips the check.
                            if (bezKontrolyPrav ||
                                !CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(
                                     GuidProPravo + "_" + this.visibleColumnDefinition[i, 2], condition))
                            {

                                columns[this.visibleColumnDefinition[i, 0]].Options |= ColumnOptions.ShowInCustomizationForm;
                                columns[this.visibleColumnDefinition[i, 0]].Caption = this.visibleColumnDefinition[i, 1];
                                this.ShowColumn(this.visibleColumnDefinition[i, 0]);

                                // Columns listed in CheckBoxColumns are drawn with the check
                                // editor.
                                if (existInArray(this.CheckBoxColumns, visibleColumnDefinition[i, 0]))
                                {
                                    this.gridView.Columns[this.visibleColumnDefinition[i, 0]].ColumnEdit = this.repositoryItemCheckEdit1;
                                }

                                // InvisibleColumns stay hidden but remain available in the
                                // customization form.
                                if (existInArray(this.InvisibleColumns, visibleColumnDefinition[i, 0]))
                                {
                                    this.gridView.Columns[this.visibleColumnDefinition[i, 0]].VisibleIndex = -1;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            string text = e.Message + "(" + this.visibleColumnDefinition[i, 0] + ")";
                            CYVETO.WinControls.Basic.AvMessageBox.Show(text, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (this.invisibleColumns != null && this.invisibleColumns.Length > 0)
                {
                    // Without a mapping every column stays as it was except the listed ones;
                    // unknown names are skipped.
                    foreach (string s in this.invisibleColumns)
                    {
                        if (this.gridView.Columns.ColumnByFieldName(s) != null)
                            this.gridView.Columns[s].VisibleIndex = -1;
                    }
                }
                
                AvTrace.WriteToTrace("Best fit columns - AvROGrid.UpravSloupce()", this, this.vratSessionId());

                // Best-fit measures at most 30 rows, as set in the constructor.
                this.gridView.BestFitColumns();

                AvTrace.WriteToTrace("End - AvROGrid.UpravSloupce()", this, this.vratSessionId());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when an exception propagates, so the update count stays balanced.
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Sizes every column to its content, measuring at most 30 rows.
        /// </summary>
        public void BestFitColumns()
        {
            gridView.BestFitColumns();
        }

        /// <summary>
        /// Sets the RowFilter of the bound DataView; null or an empty string removes the filter. If
        /// filtering drops every selected row in multiselect mode, the current row is selected
        /// again. Errors such as invalid filter syntax are reported, not thrown.
        /// </summary>
        public void FiltrujSe(string filter)
        {
            try
            {
                int selRows = 0;
                // The count is taken before filtering so the loss of the whole selection can be
                // detected.
                if (this.IsMultiSelect)
                    selRows = this.gridView.SelectedRowsCount;

                ((DataView)this.gridView.DataSource).RowFilter = filter;

                // Selects currentRowNumber as a handle in the filtered view, even if that handle
                // now holds another record.
                if (selRows > 0 && this.gridView.SelectedRowsCount == 0)
                {
                    this.gridView.SelectRow(currentRowNumber);
                }
                this.RefreshDataSource();
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Builds the current sort as "Field Asc,Field Desc" in sort priority order; null when
        /// nothing is sorted.
        /// </summary>
        public string GetSort()
        {
            string returned = null;
            for (int i = 0; i < this.gridView.Columns.View.SortedColumns.Count; i++)
			{
                // Fields are joined with commas; appending to null gives the first name alone.
                if (returned == null) returned += this.gridView.Columns.View.SortedColumns[i].FieldName;
				else returned += "," + this.gridView.Columns.View.SortedColumns[i].FieldName;
				switch (this.gridView.Columns.View.SortedColumns[i].SortOrder)
				{
					case DevExpress.Data.ColumnSortOrder.Ascending:
						returned += " Asc";
						break;
					case DevExpress.Data.ColumnSortOrder.Descending:
						returned += " Desc";
						break;
				}
			}

			return returned;
		}

		/// <summary>
		/// Lists the field names of columns whose footer summary is Sum; null when there are none.
		/// </summary>
		public string[] GetSummaryItem()
		{
			int pocet = 0;
			for(int i = 0; i < this.gridView.Columns.Count; i++)
			{
				if(this.gridView.Columns[i].SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.Sum) 
				pocet++;
			}

			string[] returned = null;
			if(pocet > 0)
			returned = new string[pocet];

			int poc = 0;
			for(int i = 0; i < this.gridView.Columns.Count; i++)
			{
				if(this.gridView.Columns[i].SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.Sum)
				{
					returned[poc] = this.gridView.Columns[i].FieldName;
							poc++;
				}
			}

			return returned;
		}

		/// <summary>
		/// Requires the bound DataSource to be a DataView; before SetDataTable this throws.
		/// </summary>
		public string GetFilter()
		{
            return ((DataView)this.gridView.DataSource).RowFilter;
		}

		/// <summary>
		/// Každý sloupec obsahuje informace v poli sestavy 
		/// sloupec 0 = název položky v poli, 1 =  zobrazovaný název v poli,
		///  2 = Zobrazeni v poli, 3 = smer sorteni, 4 = index seskupeni.
		/// </summary>
		public string[,] GetGridColumns()
		{
			// Returns a 6 × N table indexed [field, column]: 0 field name, 1 caption, 2 visible
			// index, 3 sort order, 4 group index, 5 checkbox flag.
			string[,] cas = new string[6, this.gridView.Columns.Count];
            for (int x = 0; x < this.gridView.Columns.Count; x++)
            {
                cas[0, x] = this.gridView.Columns[x].FieldName;
                cas[1, x] = this.gridView.Columns[x].Caption;
                // Columns excluded from the customization form get "-2" in row 2 instead of a
                // visible index.
                if ((this.gridView.Columns[x].Options & ColumnOptions.ShowInCustomizationForm) > 0)
                {
                    if (this.gridView.GroupedColumns.Count > 0)
                    {
                        // Aby nemely sloupce co jsou v groupingu stejne VisibleIndex, dostanou -1.
                        bool jetoGrouping = false;
                        for (int i = 0; i < this.gridView.GroupedColumns.Count; i++)
                        {
                            if (this.gridView.GroupedColumns[i].FieldName == this.gridView.Columns[x].FieldName)
                            {
                                jetoGrouping = true;
                                break;
                            }
                        }
                        // Grouped columns get "-1" so they do not share a visible index with a
                        // displayed column.
                        if (jetoGrouping) cas[2, x] = "-1";
                        else cas[2, x] = this.gridView.Columns[x].VisibleIndex.ToString();
                    }
                    else
                    {
                        cas[2, x] = this.gridView.Columns[x].VisibleIndex.ToString();
                    }
                }
                else cas[2, x] = "-2";
                cas[3, x] = this.gridView.Columns[x].SortOrder.ToString();
                cas[4, x] = this.gridView.Columns[x].GroupIndex.ToString();
                // Row 5 becomes "1" when the field is in CheckBoxColumns, compared without regard
                // to case.
                cas[5, x] = "0";

                // A null CheckBoxColumns leaves every flag at "0".
                if (this.CheckBoxColumns != null)
                {
                    for (int i = 0; i < this.CheckBoxColumns.Length; i++)
                    {
                        if (cas[0, x].ToUpper() == this.CheckBoxColumns[i].ToUpper())
                        {
                            cas[5, x] = "1";
                            break;
                        }
                    }
                }
            }
            return cas;
        }

        /// <summary>
        /// Field names that UpravSloupce draws as check boxes and GetGridColumns flags in row 5.
        /// </summary>
        private string[] checkBoxColumns = null;

        public string[] CheckBoxColumns
        {
            get
            {
                return checkBoxColumns;
            }
            set
            {
                checkBoxColumns = value;
            }
        }

	    /// <summary>
	    /// Field names UpravSloupce keeps hidden.
	    /// </summary>
	    private string[] invisibleColumns;
	    
	        /// <summary>
	    /// Pole jmen sloupců, které se nemají zobrazit.
	    /// </summary>
	    public string[] InvisibleColumns
        {
            get
            {
                return invisibleColumns;
            }
            set
            {
                invisibleColumns = value;
            }
        }
	    
        /// <summary>
        /// pole nazvů sloupců, které obsahují datum v dlouhém formátu
        /// </summary>
        private string[] longDateTimeColumns;

        /// <summary>
        /// pole nazvů sloupců, které obsahují datum v dlouhém formátu
        /// </summary>
        public string[] LongDateTimeColumns
        {
            get
            {
                return longDateTimeColumns;
            }
            set
            {
                longDateTimeColumns = value;
            }
        }

        /// <summary>
        /// Exact, case-sensitive membership test; a null array contains nothing.
        /// </summary>
        private bool existInArray(string[] pole, string co)
        {
            bool returned = false;
            if (pole != null)
            {
                foreach (string s in pole)
                {
                    if (s == co)
                    {
                        returned = true;
                        break;
                    }
                }
            }
            return returned;
        }

		#region Windows Form Designer generated code
	    /// <summary>
	    /// Sort order requested before columns existed; SetDataTable applies it once and clears it.
	    /// </summary>
	    private string[] sortColumns = null;
        /// <summary>
        /// Directions matching sortColumns by position.
        /// </summary>
        private DevExpress.Data.ColumnSortOrder[] sortOrder = null;
	    /// <summary>
	    /// Fixed-column requests for columns that do not exist yet, keyed by field name; applied by
	    /// setFixColumnsAfterCreateColumns.
	    /// </summary>
	    private System.Collections.Hashtable htFixedColumns = null;
		/// <summary>
		/// Creates the grid, view, editors and status bar and sets their styles, options and
		/// layout. The EvenRow (grey 223) and OddRow (white) styles defined here are the colours
		/// nastavFocusedCellStyle copies. Grid Click and DoubleClick and the control's Resize are
		/// wired here.
		/// </summary>
		private void InitializeComponent()
        {
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.grid = new CYVETO.WinControls.Basic.AvGrid(this.gridView);
			this.persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.StatusBar1 = new CYVETO.WinControls.Basic.AvStatusBar();
			this.PozicePocet = new System.Windows.Forms.StatusBarPanel();
			this.SqlCriteria = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PozicePocet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SqlCriteria)).BeginInit();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.ExternalRepository = this.persistentRepository1;
			this.grid.ForeColor = System.Drawing.Color.Blue;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MainView = this.gridView;
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(336, 276);
			this.grid.Styles.AddReplace("Preview", new DevExpress.Utils.ViewStyle("Preview", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, true, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Top, null, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)))));
			this.grid.Styles.AddReplace("FooterPanel", new DevExpress.Utils.ViewStyle("FooterPanel", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("GroupButton", new DevExpress.Utils.ViewStyle("GroupButton", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("EvenRow", new DevExpress.Utils.ViewStyle("EvenRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(223)), ((System.Byte)(223))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("HideSelectionRow", new DevExpress.Utils.ViewStyle("HideSelectionRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(208)), ((System.Byte)(200)))));
			this.grid.Styles.AddReplace("PressedColumn", new DevExpress.Utils.ViewStyle("PressedColumn", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold), "HeaderPanel", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseForeColor, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("GroupPanel", new DevExpress.Utils.ViewStyle("GroupPanel", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(58)), ((System.Byte)(110)), ((System.Byte)(165))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("Empty", new DevExpress.Utils.ViewStyle("Empty", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(243)), ((System.Byte)(243))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("HeaderPanel", new DevExpress.Utils.ViewStyle("HeaderPanel", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("GroupRow", new DevExpress.Utils.ViewStyle("GroupRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192)))));
			this.grid.Styles.AddReplace("HorzLine", new DevExpress.Utils.ViewStyle("HorzLine", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192))), System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)))));
			this.grid.Styles.AddReplace("FocusedRow", new DevExpress.Utils.ViewStyle("FocusedRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("VertLine", new DevExpress.Utils.ViewStyle("VertLine", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(192))), System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128)))));
			this.grid.Styles.AddReplace("GroupFooter", new DevExpress.Utils.ViewStyle("GroupFooter", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Far, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(202)), ((System.Byte)(202)), ((System.Byte)(202))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("FocusedCell", new DevExpress.Utils.ViewStyle("FocusedCell", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(10)), ((System.Byte)(10)), ((System.Byte)(138))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("OddRow", new DevExpress.Utils.ViewStyle("OddRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("SelectedRow", new DevExpress.Utils.ViewStyle("SelectedRow", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseImage, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(10)), ((System.Byte)(10)), ((System.Byte)(138))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("FocusedGroup", new DevExpress.Utils.ViewStyle("FocusedGroup", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "FocusedRow", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("Row", new DevExpress.Utils.ViewStyle("Row", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.Styles.AddReplace("FilterPanel", new DevExpress.Utils.ViewStyle("FilterPanel", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(128))), System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)))));
			this.grid.Styles.AddReplace("DetailTip", new DevExpress.Utils.ViewStyle("DetailTip", "GridView", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(225))), System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)))));
			this.grid.TabIndex = 0;
			this.grid.Click += new System.EventHandler(this.grid_Click);
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
			// 
			// persistentRepository1
			// 
			this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                                                                                                                this.repositoryItemTextEdit1,
                                                                                                                this.repositoryItemCheckEdit1});
			// 
			// repositoryItemTextEdit1
			// 
			this.repositoryItemTextEdit1.AllowFocused = false;
			this.repositoryItemTextEdit1.AutoHeight = false;
			this.repositoryItemTextEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.Style = new DevExpress.Utils.ViewStyle("ControlStyle", "BaseEdit", new System.Drawing.Font("Microsoft Sans Serif", 8F), "", DevExpress.Utils.StyleOptions.StyleEnabled | DevExpress.Utils.StyleOptions.UseBackColor | DevExpress.Utils.StyleOptions.UseDrawEndEllipsis | DevExpress.Utils.StyleOptions.UseDrawFocusRect | DevExpress.Utils.StyleOptions.UseFont | DevExpress.Utils.StyleOptions.UseForeColor | DevExpress.Utils.StyleOptions.UseHorzAlignment | DevExpress.Utils.StyleOptions.UseImage | DevExpress.Utils.StyleOptions.UseVertAlignment | DevExpress.Utils.StyleOptions.UseWordWrap, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Default, null, System.Drawing.SystemColors.ControlLight, System.Drawing.SystemColors.WindowText);
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AllowFocused = false;
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// gridView
			// 
			this.gridView.BehaviorOptions = ((DevExpress.XtraGrid.Views.Grid.BehaviorOptionsFlags)(393574));
			this.gridView.OptionsDetail.AllowZoomDetail = true;
			this.gridView.OptionsCustomization.AllowFilter = true;
			this.gridView.OptionsCustomization.AllowGroup = true;
			this.gridView.OptionsCustomization.AllowSort = true;
			this.gridView.OptionsDetail.EnableMasterViewMode = true;
			this.gridView.OptionsBehavior.SmartVertScrollBar = true;
			this.gridView.OptionsNavigation.AutoMoveRowFocus = true;
			this.gridView.OptionsView.ShowFilterPanel = true;
			this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.gridView.DefaultEdit = this.repositoryItemTextEdit1;
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
			this.gridView.GroupPanelText = "K seskupení podle sloupce přetáhni myší hlavičku sloupce sem";
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.VertScrollTipFieldName = null;
			this.gridView.OptionsBehavior.AllowIncrementalSearch = true;			
			// 
			// StatusBar1
			// 
			this.StatusBar1.Location = new System.Drawing.Point(0, 276);
			this.StatusBar1.Name = "StatusBar1";
			this.StatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.PozicePocet,
																						  this.SqlCriteria});
			this.StatusBar1.ShowPanels = true;
			this.StatusBar1.Size = new System.Drawing.Size(336, 20);
			this.StatusBar1.SizingGrip = false;
			this.StatusBar1.TabIndex = 1;
			this.StatusBar1.Text = "Info:";
			// 
			// PozicePocet
			// 
			this.PozicePocet.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.PozicePocet.Text = "0/0";
			this.PozicePocet.Width = 150;
			// 
			// SqlCriteria
			// 
			this.SqlCriteria.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.SqlCriteria.MinWidth = 0;
			this.SqlCriteria.Width = 10;
			// 
			// AvROGrid
			// 
			this.Controls.Add(this.grid);
			this.Controls.Add(this.StatusBar1);
			this.Name = "AvROGrid";
			this.Size = new System.Drawing.Size(336, 296);
			this.Resize += new System.EventHandler(this.AvROGrid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PozicePocet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SqlCriteria)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Keeps the status bar spanning the full width at the bottom edge after a resize.
        /// </summary>
        private void AvROGrid_Resize(object sender, System.EventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                StatusBar1.Width = this.Width;
                StatusBar1.Top = this.Height - this.StatusBar1.Height;
            }
        }

        #region myshied
        /// <summary>
        /// Raises ProGsExpressionEvent, then makes sure a plain click in multiselect mode never
        /// leaves the grid with nothing selected: it reselects the current row, or row 0 when none
        /// is valid. Status bar and focused cell style are refreshed afterwards.
        /// </summary>
        private void grid_Click(object sender, System.EventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                if (this.ProGsExpressionEvent != null)
                {
                    this.ProGsExpressionEvent(this);
                }

                // Ctrl-clicks are excluded because with Ctrl held the user may be deselecting on
                // purpose.
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control && this.IsMultiSelect 
                    && this.gridView.SelectedRowsCount == 0
                    && this.gridView.RowCount > 0)
                {
                        // Reassigning the same number goes through the setter, which selects that
                        // row alone.
                        if (this.gridView.RowCount > currentRowNumber && currentRowNumber > -1)
                            CurrentRowNumber = currentRowNumber;
                        else
                        {
                            CurrentRowNumber = 0;
                        }
                }

                this.updateStatusBar();
                this.nastavFocusedCellStyle();
            }
        }

        /// <summary>
        /// Wraps the view's hit test at a point in the framework's hit-info type.
        /// </summary>
        internal CYVETOGridHitInfo LocateObject(System.Drawing.Point pt)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = this.gridView.CalcHitInfo(pt);
            CYVETOGridHitInfo info = new CYVETOGridHitInfo(gridHitInfo);
            return info;
        }
        #endregion

        #region SaveReadXML
        /// <summary>
        /// Vypise sloupce rozlozeni, otevrene grupy do XML dokumentu.
        /// Nutno zavest Uid pro specificke rozliseni xml uzlu.
        /// </summary>
        /// <param name="uid"></param>
        public void SaveOptionToXML(string uid)
        {
            // Writes the layout under "AvSeznamColumnsSettings\<uid>" in user configuration as
            // pipe-separated "Field=value" strings: visible index, group index, sort direction
            // with priority, width, fixed side and summary type. An empty uid does nothing.
            // ReadOptionFromXML parses the same formats.
            if (uid == null || uid.Length == 0)
                return;

            // Stops the countdown timer without detaching it; this method never starts it again.
            if (this.timerProVyvolaniRowChange != null)
            {
                this.timerProVyvolaniRowChange.Stop();
            }

            // Every setting key starts with this prefix plus the uid.
            string LocationInRegystry = "AvSeznamColumnsSettings\\" + uid;
            string poradiSloupceIndex = "";
            string seskupenoIndex = "";
            string razeniIndex = "";
            string sirkaSloupceIndex = "";

            string grupaIndexOpenClose = "";

            string summaryItems = "";
            #region Projed sloupce a najdi v nich stav.

            for (int i = 0; i < this.gridView.Columns.Count; i++)
            {
                #region ColumnsVisibleIndex, ColumnsGroupIndex, ColumnsWidth, ColumnsSortIndex

                // Only columns offered in the customization form are saved, except for summary
                // types, which are saved for all columns.
                if ((this.gridView.Columns[i].Options & ColumnOptions.ShowInCustomizationForm) > 0)
                {
                    string delitko = poradiSloupceIndex.Length > 0 ? "|" : "";
                    poradiSloupceIndex += delitko + this.gridView.Columns[i].FieldName;
                    poradiSloupceIndex += "=" + this.gridView.Columns[i].VisibleIndex;

                    #region Rozhodni se kam patří jestli do pole pro běžný sloupec, nebo grupu.
                    // Grouped columns are recorded as "Field=GroupIndex"; GroupIndex -1 means not
                    // grouped.
                    if (this.gridView.Columns[i].GroupIndex != -1)
                    {
                        if (seskupenoIndex == "") seskupenoIndex += this.gridView.Columns[i].FieldName;
                        else seskupenoIndex += delitko + this.gridView.Columns[i].FieldName;
                        seskupenoIndex += "=" + this.gridView.Columns[i].GroupIndex;
                    }
                    #endregion

                    #region a select na ty descending a ascending


                    // Sort is stored as "Field=direction,priority", with 0 for ascending and 1 for
                    // descending: "Datum=1,0|Cislo=0,1".
                    if (this.gridView.Columns[i].SortOrder != DevExpress.Data.ColumnSortOrder.None)
                    {
                        if (razeniIndex == "") razeniIndex += this.gridView.Columns[i].FieldName;
                        else razeniIndex += delitko + this.gridView.Columns[i].FieldName;

                        switch (this.gridView.Columns[i].SortOrder)
                        {
                            case DevExpress.Data.ColumnSortOrder.Ascending:
                                // SortIndex is the priority ReadOptionFromXML uses to restore the
                                // order.
                                razeniIndex += "=0," + this.gridView.Columns[i].SortIndex;
                                break;
                            case DevExpress.Data.ColumnSortOrder.Descending:
                                razeniIndex += "=1," + this.gridView.Columns[i].SortIndex;
                                break;
                            default:
                                razeniIndex += "=-1," + this.gridView.Columns[i].SortIndex;
                                break;
                        }
                    }
                    #endregion



                    // Widths are written for every saved column.
                    sirkaSloupceIndex += delitko + this.gridView.Columns[i].FieldName;
                    sirkaSloupceIndex += "=" + this.gridView.Columns[i].Width;
                }
                // The separator for summaries is chosen before this column is added.
                string delci2 = summaryItems.Length > 0 ? "|" : "";
                if (this.gridView.Columns[i].SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.None)
                {
                    if (summaryItems == "") summaryItems += this.gridView.Columns[i].FieldName;
                    else summaryItems += delci2 + this.gridView.Columns[i].FieldName;
                    summaryItems += "=" + this.gridView.Columns[i].SummaryItem.SummaryType.ToString();
                }
                #endregion
            }

            string fixedColumns = "";

            // Includes fixed-column requests still pending as well as columns fixed now.
            Hashtable commPrirazeniHash = this.GetFixedColumns();
            if (commPrirazeniHash != null && commPrirazeniHash.Count > 0)
            {
                foreach (DictionaryEntry commis in commPrirazeniHash)
                {
                    if (!string.IsNullOrEmpty(fixedColumns)) fixedColumns += "|";
                    fixedColumns += commis.Key.ToString() + "=" + commis.Value.ToString();
                }
            }

            #endregion

            #region Zapiseme do xml.
            // All keys are collected first and written in a single SetProperty call.
            PoleProSetProperty pole = new PoleProSetProperty();
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\ColumnsVisibleIndex", poradiSloupceIndex);
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\ColumnsGroupIndex", seskupenoIndex);
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\ColumnsSortIndex", razeniIndex);
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\ColumnsWidth", sirkaSloupceIndex);
            // Open groups are always saved as an empty string.
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\GroupOpen", grupaIndexOpenClose);
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\FixedColumns", fixedColumns);
            pole.PridejDoPoleProSetProperty(LocationInRegystry + "\\SummaryItems", summaryItems);
            object[] tingAndTong = pole.VratPoleProSetProperty();

            pole = null;
            // Writes the collected key and value arrays to the user configuration.
            AvClientUserConfigSingl.SetProperty((string[])tingAndTong[0], (string[])tingAndTong[1]);
            #endregion
        }

        /// <summary>
        /// Focuses the row whose IDIdentifier value equals that of dr; with duplicates the last one
        /// wins, since each match sets CurrentRowNumber again.
        /// </summary>
        public void SetCurrentDataRow(DataRow dr)
        {
            if (this.idIdentifier != null)
            {
                for (int i = 0; i < this.gridView.RowCount; i++)
                {
                    DataRow drka = this.gridView.GetDataRow(i);
                    // Compares as strings, so an integer id 5 and the text "5" are equal.
                    if (drka[this.idIdentifier].ToString() == dr[this.idIdentifier].ToString())
                    {
                        this.CurrentRowNumber = i;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes this uid's saved layout for the current user only.
        /// </summary>
        public void SmazNastaveniZXml(string uid)
        {
            string LocationInRegystry = "AvSeznamColumnsSettings\\" + uid;
            AvClientUserConfigSingl.SmazKonkrNastavUzivatele(LocationInRegystry, Session.Current.CUzivatel_id);
        }

        /// <summary>
        /// True when a visible-index entry is stored for the uid; the sentinel default marks a
        /// missing entry.
        /// </summary>
        public bool OptionInXMLExists(string uid)
        {
            string LocationInRegystry = "AvSeznamColumnsSettings\\" + uid;
            // The default is a sentinel that a stored column list does not match, so a stored
            // empty string still counts as existing.
            string returned = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\ColumnsVisibleIndex", "%_n_a_s_t_a_v_e_n_i__n_e_e_x_i_s_t_u_j_e_%");
            return returned != "%_n_a_s_t_a_v_e_n_i__n_e_e_x_i_s_t_u_j_e_%";
        }

        /// <summary>
        /// Vypise sloupce rozlozeni, otevrene grupy a focused row index z XML dokumentu.
        /// Nutno zavest Uid pro specificke rozliseni xml uzlu.
        /// </summary>
        /// <param name="uid"></param>
        public void ReadOptionFromXML(string uid)
        {
            // Restores the layout saved by SaveOptionToXML, applying only what is present and
            // skipping unknown columns. Errors are reported with session details, and in every
            // case the method ends by moving to row 0 and clearing LockChanges, which replays
            // focus and selection handling. An empty uid returns at once without that reset.
            if (uid == null || uid.Length == 0)
                return;

            try
            {
                try
                {
                    #region Zjisteni Form.Name a zapsani do tabulky.

                    System.Windows.Forms.Control nazevFormu;
                    string nazevCelehoControlu;
                    try
                    {
                        // Builds a dotted path of the control names up to the topmost parent,
                        // "Form.Panel.AvROGrid", so the memory table can tell instances apart.
                        nazevFormu = this.Parent;
                        nazevCelehoControlu = this.Name;
                        while (nazevFormu != null)
                        {
                            nazevCelehoControlu = nazevFormu.Name + "." + nazevCelehoControlu;
                            nazevFormu = nazevFormu.Parent;
                        }
                        CYVETO.CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(this.guid, "AvROGrid | " + uid + " | " + nazevCelehoControlu);
                        this.grid.NastavNazevProKontroluPameti(uid);
                    }
                    catch (Exception e)
                    {
                        if (Enviroment.JsemNaProseku())
                        {
                            CYVETOErrors.UserErrors(e);
                        }
                    }
                    #endregion

                    #region Nacteni nastaveni.
                    // Every setting is read with a null default; null means "leave as is".
                    string LocationInRegystry = "AvSeznamColumnsSettings\\" + uid;

                    string poradiSloupceIndex = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\ColumnsVisibleIndex", null);
                    string seskupenoIndex = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\ColumnsGroupIndex", null);
                    string razeniIndex = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\ColumnsSortIndex", null);
                    string sirkaSloupceIndex = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\ColumnsWidth", null);
                    string otevreneGrupy = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\GroupOpen", null);
                    string fixedColumns = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\FixedColumns", null);
                    string summaryItems = AvClientUserConfigSingl.GetProperty(LocationInRegystry + "\\SummaryItems", null);
                    #endregion

                    #region Necháme viditelné jen ty, které jsou v nastaveni

                    // At least one "=" must appear after the first character, otherwise the value
                    // is treated as empty.
                    if (poradiSloupceIndex != null && poradiSloupceIndex.IndexOf("=") > 0)
                    {
                        DataTable tableWithNames = new DataTable();
                        tableWithNames.Columns.Add("nazev", System.Type.GetType("System.String"));
                        tableWithNames.Columns.Add("poradi", System.Type.GetType("System.Int32"));


                        // Each entry is "Field=VisibleIndex"; a value that is not a number throws
                        // and aborts the rest of the restore.
                        string[] columnname = poradiSloupceIndex.Split(new char[]{'|'});
                        string[] keyVal;
                        DataRow roger;
                        foreach (string col in columnname)
                        {
                            roger = tableWithNames.NewRow();
                            keyVal = col.Split(new char[]{'='});
                            roger["nazev"] = keyVal[0];
                            roger["poradi"] = Convert.ToInt32(keyVal[1]);
                            tableWithNames.Rows.Add(roger);
                        }

                        // Sorting by saved index lets each assignment below land at its final
                        // position.
                        DataRow[] usortovaneSloupce = tableWithNames.Select(" 1=1 ", "poradi ASC");
                        foreach (DataRow columns in usortovaneSloupce)
                        {
                            // Only columns that are visible now are moved, so saved settings
                            // cannot reveal columns that UpravSloupce or the rights check hid.
                            if (this.gridView.Columns[columns["nazev"].ToString()] != null && this.gridView.Columns[columns["nazev"].ToString()].VisibleIndex > -1)
                                this.gridView.Columns[columns["nazev"].ToString()].VisibleIndex = Convert.ToInt32(columns["poradi"].ToString());
                        }
                    }
                    #endregion

                    #region Grupování sloupců.

                    // Entries are "Field=GroupIndex".
                    if (seskupenoIndex != null && seskupenoIndex.IndexOf("=") > 0)
                    {
                        string[] carka1 = seskupenoIndex.Split(new char[]{'|'});
                        // Applies level 0 first, then level 1 and so on, because assigning group
                        // indexes out of order would renumber the levels already set.
                        for (int i = 0; i < carka1.Length; i++)
                        {
                            foreach (string pomula in carka1)
                            {
                                int col = Convert.ToInt32(pomula.Substring(pomula.IndexOf("=") + 1));
                                string colum = pomula.Substring(0, pomula.IndexOf("="));
                                if (col == i && this.gridView.Columns[colum] != null)
                                {
                                    this.gridView.Columns[colum].GroupIndex = col;
                                }
                            }
                        }
                    }
                    #endregion
                    #region Razeni
                    if (razeniIndex != null && razeniIndex.IndexOf("=") > 0)

                    {
                        string[] carka1 = razeniIndex.Split(new char[] { '|' });
                        string nej = "";


                        #region Pouziti SortedColumns.

                        // Sorting is cleared first so only the saved sort remains.
                        this.gridView.ClearSorting();

                        // For each priority i, the entry with that priority is applied, so sort
                        // columns are added in their original order.
                        for (int i = 0; i < carka1.Length; i++)
                        {
                            for (int n = 0; n < carka1.Length; n++)
                            {
                                // Parses "Datum=1,0": the field is "Datum"; the priority 0 is
                                // taken after the comma; removing ",0" leaves "Datum=1", whose
                                // direction 1 means descending.
                                string colum = carka1[n].Substring(0, carka1[n].IndexOf("="));
                                int seroCislo = Convert.ToInt32(carka1[n].Substring(carka1[n].IndexOf(",") + 1));
                                nej = carka1[n].Remove(carka1[n].IndexOf(","), seroCislo.ToString().Length + 1);
                                int col = Convert.ToInt32(nej.Substring(nej.IndexOf("=") + 1));
                                if (seroCislo == i && this.gridView.Columns[colum] != null)
                                {
                                    switch (col)
                                    {
                                        case 0:
                                            this.gridView.Columns[colum].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                                            break;
                                        case 1:
                                            this.gridView.Columns[colum].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
                                            break;
                                    }
                                }
                            }
                        }


                        #endregion
                    }
                    #endregion
                    #region Nastavení šířky
                    // Entries are "Field=Width"; unknown fields are skipped.
                    if (sirkaSloupceIndex != null && sirkaSloupceIndex.IndexOf("=") > 0)
                    {
                        string[] carka1 = sirkaSloupceIndex.Split(new char[] { '|' });
                        for (int i = 0; i < carka1.Length; i++)
                        {
                            string colum = carka1[i].Substring(0, carka1[i].IndexOf("="));
                            int col = Convert.ToInt32(carka1[i].Substring(carka1[i].IndexOf("=") + 1));
                            if (this.gridView.Columns[colum] != null)
                            {
                                this.gridView.Columns[colum].Width = col;
                            }

                        }
                    }
                    #endregion

                    #region Otevření grupy sloupců.
                    // Entries are treated as row handles and expanded when they are group rows;
                    // the last element after the final "|" is not processed.
                    if (otevreneGrupy != null)
                    {

                        string[] carka1 = otevreneGrupy.Split(new char[] { '|' });
                        // SaveOptionToXML writes this key as an empty string, so the loop does not
                        // run for layouts it saved.
                        for (int i = 0; i < carka1.Length - 1; i++)
                        {
                            if (this.gridView.IsGroupRow((Int16)Convert.ToInt16(carka1[i].ToString())))
                            {
                                this.gridView.SetRowExpanded((Int16)Convert.ToInt16(carka1[i].ToString()), true);
                            }
                        }
                    }

                    // Entries are "Field=Left|Right|None", parsed by name into FixedStyle; an
                    // unknown name throws.
                    if(!string.IsNullOrEmpty(fixedColumns))
                    {
                        string[] carkaPrirazeni = fixedColumns.Split(new char[]{'|'});
                        foreach(string jenPar in carkaPrirazeni)
                        {
                            string[] nazFS = jenPar.Split(new char[]{'='});
                            this.FixColumn(nazFS[0], (FixedStyle)(Enum.Parse(typeof(FixedStyle), nazFS[1])));
                        }
                    }
                    #endregion
                    #region nastaveni sumarizacnich sloupcu
                    // Only the listed type names are applied; any other type leaves the column
                    // unchanged.
                    if (summaryItems != null)
                    {
                        string typSummary = "None";
                        if (summaryItems.IndexOf("=") > 0)
                        {
                            string[] carka1 = summaryItems.Split(new char[]{'|'});
                            for (int i = 0; i < carka1.Length; i++)
                            {
                                string columnName = carka1[i].Substring(0, carka1[i].IndexOf("="));
                                typSummary = carka1[i].Substring(carka1[i].IndexOf("=") + 1);
                                typSummary = typSummary.Trim();
                                if (this.gridView.Columns[columnName] != null)
                                {
                                    switch (typSummary)
                                    {
                                        case "Sum":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Sum);
                                            break;
                                        case "Max":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Max;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Max);
                                            break;
                                        case "Min":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Min;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Min);
                                            break;
                                        case "Average":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Average);
                                            break;
                                        case "Custom":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Custom);
                                            break;
                                        case "Count":
                                            this.gridView.Columns[columnName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                            this.gridView.Columns[columnName].SummaryItem.DisplayFormat = AvGrid.GetColumnFormatString(this.gridView.Columns[columnName], DevExpress.Data.SummaryItemType.Count);
                                            break;
                                    }
                                }

                            }
                        }
                    }
                    #endregion
                }
                catch (Exception e1)
                {
                    // One report covers the whole restore; anything after the failing step is
                    // skipped.
                    CYVETOErrors.UserErrors(e1, Session.Current.ID, Session.Current.LoginName);
                }

            }
            finally
            {

                #region Pracka
                // Runs in finally so even a failed restore leaves row 0 current and notifications
                // unlocked.
                this.CurrentRowNumber = 0;
                this.LockChanges = false;

                #endregion
            }
        }

        /// <summary>
        /// Backing delegate for the DoubleClick event declared below; raised only by
        /// grid_DoubleClick.
        /// </summary>
        event System.EventHandler eq;

        /// <summary>
        /// Hides the control's own DoubleClick: handlers added here run on double clicks in the
        /// grid, after ItemForDoubleClick.
        /// </summary>
        public event System.EventHandler DoubleClick
        {
            add
            {
                lock (this)
                {
                    eq += value;
                }
            }
            remove
            {
                lock (this)
                {
                    eq -= value;
                }
            }
        }
        #endregion

        #region Akce pri double clicku na gridu.
        /// <summary>
        /// On a double click in the grid, runs ItemForDoubleClick when it is set and enabled, first
        /// telling its parent the item ID, and then raises DoubleClick. Any exception is reported
        /// and not rethrown.
        /// </summary>
        private void grid_DoubleClick(object sender, System.EventArgs e)
        {
            if (!this.odstranSiObjektyVolano)
            {
                try
                {
                    // A disabled item is skipped, but DoubleClick subscribers still run.
                    if (this.ItemForDoubleClick != null && this.ItemForDoubleClick.Enabled)
                    {
                        if (this.ItemForDoubleClick.Parent != null) this.ItemForDoubleClick.Parent.Click(this.ItemForDoubleClick.ID);
                        this.ItemForDoubleClick.ItemClick(this.ItemForDoubleClick.ID.ToString());
                    }

                    // Raised with the grid's original event arguments.
                    if (eq != null) eq(this, e);
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null);
                }
            }
        }
        #endregion

        #region Sort Order
        /// <summary>
        /// Applies column sort directions in array order, clearing the existing sort first. If no
        /// columns exist yet, the request is stored and SetDataTable applies it later. Arrays of
        /// different length throw.
        /// </summary>
        private void setSortOrder(string[] columns, DevExpress.Data.ColumnSortOrder[] order)
        {
            // Checked before storing, so a stored request always has matching lengths.
            if (columns.Length != order.Length) throw new Exception("Delka parametru musi byt stejna!");
            // With no columns, the request is kept, replacing any earlier pending one.
            if (this.gridView.Columns.Count < 1)
            {
                this.sortColumns = columns;
                this.sortOrder = order;
                return;
            }

            // The old sort is cleared so only the given columns are sorted.
            this.gridView.ClearSorting();

            for (int i = 0; i < columns.Length; i++)
            {
                try
                {
                    this.gridView.Columns[columns[i]].SortOrder = order[i];
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null);
                }
            }
        }

        /// <summary>
        /// Converts the control's own sort enum to the library's by numeric value, so the two enums
        /// must use the same numbers for the same directions.
        /// </summary>
        public void SetSortOrder(string[] columns, CYVETO.WinControls.Custom.ColumnSortOrder[] order)
        {
            DevExpress.Data.ColumnSortOrder[] conver = new DevExpress.Data.ColumnSortOrder[order.Length];
            for (int i = 0; i < order.Length; i++)
            {
                // A plain cast, so any undefined value passes through unchanged.
                conver[i] = (DevExpress.Data.ColumnSortOrder)order[i];
            }
            this.setSortOrder(columns, conver);
        }

        #endregion

        #region Fixed sloupce
        /// <summary>
        /// Returns the fixed columns keyed by field name: pending requests first, then the columns
        /// fixed in the view now; null when there are none. When pending requests exist, that table
        /// itself is updated and returned, not a copy.
        /// </summary>
        public Hashtable GetFixedColumns()
        {
            // Starts from the pending table so requests for columns not yet created are saved too.
            Hashtable htFCols = this.htFixedColumns;
            try
            {
                if (this.gridView.Columns.Count > 0)
                {
                    foreach(GridColumn gc in this.gridView.Columns)
                    {
                        if(gc.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.None)
                        {
                            // The table is created only once a fixed column is found, so an
                            // unfixed grid returns null.
                            if(htFCols == null)htFCols = new Hashtable();

                            if(htFCols.Contains(gc.FieldName))
                            {
                                htFCols[gc.FieldName] = gc.Fixed;
                            }
                            else
                            {
                                htFCols.Add(gc.FieldName, gc.Fixed);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
            return htFCols;
        }

        /// <summary>
        /// Applies the pending fixed-column requests once the columns exist, then drops the table;
        /// errors are reported.
        /// </summary>
        private void setFixColumnsAfterCreateColumns()
        {
            try
            {
                if(this.htFixedColumns != null && this.htFixedColumns.Count > 0)
                {
                    foreach(DictionaryEntry de in this.htFixedColumns)
                    {
                        this.FixColumn(de.Key.ToString(), (FixedStyle)de.Value);
                    }
                }

                // Cleared afterwards, so requests for columns still missing are dropped.
                this.htFixedColumns = null;
            }
            catch(Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Fixes a column to the left or right edge, or unfixes it. When the view has no columns
        /// yet, or no column of that name, the request is stored for
        /// setFixColumnsAfterCreateColumns instead.
        /// </summary>
        public void FixColumn(string column, FixedStyle fstyle)
        {
            // An unknown name is stored rather than rejected, because the column may appear later.
            if(this.gridView.Columns.Count < 1 || this.gridView.Columns[column] == null)
            {
                if(this.htFixedColumns == null) this.htFixedColumns = new Hashtable();

                if (this.htFixedColumns.Contains(column))
                {
                    // A None request removes a pending entry for that column; for a new name, None
                    // is stored like any other value.
                    if (fstyle == FixedStyle.None)
                    {
                        this.htFixedColumns.Remove(column);
                    }
                    else
                    {
                        this.htFixedColumns[column] = fstyle;
                    }
                }
                else
                {
                    this.htFixedColumns.Add(column, fstyle);
                }
            }
            else
            {
                // Maps the control's enum onto the library's; any value not listed unfixes the
                // column.
                FixedStyle st = fstyle;
                switch(st)
                {
                    case FixedStyle.Left:
                        this.gridView.Columns[column].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        break;
                    case FixedStyle.None:
                        this.gridView.Columns[column].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.None;
                        break;
                    case FixedStyle.Right:
                        this.gridView.Columns[column].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
                        break;
                    default:
                        this.gridView.Columns[column].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.None;
                        break;
                }
            }
        }

        /// <summary>
        /// Calls FixColumn for each pair, reporting failures per column; arrays of different length
        /// throw before anything changes.
        /// </summary>
        public void FixColumns(string[] columns, FixedStyle[] fstyles)
        {
            if (columns.Length != fstyles.Length) throw new Exception("Delka parametru musi byt stejna!");
            for (int i = 0; i < columns.Length; i++)
            {
                try
                {
                    this.FixColumn(columns[i], fstyles[i]);
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, null);
                }
            }
        }
        #endregion


        /// <summary>
        /// Deselects one row handle; any exception from the view is ignored.
        /// </summary>
        public void UnselectRow(int rowHandle)
        {
            try
            {
                this.gridView.UnselectRow(rowHandle);
            }
            catch
            {
            }

        }

        /// <summary>
        /// Shows or hides the status bar with its position and info panels.
        /// </summary>
        [DefaultValue(true)]
        public bool StatusBarVisible
        {
            get
            {
                return this.StatusBar1.Visible;
            }
            set
            {
                this.StatusBar1.Visible = value;
            }
        }

        /// <summary>
        /// Scrolls so the selection can be seen: the last selected handle in multiselect mode, the
        /// focused row otherwise. Exceptions are ignored.
        /// </summary>
        public void ShowSelectedRow()
        {
            try
            {
                // In multiselect mode focus is not used; the last entry of the selected handles is
                // scrolled to.
                if (this.isMultiSelect)
                {
                    int[] selectedRows = this.GetSelectedRowsNumbers();

                    if (selectedRows != null && selectedRows.Length > 0)
                    {
                        this.gridView.MakeRowVisible(selectedRows[selectedRows.Length - 1],
                                                     false);
                    }
                }
                else
                {
                    // MakeRowVisible is tried first; the TopRowIndex fallback below runs when the
                    // row is still not fully visible.
                    this.gridView.MakeRowVisible(this.gridView.FocusedRowHandle,
                                                         false);

                    // The focused row is made the first row on screen only when it is a valid
                    // handle that is not fully visible.
                    if (this.gridView.IsValidRowHandle(this.gridView.FocusedRowHandle) &&
                        gridView.IsRowVisible(this.gridView.FocusedRowHandle) != DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                    {
                        this.gridView.TopRowIndex = this.gridView.FocusedRowHandle;
                    }
                }
            }
            catch
            {
            }
        }

        #region Agregate sloupce
        /// <summary>
        /// Aggregate settings are set together by SetAggregateColumns and applied the next time
        /// SetDataTable builds columns.
        /// </summary>
        private string[] aggregateColumnsNames;
        public string[] AggregateColumnsNames
        {
            get
            {
                return this.aggregateColumnsNames;
            }
        }

        /// <summary>
        /// Summary function per entry of aggregateColumnsNames, by position.
        /// </summary>
        private SummaryType[] aggregateColumnsFunctions;
        public SummaryType[] AggregateColumnsFunctions
        {
            get
            {
                return this.aggregateColumnsFunctions;
            }
        }

        /// <summary>
        /// Column that shows each summary; a null entry shows it under its own column.
        /// </summary>
        private string[] aggregateColumnsShowInColumn;
        public string[] AggregateColumnsShowInColumn
        {
            get
            {
                return this.aggregateColumnsShowInColumn;
            }
        }

        /// <summary>
        /// Text placed before the formatted summary value; a null entry uses the default format for
        /// that function.
        /// </summary>
        private string[] aggregateColumnsPopis;
        public string[] AggregateColumnsPopis
        {
            get
            {
                return aggregateColumnsPopis;
            }
        }

        /// <summary>
        /// Stores the aggregate definitions; names and functions must be the same length. inColumns
        /// and texts may be null, but when given they are read at the same positions and so must be
        /// at least as long as names. The grid shows the change only at the next SetDataTable with
        /// column creation.
        /// </summary>
        public void SetAggregateColumns(string[] names, SummaryType[] functions, string[] inColumns, string[] texts)
        {
            // Only names and functions are length-checked.
            if (names.Length != functions.Length)
                throw new Exception("Parametry museji mit stejnou delku");
            this.aggregateColumnsNames = new string[names.Length];
            this.aggregateColumnsFunctions = new SummaryType[names.Length];
            this.aggregateColumnsShowInColumn = new string[names.Length];
            this.aggregateColumnsPopis = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                this.aggregateColumnsNames[i] = names[i];
                this.aggregateColumnsFunctions[i] = functions[i];
                // A null inColumns array leaves every summary under its own column.
                if (inColumns == null)
                {
                    this.aggregateColumnsShowInColumn[i] = null;
                }
                else
                {
                    this.aggregateColumnsShowInColumn[i] = inColumns[i];
                }
                if (texts == null)
                {
                    this.aggregateColumnsPopis[i] = null;
                }
                else
                {
                    this.aggregateColumnsPopis[i] = texts[i];
                }

            }
        }

        /// <summary>
        /// Returns the aggregate column names that use the given function, in definition order.
        /// Names [A, B, C] with functions [Sum, Count, Sum] give [A, C] for Sum. Returns null
        /// before any aggregates are set and an empty array when none match.
        /// </summary>
        public string[] GetAggregateColumns(SummaryType function)
        {
            if (this.AggregateColumnsNames == null) return null;

            int i = 0;
            int cnt;
            // The first pass counts the matches so the result array can be sized exactly.
            for (cnt = 0; cnt < this.AggregateColumnsNames.Length; cnt++)
            {
                if (this.AggregateColumnsFunctions[cnt] == function) i++;
            }
            string[] returned = new string[i];
            int poz = 0;
            for (int pole = 0; pole < this.AggregateColumnsNames.Length; pole++)
            {
                if (this.AggregateColumnsFunctions[pole] == function) returned[poz++] = this.AggregateColumnsNames[pole];
            }

            return returned;
        }
        #endregion


        /// <summary>
        /// Shows or hides the panel where column headers are dropped for grouping.
        /// </summary>
        [DefaultValue(true)]
        public bool GroupPanelShow
        {
            get
            {
                return this.gridView.OptionsView.ShowGroupPanel;
            }
            set
            {
                this.gridView.OptionsView.ShowGroupPanel = value;
            }
        }

        /// <summary>
        /// Also read by SetDataTable, which removes the grouping option from each new column when
        /// this is false.
        /// </summary>
        private bool groupingEnabled = true;
        [DefaultValue(true)]
        public bool GroupingEnabled
        {
            get
            {
                return groupingEnabled;
            }
            set
            {
                // Grouping permission and the group panel are switched together.
                groupingEnabled = value;
                gridView.OptionsCustomization.AllowGroup = value;
                gridView.OptionsView.ShowGroupPanel = value;
            }
        }

        /// <summary>
        /// Inverse of the view's Editable option.
        /// </summary>
        [DefaultValue(true)]
        public bool ReadOnly
        {
            get
            {
                return !this.gridView.OptionsBehavior.Editable;
            }
            set
            {
                this.gridView.OptionsBehavior.Editable = !value;
            }
        }

        #region BylVyvolanRefreshDat

        #region Event tridy
        /// <summary>
        /// Backing delegate for BylVyvolanRefreshDat; SetDataTable raises it with null event
        /// arguments.
        /// </summary>
        event System.EventHandler er;
        /// <summary>
        /// Raised at the end of every SetDataTable, after columns, aggregates and sorting are in
        /// place.
        /// </summary>
        public event System.EventHandler BylVyvolanRefreshDat
        {
            add
            {
                lock (this)
                {
                    er += value;
                }
            }
            remove
            {
                lock (this)
                {
                    er -= value;
                }

            }
        }
        #endregion

        /// <summary>
        /// Prefix of the rights key UpravSloupce checks for each mapped column, joined to the
        /// suffix with "_".
        /// </summary>
        private string guidProPravo = null;
        public string GuidProPravo
        {
            get
            {
                return this.guidProPravo;
            }
            set
            {
                this.guidProPravo = value;
            }
        }
        #endregion

        #region Jak barvit podle hodnot
        /// <summary>
        /// Colour rules applied by rozeberBarvicky during SetDataTable; BeginUpdate parks them in
        /// tempGridSlyles until EndUpdate.
        /// </summary>
        private ZaltevexGridStyle[] colorStyles = null;
        public ZaltevexGridStyle[] ColorStyles
        {
            get
            {
                return colorStyles;
            }
            set
            {
                this.colorStyles = value;
            }
        }
        #endregion

        #region NastavViditelnostSumBaru
        /// <summary>
        /// Metoda slouzi k nastaveni viditelnosti sumarizacniho baru, 
        /// jejich jmena lze nactit pomoci GetAggregateColumns()
        /// </summary>
        /// <param name="takJak">Pokud je true tak se sum bar zobrazi, jinak je skryt.</param>
        /// <returns></returns>
        public void NastavViditelnostSumBaru(bool takJak)
        {
            // Clears the ShowFooter view flag when hiding.
            if ((this.gridView.ViewOptions & DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowFooter) > 0 && !takJak)
            {
                this.gridView.ViewOptions &= ~DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowFooter;
            }

            if ((this.gridView.ViewOptions & DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowFooter) <= 0)
            {
                if (takJak)
                {
                    this.gridView.ViewOptions |= DevExpress.XtraGrid.Views.Grid.ViewOptionsFlags.ShowFooter;
                }
            }
            // OptionsView.ShowFooter is set in both directions, so it always follows the argument.
            this.gridView.OptionsView.ShowFooter = takJak;
        }
        #endregion

        /// <summary>
        /// Recomputes group summaries and then the footer summaries.
        /// </summary>
        private void refreshSumy()
        {
            gridView.UpdateGroupSummary();
            gridView.UpdateSummary();
        }

        /// <summary>
        /// Same recomputation as refreshSumy, available to other classes in the assembly.
        /// </summary>
        internal void druhyRefreshKvuliSumamPodruhe()
        {
            gridView.UpdateGroupSummary();
            gridView.UpdateSummary();
        }
        #region pojistkyNaBeginEndUpdate
        /// <summary>
        /// Row handles that were selected when BeginUpdate detached the source; EndUpdate reselects
        /// them. The SelectRows overloads update them while the source is detached.
        /// </summary>
        private int[] oznaceneRadkyProBegUpd = null;
        /// <summary>
        /// True when the outermost BeginUpdate detached the data source; decides what EndUpdate
        /// restores.
        /// </summary>
        private bool odebranZdrojVBeginUpd = false;
        /// <summary>
        /// Set by UpravSloupce while an update is open, so EndUpdate with a detached source runs
        /// UpravSloupce again after rebinding.
        /// </summary>
        private bool volanoUpravSloupcePoBeginUpd = false;

        /// <summary>
        /// Nesting depth of BeginUpdate; only the outermost BeginUpdate and the matching last
        /// EndUpdate do any work.
        /// </summary>
        private int pocetBeginUpdate = 0;
        /// <summary>
        /// True while any BeginUpdate is open.
        /// </summary>
        internal bool Zamceno
        {
            get
            {
                return this.pocetBeginUpdate > 0;
            }
        }

        /// <summary>
        /// Opens an update without detaching the data source.
        /// </summary>
        public void BeginUpdate()
        {
            this.BeginUpdate(false);
        }

        /// <summary>
        /// Opens a nested update. Only the outermost call acts: it resets the saved state, parks
        /// the colour rules, starts the grid's update and, with odeberZdroj, saves the selection
        /// and filter and detaches the data source. RefreshPoSelectionChanged does nothing until
        /// the matching EndUpdate.
        /// </summary>
        public void BeginUpdate(bool odeberZdroj)
        {
            // A count driven negative by unpaired EndUpdate calls is reset so this BeginUpdate
            // still counts as the outermost.
            if (pocetBeginUpdate < 0)
                pocetBeginUpdate = 0;

            pocetBeginUpdate++;

            #region beginUpdate
            // Nested calls only raise the count.
            if (pocetBeginUpdate == 1)
            {
                this.odebranZdrojVBeginUpd = odeberZdroj;
                this.oznaceneRadkyProBegUpd = null;
                this.tmpRowFilter = null;
                this.volanoUpravSloupcePoBeginUpd = false;

                // Colour rules are parked so a SetDataTable inside the update does not add them.
                this.tempGridSlyles = this.colorStyles;
                this.colorStyles = null;

                this.grid.BeginUpdate();
                // Selection and filter are saved before unbinding because detaching the source
                // loses both.
                if (this.odebranZdrojVBeginUpd)
                {
                    this.oznaceneRadkyProBegUpd = this.GetSelectedRowsNumbers();
                    this.tmpRowFilter = this.GetFilter();
                    this.grid.DataSource = null;
                }
            }
            #endregion

        }

        /// <summary>
        /// Pole barvících stylů, které byli nastaveny do datagridu. Deklarace potřebna kvůli přidání barev po UpravSloupce()
        /// </summary>
        private ZaltevexGridStyle[] tempGridSlyles = null;

        /// <summary>
        /// Closes one level of BeginUpdate; the last one rebinds a detached source, reapplies its
        /// filter, ends the grid update and restores the colour rules. With a detached source it
        /// then reselects the saved rows, restyles the focused cell and reruns UpravSloupce if it
        /// was called during the update.
        /// </summary>
        public void EndUpdate()
        {
            // Not guarded, so unpaired calls make the count negative until the next BeginUpdate
            // resets it.
            pocetBeginUpdate--;

            if (pocetBeginUpdate == 0)
            {
                // Rebinds the same DataView that was bound when BeginUpdate detached it.
                if (this.odebranZdrojVBeginUpd)
                {
                    this.grid.DataSource = this.sourceView;
                    // The saved filter is reapplied only while FilterEnabled is true.
                    if (this.filterEnabled && this.tmpRowFilter != null && this.tmpRowFilter.Length > 0)
                    {
                        this.FiltrujSe(this.tmpRowFilter);
                    }
                }
                this.grid.EndUpdate();
                // The parked colour rules come back after the grid update has ended.
                this.colorStyles = this.tempGridSlyles;
                this.tempGridSlyles = null;


                // Reselection and the UpravSloupce rerun happen only when the source was detached.
                if (this.odebranZdrojVBeginUpd)
                {
                    if (this.oznaceneRadkyProBegUpd != null)
                    {
                        this.SelectRows(this.oznaceneRadkyProBegUpd);
						this.ShowSelectedRow();
                    }

                    this.oznaceneRadkyProBegUpd = null;
                    this.nastavFocusedCellStyle();
                    // Called after the saved rows are reselected, so UpravSloupce's own
                    // BeginUpdate/EndUpdate does not detach the source again.
                    if (this.volanoUpravSloupcePoBeginUpd) this.UpravSloupce();
                }
            }
        }
        #endregion

        #region FilterEnabled vypnutí nastavin
        /// <summary>
        /// Row filter saved by BeginUpdate(true) and reapplied by EndUpdate; null when no update
        /// has detached the source.
        /// </summary>
        private string tmpRowFilter = null;
        #endregion

	}

}
