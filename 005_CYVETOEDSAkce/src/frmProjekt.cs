/*
 * Project form with two tabs, identification data and goals, whose panels share one cDataZalozek
 * instance wired up by propojZalozky after InitializeComponent has created them. One constructor
 * works under an agenda with fresh form data; the other takes existing form data, creates a
 * project object for the current session and loads both panels at once. Loading sets the project
 * id and reloads both panels. Saving validates the form and both panels, passes the project object
 * and the goals table to cDataFormu.UlozData and takes the returned string as the object's id.
 */
namespace CYVETO.EDS.Akce
{
    #region

    using System;
    using System.Data;
    using System.Windows.Forms;

    using CYVETO.CYVETOFramework;
    using CYVETO.EDS.Base;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Custom;

    #endregion

    /// <summary>
    /// Formulář projektu: záložky Identifikační údaje (ProjektPanel) a Cíle (ZamerPanelGrid) nad jedněmi
    /// daty záložek, ukládá je cDataFormu do databáze.
    /// </summary>
    public class frmProjekt : frmIsprofinAkceUPBase
    {
        private AvTabControl tabZalozky;
        private AvTabPage tabProjekt;
        private AvTabPage tabCile;
        private ProjektPanel projektPanel;
        private ZamerPanelGrid zamerPanel;
        private cDataZalozek dataZalozek = new cDataZalozek();

        public frmProjekt(AgendaIsprofinBase agenda)
            : base(agenda)
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, since the panels it wires are created there.
            this.propojZalozky(new cDataFormu());
        }

        /// <summary>
        /// Formulář EDS (EDSformular.exe): projekt ze souboru otevřeného v dataFormu, bez agendy a databáze.
        /// </summary>
        public frmProjekt(cDataFormu dataFormu)
        {
            this.InitializeComponent();
            this.propojZalozky(dataFormu);
            this.objectProForm = new cProjekt(Session.Current.ID);
            // The save-and-add menu item is hidden here, and lookups are read before both panels
            // load.
            this.btnUloz.ItemUlozAPridej.Visible = false;
            this.ReadLookups();
            this.projektPanel.Nacti();
            this.zamerPanel.Nacti();
        }

        /// <summary>
        /// Obě záložky pracují nad jedněmi daty záložek s daty formuláře dataFormu; nadpis nastavují tomuto formuláři.
        /// </summary>
        private void propojZalozky(cDataFormu dataFormu)
        {
            this.dataZalozek.DataFormu = dataFormu;
            this.dataZalozek.FrmNaKteremLezim = this;
            this.projektPanel.ObjDataZalozek = this.dataZalozek;
            this.zamerPanel.ObjDataZalozek = this.dataZalozek;
        }

        #region Práce s daty

        /// <summary>
        /// Záložka projektu se načítá první, předává ostatním id projektu.
        /// </summary>
        protected override void of_DataDoFormu()
        {
            // A new record gets DBGuid.Null; otherwise the id of the loaded object is stored on
            // the shared form data.
            this.dataZalozek.DataFormu.eProjektID = this.ib_NewData ? DBGuid.Null : (DBGuid)this.objectProForm.ID;
            this.projektPanel.ResetNacteno();
            this.zamerPanel.ResetNacteno();
            this.projektPanel.Nacti();
            this.zamerPanel.Nacti();
        }

        /// <summary>
        /// Projekt zamčený jiným uživatelem nebo zařazený do návrhu nelze uložit; text zámku je v nadpisu.
        /// </summary>
        public override void Nacti(DataRow dr)
        {
            base.Nacti(dr);
            if (dr != null)
            {
                string stavZamku = cZamek.JeZamcenoNavrhem(dr["id"].ToString(), Session.Current.ID);
                // An empty string means no lock, and a string starting with "~~" does not lock the
                // project; any other text sets ProjektZamcen. The text is appended to the title in
                // every case, and an empty one adds nothing.
                if (!stavZamku.StartsWith("~~") && stavZamku.Length > 0)
                {
                    this.ProjektZamcen = true;
                }
                this.NadpisNadForm += stavZamku;
            }
        }

        /// <summary>
        /// Každá záložka se zkontroluje, změněná data záložek uloží cDataFormu.UlozData.
        /// </summary>
        protected override bool SaveForm()
        {
            bool ret = false;
            string id = CekaciOkno.NahodOkno("Probíhá ukládání dat.");
            try
            {
                // Checks run in order and stop at the first failure, so the goals panel is not
                // validated when the project panel fails.
                if (this.CheckControl() && this.projektPanel.ValidujHodnoty() && this.zamerPanel.ValidujHodnoty())
                {
                    // Only the project business object and the goals table are passed; every other
                    // argument is null or zero.
                    string strRet = this.dataZalozek.DataFormu.UlozData(this.projektPanel.VratBusiness<cProjekt>(), null, null, null, 0, 0, 0, 0,
                        null, null, this.zamerPanel.VratBusiness<DataTable>(), null, null);
                    this.objectProForm.ID = strRet;
                    if (this.ObjektProRefresh != null)
                    {
                        this.ObjektProRefresh.RefreshRow(strRet);
                    }
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                // A failed save is handled here and the method returns false; the finally block
                // closes the wait window opened above in every case.
                this.OsetriVyjimkuPriSave(ex);
            }
            finally
            {
                CekaciOkno.ShodOkno(id);
            }
            return ret;
        }

        #endregion

        private void InitializeComponent()
        {
            this.tabZalozky = new AvTabControl();
            this.tabProjekt = new AvTabPage("Identifikační údaje");
            this.tabCile = new AvTabPage("Cíle");
            this.projektPanel = new ProjektPanel();
            this.zamerPanel = new ZamerPanelGrid();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            this.projektPanel.Dock = DockStyle.Fill;
            this.projektPanel.AutoScroll = true;
            this.zamerPanel.Dock = DockStyle.Fill;
            this.tabProjekt.Controls.Add(this.projektPanel);
            this.tabCile.Controls.Add(this.zamerPanel);
            this.tabZalozky.Controls.Add(this.tabProjekt);
            this.tabZalozky.Controls.Add(this.tabCile);
            this.tabZalozky.Dock = DockStyle.Fill;
            this.tabZalozky.Name = "tabZalozky";
            this.HorniPanel.Controls.Add(this.tabZalozky);
            this.HorniPanel.Size = new System.Drawing.Size(700, 600);
            this.DolniPanel.Location = new System.Drawing.Point(0, 600);
            this.DolniPanel.Size = new System.Drawing.Size(700, 40);
            this.Name = "frmProjekt";
            this.Size = new System.Drawing.Size(700, 640);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
