namespace CYVETO.WinControls.BasicForms {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using CYVETO.WinControls.Agendy;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Custom;
    using CYVETO.WinControls.Interfaces;
    using CYVETO.WinControls.Prizpusobeni;

    public class frmDoklad2 : frmUlozAPridej
    {
        private CYVETO.WinControls.Basic.AvPanel panelRadky;
        private CYVETO.WinControls.Basic.AvSplitter splitterHlavaRadky;
        private CYVETO.WinControls.Agendy.AvFramesSeznamDetail avFramesSeznamDetail1;
        private CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma seznamSCudly;
        private CYVETO.CYVETOFramework.AvSeznamMenu seznamMenu;
        private DetailFrmDoklad detailProFRMDoklad;
        private CYVETO.WinControls.Basic.AvLabel lblSumy;
        private CYVETO.WinControls.Basic.AvPanel panelHlavickaMain;
        private CYVETO.WinControls.Basic.AvPanel panelHlavicka;
        private CYVETO.WinControls.Basic.AvPanel panelSumy;
        private Container components;
        private bool povolitZadneRadky;
        private CancelEventHandler ce;
        private EventHandler cf;
        private SynchronizeDelegate cg;
        private CancelEventHandler ch;

        private usrHlavickaDokladu2 hlavaControl;
        private usrDetailRadku2 radekControl;
        private DataTable radkyTable;

        private bool znovuVytvoritSloupce;
        private bool sloupceUzBylyVytvoreny;
        private bool uzProbehPrechodNaHlavicku;
        private bool semVDetailu;
        private usrDetailRadku2 lastWokno;
        private bool probihaPridavani;

        public frmDoklad2() : this(null) {
        }

        /// <summary>
        /// Tato metoda zfiltruje řádky v tabulce s řádkama podle daného filtru.
        /// </summary>
        /// <param name="filtr">filtr, podle kterého se mají grídy filtrovat</param>
        public void FiltrujSe(string filtr) {
            this.seznamSCudly.FiltrujSe(filtr);
        }

        public void SetAggregateColumns(string[] names, Custom.SummaryType[] functions) {
            seznamSCudly.SetAggregateColumns(names, functions, null, null);
        }

        public void DegradujSeORadky() {
            this.panelRadky.Visible = false;
            this.panelSumy.Visible = false;
            this.povolitZadneRadky = true;
            this.panelHlavickaMain.Dock = DockStyle.Fill;
            this.WindowState = FormWindowState.Normal;
            Size size = this.hlavaControl.Size;
            size.Height += this.DolniPanel.Size.Height;
            this.MinimumSize = size;
            this.Size = size;
        }

        public void ZobrazCelyFormular() {
            this.panelRadky.Visible = true;
            this.panelSumy.Visible = true;
            this.povolitZadneRadky = false;
            this.panelHlavickaMain.Dock = DockStyle.Top;
            this.WindowState = FormWindowState.Maximized;
            Thisform.WindowState = FormWindowState.Maximized;
        }

        private bool panna = true;

        public frmDoklad2(CYVETO.CYVETOFramework.PraAgenda agenda)
            : base(agenda) {
            this.InitializeComponent();
            avFramesSeznamDetail1.UID = this.getIDProXMLSave();
            this.WindowState = FormWindowState.Maximized;
            this.seznamSCudly = HlavniTrida.Instance.VratSeznamSCudly();
            this.seznamSCudly.FilterEnabled = false;
            this.seznamSCudly.FilterTabPageVisible = false;
            this.seznamSCudly.GroupingEnabled = false;
            if (NotDesignMode) {
                this.seznamMenu = new CYVETO.XAMLControls.BasicForms.MenuProDoklady();
                this.UpravMenuItems(this.seznamMenu);
            }
            DataTable vratTabulka = this.vratTabulkuProColorStyles();
            if (vratTabulka != null) {
                this.seznamSCudly.ColorStyles = this.vratColorStyles();
                this.RadkyTable = vratTabulka;
                this.RefreshTableSRadky();
            }
            seznamMenu.OnClick += new CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate(OnMenuSelect);
            avFramesSeznamDetail1.AddToSeznam((Control)seznamSCudly, this.getIDProXMLSave());
            avFramesSeznamDetail1.AddToGridMenu(seznamMenu, this.getIDProXMLSave());
            this.detailProFRMDoklad = new DetailFrmDoklad();
            detailProFRMDoklad.IsHidden = false;
            avFramesSeznamDetail1.AddToDetail(detailProFRMDoklad, this.getIDProXMLSave());
            //Naváže datasource s gridem na Synchronizování
            ((CYVETO.Prizpusobeni.IDataGridProAgendu)this.seznamSCudly).ObjektProSynchronizaci = ((AvISynchronize)detailProFRMDoklad);
            lblSumy.Text = "";
            ClosingForm += new System.ComponentModel.CancelEventHandler(predUzavrenim);
            avFramesSeznamDetail1.Visible = true;
        }

