/*
 * Shows an editable grid of rows for one project. Nacti loads the rows once: from form data when
 * running without a database, or else from a query filtered by project id. It then does nothing
 * until ResetNacteno clears the flag. VratBusiness returns the table only after edits, and
 * ValidujHodnoty reports grid errors.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.EDS.Akce
{
    public class ZamerPanelGrid : EDSFormPanel
    {
        private GridZamer gridZamer1;
        private GridTlacitka gridTlacitka1;
        /// <summary>
        /// Set after the first load so that later Nacti calls leave the grid as it is; only
        /// ResetNacteno clears it.
        /// </summary>
        private bool nacteno;

        public override bool Zmeneno
        {
            get { return gridZamer1.Zmeneno; }
        }

        public ZamerPanelGrid()
        {
            InitializeComponent();
            gridTlacitka1.Init( null, gridZamer1 );
        }

        public override void Nacti(DBGuid businessId)
        {
            if (!nacteno)
            {
                cCil oCil = new cCil( Session.Current.ID );
                // A null id makes the filter match the empty Guid string.
                string sProjektID = Guid.Empty.ToString();
                if (!businessId.IsNull)
                    sProjektID = businessId.ToString();

                // On the form (without a database) the goals come from the project file.
                System.Data.DataTable dtLokalita = CYVETO.Sys.AvTrace.BezimBezDatabaze ? this.ObjDataZalozek.DataFormu.VratTabulku(oCil.SQLObjectName)
                    : CYVETO.EDS.Base.IsDataComunication.GetTable(oCil.SQLObjectName, Session.Current.ID, "eProjekt_ID ='" + sProjektID.ToString() + "'", null);

                gridZamer1.SetDataTable(dtLokalita);
                // An empty result still gets one blank row to type into.
                if (dtLokalita.Rows.Count == 0)
                    gridZamer1.PridatRadek();

                nacteno = true;
            }
        }

        /// <summary>
        /// Příští Nacti načte řádky znovu (jiný projekt ve stejném formuláři).
        /// </summary>
        public void ResetNacteno()
        {
            nacteno = false;
        }

        public override T VratBusiness<T>()
        {
            if (typeof(T) != typeof(System.Data.DataTable))
                throw new Exception("Panel Cile musí vracet objekt typu DataTable");
            
            // With no edits the caller gets null instead of the unchanged table.
            if (Zmeneno)
                return gridZamer1.VratTabulku() as T;
            
            return default(T);
        }

        public override bool ValidujHodnoty()
        {
            StringBuilder sBuilder = new StringBuilder();
            
            if (!gridZamer1.ValidateAll(ref sBuilder))
            {
                // The messages collected by the grid come before the prompt to fix the data.
                AvMessageBox.Show(sBuilder.ToString() + "Data nutno opravit", "Varování",   MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.gridZamer1 = new GridZamer();
            this.gridTlacitka1 = new GridTlacitka();
            this.SuspendLayout();
            // 
            // gridZamer1
            // 
            this.gridZamer1.AllowUserToDeleteRows = false;

            this.gridZamer1.AutoResizeColumnsOnCreation = true;
            this.gridZamer1.AutoScroll = true;
            this.gridZamer1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridZamer1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedHeaders;
            this.gridZamer1.BackColor = System.Drawing.Color.Transparent;
            this.gridZamer1.Bdc = null;
            this.gridZamer1.BottomCounterColor = System.Drawing.Color.Linen;
            this.gridZamer1.BusObjekt = null;
            this.gridZamer1.DalsiWhere = null;
            this.gridZamer1.DBReadOnlyColumns = null;
            this.gridZamer1.DefaultColumnHeight = 21;
            this.gridZamer1.DefaultEmptyValueForDec = 0;
            this.gridZamer1.DefaultEmptyValueForInt32 = 0;
            this.gridZamer1.DefaultShowDetail = false;
            this.gridZamer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridZamer1.EnableFancyLook = false;
            this.gridZamer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridZamer1.GridHeadersColor = System.Drawing.Color.Linen;
            this.gridZamer1.IdForXML = null;
            this.gridZamer1.IsMultiSelect = true;
            this.gridZamer1.Location = new System.Drawing.Point(0, 0);
            this.gridZamer1.ModAddParams = false;
            this.gridZamer1.Name = "gridZamer1";
            this.gridZamer1.NoveUkladani = false;
            this.gridZamer1.PictureBoxProNevyplneny = null;
            this.gridZamer1.RowsCountForAutoSizeColumns = 20;
            this.gridZamer1.Size = new System.Drawing.Size(502, 150);
            this.gridZamer1.SqlObjectName = null;
            this.gridZamer1.TabIndex = 1;
            this.gridZamer1.VsechnyVyrazy = false;
            // 
            // gridTlacitka1
            // 
            this.gridTlacitka1.BackColor = System.Drawing.Color.Transparent;
            this.gridTlacitka1.DalsiWhere = null;
            this.gridTlacitka1.Dock = System.Windows.Forms.DockStyle.Right;
            this.gridTlacitka1.Location = new System.Drawing.Point(502, 0);
            this.gridTlacitka1.ModAddParams = false;
            this.gridTlacitka1.Name = "gridTlacitka1";
            this.gridTlacitka1.PictureBoxProNevyplneny = null;
            this.gridTlacitka1.Size = new System.Drawing.Size(79, 150);
            this.gridTlacitka1.TabIndex = 0;
            this.gridTlacitka1.Visible = false;
            this.gridTlacitka1.VsechnyVyrazy = false;
            // 
            // ZamerPanel
            // 
            this.Controls.Add(this.gridZamer1);
            this.Controls.Add(this.gridTlacitka1);
            this.Name = "ZamerPanelOld";
            this.ResumeLayout(false);

        }
    }

}
