/*
 * Abstract base for a filter control that shows another data source's rows in a multi-select grid.
 * NactiSe takes an ISourceProFiltry and builds an AvROGrid from the source's column names and
 * DataProCiselnik view, optionally adding an undefined row and boolean checkbox columns. It hooks
 * grid events that raise AfterValueChange and registers itself back on an AvCiselnik source.
 * Subclasses supply VratVyrazWhere and Clone and can use VyrazIn for an in condition over the
 * selected rows. Many members use roGrid, so NactiSe must run first, and AddCheckBoxColumn must be
 * called before NactiSe for the columns to appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using System.Data;
using System.Drawing;
using System.Windows.Forms;


using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.CiselnikyWhere
{
    public abstract class ObecnyMultiselectWhere : AvUserControl, IWhereAbleControl, ICloneable, IUID, ICheckable, CYVETO.Sys.XamlPrizpusobeni.IAutofillControl, IOptionToXML, ISourceProFiltry
    {
        #region IWhereAbleControl Members

        private string[] povoleneOperatory;

        public string[] PovoleneOperatory
        {
            get
            {
                return povoleneOperatory;
            }
            set
            {
                povoleneOperatory = value;
            }
        }

        private string prednastavitOperator;

        public string PrednastavitOperator
        {
            get
            {
                return prednastavitOperator;
            }
            set
            {
                prednastavitOperator = value;
            }
        }

        private string hodnotaKPredvyplneni;

        public string HodnotaKPredvyplneni
        {
            get
            {
                return hodnotaKPredvyplneni;
            }
            set
            {
                hodnotaKPredvyplneni = value;
            }
        }

        /// <summary>
        /// VyrazIn gives subclasses a ready UID in condition over the selected rows to build this
        /// expression from.
        /// </summary>
        public abstract string VratVyrazWhere(bool cesky);

        #endregion

        public abstract object Clone();

        private VyplneneHodnoty objektVyplneneHodnoty;

        public VyplneneHodnoty ObjektVyplneneHodnoty
        {
            get
            {
                return objektVyplneneHodnoty;
            }
            set
            {
                objektVyplneneHodnoty = value;
            }
        }

        private ISourceProFiltry originalniCiselnik;

        public ISourceProFiltry OriginalniCiselnik
        {
            get
            {
                return originalniCiselnik;
            }
            set
            {
                originalniCiselnik = value;
            }
        }

        private bool nenastavovatNahodnouHodnotu;
        public bool NenastavovatNahodnouHodnotu
        {
            get
            {
                return nenastavovatNahodnouHodnotu;
            }
            set
            {
                nenastavovatNahodnouHodnotu = value;
            }
        }

        /// <summary>
        /// Selects every grid row unless NenastavovatNahodnouHodnotu is set, and returns whether it
        /// did; the grid must already exist from NactiSe.
        /// </summary>
        public bool NastavSiNahodnouHodnotu()
        {
            bool result = false;
            if (!nenastavovatNahodnouHodnotu)
            {
                roGrid.SelectAll();
                result = true;
            }

            return result;
        }

        #region attributy k interface ISourceProFiltry

        /// <summary>
        /// The ISourceProFiltry members in this region return fixed null or false values of their
        /// own. The grid's data and column names come from mzdrojDat instead.
        /// </summary>
        public string GuidProXML
        {
            get { return null; }
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own view; this class returns null.
        /// </summary>
        public virtual DataView DataProCiselnik
        {
            get { return null; }
        }

        public bool Multiselect
        {
            get { return false; }
        }

        public bool UseTempTable
        {
            get { return false; }
        }

        public bool NewWindow
        {
            get { return false; }
        }

        public string[] DataSetNames
        {
            get { return null; }
        }

        public string[] PublicNames
        {
            get { return null; }
        }

        public string DetailField
        {
            get { return null; }
        }

        public string DisplayField
        {
            get { return null; }
        }

        public string KeyField
        {
            get { return null; }
        }
        #endregion

        protected AvROGrid roGrid;

        /// <summary>
        /// Source handed to NactiSe. Its column names and DataProCiselnik build the grid, and its
        /// GuidProXML keys the saved grid options.
        /// </summary>
        protected ISourceProFiltry mzdrojDat;

        /// <summary>
        /// Copies this control's filled values onto the source before asking it to process the
        /// change, so the source works with current entries. Requires NactiSe to have set
        /// mzdrojDat.
        /// </summary>
        public virtual void ZpracujZmenuPriZadani()
        {
            mzdrojDat.ObjektVyplneneHodnoty = ObjektVyplneneHodnoty;
            mzdrojDat.ZpracujZmenuPriZadani();
        }

        /// <summary>
        /// Options are stored under the source's GuidProXML, so saving and reading pair up only for
        /// the same source.
        /// </summary>
        public void SaveOptionToXML()
        {
            roGrid.SaveOptionToXML(mzdrojDat.GuidProXML);

        }

        /// <summary>
        /// Set by OznacVsechny so that the next ReadOptionFromXML selects all rows again once after
        /// restoring options, then clears the flag.
        /// </summary>
        private bool byloZavolanoOznacVsechny = false;
        public void ReadOptionFromXML()
        {
            roGrid.ReadOptionFromXML(mzdrojDat.GuidProXML);

            if (byloZavolanoOznacVsechny)
            {
                byloZavolanoOznacVsechny = false;
                OznacVsechny();
            }
        }

        [DefaultValue(false)]
        public bool Povinne
        {
            get
            {
                return povinne;
            }
            set
            {
                povinne = value;
            }
        }

        private bool povinne = false;

        #region CYVETO.Sys.XAMLPrizpusobeni.IAutofillControl Members
        /// <summary>
        /// Any non-null table from GetSelectedRows counts as valid, even one with no rows; only
        /// null is invalid.
        /// </summary>
        public bool IsValid()
        {
            return (roGrid.GetSelectedRows() == null) ? false : true;
        }
        #endregion

        private string uid;

        [DefaultValue(null)]
        public string UID
        {
            get
            {
                return uid;
            }
            set
            {
                uid = value;
            }
        }

        public event EventHandler AfterValueChange;

        /// <summary>
        /// Row changes and selection changes both raise the same AfterValueChange event with empty
        /// arguments, so subscribers cannot tell them apart.
        /// </summary>
        private void roGrid_RowChange(string UID, DataRow dr)
        {
            if (AfterValueChange != null)
                AfterValueChange(this, new EventArgs());

        }

        private void roGrid_SelectionChange(int iPocet)
        {
            if (AfterValueChange != null)
                AfterValueChange(this, new EventArgs());
        }


        public FilterRezim Rezim
        {
            get
            {
                return rezim;
            }
            set
            {
                rezim = value;
            }
        }

        [DefaultValue(FilterRezim.Detail)]
        private FilterRezim rezim = FilterRezim.Detail;

        /// <summary>
        /// No code in this class reads the Top and TabIndex values; they are only stored for
        /// whoever lays the control out.
        /// </summary>
        private int topProSimple = -1;

        /// <summary>
        /// horni pozice pouzita predevsim k lepšímu rozložení v návrháři, je vypnuta výška prvního panelu, pokud je k dispozici property
        /// </summary>
        public int TopProSimple
        {
            get
            {
                return topProSimple;
            }
            set
            {
                topProSimple = value;
            }
        }

        private int tabIndexProSimple;
        public int TabIndexProSimple
        {
            get { return tabIndexProSimple; }
            set { tabIndexProSimple = value; }
        }

        private int topProDetail;
        public int TopProDetail
        {
            get { return topProDetail; }
            set { topProDetail = value; }
        }

        private int tabIndexProDetail;
        public int TabIndexProDetail
        {
            get { return tabIndexProDetail; }
            set { tabIndexProDetail = value; }
        }

#region Component Designer generated code
        /// <summary>
        /// Builds a top panel holding the select-all and clear buttons, docked above a fill panel
        /// that later hosts the grid; the constructor then hides the top panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.horniPanel = new CYVETO.WinControls.Basic.AvPanel();
            this.spodniPanel = new CYVETO.WinControls.Basic.AvPanel();
            this.btnOznacVsechny = new CYVETO.WinControls.Basic.AvButton();
            this.btnOdznacVsechny = new CYVETO.WinControls.Basic.AvButton();
            this.horniPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // horniPanel
            // 
            this.horniPanel.Controls.Add(this.btnOdznacVsechny);
            this.horniPanel.Controls.Add(this.btnOznacVsechny);
            this.horniPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.horniPanel.Location = new System.Drawing.Point(0, 0);
            this.horniPanel.Name = "horniPanel";
            this.horniPanel.Size = new System.Drawing.Size(600, 24);
            this.horniPanel.TabIndex = 0;
            // 
            // spodniPanel
            // 
            this.spodniPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spodniPanel.Location = new System.Drawing.Point(0, 24);
            this.spodniPanel.Name = "spodniPanel";
            this.spodniPanel.Size = new System.Drawing.Size(600, 216);
            this.spodniPanel.TabIndex = 1;
            // 
            // btnOznacVsechny
            // 
            this.btnOznacVsechny.Location = new System.Drawing.Point(0, 0);
            this.btnOznacVsechny.Name = "btnOznacVsechny";
            this.btnOznacVsechny.Size = new System.Drawing.Size(136, 23);
            this.btnOznacVsechny.TabIndex = 0;
            this.btnOznacVsechny.Text = "Označ všechny";
            this.btnOznacVsechny.Click += new System.EventHandler(this.btnOznacVsechny_Click);
            // 
            // btnOdznacVsechny
            // 
            this.btnOdznacVsechny.Location = new System.Drawing.Point(144, 0);
            this.btnOdznacVsechny.Name = "btnOdznacVsechny";
            this.btnOdznacVsechny.Size = new System.Drawing.Size(136, 23);
            this.btnOdznacVsechny.TabIndex = 1;
            this.btnOdznacVsechny.Text = "Odznač všechny";
            this.btnOdznacVsechny.Click += new System.EventHandler(this.btnOdznacVsechny_Click);
            // 
            // ObecnyMultiselectWhere
            // 
            this.Controls.Add(this.spodniPanel);
            this.Controls.Add(this.horniPanel);
            this.Name = "ObecnyMultiselectWhere";
            this.Size = new System.Drawing.Size(600, 240);
            this.horniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
#endregion
        /// <summary>
        /// Synchronizuje ciselnik multiwhere s vyberem v ciselniku
        /// </summary>
        /// <param name="Ids"></param>
        public void SelectItems(List<string> Ids)
        {
            // Does nothing until the grid has rows. Fills an array as long as Ids where each slot
            // holds the id only if some grid row has it in the IDIdentifier column, otherwise
            // null, then selects by that column. Example: Ids a, x, b with grid ids a and b give
            // a, null, b.
            if (roGrid != null && roGrid.GetDataTable() != null && roGrid.GetDataTable().Rows != null && roGrid.GetDataTable().Rows.Count > 0)
            {
                String[] idA = new String[Ids.Count];
                int k = 0;
                foreach (String id in Ids)
                {
                    foreach (DataRow Row in roGrid.GetDataTable().Rows)
                    {
                        if (id == Row[roGrid.IDIdentifier].ToString())
                        {
                            idA[k] = id;
                        }
                    }
                    k++;
                }
                roGrid.SelectRows(roGrid.IDIdentifier, idA);
            }
        }

        /// <summary>
        /// Display text for the extra row added when NabizetNedefinovano is true. It is static, so
        /// a change affects every instance.
        /// </summary>
        public static string _Nedefinovano = " Nedefinováno";

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public ObecnyMultiselectWhere()
        {
            InitializeComponent();
            horniPanel.Visible = false;

            // The border is set only when NotDesignMode is false.
            if (!NotDesignMode)
                BorderStyle = BorderStyle.FixedSingle;
        }

        private bool nabizetNedefinovano = false;

        /// <summary>
        /// Při true se na začátek datasetu přidá řádek "nedefinováno"
        /// </summary>
        public bool NabizetNedefinovano
        {
            get
            {
                return nabizetNedefinovano;
            }
            set
            {
                nabizetNedefinovano = value;
            }
        }

        private AvPanel horniPanel;
        private AvPanel spodniPanel;

        /// <summary>
        /// Maps checkbox column names to their headers, filled by AddCheckBoxColumn. Dictionary.Add
        /// throws on a repeated name.
        /// </summary>
        protected Dictionary<string, string> checkBoxColumns = new Dictionary<string, string>();

        public void AddCheckBoxColumn(string _identifikator, string _nadpis)
        {
            checkBoxColumns.Add(_identifikator, _nadpis);
        }


        /// <summary>
        /// Order matters here. The column mapping is extended with checkbox names before data is
        /// bound. The undefined row and checkbox columns are added before SetDataTable. Handlers
        /// are attached only after binding. The row and columns go into dvZdroj.Table itself, the
        /// table behind the view the source returned.
        /// </summary>
        public void NactiSe(CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry zdrojDat)
        {
            mzdrojDat = zdrojDat;

            roGrid = new AvROGrid();
            roGrid.Dock = DockStyle.Fill;

            // Keys go into the data-set names and headers into the public names, both in the
            // dictionary's matching enumeration order, so positions stay paired.
            roGrid.ColumnMapping(doplnCheckBoxDoColumnMapping(zdrojDat.DataSetNames, true),
               doplnCheckBoxDoColumnMapping(zdrojDat.PublicNames, false));
            DataView dvZdroj = zdrojDat.DataProCiselnik;
            doplnRadekNedefinovano(dvZdroj);


            doplnCheckBoxColumns(dvZdroj);

            roGrid.SetDataTable(dvZdroj, true);

            roGrid.UpravSloupce();

            roGrid.IsMultiSelect = true;
            roGrid.GroupingEnabled = false;

            roGrid.RowChange += new AvROGrid.EventHandlerUID(roGrid_RowChange);
            roGrid.SelectionChange += new AvROGrid.EventHandlerA(roGrid_SelectionChange);
            roGrid.DoubleClick += new EventHandler(roGrid_DoubleClick);

            spodniPanel.Controls.Add(roGrid);

            roGrid.ZmensiVelikostNaVnitrniSirku(this);

            // Lets an AvCiselnik source reach this control through MultiCiselnikVSestave; sources
            // of other types are not told.
            if (mzdrojDat is AvCiselnik)
            {
                (mzdrojDat as AvCiselnik).MultiCiselnikVSestave = this;
            }
        }

        /// <summary>
        /// Detaches the three handlers from NactiSe before the grid cleans up. Removing with new
        /// delegates works because delegates to the same method and target compare equal.
        /// </summary>
        public override void OdstranSiObjekty()
        {
            if (roGrid != null)
            {
                roGrid.RowChange -= new AvROGrid.EventHandlerUID(roGrid_RowChange);
                roGrid.SelectionChange -= new AvROGrid.EventHandlerA(roGrid_SelectionChange);
                roGrid.DoubleClick -= new EventHandler(roGrid_DoubleClick);
                roGrid.OdstranSiObjekty();
            }
            base.OdstranSiObjekty();
        }

        /// <summary>
        /// Only switches the grid to single selection, and does nothing before NactiSe creates the
        /// grid.
        /// </summary>
        public void VyberPouzeJedenRadek()
        {
            if (roGrid != null)
            {
                roGrid.IsMultiSelect = false;
            }
        }

        #region mouseDoubleClick
        /// <summary>
        /// Double-click flips every checkbox column of the current row at once. The bool cast
        /// relies on the false values doplnCheckBoxColumns wrote at load.
        /// </summary>
        private void roGrid_DoubleClick(object sender, EventArgs e)
        {
            DataRow dr = roGrid.CurrentDataRow;
            if (dr != null && checkBoxColumns.Count > 0)
            {
                foreach (string sloupec in checkBoxColumns.Keys)
                {
                    dr[sloupec] = !(bool)dr[sloupec];
                }
            }
        }

        #endregion

        /// <summary>
        /// The row is added with Rows.Add, so it lands after the existing rows in the table; where
        /// the grid shows it depends on the view.
        /// </summary>
        protected virtual void doplnRadekNedefinovano(DataView _dvZdroj)
        {
            if (NabizetNedefinovano)
            {
                DataRow dr = _dvZdroj.Table.NewRow();
                _dvZdroj.Table.Rows.Add(dr);

                // Only the source's DisplayField gets the text; other columns stay DBNull except
                // platnost, which is set to P when that column exists.
                dr[mzdrojDat.DisplayField] = _Nedefinovano;
                if (_dvZdroj.Table.Columns.Contains("platnost")) dr["platnost"] = "P";
            }
        }

        /// <summary>
        /// Returns the input unchanged when there are no checkbox columns or the input is null;
        /// otherwise returns a new, longer array. Example: kod, nazev with checkbox oznac become
        /// kod, nazev, oznac.
        /// </summary>
        protected virtual string[] doplnCheckBoxDoColumnMapping(string[] _zdroj, bool _dataSetNames)
        {
            string[] vysledek = _zdroj;

            if (checkBoxColumns.Count > 0 && _zdroj != null)
            {
                vysledek = new string[(_zdroj.Length + checkBoxColumns.Count)];
                Array.Copy(_zdroj, vysledek, (_zdroj.Length));

                int pozice = _zdroj.Length;

                if (_dataSetNames)
                {
                    foreach (string klic in checkBoxColumns.Keys)
                    {
                        vysledek[pozice] = klic;
                        pozice++;
                    }

                }
                else  // publicNames
                {
                    foreach (string popis in checkBoxColumns.Values)
                    {
                        vysledek[pozice] = popis;
                        pozice++;
                    }
                }
            }

            return vysledek;
        }

        /// <summary>
        /// Adds each checkbox as a bool column and sets it false on each row the view exposes.
        /// </summary>
        protected virtual void doplnCheckBoxColumns(DataView _dvZdroj)
        {
            foreach (string sloupec in checkBoxColumns.Keys)
            {
                _dvZdroj.Table.Columns.Add(sloupec, typeof(bool));
                foreach (DataRowView drv in _dvZdroj)
                {
                    drv[sloupec] = false;
                }
            }
        }

        /// <summary>
        /// Rebinds with false where NactiSe passes true; checkbox columns and the undefined row are
        /// not added here.
        /// </summary>
        public void RefreshData(DataView dvZdroj)
        {
            roGrid.SetDataTable(dvZdroj, false);
        }

        public DataView CurrentDataView
        {
            get
            {
                // Each read wraps the grid's table in a new DataView, so a filter or sort set on
                // one result does not carry over to the next.
                return new DataView(roGrid.GetDataTable());
            }
        }

        public DataRow CurrentDataRow
        {
            get
            {
                return roGrid.CurrentDataRow;
            }
        }

        /// <summary>
        /// Tady je zdroj dat, do kterého se zapisuje
        /// </summary>
        public ISourceProFiltry InnerMzdrojDat
        {
            get { return mzdrojDat; }
        }


        private AvButton btnOznacVsechny;

        private AvButton btnOdznacVsechny;

        public DataTable GetSelectedRows()
        {
            return roGrid.GetSelectedRows();
        }

        /// <summary>
        /// Podmínka "UID in (hodnoty sloupce vybraných řádků)" pro VratVyrazWhere potomků; null bez UID
        /// nebo bez vybraného řádku.
        /// </summary>
        protected string VyrazIn(string sloupec)
        {
            if (UID == null)
            {
                return null;
            }
            DataTable vybrane = GetSelectedRows();
            if (vybrane == null || vybrane.Rows.Count == 0)
            {
                return null;
            }
            string seznam = "";
            foreach (DataRow dr in vybrane.Rows)
            {
                // Values are wrapped in single quotes with inner quotes doubled and joined by
                // commas. Example: A and O'B give UID in ('A', 'O''B').
                seznam += (seznam.Length > 0 ? ", " : "") + "'" + Convert.ToString(dr[sloupec]).Replace("'", "''") + "'";
            }
            return UID + " in (" + seznam + ")";
        }

        private void btnOznacVsechny_Click(object sender, EventArgs e)
        {
            roGrid.SelectAll();
        }

        private void btnOdznacVsechny_Click(object sender, EventArgs e)
        {
            if (roGrid != null)
                roGrid.ClearSelection();
        }

        /// <summary>
        /// Goes through the click handler, whose null check makes this a no-op before the grid
        /// exists.
        /// </summary>
        public void OdznacVsechny()
        {
            btnOdznacVsechny_Click(null, null);
        }
        /// <summary>
        /// The flag is set before selecting. If roGrid does not exist yet, the
        /// NullReferenceException is swallowed and the flag stays set, so ReadOptionFromXML will
        /// select all later.
        /// </summary>
        public void OznacVsechny()
        {
            try
            {
                byloZavolanoOznacVsechny = true;
                btnOznacVsechny_Click(null, null);
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Clears the selection directly, without the null check that OdznacVsechny gets from the
        /// click handler.
        /// </summary>
        public void Smaz()
        {
            roGrid.ClearSelection();
        }

        public void RozeberVyraz(string vyraz)
        {
        }
    }
}
