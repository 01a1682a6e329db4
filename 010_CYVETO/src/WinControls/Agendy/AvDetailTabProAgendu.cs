using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Agendy
{
    /// <summary>
    /// Detail panel for a list: the read-only record form on the first page, optional document-line
    /// and history pages, and extra form pages, each loaded only when it is the selected page.
    /// </summary>
    public class AvDetailTabProAgendu : AvDetailTab
    {
        #region Uvolnění paměti objektů
        /// <summary>
        /// Set by FreeMemory so errors thrown while controls are being stripped are not shown to
        /// the user.
        /// </summary>
        private bool probihaDisposing = false;

        ///<summary>
        /// Uvolnění prostředků
        ///</summary>
        ///<param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Subclass has its own guid field, so its own table entry is removed here and the base
            // removes its own.
            KontrolaPameti.OdmazniObjektZTabulky(guid);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Metoda pro uvolnění paměti všech Controlů z <c>AvTabControl1</c>.
        /// </summary>
        public void FreeMemory()
        {
            probihaDisposing = true;
            znicControly(this);
        }

        /// <summary>
        /// Works on a copy of the child list because clearing children during iteration would
        /// change the live collection.
        /// </summary>
        private void znicControly(Control control)
        {
            System.Windows.Forms.Control[] kontrolCollection=new Control[control.Controls.Count];
            control.Controls.CopyTo(kontrolCollection,0);
            foreach (Control c in kontrolCollection)
            {
                // Settings are saved before the child tree is cleared, while the controls still
                // hold their state.
                if (c is IOptionToXML) ((IOptionToXML)c).SaveOptionToXML();
                znicControly(c);
                c.Controls.Clear();
            }
        }
        /// <summary>
        /// Uvolnění paměti objektů
        /// </summary>
        public override void OdstranSiObjekty() {
            h = true;           
            // Unhooks this class's tab-change handler and record loader before the base teardown
            // runs.
            AvTabControl1.SelectedIndexChanged -= new EventHandler(AvTabControl1_SelectedIndexChanged);
            this.SynchronizeEvent -= new SynchronizeDelegate(AvDetailTabProAgendu_SynchronizeEvent);
            base.OdstranSiObjekty();     
        }
        #endregion


        private string guid = System.Guid.NewGuid().ToString();
        private string historicSQLObjectName = "";
        private string historicObjectTable;
        private string lastUid = "";
        private System.Data.DataRow lastDr;
        private string iDProHistorii = "";


        /// <summary>
        /// Konstruktor pro návrhář
        /// </summary>
        public AvDetailTabProAgendu()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            KontrolaPameti.ZapisObjektDoTabulky(guid, "DetailTabProAgendu ");

        }

        /// <summary>
        /// Konstruktor pro inicializaci DetailTab.
        /// </summary>
        /// <param name="detailForm">Zadáváme detail ve tvaru UserControlu.</param>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm)
            : this()
        {
            // Construction errors are reported to the user instead of thrown, leaving a detail
            // without its form.
            try
            {
                this.DetailForm = detailForm;
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrors(vyjimka,
                    Session.Current.ID,
                    Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Konstruktor pro inicializaci DetailTab.
        /// </summary>
        /// <param name="detailForm">Zadáváme detail ve tvaru UserControlu.</param>
        /// <param name="historicObject">Nastavením tohoto parametru nám vznikne <c>TabPageHistorie</c></param>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject)
            :this(detailForm)
        {
            try
            {
                historicSQLObjectName = historicObject;
                // The history page is added after the detail pages, so for documents it follows
                // the lines page.
                inicializujHistorii();
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrors(vyjimka,
                    Session.Current.ID,
                    Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Konstruktor pro inicializaci DetailTab.
        /// </summary>
        /// <param name="detailForm">Zadáváme detail ve tvaru UserControlu.</param>
        /// <param name="historicObject">Nastavením tohoto parametru nám vznikne <c>TabPageHistorie</c></param>
        /// <param name="historicObjectTable">SQL objekt pro načtení seznamu historických záznamů.</param>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject,string historicObjectTable):this(detailForm)
        {
            try
            {
                historicSQLObjectName = historicObject;
                this.historicObjectTable=historicObjectTable;
                inicializujHistorii();
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrors(vyjimka,
                    Session.Current.ID,
                    Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Konstruktor pro inicializaci DetailTab.
        /// </summary>
        /// <param name="detailForm">Zadáváme detail ve tvaru UserControlu.</param>
        /// <param name="historicObject">Nastavením tohoto parametru nám vznikne <c>TabPageHistorie</c></param>
        /// <param name="historicObjectTable">SQL objekt pro načtení seznamu historických záznamů.</param>
        /// <param name="idProHistorii">ID před načtením historických záznamů.</param>
        public AvDetailTabProAgendu(AvFormBasedOnUserControl detailForm, string historicObject, string historicObjectTable,string idProHistorii)
            :this(detailForm)
        {
            try
            {
                historicSQLObjectName = historicObject;
                this.historicObjectTable=historicObjectTable;
                this.IDProHistorii=idProHistorii;
                inicializujHistorii();
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrors(vyjimka,
                    Session.Current.ID,
                    Session.Current.LoginName);
            }
        }

        #region get set

        public string TpgDetailText
        {
            get
            {
                if (tabPage1!=null)
                {
                    return tabPage1.Text;
                }
                else
                {
                    throw new Exception("tabPage detail neexistuje");
                }
            }
            set
            {
                if (tabPage1 != null)
                {
                    tabPage1.Text = value;
                }
                else
                {
                    throw new Exception("tabPage detail neexistuje");
                }
            }
        }

        /// <summary>
        /// Instance UserControlu, který zobrazuje detail záznamu.
        /// </summary>
        public AvFormBasedOnUserControl DetailForm
        {
            get
            {
                return detailForm;
            }
            set
            {
                detailForm = value;
                // Each assignment adds the form and subscribes the loader again, so setting it
                // twice loads the record twice.
                inicializujDetail();            }
        }
        
        /// <summary>
        /// Název SQL objektu použitý v historii záznamu.
        /// </summary>
        public string HistoricSQLObjectName {
            get { return historicSQLObjectName; }
            set { historicSQLObjectName = value; }
        }

        /// <summary>
        /// Název sloupce, jehož hodnota se použije jako ID pro načtení historie záznamu.
        /// </summary>
        public string IDProHistorii
        {
            get { return iDProHistorii; }
            set { iDProHistorii = value; }
        }


        /// <summary>
        /// Visual Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.AvTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AvTabControl1
            // 
            this.AvTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AvTabControl1.Size = new System.Drawing.Size(336, 224);
            this.AvTabControl1.SelectedIndexChanged += new System.EventHandler(this.AvTabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(328, 198);
            // 
            // AvDetailTabProAgendu
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                    this.AvTabControl1});
            this.Name = "AvDetailTabProAgendu";
            this.AvTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AvFormBasedOnUserControl detailForm;

        private TabPageHistorie tabPageHistorie;

        /// <summary>
        /// Instance třídy, která zobrazuje historii záznamu.
        /// </summary>
        public TabPageHistorie TabPageHistorie
        {
            get
            {
                return tabPageHistorie;
            }
            set
            {
                tabPageHistorie = value;
            }
        }

        #region metody

        /// <summary>
        /// Metoda, která se vyvolá po kliknutí události <c>SynchronizeEvent</c>.
        /// Načte data do tabPagu v AvTabControl, který je právě zobrazen.
        /// </summary>
        /// <param name="UID">ID vybraného záznamu.</param>
        /// <param name="dr">Výsledek SQL dotazu vybraného záznamu.</param>
        public void AvDetailTabProAgendu_SynchronizeEvent(string UID, System.Data.DataRow dr)
        {
            // Only the selected page is loaded; lastUid and lastDr are kept so a tab switch can
            // load the newly shown page with the same record.
            if (!h)
            {
                string guidProCursor = "";
                guidProCursor = CekaciOkno.NahodOkno("Probíhá načítání záložky.", false);
                lastUid = UID;
                lastDr = dr;
                try
                {
                    switch (AvTabControl1.SelectedTab.Name)
                    {
                        // The document-lines page is filled by the same document form, so both
                        // pages share one load.
                        case "tabPageRadkyDokladu":
                        case "tabPage1":
                            if (detailForm != null)
                            {
                                //davame data jen v pripade ze pravo existuje
                                if ((detailForm.GuidProPravo == null || Session.Current.Rights.IsAccessExecute(detailForm.GuidProPravo))
                                    && dr != null)
                                {
                                    ((CYVETO.WinControls.Interfaces.IDetailForm)detailForm).Nacti(UID, dr);
                                }
                            }
                            break;
                        case "tabPageHistorie":
                            if (historicSQLObjectName.Length > 0)
                            {
                                // With IDProHistorii set, that column of the row supplies the
                                // history ID, otherwise the record UID does.
                                if (iDProHistorii!="")
                                {
                                    if (dr!=null)
                                    {
                                        tabPageHistorie.NactiHistorii(dr[iDProHistorii].ToString());
                                    }
                                }
                                else
                                {
                                    if (dr!=null)
                                    {
                                        tabPageHistorie.NactiHistorii(UID);
                                    }
                                }
                            }
                            break;
                        default:
                            // Extra pages that implement IDetailForm are assumed to be
                            // AvTabPageWithForm so their form's access right can be checked.
                            if (AvTabControl1.SelectedTab is IDetailForm)
                            {
                                AvFormBasedOnUserControl frm = ((AvTabPageWithForm)AvTabControl1.SelectedTab).Form;
                                if (dr!=null)
                                {
                                    if(frm.GuidProPravo==null || CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute(frm.GuidProPravo))
                                    {
                                         ((IDetailForm)AvTabControl1.SelectedTab).Nacti(UID, dr);
                                    }
                                }
                            }
                            break;
                    }
                }
                catch (Exception vyjimka)
                {
                    // During FreeMemory errors are swallowed so tearing down half-built pages does
                    // not show messages.
                    if (!probihaDisposing)
                    {
                        CYVETOErrors.UserErrors(vyjimka,
                            Session.Current.ID,
                            Session.Current.LoginName);
                    }
                }
                finally
                {
                    CekaciOkno.ShodOkno(guidProCursor);
                }
            }
        }

        /// <summary>
        /// Metoda, která vloží formulář detailu do první záložky (u dokladu i záložku s řádky)
        /// a napojí načítání dat na událost <c>SynchronizeEvent</c>.
        /// </summary>
        private void inicializujDetail()
        {
            if (detailForm != null)
            {
                // Document forms supply separate header and line controls; their form instance
                // itself is not placed on a page.
                if (DetailForm is frmDoklad2)
                {
                    tabPage1.Controls.Add(((frmDoklad2)detailForm).GetControlProHlavickuDetailu());
                    CYVETO.WinControls.Basic.AvTabPage tabPageRadky = new CYVETO.WinControls.Basic.AvTabPage("Řádky");
                    tabPageRadky.Name = "tabPageRadkyDokladu";
                    tabPageRadky.Controls.Add(((frmDoklad2)detailForm).GetControlProRadkyDetailu());
                    AvTabControl1.TabPages.Add(tabPageRadky);
                }
                else
                {
                    // Other forms fill the first page and become read-only; scrolling is left to
                    // the form's top panel.
                    detailForm.HorniPanel.AutoScroll = true;
                    tabPage1.Controls.Add(detailForm);
                    detailForm.Dock = System.Windows.Forms.DockStyle.Fill;
                    detailForm.SetReadOnly();
                }
                // Loading is tied to SynchronizeEvent only when a form exists, so a detail without
                // a form never loads pages.
                this.SynchronizeEvent += new SynchronizeDelegate(AvDetailTabProAgendu_SynchronizeEvent);
            }
        }

        /// <summary>
        /// Metoda, která zinicializuje záložku s historií záznamu.
        /// </summary>
        protected virtual void inicializujHistorii()
        {
            // Overridable factory lets subclasses supply their own history page type.
            tabPageHistorie = createTabPageHistorie();
            tabPageHistorie.Name = "tabPageHistorie";
            AvTabControl1.TabPages.Add(tabPageHistorie);
            tabPageHistorie.ObjectTable = historicObjectTable;
            tabPageHistorie.SQLObjectName = historicSQLObjectName;
           
        }
        protected virtual TabPageHistorie createTabPageHistorie()
        {
            return new TabPageHistorie();
        }

        /// <summary>
        /// Metoda, která se vyvolá po změně index záložky.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AvTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Reloads the newly selected page with the last record, since pages load only while
            // selected.
            AvDetailTabProAgendu_SynchronizeEvent(lastUid, lastDr);
        }

        /// <summary>
        /// Metoda přidá do detailu záložku.
        /// </summary>
        /// <param name="tpg">TabPage k přidání.</param>
        public void AddTabPage(TabPage tpg)
        {
            
            AvTabControl1.TabPages.Add(tpg);
        }
        
        /// <summary>
        /// Odstraní záložku z detailu.
        /// </summary>
        /// <param name="tpg">TabPage k odstranění.</param>
        public void RemoveTabPage(TabPage tpg)
        {
            AvTabControl1.TabPages.Remove(tpg);
        }


        /// <summary>
        /// Metoda, která vytvoří TabPage a do ní vloží Form. Formulář následn eje nastaven do režimu
        /// ReadOnly. do metody je třeba předat TabPage název.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="tabText">TabPage název.</param>
        public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText)
        {
            // Only this overload checks for a null form; the three-argument one needs a non-null
            // form because it reads its Name.
            if (form == null)
                return;
            AddFormAsTabPage(form, tabText, false);
        }

        /// <summary>
        /// Metoda, která vytvoří TabPage a do ní vloží Form. Formulář následn eje nastaven do režimu
        /// ReadOnly. do metody je třeba předat TabPage název. Poslední parametr je, zda se do formuláře
        /// promítne autoscrolovací element TabPage. Pokud je nastaveno false (implicitní hodnota),
		/// promítne se autoscrol do formu.
        /// </summary>
        /// <param name="form"></param>
        /// <param name="tabText">TabPage název.</param>
        /// <param name="noDock">Pokud je true, formulář se nedokuje a posouvá se celá záložka.</param>
        public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText, bool noDock)
        {
            AvTabPageWithForm tpg = new AvTabPageWithForm(tabText);
            tpg.Form = form;
            // The page takes the form's Name, which must not be one of the fixed page names or the
            // loader would treat it as that page.
            tpg.Name = form.Name;
            tpg.Controls.Add(tpg.Form);
            if (noDock)
            {
                tpg.AutoScroll = true;
            }
            else
            {
                tpg.Form.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            tpg.Form.SetReadOnly();
            AvTabControl1.TabPages.Add(tpg);
        }

        /// <summary>
        /// Vrátí formulář AvFormBasedOnUserControl z jsou nastaven jako záložky v AvDetaiTabu
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public AvFormBasedOnUserControl VratFormTabControl(int index)
        {
           // Throws if the page at the index holds no form, such as the detail, lines or history
           // page.
           return ((AvTabPageWithForm) AvTabControl1.TabPages[index]).Form;
        }
        #endregion

    }
}