        protected virtual ZaltevexGridStyle[] vratColorStyles() {
            return null;
        }

        protected virtual DataTable vratTabulkuProColorStyles() {
            return null;
        }

        /// <summary>
        /// Metoda je volána v konstruktoru. Potomkům se umožňu k seznamMenu přidávat vlastní položky.
        /// </summary>
        /// <param name="menu"></param>
        public virtual void UpravMenuItems(CYVETO.CYVETOFramework.AvSeznamMenu menu) { }

        public void SetMenuReadOnly() {
            for (int i = 0; i < this.seznamMenu.Items.Length; i++) {
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), this.seznamMenu.Items[i].ID, false);
            }
        }
        /// <summary>
        /// Metoda nastaví režim ReadOnly u Formuláře. Vhodné je předefinovat v potomkovi s tím, že je třeba volat base.SetReadOnly()
        /// </summary>
        public override void SetReadOnly() {
            base.SetReadOnly();
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "SMAZAT", false);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "OPRAVIT", false);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "PRIDAT", false);
            if (hlavaControl != null) {
                hlavaControl.SetReadOnly();
            }
            if (radekControl != null) {
                radekControl.SetReadOnly();
            }
        }
        /// <summary>
        /// jak == true =>readonly, jak == false => neni readonly (a v enableS to priradi)
        /// </summary>
        /// <param name="jak"></param>
        public void SetReadOnlyPredbeznaObjednavka(bool jak) {
            if (jak) {
                base.SetReadOnly();
            }

            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "SMAZAT", !jak);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "OPRAVIT", !jak);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "PRIDAT", !jak);

            if (hlavaControl != null) {
                hlavaControl.SetReadOnly(jak);
            }
        }

        public void SetOpravitOnly() {
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "OPRAVIT", true);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "SMAZAT", false);
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "PRIDAT", false);
        }

        public void SetButtonReadOnly(bool ReadOnly) {
            if (ReadOnly) {
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "SMAZAT", false);
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "OPRAVIT", false);
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "PRIDAT", false);
            } else {
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "SMAZAT", true);
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "OPRAVIT", true);
                avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), "PRIDAT", true);
            }
        }

        public void BeginUpdate() {
            this.seznamSCudly.BeginUpdate(true);
        }

        public void BeginUpdate(bool odpojZdroj) {
            this.seznamSCudly.BeginUpdate(odpojZdroj);
        }

        public void EndUpdate() {
            this.seznamSCudly.EndUpdate();
        }

        public void SetSortOrder(string[] columns, Custom.ColumnSortOrder[] order) {
            this.seznamSCudly.SetSortOrder(columns, order);
        }

        public override void OdstranSiObjekty() {
            this.h = true;
            odstranSiObjekty();
            base.OdstranSiObjekty();
        }

        private void odstranSiObjekty() {
            if (panna) {
                this.ClosingForm -= new CancelEventHandler(this.predUzavrenim);
                panna = false;
                this.lastWokno = null;
                this.radekControl = null;
                this.hlavaControl = null;
                this.panelRadky = null;
                this.splitterHlavaRadky = null;
                this.avFramesSeznamDetail1 = null;
                this.seznamSCudly = null;
                this.seznamMenu = null;
                this.detailProFRMDoklad = null;
                this.radkyTable = null;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.panelHlavickaMain = new CYVETO.WinControls.Basic.AvPanel();
            this.panelSumy = new CYVETO.WinControls.Basic.AvPanel();
            this.lblSumy = new CYVETO.WinControls.Basic.AvLabel();
            this.panelHlavicka = new CYVETO.WinControls.Basic.AvPanel();
            this.panelRadky = new CYVETO.WinControls.Basic.AvPanel();
            this.avFramesSeznamDetail1 = new CYVETO.WinControls.Agendy.AvFramesSeznamDetail();
            this.splitterHlavaRadky = new CYVETO.WinControls.Basic.AvSplitter();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.panelHlavickaMain.SuspendLayout();
            this.panelSumy.SuspendLayout();
            this.panelRadky.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(224, 9);
            this.btnUloz.Visible = true;
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(397, 9);
            this.btnZrus.Visible = true;
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 464);
            this.DolniPanel.Size = new System.Drawing.Size(696, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.splitterHlavaRadky,
            this.panelRadky,
            this.panelHlavickaMain});
            this.HorniPanel.Size = new System.Drawing.Size(696, 464);
            // 
            // panelHlavickaMain
            // 
            this.panelHlavickaMain.AutoScroll = true;
            this.panelHlavickaMain.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panelHlavicka,
            this.panelSumy});
            this.panelHlavickaMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHlavickaMain.Name = "panelHlavickaMain";
            this.panelHlavickaMain.Size = new System.Drawing.Size(696, 96);
            this.panelHlavickaMain.TabIndex = 0;
            // 
            // panelSumy
            // 
            this.panelSumy.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblSumy});
            this.panelSumy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSumy.Location = new System.Drawing.Point(0, 72);
            this.panelSumy.Name = "panelSumy";
            this.panelSumy.Size = new System.Drawing.Size(696, 24);
            this.panelSumy.TabIndex = 2;
            // 
            // lblSumy
            // 
            this.lblSumy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSumy.Location = new System.Drawing.Point(8, 8);
            this.lblSumy.Name = "lblSumy";
            this.lblSumy.Size = new System.Drawing.Size(30, 13);
            this.lblSumy.TabIndex = 0;
            this.lblSumy.Text = "____";
            // 
            // panelHlavicka
            // 
            this.panelHlavicka.AutoScroll = true;
            this.panelHlavicka.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelHlavicka.Name = "panelHlavicka";
            this.panelHlavicka.Size = new System.Drawing.Size(696, 72);
            this.panelHlavicka.TabIndex = 1;
            // 
            // panelRadky
            // 
            this.panelRadky.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.avFramesSeznamDetail1});
            this.panelRadky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRadky.Location = new System.Drawing.Point(0, 96);
            this.panelRadky.Name = "panelRadky";
            this.panelRadky.Size = new System.Drawing.Size(696, 368);
            this.panelRadky.TabIndex = 1;
            // 
            // avFramesSeznamDetail1
            // 
            this.avFramesSeznamDetail1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avFramesSeznamDetail1.Name = "avFramesSeznamDetail1";
            this.avFramesSeznamDetail1.Size = new System.Drawing.Size(696, 800);
            this.avFramesSeznamDetail1.TabIndex = 0;
            // 
            // splitterHlavaRadky
            // 
            this.splitterHlavaRadky.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.splitterHlavaRadky.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterHlavaRadky.Location = new System.Drawing.Point(0, 96);
            this.splitterHlavaRadky.Name = "splitterHlavaRadky";
            this.splitterHlavaRadky.Size = new System.Drawing.Size(696, 3);
            this.splitterHlavaRadky.TabIndex = 2;
            this.splitterHlavaRadky.TabStop = false;
            // 
            // frmDoklad2
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
            this.Name = "frmDoklad2";
            this.Size = new System.Drawing.Size(696, 800);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.panelHlavickaMain.ResumeLayout(false);
            this.panelSumy.ResumeLayout(false);
            this.panelRadky.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        [DefaultValue(false)]
        public bool PovolitZadneRadky {
            get { return this.povolitZadneRadky; }
            set { this.povolitZadneRadky = value; }
        }

        public override bool CheckControl() {
            bool check = true;
            if (check) {
                check = this.hlavaControl.CheckControl();
            }
            if (check && !povolitZadneRadky && this.RadkyTable.Rows.Count == 0) {
                check = false;
                AvMessageBox.Show("Pro uložení dokladu musíte zadat alespoň jeden řádek.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return check;
        }

        public event CancelEventHandler PredOpustenim {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                ce += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                ce -= value;
            }
        }

        public event EventHandler PoOpusteni {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                cf += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                cf -= value;
            }
        }

        public event SynchronizeDelegate PoSmazaniRadkuEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                cg += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                cg -= value;
            }
        }

        public event CancelEventHandler PredSmazaniRadkuEvent {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                ch += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                ch -= value;
            }
        }
       
        public usrHlavickaDokladu2 HlavaControl {
            get { return hlavaControl; }
            set {
                hlavaControl = value;

                this.Height = Screen.PrimaryScreen.WorkingArea.Height;

                //Jako výchozí se nastaví výška panelu z hlavy
                hlavaControl.HorniPanel.Height = this.Height - 50;

                hlavaControl.Size = new Size(hlavaControl.Width, hlavaControl.HorniPanel.Height);
                this.panelHlavickaMain.Size = new Size(panelHlavickaMain.Width, hlavaControl.HorniPanel.Height + panelSumy.Height);

                //panelRadky se musí přizpůsobit panelu z hlavy
                int tx = System.Math.Max(this.HorniPanel.Height - hlavaControl.HorniPanel.Height - panelSumy.Height, 50);
                panelRadky.Size = new Size(panelRadky.Width, tx);

                //Propojení nastaví panelu z hlavičky, na vlastnosti userControl-hlavicka
                panelHlavicka.Controls.Add(hlavaControl);
                hlavaControl.Dock = DockStyle.Top;

                hlavaControl.AutoScroll = true;
                hlavaControl.DokladForm = this;

                this.ActiveControl = this.hlavaControl;
                hlavaControl.Focus();
                lblSumy.BringToFront();
            }
        }

        public usrDetailRadku2 RadekControl {
            get { return radekControl; }
            set {
                radekControl = value;
                //Jako výchozí se nastaví výška panelu z hlavy
                radekControl.Size = new Size(radekControl.Width, radekControl.HorniPanel.Height);
                this.detailProFRMDoklad.FrmRadek = radekControl;
                radekControl.DokladForm = this;
                radekControl.SetReadOnly();
            }
        }

        /// <summary>
        /// Zde se vloží tabulka s nadpiskama a s ceníkama co se budou zobrazovat v seznamu v panátu
        /// Pokud se chce za běhu měnit tabulka , tak se musí refreshnout tabulka,
        /// PROTO pokračovaj v metodě "RefreshTableSRadky"
        /// </summary>
        public DataTable RadkyTable {
            get { return this.radkyTable; }
            set {
                this.radkyTable = value;
                this.seznamSCudly.SetDataTable(this.radkyTable);
                this.zrobSloupce();
                RefreshTableSRadky();
            }
        }

        /// <summary>
        /// Označený Datarow v seznamu
        /// </summary>
        public DataRow CurrentDataRow {
            get {
                if (RadkyTable.Rows.Count > 0) {
                    return seznamSCudly.CurrentDataRow;
                }
                return null;
            }
        }

        /// <summary>
        /// Nastaví a vybere v gridu v seznamu řádky podle sloupce a jeho hodnoty
        /// </summary>
        /// <param name="_columns"></param>
        /// <param name="_value"></param>
        public void SetCurrentDataRow(string _columns, string _value) {
            this.seznamSCudly.SelectRows(_columns, _value);
        }

        /// <summary>
        /// Projeď obsah zdroje a replikuj ho do RadkyTable
        /// </summary>
        /// <param name="_zdroj"></param>
        public void UpdateTableSRadky(DataTable _zdroj) {
            if (RadkyTable == null) {
                RadkyTable = _zdroj;
                return;
            }
            this.RadkyTable.Rows.Clear();
            foreach (DataRow dr in _zdroj.Rows) {
                this.radkyTable.ImportRow(dr);
            }
        }

        /// <summary>
        /// Je třeba volat kdykoliv se mění poslední sloupec v aplikaci
        /// </summary>
        public virtual void RefreshTableSRadky() {
            lblSumy.Text = NavalStringProSumy();
            this.druhyRefreshKvuliSumamPodruhe();
            if (this.seznamSCudly != null && this.radkyTable != null) {
                if (this.probihaPridavani && this.radkyTable.Rows.Count > 0) {
                    this.seznamSCudly.SelectRows(new int[] { this.radkyTable.Rows.Count - 1 });
                    this.seznamSCudly.ShowSelectedRow();
                } else if (this.seznamSCudly.CurrentRowNumber == -1 && this.RadkyTable.Rows.Count > 0) {
                    this.seznamSCudly.CurrentRowNumber = 0;
                }
            }
        }

        private void druhyRefreshKvuliSumamPodruhe() {
            if (this.seznamSCudly != null) {
                this.seznamSCudly.DruhyRefreshKvuliSumamPodruhe();
            }
        }

        public bool IsDetailHidden() {
            return this.avFramesSeznamDetail1.DetailIsHidden;
        }
        /// <summary>
        /// Nastaveni na True, zpusobi znovuvytvoreni sloupcu při každém refreshi 
        /// </summary>
        public bool ZnovuVytvoritSloupce {
            get { return this.znovuVytvoritSloupce; }
            set { this.znovuVytvoritSloupce = value; }
        }

        private void zrobSloupce() {
            if (this.znovuVytvoritSloupce || !this.sloupceUzBylyVytvoreny) {
                if (this.RadkyTable != null && this.seznamSCudly.GetColumnMapping() != null) {
                    this.seznamSCudly.UpravSloupce();
                    this.sloupceUzBylyVytvoreny = true;
                }
            }
        }

        /// <summary>
        /// Aktivuje/Deaktivuje úpravu v Gridu multiselect
        /// </summary>
        public bool IsMultiSelect {
            get { return this.seznamSCudly.IsMultiSelect; }
            set { this.seznamSCudly.IsMultiSelect = value; }
        }

        public void ColumnMapping(string[] dataSetNames, string[] publicNames) {
            this.seznamSCudly.ColumnMapping(dataSetNames, publicNames);
            this.zrobSloupce();
            ReadOptionFromXML();
        }

        public string[] InvisibleColumns {
            get { return seznamSCudly.InvisibleColumns; }
            set { this.seznamSCudly.InvisibleColumns = value; }
        }

        public ZaltevexGridStyle[] ColorStyles {
            get { return seznamSCudly.ColorStyles; }
            set { seznamSCudly.ColorStyles = value; }
        }
       
        public void ColumnMapping(string[] dataSetNames, string[] publicNames, string[] guidsProPravo) {
            this.seznamSCudly.ColumnMapping(dataSetNames, publicNames, guidsProPravo);
            this.zrobSloupce();
        }

        public void SetColumnNumericFormat(string nazevSloupce, int pocetDesetin) {
            seznamSCudly.SetColumnNumericFormat(nazevSloupce, pocetDesetin);
        }

        private bool maRozepsano(bool skonciTo) {
            bool result = !radekControl.ReadOnly;
            if (result) {
                if (skonciTo) {
                    if (DialogResult.Yes == AvMessageBox.Show("Máte rozepsaný řádek. Přejete si pokračovat (pokud ano, současný řádek se neuloží).", "Dotaz",
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        result = false;
                        this.nastavDetailEnabled(false);
                    }
                }
            }
            return result;
        }

        private void OnZmenaRadku(string UID, DataRow dr) {
            if (!this.maRozepsano(false)) {
                radekControl.NactiRadek(UID, dr);
            }
        }

        void btnZrus_Click(object sender, EventArgs e) {
            if (DialogResult.Yes == AvMessageBox.Show("Pokud budete pokračovat, provedené změny nebudou uloženy.\n\rChcete skutečně pokračovat?",
                                "Varování", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                Thisform.Close();
            }
        }

        public virtual void Reset() {
            this.uzProbehPrechodNaHlavicku = false;
        }

        private bool muzuPrejitNaHlavicku() {
            bool result = true;
            if (this.ce != null && !this.uzProbehPrechodNaHlavicku) {
                CancelEventArgs e = new CancelEventArgs(false);
                this.ce(this, e);
                result = !e.Cancel;
                this.uzProbehPrechodNaHlavicku = result;
                if (result) {
                    if (this.cf != null) {
                        this.cf(this, null);
                    }
                }
            }
            return result;
        }

        private void nastavDetailEnabled(bool hodnota) {
            this.radekControl.SetReadOnly(!hodnota);
        }

        public void AddFormAsTabPage(AvFormBasedOnUserControl form, string tabText) {
            this.detailProFRMDoklad.AddFormAsTabPage(form, tabText);
        }

        public Control GetControlProHlavickuDetailu() {
            if (!ReadOnly) {
                SetReadOnly();
            }
            seznamSCudly.StopniTimerOdeberEvent();
            return this.HlavaControl;
        }

        private String getIDProXMLSave() {
            String sFSDClassName = this.GetType().ToString().Replace(".", "_");
            return sFSDClassName;
        }
        
        public Control GetControlProRadkyDetailu() {
            if (!ReadOnly) {
                SetReadOnly();
            }
            this.semVDetailu = true;
            seznamSCudly.StopniTimerOdeberEvent();
            this.avFramesSeznamDetail1.DetailShow(false);
            this.seznamSCudly.GuidForXML = this.getIDProXMLSave();

            PanelProRadkyDoDetailu vypln = new PanelProRadkyDoDetailu(this.seznamSCudly);
            return vypln;
        }

        private void predUzavrenim(object sender, System.ComponentModel.CancelEventArgs e) {
            SaveOptionToXML();
        }

        private void ReadOptionFromXML() {
            avFramesSeznamDetail1.UID = this.getIDProXMLSave();
            avFramesSeznamDetail1.ReadOptionFromXML();
            avFramesSeznamDetail1.JeSchovanyNadpis = true;
            if (!znovuVytvoritSloupce) {
                this.seznamSCudly.ReadOptionFromXML(this.getIDProXMLSave());
            }
            if (this.semVDetailu) {
                this.avFramesSeznamDetail1.DetailShow(false);
            }

            // Načtení výšky hlavičky z XMLka
            string fastLoadData = "AvFrmDoklad\\" + getIDProXMLSave();
            int vyska = Convert.ToInt32(CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(fastLoadData + @"\VyskaHlavickyDokladu", "-1"));
            if (vyska > 0) {
                this.panelHlavickaMain.Size = new Size(panelHlavickaMain.Width, vyska);
            }
        }

        private void SaveOptionToXML() {
            if (!ReadOnly) {
                avFramesSeznamDetail1.SaveOptionToXML();
                if (!znovuVytvoritSloupce) {
                    seznamSCudly.SaveOptionToXML(this.getIDProXMLSave());
                }
                string frmName = this.Name;
                // ukládání výšky hlavičky do XMLka
                string fastLoadData = "AvFrmDoklad\\" + getIDProXMLSave();
                string sVyskaHlavicky = this.splitterHlavaRadky.Top.ToString();
                CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(fastLoadData + @"\VyskaHlavickyDokladu", sVyskaHlavicky);
            }
        }

        public virtual String NavalStringProSumy() {
            return "";
        }

        protected usrDetailRadku2 navalFormProRadek() {
            this.lastWokno = (usrDetailRadku2)Activator.CreateInstance(this.radekControl.GetType());
            this.lastWokno.DokladForm = this;
            this.lastWokno.btnUloz.itemUloz.Click += new EventHandler(this.btnUlozRadek_Click);
            this.lastWokno.btnUloz.ItemUlozAPridej.Click += new EventHandler(this.btnUlozAPridejRadek_Click);
            this.lastWokno.ClosingForm += new System.ComponentModel.CancelEventHandler(lastWokno_ClosingForm);
            return this.lastWokno;
        }

        private void lastWokno_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e) {
            if (this.lastWokno != null) {
                this.lastWokno.DokladForm = null;
                this.lastWokno.btnUloz.itemUloz.Click -= new EventHandler(this.btnUlozRadek_Click);
                this.lastWokno.btnUloz.ItemUlozAPridej.Click -= new EventHandler(this.btnUlozAPridejRadek_Click);
                this.lastWokno.OdstranSeZPameti();
                this.lastWokno = null;
            }
        }

        public usrDetailRadku2 NavalFormProRadek() {
            return this.navalFormProRadek();
        }

        public bool ProbihaPridavani {
            set { this.probihaPridavani = value; }
        }

        private void btnPridatRadek_Click(object sender, EventArgs e) {
            try {
                this.probihaPridavani = true;
                usrDetailRadku2 rador = this.navalFormProRadek();
                rador.NactiRadek(null, null);
                rador.NadpisNadForm = "Přidání nového řádku";
                rador.ShowAsDialog();
                this.RefreshTableSRadky();
            } catch (Exception ex) {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,
                    CYVETO.CYVETOFramework.Session.Current.LoginName);
            } finally {
                this.probihaPridavani = false;
            }
        }

        private void btnOpravRadek_Click(object sender, EventArgs e) {
            try {
                DataRow[] opravRadek = this.seznamSCudly.GetSelectedRowsSpojeneSGridem();
                if (this.RadkyTable.Rows.Count > 0 && this.seznamSCudly.CurrentDataRow != null &&
                    opravRadek != null && opravRadek.Length > 0) {
                    if (opravRadek.Length > 1) {
                        AvMessageBox.Show("Vyberte pouze jeden řádek.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    } else {
                        string uid = null;
                        DataRow dr = this.seznamSCudly.CurrentDataRow;
                        if (this.RadkyTable.Columns["id"] != null) {
                            uid = dr["id"].ToString();
                        }
                        usrDetailRadku2 rador = this.navalFormProRadek();
                        rador.NactiRadek(uid, dr);
                        rador.NadpisNadForm = "Oprava řádku";
                        rador.ShowAsDialog();
                        this.RefreshTableSRadky();
                    }
                } else {
                    AvMessageBox.Show("Není vybrán řádek.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            } catch (Exception ex) {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,
                    CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        private void btnZrusRadek_Click(object sender, EventArgs e) {
            DataRow[] smazRadek = this.seznamSCudly.GetSelectedRowsSpojeneSGridem();
            if (this.RadkyTable.Rows.Count > 0 && smazRadek != null && smazRadek.Length > 0) {
                string text = "Opravdu si přejete smazat vybraný řádek?";
                if (smazRadek.Length > 1) {
                    text = "Opravdu si přejete smazat vybrané řádky?";
                }
                if (DialogResult.Yes == AvMessageBox.Show(text, "Dotaz",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                    try {
                        foreach (DataRow row in smazRadek) {
                            DataTable kopie = row.Table.Clone();
                            kopie.ImportRow(row);
                            DataRow dr = kopie.Rows[0];
                            text = row["id"].ToString();
                            bool proceed = true;
                            if (this.ch != null) {
                                CancelEventArgs e2 = new CancelEventArgs();
                                this.ch(row, e2);
                                proceed = (e2.Cancel == false);
                            }
                            if (proceed) {
                                this.radkyTable.Rows.Remove(row);
                                this.seznamSCudly.CurrentRowNumber = this.seznamSCudly.CurrentRowNumber; // kvuli selectovani dalsiho radku
                                if (this.cg != null) {
                                    this.cg(text, dr);
                                }
                            }
                        }
                        this.RefreshTableSRadky();
                    } catch (Exception ex) {
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID,
                            CYVETO.CYVETOFramework.Session.Current.LoginName);
                    }
                }
            }
        }

        private void btnUlozRadek_Click(object o, EventArgs e) {
            try {
                this.lastWokno.btnUloz.Enabled = false;
                if (this.lastWokno.UlozRadek()) {
                    this.ulozRadekAObnovSeznam();
                    this.lastWokno.Thisform.Close();
                }
            } finally {
                if (this.lastWokno != null && this.lastWokno.btnUloz != null) {
                    this.lastWokno.btnUloz.Enabled = true;
                }
            }
        }

        private void btnUlozAPridejRadek_Click(object o, EventArgs e) {
            try {
                this.lastWokno.btnUloz.Enabled = false;
                if (this.lastWokno.UlozRadek()) {
                    this.ulozRadekAObnovSeznam();
                    this.lastWokno.NadpisNadForm = "Přidání nového řádku";
                    this.lastWokno.NactiRadek(null, null);
                }
            } finally {
                if (this.lastWokno != null && this.lastWokno.btnUloz != null) {
                    this.lastWokno.btnUloz.Enabled = true;
                }
            }
        }

        private void btnDetail_Click(object o, EventArgs e) {
            this.avFramesSeznamDetail1.DetailShow(this.avFramesSeznamDetail1.DetailIsHidden);
        }

        private void ulozRadekAObnovSeznam() {
            if (this.seznamSCudly.CurrentDataRow == null && this.RadkyTable.Rows.Count > 0) {
                this.seznamSCudly.CurrentRowNumber = 0;
                string tmpstr = this.seznamSCudly.CurrentDataRow["id"].ToString();
            }
            if (this.seznamSCudly.CurrentDataRow != null && this.detailProFRMDoklad != null) {

                if (this.seznamSCudly.CurrentDataRow["id"] != null)
                    this.detailProFRMDoklad.Synchronize(this.seznamSCudly.CurrentDataRow["id"].ToString(), this.seznamSCudly.CurrentDataRow);
                else
                    this.detailProFRMDoklad.Synchronize("", this.seznamSCudly.CurrentDataRow);
            }
        }

        public void SetDetailRadkuInVisible() {
            if (this.avFramesSeznamDetail1.DetailIsHidden) {
                this.avFramesSeznamDetail1.DetailShow(false);
            }
        }

        public void SetDetailInVisible() {
            this.panelRadky.Visible = false;
        }

        public void SetEnableOnMenuItem(string UID, bool jakToNastavit) {
            avFramesSeznamDetail1.SetEnableOnMenuItem(this.getIDProXMLSave(), UID, jakToNastavit);
        }

        public void SetEnableOnMenuItem(TlacitkaMenuRadky UID, bool jakToNastavit) {
            SetEnableOnMenuItem(UID.ToString(), jakToNastavit);
        }

        public enum TlacitkaMenuRadky { PRIDAT, OPRAVIT, SMAZAT };
        public virtual void OnMenuSelect(string uid) {
            if (uid == "DETAIL") {
                btnDetail_Click(null, null);
            } else if (this.muzuPrejitNaHlavicku()) {
                switch (uid) {
                    case "PRIDAT":
                        btnPridatRadek_Click(null, null);
                        break;
                    case "OPRAVIT":
                        btnOpravRadek_Click(null, null);
                        break;
                    case "SMAZAT":
                        btnZrusRadek_Click(null, null);
                        break;
                }
            }
        }

        public override bool VyplnPovinnePolozkyNahodHodn() {
            bool result = base.VyplnPovinnePolozkyNahodHodn(true);
            for (int i = 0; i < 5; i++) {
                usrDetailRadku2 rador = this.navalFormProRadek();
                rador.NactiRadek(null, null);
                rador.NadpisNadForm = "Přidání nového řádku";
                rador.VyplnPovinnePolozkyNahodHodn();
                rador.ShowAsForm(this.Agenda);
                rador.UlozRadek();
                rador.Thisform.Close();
                this.RefreshTableSRadky();
            }
            return result;
        }

        public void PridejZalozkuHistorie(string objectTable){
            CYVETO.WinControls.Agendy.frmHistorieDoDetailu frhDoDetailu = new CYVETO.WinControls.Agendy.frmHistorieDoDetailu();
            frhDoDetailu.SQLObjectName = "cHistoryShow";
            frhDoDetailu.ObjectTable = objectTable;
            this.AddFormAsTabPage(frhDoDetailu, "Historie");
        }


        public void SestavFormular() {
        }
    }
}
