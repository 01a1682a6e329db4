/*
 * Shows the signed-in user's personal number and login name, and lists the cash registers that
 * user can access in a grid. When the grid synchronizes on a row, the document kinds for that
 * register, its processing state and the user are loaded into a list box. Their IDs are kept in an
 * array with the same order, which callers read through SeznamIDDruhuDokladu. Grid layout options
 * are read from XML on open and saved when the form closes, unless it is read-only.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;


namespace CYVETO.LanbeVan.PKPokladna
{
    public class frmPrihlaseniPKPokladna : frmOkZrus
    {
        private AvPanel panelInfo;
        private AvPanel panelDruhy;
        private AvPanel panelGridy;
        private AvLabel avLabel1;
        private AvLabel avLabel2;
        private AvLabel avLabel3;
        private AvLabel avLabel4;
        public AvSeznamSCudly GridSeznamPristupu;
        private AvListBox listdruhyDokladu;
        private AvLabel lblCisloUzivatele;
        private AvLabel lblOsobniCislo;
        private AvSplitter splitter1;
        private AvLine avLine1;
        private System.ComponentModel.IContainer components;
        private AvLabel lblPrihlasovaciJmeno;



        /// <summary>
        /// Index i holds the ID for list item i; null until prenactiSeznamdruhu has run with a
        /// non-null row.
        /// </summary>
        private String[] seznamIDDruhuDokladu;

        public frmPrihlaseniPKPokladna()
        {
            InitializeComponent();

            // Loads the current user's record by the session's user ID to get the personal number.
            cUzivatel uzivatel = (cUzivatel)new cUzivatel(Session.Current.ID).ClientLoad(Session.Current.CUzivatel_id.ToString());

            this.lblCisloUzivatele.Text = "";
            this.lblOsobniCislo.Text = uzivatel.OsobniCislo.ToString();
            this.lblPrihlasovaciJmeno.Text = Session.Current.LoginName.ToString();



            GridSeznamPristupu.FilterTabPageVisible = false;
            // nacteni dat do seznamu 
            DataProSeznam dt = new DataProSeznam("cPKPokladnaPristupyDistinct", CYVETO.CYVETOFramework.Session.Current.ID);
            // Restricts the grid to the current user; single quotes are doubled so the ID stays
            // inside the SQL literal.
            dt.Where = " cUzivatel_id='" + Session.Current.CUzivatel_id.ToString().Replace("'", "''") + "' ";

            GridSeznamPristupu.ColumnMapping(new string[] { "kodPokladny", "popisPokladny", "stav", "nazevStavu" },
                                    new string[] { "Kód pokladny", "Popis pokladny", "Stav", "Název stavu" });
            GridSeznamPristupu.IDIdentifier = "cPKPokladna_id";
            GridSeznamPristupu.ObjektProLoad = dt;
            // Every grid synchronization reloads the document-kind list for the given row.
            GridSeznamPristupu.SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(prenactiSeznamdruhu);
            GridSeznamPristupu.Requery();
            GridSeznamPristupu.ReadOptionFromXML();

            DataTable seznam = GridSeznamPristupu.AvROGrid1.GetDataTable();
            // With exactly one register its kinds load at once; with zero or several the list
            // stays empty until a row is synchronized.
            if (seznam.Rows.Count == 1)
            {
                prenactiSeznamdruhu(seznam.Rows[0]["cPKPokladna_id"].ToString(), seznam.Rows[0]);
            }
            this.ClosingForm += new CancelEventHandler(ulozNastaveni);
           

        }

        /// <summary>
        /// Replaces list items and the ID array together, e.g. three returned rows give a
        /// three-element array and items like "kod, popis"; a null row leaves both unchanged.
        /// </summary>
        private void prenactiSeznamdruhu(string id, DataRow dr)
        {
            if (dr != null)
            {
                String sqlQueryWhere = " HL.cPKPokladna_id='" + dr["cPKPokladna_id"].ToString().Replace("'", "''") + "' and cPKStavZpracovani_id='" + dr["cPKStavZpracovani_id"].ToString().Replace("'", "''") + "' and HL.cUzivatel_id='" + CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.ToString().Replace("'", "''") + "' ";
                DataTable pokladnyZSQl = cBaseDataCommunication.VratTabulkuZSQL("cPKPokladnaPristupyAgenda", CYVETO.CYVETOFramework.Session.Current.ID, sqlQueryWhere, null);
                listdruhyDokladu.Items.Clear();
                seznamIDDruhuDokladu = new String[pokladnyZSQl.Rows.Count];

                for (int i = 0; i < pokladnyZSQl.Rows.Count; i++)
                {
                    DataRow drt = pokladnyZSQl.Rows[i];
                    listdruhyDokladu.Items.Add(drt["kodDruhu"].ToString() + ", " + drt["popisDruhu"].ToString());
                    seznamIDDruhuDokladu[i] = drt["cPKDokladDruh_id"].ToString();
                }
            }

        }





        public String[] SeznamIDDruhuDokladu
        {
            get { return seznamIDDruhuDokladu; }
        }


        /// <summary>
        /// Runs on ClosingForm and never sets Cancel, so it cannot stop the close.
        /// </summary>
        private void ulozNastaveni(Object sender, CancelEventArgs e)
        {
            if (this.ReadOnly == false)
            {
                GridSeznamPristupu.SaveOptionToXML();
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            CYVETO.WinControls.Filter.cDefiniceFiltru cDefiniceFiltru1 = new CYVETO.WinControls.Filter.cDefiniceFiltru();
            this.panelInfo = new CYVETO.WinControls.Basic.AvPanel();
            this.lblPrihlasovaciJmeno = new CYVETO.WinControls.Basic.AvLabel();
            this.lblOsobniCislo = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCisloUzivatele = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel2 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
            this.panelDruhy = new CYVETO.WinControls.Basic.AvPanel();
            this.listdruhyDokladu = new CYVETO.WinControls.Basic.AvListBox();
            this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLine1 = new CYVETO.WinControls.Basic.AvLine();
            this.panelGridy = new CYVETO.WinControls.Basic.AvPanel();
            this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
            this.GridSeznamPristupu = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelDruhy.SuspendLayout();
            this.panelGridy.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(202, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(282, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 388);
            this.DolniPanel.Size = new System.Drawing.Size(560, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.panelGridy);
            this.HorniPanel.Controls.Add(this.panelInfo);
            this.HorniPanel.Size = new System.Drawing.Size(560, 388);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.lblPrihlasovaciJmeno);
            this.panelInfo.Controls.Add(this.lblOsobniCislo);
            this.panelInfo.Controls.Add(this.lblCisloUzivatele);
            this.panelInfo.Controls.Add(this.avLabel3);
            this.panelInfo.Controls.Add(this.avLabel2);
            this.panelInfo.Controls.Add(this.avLabel1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(560, 64);
            this.panelInfo.TabIndex = 1;
            // 
            // lblPrihlasovaciJmeno
            // 
            this.lblPrihlasovaciJmeno.Location = new System.Drawing.Point(312, 40);
            this.lblPrihlasovaciJmeno.Name = "lblPrihlasovaciJmeno";
            this.lblPrihlasovaciJmeno.Size = new System.Drawing.Size(47, 13);
            this.lblPrihlasovaciJmeno.TabIndex = 5;
            this.lblPrihlasovaciJmeno.Text = "**********";
            // 
            // lblOsobniCislo
            // 
            this.lblOsobniCislo.Location = new System.Drawing.Point(168, 40);
            this.lblOsobniCislo.Name = "lblOsobniCislo";
            this.lblOsobniCislo.Size = new System.Drawing.Size(47, 13);
            this.lblOsobniCislo.TabIndex = 4;
            this.lblOsobniCislo.Text = "**********";
            // 
            // lblCisloUzivatele
            // 
            this.lblCisloUzivatele.Location = new System.Drawing.Point(16, 40);
            this.lblCisloUzivatele.Name = "lblCisloUzivatele";
            this.lblCisloUzivatele.Size = new System.Drawing.Size(47, 13);
            this.lblCisloUzivatele.TabIndex = 3;
            this.lblCisloUzivatele.Text = "**********";
            // 
            // avLabel3
            // 
            this.avLabel3.Location = new System.Drawing.Point(312, 16);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(65, 13);
            this.avLabel3.TabIndex = 2;
            this.avLabel3.Text = "Přihl. jméno:";
            // 
            // avLabel2
            // 
            this.avLabel2.Location = new System.Drawing.Point(168, 16);
            this.avLabel2.Name = "avLabel2";
            this.avLabel2.Size = new System.Drawing.Size(57, 13);
            this.avLabel2.TabIndex = 1;
            this.avLabel2.Text = "Osobní č.:";
            // 
            // avLabel1
            // 
            this.avLabel1.Location = new System.Drawing.Point(16, 16);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(79, 13);
            this.avLabel1.TabIndex = 0;
            this.avLabel1.Text = "Číslo uživatele:";
            // 
            // panelDruhy
            // 
            this.panelDruhy.Controls.Add(this.listdruhyDokladu);
            this.panelDruhy.Controls.Add(this.avLabel4);
            this.panelDruhy.Controls.Add(this.avLine1);
            this.panelDruhy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDruhy.Location = new System.Drawing.Point(0, 204);
            this.panelDruhy.Name = "panelDruhy";
            this.panelDruhy.Size = new System.Drawing.Size(560, 120);
            this.panelDruhy.TabIndex = 1;
            // 
            // listdruhyDokladu
            // 
            this.listdruhyDokladu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listdruhyDokladu.Location = new System.Drawing.Point(0, 14);
            this.listdruhyDokladu.Name = "listdruhyDokladu";
            this.listdruhyDokladu.Size = new System.Drawing.Size(560, 95);
            this.listdruhyDokladu.TabIndex = 1;
            // 
            // avLabel4
            // 
            this.avLabel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.avLabel4.Location = new System.Drawing.Point(0, 1);
            this.avLabel4.Name = "avLabel4";
            this.avLabel4.Size = new System.Drawing.Size(79, 13);
            this.avLabel4.TabIndex = 5;
            this.avLabel4.Text = "Druhy dokladů:";
            // 
            // avLine1
            // 
            this.avLine1.Av3Defect = false;
            this.avLine1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.avLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avLine1.Enabled = false;
            this.avLine1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.avLine1.Location = new System.Drawing.Point(0, 0);
            this.avLine1.Name = "avLine1";
            this.avLine1.Size = new System.Drawing.Size(560, 1);
            this.avLine1.TabIndex = 6;
            this.avLine1.TloustkaCary = 1;
            // 
            // panelGridy
            // 
            this.panelGridy.Controls.Add(this.splitter1);
            this.panelGridy.Controls.Add(this.GridSeznamPristupu);
            this.panelGridy.Controls.Add(this.panelDruhy);
            this.panelGridy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridy.Location = new System.Drawing.Point(0, 64);
            this.panelGridy.Name = "panelGridy";
            this.panelGridy.Size = new System.Drawing.Size(560, 324);
            this.panelGridy.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.CaraVykreslovani = CYVETO.WinControls.Basic.AvSplitter.CaraVykreslovaniEnum.Jednoducha;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 201);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(560, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // GridSeznamPristupu
            // 
            this.GridSeznamPristupu.AllowReadOptionFromXML = true;
            this.GridSeznamPristupu.BtnPopiskySloupcuEnabled = true;
            this.GridSeznamPristupu.CheckBoxColumns = null;
            this.GridSeznamPristupu.ColorStyles = null;
            this.GridSeznamPristupu.CurrentRowNumber = -1;
            this.GridSeznamPristupu.DalsiWhere = null;
            cDefiniceFiltru1.AdditionalParms = null;
            cDefiniceFiltru1.BaseSeznam = null;
            cDefiniceFiltru1.ColumnNames = null;
            cDefiniceFiltru1.FilterColumnNames = null;
            cDefiniceFiltru1.LogicOperator = null;
            cDefiniceFiltru1.Names = null;
            cDefiniceFiltru1.Nazev = null;
            cDefiniceFiltru1.ObjectsForFilterTypeMapping = null;
            cDefiniceFiltru1.ReadFromSQLServer = false;
            cDefiniceFiltru1.RealTypes = null;
            cDefiniceFiltru1.SeznamySCudlyDefOnly = null;
            cDefiniceFiltru1.SeznamySCudlyObject = null;
            cDefiniceFiltru1.SQLColumnNames = null;
            cDefiniceFiltru1.Types = null;
            cDefiniceFiltru1.TypesForFilterTypeMapping = null;
            cDefiniceFiltru1.UID = null;
            cDefiniceFiltru1.Vyber = false;
            cDefiniceFiltru1.Vyraz = null;
            this.GridSeznamPristupu.Definice = cDefiniceFiltru1;
            this.GridSeznamPristupu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridSeznamPristupu.FilterEnabled = true;
            this.GridSeznamPristupu.FilterExpression = null;
            this.GridSeznamPristupu.GroupingEnabled = true;
            this.GridSeznamPristupu.GroupPanelShow = true;
            this.GridSeznamPristupu.GuidProText = null;
            this.GridSeznamPristupu.HlavickaIdParamertName = null;
            this.GridSeznamPristupu.IDIdentifier = "id";
            this.GridSeznamPristupu.IdParentSQLColumnName = null;
            this.GridSeznamPristupu.IdSqlColumnMaping = null;
            this.GridSeznamPristupu.InvisibleColumns = null;
            this.GridSeznamPristupu.IsMultiSelect = false;
            this.GridSeznamPristupu.ItemForDoubleClick = null;
            this.GridSeznamPristupu.LoadKeyValue = null;
            this.GridSeznamPristupu.Location = new System.Drawing.Point(0, 0);
            this.GridSeznamPristupu.LongDateTimeColumns = null;
            this.GridSeznamPristupu.MainFrame = null;
            this.GridSeznamPristupu.ModAddParams = false;
            this.GridSeznamPristupu.NahoditWorkingOkno = false;
            this.GridSeznamPristupu.NahravatColumnMapingZXML = true;
            this.GridSeznamPristupu.Name = "GridSeznamPristupu";
            this.GridSeznamPristupu.NazevProcProNaplneniTmpHist = "cHistoryShow";
            this.GridSeznamPristupu.ObjektProSynchronizaci = null;
            this.GridSeznamPristupu.PamatovatVyberPoSort = false;
            this.GridSeznamPristupu.PictureBoxProNevyplneny = null;
            this.GridSeznamPristupu.PolozkyProGridReport = null;
            this.GridSeznamPristupu.PrimaryTableName = null;
            this.GridSeznamPristupu.PrimaryTablePrefix = null;
            this.GridSeznamPristupu.Size = new System.Drawing.Size(560, 204);
            this.GridSeznamPristupu.SortEnabled = true;
            this.GridSeznamPristupu.SqlPanelText = "";
            this.GridSeznamPristupu.TabIndex = 0;
            this.GridSeznamPristupu.UID = null;
            this.GridSeznamPristupu.VsechnyVyrazy = false;
            this.GridSeznamPristupu.ZnovuVytvoritSloupcePriRefreshDataset = false;
            // 
            // frmPrihlaseniPKPokladna
            // 
            this.NadpisNadForm = "Přihlášení k pokladně";
            this.Name = "frmPrihlaseniPKPokladna";
            this.Size = new System.Drawing.Size(560, 428);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelDruhy.ResumeLayout(false);
            this.panelDruhy.PerformLayout();
            this.panelGridy.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

    }


}
