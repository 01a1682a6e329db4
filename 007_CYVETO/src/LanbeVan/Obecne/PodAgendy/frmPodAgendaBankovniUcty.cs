/*
 * Edits one bank account attached to an owner record (the code checks for owner types "cPobocka"
 * and "cZadavaciRizeniUchazec") inside a parent agenda. The constructor wires the save buttons and
 * creates the cBankovniUcty business object. NactiData then either loads an existing account or
 * clears the form for a new one, and it keeps a snapshot of the loaded key values so the duplicate
 * checks can tell whether they changed. Save runs CheckControl and then CheckControlOther, copies
 * the controls into the business object, saves it, bumps a lookup cache version and refreshes the
 * parent list. Picking a bank fills read-only bank details, and the foreign-bank flag and the two
 * account boxes decide which of account number and IBAN is mandatory.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;

using CYVETO.CYVETOFramework;

using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Ciselniky;


namespace CYVETO.LanbeVan.Obecne.PodAgendy
{
    using Basic = CYVETO.WinControls.Basic;
    using Prizpusobeni = CYVETO.WinControls.Prizpusobeni;
    using Exceptions = CYVETO.CYVETOFramework.Exceptions;

    /// <summary>
    /// Detail form shown as a sub-agenda of the parent agenda; callers use Nacti or NactiData to
    /// load it, and DatumOd/DatumDo to pass the owner's validity period.
    /// </summary>
    public class frmPodAgendaBankovniUcty : frmUlozAPridej, CYVETO.WinControls.Interfaces.IDetailForm
    {
        /// <summary>
        /// Assigned by the caller. Save calls RefreshRow on it whenever the parent list is an
        /// AvTreeViewSCudly or an ISeznamSCudlySeVsemaVlastnostma, so it must be set before saving
        /// in those cases.
        /// </summary>
        public Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma ObjektProRefresh;
        private Basic.AvLabel avLabel1;
        private Basic.AvLabel lblUcet;
        private Basic.AvLabel avLabel3;
        private Basic.AvTextBox txtUcet;
        private Basic.AvTextBox txtSpecS;
        private Basic.AvTextBox txtPoznamka;
        private Basic.AvLabel avLabel4;
        private Basic.AvCheckBox ckHlavniUcet;
        private CiselnikBanka ciselnikBanka;
        private CYVETO.WinControls.Custom.AvPlatnost avPlatnost;
        private Basic.AvLabel avLabel5;
        private CiselnikMena cisMena;
        private System.Windows.Forms.GroupBox grbBanka;
        private Basic.AvLabel lblSidloPobocky;
        private Basic.AvTextBox txtSidloBanky;
        private System.Windows.Forms.GroupBox grbUcet;
        private Basic.AvCheckBox chkZahranicniBanka;
        private Basic.AvTextBox txtKodSWIFTBIC;
        private Basic.AvLabel lblAdresaBanky;
        private Basic.AvTextBox txtAdresaBanky;
        private Basic.AvTextBox txtUcetIBAN;
        private Basic.AvLabel lblUcetIBAN;
        private Basic.AvTextBox txtVarS;
        private Basic.AvLabel lblVarS;
        /// <summary>
        /// The business object behind the form. The constructor creates it, ClientLoad replaces it
        /// when an existing account is loaded, Reset clears it for a new one, and closing the form
        /// drops it.
        /// </summary>
        private cBankovniUcty _cBankovniUcty = null;
        /// <summary>
        /// Owner validity bounds, set through DatumOd/DatumDo. CheckControlOther reads IsNull on
        /// both, so they must be assigned before any save.
        /// </summary>
        private DBDateTime datumOd = null;
        private DBDateTime datumDo = null;
        private DBGuid idObjektu = null;
        private string cObjectName = null;
        /// <summary>
        /// Operation code copied from the agenda. The code compares it with "UPDATE_NOVALID", "ADD"
        /// and "EDIT", and save-and-add switches it to "ADD".
        /// </summary>
        private string operace = null;
        private PraAgenda agenda = null;
        /// <summary>
        /// Snapshot of the key values as loaded (account, specific symbol, variable symbol, bank
        /// id). The duplicate check compares them with the current control values to detect a key
        /// change; they are null for a new record.
        /// </summary>
        private string ucet = null;
        private string specSymbol = null;
        private string varSymbol = null;
        private string kodBanka = null;
        /// <summary>
        /// Home currency code. It is the default currency and is restored whenever the bank is not
        /// foreign.
        /// </summary>
        private string domaciMena = null;

        /// <summary>
        /// InitializeComponent must run before ReadLookups and before cisMena.Display is set,
        /// because both use the created controls.
        /// </summary>
        public frmPodAgendaBankovniUcty(PraAgenda Agenda)
        {
            agenda = Agenda;
            operace = agenda.Operace;
            InitializeComponent();
            domaciMena = Enviroment.GetKodDomaciMeny(Session.Current.ID);

            this.ReadLookups();

            btnUloz.ItemUloz.Click += new EventHandler(btnUloz_Click);
            // When editing without validity under an OP_PARTNER parent, save-and-add is disabled
            // and never wired, so the form cannot turn itself into an add form.
            if (operace.Equals("UPDATE_NOVALID") && agenda.NadAgenda.ID.Equals("OP_PARTNER"))
            {
                btnUloz.ItemUlozAPridej.Enabled = false;
            }
            else
                btnUloz.ItemUlozAPridej.Click += new EventHandler(btnUlozAPridej_Click);

            if (_cBankovniUcty == null)
            {
                _cBankovniUcty = new cBankovniUcty(Session.Current.ID);
            }
            // A new form starts with the home currency shown in the currency lookup.
            cisMena.Display = domaciMena;

        }

        /// <summary>
        /// Owner validity start. It is the default start for new accounts under OP_PARTNER and the
        /// lower bound checked in CheckControlOther.
        /// </summary>
        public DBDateTime DatumOd
        {
            get { return datumOd; }
            set { datumOd = value; }
        }

        /// <summary>
        /// Owner validity end. It is the default end for new accounts under OP_PARTNER and the
        /// upper bound checked in CheckControlOther.
        /// </summary>
        public DBDateTime DatumDo
        {
            get { return datumDo; }
            set { datumDo = value; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Basic.AvLabel lblKodSWIFTBIC;
            this.txtUcet = new Basic.AvTextBox();
            this.lblUcet = new Basic.AvLabel();
            this.avLabel1 = new Basic.AvLabel();
            this.txtSpecS = new Basic.AvTextBox();
            this.avLabel3 = new Basic.AvLabel();
            this.txtPoznamka = new Basic.AvTextBox();
            this.avLabel4 = new Basic.AvLabel();
            this.ckHlavniUcet = new Basic.AvCheckBox();
            this.ciselnikBanka = new CiselnikBanka();
            this.avPlatnost = new CYVETO.WinControls.Custom.AvPlatnost();
            this.avLabel5 = new Basic.AvLabel();
            this.cisMena = new CiselnikMena();
            this.grbBanka = new System.Windows.Forms.GroupBox();
            this.lblAdresaBanky = new Basic.AvLabel();
            this.chkZahranicniBanka = new Basic.AvCheckBox();
            this.txtKodSWIFTBIC = new Basic.AvTextBox();
            this.lblSidloPobocky = new Basic.AvLabel();
            this.txtAdresaBanky = new Basic.AvTextBox();
            this.txtSidloBanky = new Basic.AvTextBox();
            this.grbUcet = new System.Windows.Forms.GroupBox();
            this.txtUcetIBAN = new Basic.AvTextBox();
            this.lblUcetIBAN = new Basic.AvLabel();
            this.txtVarS = new Basic.AvTextBox();
            this.lblVarS = new Basic.AvLabel();
            lblKodSWIFTBIC = new Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.grbBanka.SuspendLayout();
            this.grbUcet.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUloz
            // 
            this.btnUloz.Location = new System.Drawing.Point(150, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(275, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 459);
            this.DolniPanel.Size = new System.Drawing.Size(500, 40);
            this.DolniPanel.TabIndex = 1;
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.grbUcet);
            this.HorniPanel.Controls.Add(this.grbBanka);
            this.HorniPanel.Controls.Add(this.avPlatnost);
            this.HorniPanel.Controls.Add(this.ckHlavniUcet);
            this.HorniPanel.Size = new System.Drawing.Size(500, 459);
            this.HorniPanel.TabIndex = 0;
            // 
            // lblKodSWIFTBIC
            // 
            lblKodSWIFTBIC.GuidProText = "";
            lblKodSWIFTBIC.Location = new System.Drawing.Point(32, 61);
            lblKodSWIFTBIC.Name = "lblKodSWIFTBIC";
            lblKodSWIFTBIC.Size = new System.Drawing.Size(108, 13);
            lblKodSWIFTBIC.TabIndex = 93;
            lblKodSWIFTBIC.Text = "BIC kód/SWIFT kód:";
            lblKodSWIFTBIC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUcet
            // 
            this.txtUcet.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtUcet.Location = new System.Drawing.Point(146, 19);
            this.txtUcet.Name = "txtUcet";
            this.txtUcet.NenastavovatNahodnouHodnotu = false;
            this.txtUcet.ObjektVyplneneHodnoty = null;
            this.txtUcet.Povinne = true;
            this.txtUcet.Size = new System.Drawing.Size(318, 20);
            this.txtUcet.TabIndex = 10;
            this.txtUcet.TextChanged += new System.EventHandler(this.txtUcet_TextChanged);
            // 
            // lblUcet
            // 
            this.lblUcet.AutoSize = false;
            this.lblUcet.GuidProText = "frmUtctyOrg.Ucet";
            this.lblUcet.Location = new System.Drawing.Point(46, 22);
            this.lblUcet.Name = "lblUcet";
            this.lblUcet.Size = new System.Drawing.Size(94, 13);
            this.lblUcet.TabIndex = 1;
            this.lblUcet.Text = "Účet:";
            this.lblUcet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // avLabel1
            // 
            this.avLabel1.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel1.Location = new System.Drawing.Point(98, 16);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(41, 13);
            this.avLabel1.TabIndex = 1;
            this.avLabel1.Text = "Banka:";
            this.avLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSpecS
            // 
            this.txtSpecS.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtSpecS.Location = new System.Drawing.Point(145, 71);
            this.txtSpecS.Name = "txtSpecS";
            this.txtSpecS.NenastavovatNahodnouHodnotu = false;
            this.txtSpecS.ObjektVyplneneHodnoty = null;
            this.txtSpecS.Size = new System.Drawing.Size(341, 20);
            this.txtSpecS.TabIndex = 30;
            // 
            // avLabel3
            // 
            this.avLabel3.GuidProText = "frmUtctyOrg.SpecSymbol";
            this.avLabel3.Location = new System.Drawing.Point(47, 74);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(94, 13);
            this.avLabel3.TabIndex = 3;
            this.avLabel3.Text = "Specifický symbol:";
            this.avLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPoznamka
            // 
            this.txtPoznamka.AcceptsReturn = true;
            this.txtPoznamka.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtPoznamka.Location = new System.Drawing.Point(145, 151);
            this.txtPoznamka.Multiline = true;
            this.txtPoznamka.Name = "txtPoznamka";
            this.txtPoznamka.NenastavovatNahodnouHodnotu = false;
            this.txtPoznamka.ObjektVyplneneHodnoty = null;
            this.txtPoznamka.Size = new System.Drawing.Size(341, 64);
            this.txtPoznamka.TabIndex = 60;
            // 
            // avLabel4
            // 
            this.avLabel4.GuidProText = "frmUtctyOrg.Poznamka";
            this.avLabel4.Location = new System.Drawing.Point(79, 154);
            this.avLabel4.Name = "avLabel4";
            this.avLabel4.Size = new System.Drawing.Size(60, 13);
            this.avLabel4.TabIndex = 5;
            this.avLabel4.Text = "Poznámka:";
            this.avLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ckHlavniUcet
            // 
            this.ckHlavniUcet.GuidProText = "frmUtctyOrg.HlavniUcet";
            this.ckHlavniUcet.Location = new System.Drawing.Point(3, 378);
            this.ckHlavniUcet.Name = "ckHlavniUcet";
            this.ckHlavniUcet.Size = new System.Drawing.Size(90, 16);
            this.ckHlavniUcet.TabIndex = 2;
            this.ckHlavniUcet.Text = "Hlavní účet";
            this.ckHlavniUcet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckHlavniUcet.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ciselnikBanka
            // 
            this.ciselnikBanka.DalsiWhere = null;
            this.ciselnikBanka.Display = "";
            this.ciselnikBanka.DisplayWidth = 220;
            this.ciselnikBanka.FillText = true;
            this.ciselnikBanka.JsemVeFiltru = false;
            this.ciselnikBanka.Key = null;
            this.ciselnikBanka.Location = new System.Drawing.Point(146, 16);
            this.ciselnikBanka.MaxLength = 32767;
            this.ciselnikBanka.ModAddParams = false;
            this.ciselnikBanka.MultiCiselnikVSestave = null;
            this.ciselnikBanka.Name = "ciselnikBanka";
            this.ciselnikBanka.NenastavovatNahodnouHodnotu = false;
            this.ciselnikBanka.ObjektVyplneneHodnoty = null;
            this.ciselnikBanka.ParametryProAgendu = null;
            this.ciselnikBanka.PictureBoxProNevyplneny = null;
            this.ciselnikBanka.PolozkaContextMenu = null;
            this.ciselnikBanka.Povinne = true;
            this.ciselnikBanka.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.ciselnikBanka.Size = new System.Drawing.Size(318, 20);
            this.ciselnikBanka.TabIndex = 0;
            this.ciselnikBanka.VsechnyVyrazy = false;
            this.ciselnikBanka.Where = null;
            this.ciselnikBanka.WHEre = null;
            this.ciselnikBanka.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.ciselnikBanka_AfterKeyChangeEvent);
            // 
            // avPlatnost
            // 
            this.avPlatnost.DalsiWhere = null;
            this.avPlatnost.GuidProPravoDO = null;
            this.avPlatnost.GuidProPravoOD = null;
            this.avPlatnost.Horizontalne = true;
            this.avPlatnost.Location = new System.Drawing.Point(3, 400);
            this.avPlatnost.ModAddParams = false;
            this.avPlatnost.Name = "avPlatnost";
            this.avPlatnost.NenastavovatNahodnouHodnotu = false;
            this.avPlatnost.PictureBoxProNevyplneny = null;
            this.avPlatnost.Size = new System.Drawing.Size(256, 48);
            this.avPlatnost.TabIndex = 3;
            this.avPlatnost.VsechnyVyrazy = false;
            // 
            // avLabel5
            // 
            this.avLabel5.GuidProText = "frmUtctyOrg.KodBanky";
            this.avLabel5.Location = new System.Drawing.Point(102, 126);
            this.avLabel5.Name = "avLabel5";
            this.avLabel5.Size = new System.Drawing.Size(37, 13);
            this.avLabel5.TabIndex = 86;
            this.avLabel5.Text = "Měna:";
            this.avLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cisMena
            // 
            this.cisMena.DalsiWhere = null;
            this.cisMena.Display = "";
            this.cisMena.FillText = true;
            this.cisMena.JsemVeFiltru = false;
            this.cisMena.Key = null;
            this.cisMena.Location = new System.Drawing.Point(145, 123);
            this.cisMena.MaxLength = 32767;
            this.cisMena.ModAddParams = false;
            this.cisMena.MultiCiselnikVSestave = null;
            this.cisMena.Name = "cisMena";
            this.cisMena.NenastavovatNahodnouHodnotu = false;
            this.cisMena.ObjektVyplneneHodnoty = null;
            this.cisMena.ParametryProAgendu = null;
            this.cisMena.PictureBoxProNevyplneny = null;
            this.cisMena.PolozkaContextMenu = null;
            this.cisMena.PopisekVisible = false;
            this.cisMena.Povinne = true;
            this.cisMena.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.cisMena.Size = new System.Drawing.Size(64, 24);
            this.cisMena.TabIndex = 50;
            this.cisMena.VsechnyVyrazy = false;
            this.cisMena.Where = null;
            this.cisMena.WHEre = null;
            this.cisMena.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(this.cisMena_AfterKeyChangeEvent);
            // 
            // grbBanka
            // 
            this.grbBanka.Controls.Add(this.lblAdresaBanky);
            this.grbBanka.Controls.Add(lblKodSWIFTBIC);
            this.grbBanka.Controls.Add(this.chkZahranicniBanka);
            this.grbBanka.Controls.Add(this.txtKodSWIFTBIC);
            this.grbBanka.Controls.Add(this.lblSidloPobocky);
            this.grbBanka.Controls.Add(this.txtAdresaBanky);
            this.grbBanka.Controls.Add(this.txtSidloBanky);
            this.grbBanka.Controls.Add(this.ciselnikBanka);
            this.grbBanka.Controls.Add(this.avLabel1);
            this.grbBanka.Location = new System.Drawing.Point(3, 3);
            this.grbBanka.Name = "grbBanka";
            this.grbBanka.Size = new System.Drawing.Size(492, 140);
            this.grbBanka.TabIndex = 0;
            this.grbBanka.TabStop = false;
            this.grbBanka.Text = "Banka";
            // 
            // lblAdresaBanky
            // 
            this.lblAdresaBanky.GuidProText = "";
            this.lblAdresaBanky.Location = new System.Drawing.Point(66, 113);
            this.lblAdresaBanky.Name = "lblAdresaBanky";
            this.lblAdresaBanky.Size = new System.Drawing.Size(75, 13);
            this.lblAdresaBanky.TabIndex = 94;
            this.lblAdresaBanky.Text = "Adresa banky:";
            this.lblAdresaBanky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkZahranicniBanka
            // 
            this.chkZahranicniBanka.AutoSize = true;
            this.chkZahranicniBanka.Enabled = false;
            this.chkZahranicniBanka.GuidProText = null;
            this.chkZahranicniBanka.Location = new System.Drawing.Point(145, 38);
            this.chkZahranicniBanka.Name = "chkZahranicniBanka";
            this.chkZahranicniBanka.Size = new System.Drawing.Size(111, 17);
            this.chkZahranicniBanka.TabIndex = 2;
            this.chkZahranicniBanka.Text = "Zahraniční banka";
            this.chkZahranicniBanka.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkZahranicniBanka.TextAlignCYVETO = System.Drawing.ContentAlignment.MiddleRight;
            this.chkZahranicniBanka.UseVisualStyleBackColor = true;
            this.chkZahranicniBanka.CheckedChanged += new System.EventHandler(this.chkZahranicniBanka_CheckedChanged);
            // 
            // txtKodSWIFTBIC
            // 
            this.txtKodSWIFTBIC.Enabled = false;
            this.txtKodSWIFTBIC.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtKodSWIFTBIC.Location = new System.Drawing.Point(145, 61);
            this.txtKodSWIFTBIC.MaxLength = 11;
            this.txtKodSWIFTBIC.Name = "txtKodSWIFTBIC";
            this.txtKodSWIFTBIC.NenastavovatNahodnouHodnotu = false;
            this.txtKodSWIFTBIC.ObjektVyplneneHodnoty = null;
            this.txtKodSWIFTBIC.Size = new System.Drawing.Size(121, 20);
            this.txtKodSWIFTBIC.TabIndex = 3;
            // 
            // lblSidloPobocky
            // 
            this.lblSidloPobocky.GuidProText = "frmUtctyOrg.KodBanky";
            this.lblSidloPobocky.Location = new System.Drawing.Point(17, 91);
            this.lblSidloPobocky.Name = "lblSidloPobocky";
            this.lblSidloPobocky.Size = new System.Drawing.Size(122, 13);
            this.lblSidloPobocky.TabIndex = 90;
            this.lblSidloPobocky.Text = "Pobočka banky - město:";
            this.lblSidloPobocky.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAdresaBanky
            // 
            this.txtAdresaBanky.Enabled = false;
            this.txtAdresaBanky.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtAdresaBanky.Location = new System.Drawing.Point(145, 113);
            this.txtAdresaBanky.Name = "txtAdresaBanky";
            this.txtAdresaBanky.NenastavovatNahodnouHodnotu = false;
            this.txtAdresaBanky.ObjektVyplneneHodnoty = null;
            this.txtAdresaBanky.Size = new System.Drawing.Size(341, 20);
            this.txtAdresaBanky.TabIndex = 5;
            // 
            // txtSidloBanky
            // 
            this.txtSidloBanky.Enabled = false;
            this.txtSidloBanky.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtSidloBanky.Location = new System.Drawing.Point(145, 87);
            this.txtSidloBanky.Name = "txtSidloBanky";
            this.txtSidloBanky.NenastavovatNahodnouHodnotu = false;
            this.txtSidloBanky.ObjektVyplneneHodnoty = null;
            this.txtSidloBanky.Size = new System.Drawing.Size(341, 20);
            this.txtSidloBanky.TabIndex = 4;
            // 
            // grbUcet
            // 
            this.grbUcet.Controls.Add(this.txtVarS);
            this.grbUcet.Controls.Add(this.lblVarS);
            this.grbUcet.Controls.Add(this.txtUcetIBAN);
            this.grbUcet.Controls.Add(this.txtUcet);
            this.grbUcet.Controls.Add(this.lblUcetIBAN);
            this.grbUcet.Controls.Add(this.lblUcet);
            this.grbUcet.Controls.Add(this.avLabel5);
            this.grbUcet.Controls.Add(this.cisMena);
            this.grbUcet.Controls.Add(this.avLabel4);
            this.grbUcet.Controls.Add(this.txtSpecS);
            this.grbUcet.Controls.Add(this.txtPoznamka);
            this.grbUcet.Controls.Add(this.avLabel3);
            this.grbUcet.Location = new System.Drawing.Point(3, 149);
            this.grbUcet.Name = "grbUcet";
            this.grbUcet.Size = new System.Drawing.Size(492, 223);
            this.grbUcet.TabIndex = 1;
            this.grbUcet.TabStop = false;
            this.grbUcet.Text = "Účet";
            // 
            // txtUcetIBAN
            // 
            this.txtUcetIBAN.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtUcetIBAN.Location = new System.Drawing.Point(146, 45);
            this.txtUcetIBAN.MaxLength = 32;
            this.txtUcetIBAN.Name = "txtUcetIBAN";
            this.txtUcetIBAN.NenastavovatNahodnouHodnotu = false;
            this.txtUcetIBAN.ObjektVyplneneHodnoty = null;
            this.txtUcetIBAN.Size = new System.Drawing.Size(318, 20);
            this.txtUcetIBAN.TabIndex = 20;
            this.txtUcetIBAN.TextChanged += new System.EventHandler(this.txtUcet_TextChanged);
            // 
            // lblUcetIBAN
            // 
            this.lblUcetIBAN.AutoSize = false;
            this.lblUcetIBAN.GuidProText = "frmUtctyOrg.Ucet";
            this.lblUcetIBAN.Location = new System.Drawing.Point(45, 48);
            this.lblUcetIBAN.Name = "lblUcetIBAN";
            this.lblUcetIBAN.Size = new System.Drawing.Size(94, 13);
            this.lblUcetIBAN.TabIndex = 1;
            this.lblUcetIBAN.Text = "Účet IBAN:";
            this.lblUcetIBAN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVarS
            // 
            this.txtVarS.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtVarS.Location = new System.Drawing.Point(145, 97);
            this.txtVarS.MaxLength = 10;
            this.txtVarS.Name = "txtVarS";
            this.txtVarS.NenastavovatNahodnouHodnotu = false;
            this.txtVarS.ObjektVyplneneHodnoty = null;
            this.txtVarS.Size = new System.Drawing.Size(122, 20);
            this.txtVarS.TabIndex = 40;
            // 
            // lblVarS
            // 
            this.lblVarS.GuidProText = "frmUtctyOrg.SpecSymbol";
            this.lblVarS.Location = new System.Drawing.Point(47, 99);
            this.lblVarS.Name = "lblVarS";
            this.lblVarS.Size = new System.Drawing.Size(89, 13);
            this.lblVarS.TabIndex = 88;
            this.lblVarS.Text = "Variabilní symbol:";
            this.lblVarS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmPodAgendaBankovniUcty
            // 
            this.NadpisNadForm = "Bankovní účty";
            this.Name = "frmPodAgendaBankovniUcty";
            this.Size = new System.Drawing.Size(500, 499);
            this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmPodAgendaBankovniUcty_ClosingForm);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.grbBanka.ResumeLayout(false);
            this.grbBanka.PerformLayout();
            this.grbUcet.ResumeLayout(false);
            this.grbUcet.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Entry point used through IDetailForm. A null uid means a new account.
        /// </summary>
        public void Nacti(string uid, DataRow dr)
        {
            // The owner id and cObjectName are both taken from dr.
            NactiData(uid, dr["idObjektu"].ToString(), dr["cObjectName"].ToString());
        }

        /// <summary>
        /// Loads the account given by uid, or prepares an empty form when uid is null. In both
        /// cases it stores the owner id and object name that Save and the duplicate queries use.
        /// </summary>
        public void NactiData(string uid, string idObjektu, string cObjectName)
        {
            if (!this.ReadOnly)
            {
                this.ciselnikBanka.Aktual = true;
            }
            this.idObjektu = idObjektu;
            this.cObjectName = cObjectName;
            //Nacteni bankovního účtu
            if (uid != null)
            {
                // ClientLoad returns a loaded instance, which replaces the current business
                // object. Later saves therefore update that record.
                _cBankovniUcty = (cBankovniUcty)_cBankovniUcty.ClientLoad(uid);

                // Setting the bank key raises AfterKeyChangeEvent, which fills the read-only bank
                // detail boxes and the foreign flag.
                this.ciselnikBanka.Key = _cBankovniUcty.CBanka_id.ToString();
                this.txtUcet.Text = _cBankovniUcty.Ucet.ToString();
                this.txtSpecS.Text = _cBankovniUcty.SpecSymbol.ToString();
                this.txtVarS.Text = _cBankovniUcty.VarSymbol.ToString();
                this.txtPoznamka.Text = _cBankovniUcty.Poznamka.ToString();
                this.ckHlavniUcet.Checked = _cBankovniUcty.HlavniUcet.IsTrue;
                this.cisMena.Key = _cBankovniUcty.CMena_id.ToString();
                this.avPlatnost.Od = _cBankovniUcty.PlatnostOd;
                this.avPlatnost.Do = _cBankovniUcty.PlatnostDo;

                // The snapshot is taken from the loaded values, not from the controls, so later
                // edits show up as differences in CheckControlOther.
                ucet = _cBankovniUcty.Ucet.ToString();
                specSymbol = _cBankovniUcty.SpecSymbol.ToString();
                varSymbol = _cBankovniUcty.VarSymbol.ToString();
                kodBanka = _cBankovniUcty.CBanka_id.ToString();

                this.txtUcetIBAN.Text = _cBankovniUcty.UcetIBAN.ToString();
            }
            else
            {
                // New-record path: the business object is reset, and every input, bank detail and
                // snapshot value is cleared.
                _cBankovniUcty.Reset();

                //Vyprázdnění položek
                this.ciselnikBanka.Key = null;
                this.txtUcet.Text = null;
                this.txtUcetIBAN.Text = null;
                this.txtSpecS.Text = null;
                this.txtVarS.Text = null;
                this.txtPoznamka.Text = null;
                this.ucet = null;
                this.specSymbol = null;
                this.varSymbol = null;
                this.kodBanka = null;
                this.txtSidloBanky.Text = null;

                this.txtKodSWIFTBIC.Text = null;
                this.chkZahranicniBanka.Checked = false;
                this.txtAdresaBanky.Text = null;

                // If the owner has no main account yet, the new account is forced to be the main
                // one and the checkbox is locked.
                if (!cBankovniUcty.ExistHeadAccount(idObjektu, Session.Current.ID))
                {
                    this.ckHlavniUcet.Checked = true;
                    this.ckHlavniUcet.Enabled = false;
                }
                // Under OP_PARTNER only an ADD takes the owner's period as the default. Other
                // operations leave avPlatnost as it is. Other parents always start with an empty
                // period.
                if (agenda.NadAgenda.ID.Equals("OP_PARTNER"))
                {
                    if (operace.Equals("ADD"))
                    {
                        this.avPlatnost.Od = DatumOd;
                        this.avPlatnost.Do = DatumDo;
                    }
                }
                else
                {
                    this.avPlatnost.Od = null;
                    this.avPlatnost.Do = null;
                }
            }
        }

        #region  - events -

        /// <summary>
        /// Closes only after a successful save. Setting DialogResult to None keeps the dialog open
        /// so the user can correct the input.
        /// </summary>
        private void btnUloz_Click(object sender, System.EventArgs e)
        {
            if (Save())
            {
                this.Thisform.Close();
            }
            else
            {
                this.Thisform.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        /// <summary>
        /// After a successful save, resets the form for another new account without closing it.
        /// </summary>
        private void btnUlozAPridej_Click(object sender, System.EventArgs e)
        {
            if (Save())
            {
                //vyprázdnění položek
                this._cBankovniUcty.Reset();
                // Switching operace to "ADD" makes the next duplicate check treat the record as an
                // insert. Unlike NactiData, the main-account box is just cleared here and not
                // locked.
                this.NadpisNadForm = "Bankovní účty - zadání nového";
                operace = "ADD";
                this.ciselnikBanka.Key = null;
                this.txtUcet.Text = null;
                this.txtUcetIBAN.Text = null;
                this.txtSpecS.Text = null;
                this.txtVarS.Text = null;
                this.txtPoznamka.Text = null;
                this.ckHlavniUcet.Checked = false;
                this.txtKodSWIFTBIC.Text = null;
                this.txtAdresaBanky.Text = null;
                this.chkZahranicniBanka.Checked = false;
                // The currency returns to the home currency, matching a new form.
                this.cisMena.Display = domaciMena;
                if (agenda.NadAgenda.ID.Equals("OP_PARTNER"))
                {
                    this.avPlatnost.Od = DatumOd;
                    this.avPlatnost.Do = DatumDo;
                }
                else
                {
                    this.avPlatnost.Od = null;
                    this.avPlatnost.Do = null;
                }

                ucet = null;
                specSymbol = null;
                varSymbol = null;
                kodBanka = null;

                // Marks the required fields again across the whole form, because the cleared
                // inputs are empty.
                this.ZvyrazniPovinne(this, true);
            }

        }

        #endregion

        /// <summary>
        /// Uložení položky
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            //Kontroly
            if (!CheckControl())
            {
                // CheckControl is the general required-field check. CheckControlOther runs only if
                // it passes, which matters because CheckControlOther may open dialogs.
                return false;
            }
            if (!CheckControlOther())
            {
                return false;
            }
            {
                // Values are copied only after both checks pass, so a rejected save leaves the
                // business object unchanged.
                this._cBankovniUcty.CBanka_id = this.ciselnikBanka.Key;
                this._cBankovniUcty.Ucet = this.txtUcet.Text;
                this._cBankovniUcty.UcetIBAN = this.txtUcetIBAN.Text;
                this._cBankovniUcty.SpecSymbol = this.txtSpecS.Text;
                this._cBankovniUcty.VarSymbol = this.txtVarS.Text;
                this._cBankovniUcty.Poznamka = this.txtPoznamka.Text;
                // Owner id and object name come from NactiData, not from any control.
                this._cBankovniUcty.IdObjektu = idObjektu;
                this._cBankovniUcty.CObjectName = cObjectName;
                this._cBankovniUcty.HlavniUcet = this.ckHlavniUcet.Checked;
                this._cBankovniUcty.CMena_id = this.cisMena.Key;
                this._cBankovniUcty.PlatnostOd = this.avPlatnost.Od;
                this._cBankovniUcty.PlatnostDo = this.avPlatnost.Do;

                string id = null;
                try
                {
                    // ClientSave returns the id of the saved account. RefreshRow below uses it.
                    id = _cBankovniUcty.ClientSave();
                    //po uložení bankovního účtu zvyším verzi číselníku bankovních účtů abz byly zobrazeny relevanrní údaje po refreshi v číselníku cPobocka nebo cZadavaciRizeniUchazec
                    CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("cCiselnikBankovniUcetPobocka");
                }
                catch (Exception ex)
                {
                    // Any failure during save or the version bump is reported to the user, and
                    // false keeps the form open.
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, agenda);
                    return false;
                }
                //Refresh
                if (agenda.NadAgenda.Seznam is AvTreeViewSCudly)
                {
                    // The two type checks are independent, so a list matching both types is
                    // refreshed twice. Each pass refreshes the account row by its id, then the
                    // owner row in the parent list.
                    ObjektProRefresh.RefreshRow(id);

                    AvTreeViewSCudly seznam = (AvTreeViewSCudly)agenda.NadAgenda.Seznam;
                    //volám defaultni metodu refreshe, ktera si sama domluvi spojeni
                    seznam.RefreshRow(idObjektu.ToString());
                }
                if (agenda.NadAgenda.Seznam is Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)
                {
                    ObjektProRefresh.RefreshRow(id);

                    Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma seznam = (Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)agenda.NadAgenda.Seznam;
                    //volám defaultni metodu refreshe, ktera si sama domluvi spojeni
                    seznam.RefreshRow(idObjektu.ToString());
                }

            }

            return true;
        }

        /// <summary>
        /// Drops the business object when the form closes.
        /// </summary>
        private void frmPodAgendaBankovniUcty_ClosingForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _cBankovniUcty = null;
        }
        /// <summary>
        /// Pomocná kontrola dle zadaných bankovních proměnných
        /// </summary>
        /// <returns></returns>
        private bool CheckControlOther()
        {
            // Period rule. If the owner has a bound, the account must have that bound too.
            // Example: owner 1.1.2020–31.12.2020 and account 1.1.2020 with an empty end gives
            // obdobi = false.
            bool obdobi = true;
            if ((!datumOd.IsNull && avPlatnost.Od.IsNull) || (!datumDo.IsNull && avPlatnost.Do.IsNull))
                obdobi = false;

            // Range comparison runs only when all four dates are present. RoundDown of the OADate
            // to 0 decimals drops the time of day. Example: an account start of 15.12.2019 is
            // earlier than the owner start of 1.1.2020, so it is rejected.
            if (!datumOd.IsNull && !avPlatnost.Od.IsNull && !datumDo.IsNull && !avPlatnost.Do.IsNull)
            {
                //Spravne zadané období
                if (MathEx.RoundDown(datumOd.ToDateTime().ToOADate(), 0) > MathEx.RoundDown(this.avPlatnost.Od.ToDateTime().ToOADate(), 0) ||
                    MathEx.RoundDown(datumDo.ToDateTime().ToOADate(), 0) < MathEx.RoundDown(this.avPlatnost.Do.ToDateTime().ToOADate(), 0))
                {
                    //Nespravne zadané období
                    obdobi = false;
                }
            }
            // The warning shows the owner period, with "__.__.____" for a missing bound, then
            // focuses the period control and blocks the save.
            if (!obdobi) // Nespravne zadané období
            {
                string platnostOD = null;
                string platnostDO = null;
                if (!datumOd.IsNull)
                {
                    platnostOD = UserFunction.DateTimeFormat(Convert.ToDateTime(datumOd.ToDateTime().ToString()), "DD.MM.RRRR");
                }
                else
                {
                    platnostOD = "__.__.____";
                }
                if (!datumDo.IsNull)
                {
                    platnostDO = UserFunction.DateTimeFormat(Convert.ToDateTime(datumDo.ToDateTime().ToString()), "DD.MM.RRRR");
                }
                else
                {
                    platnostDO = "__.__.____";
                }
                Basic.AvMessageBox.Show("Platnost bankovního účtu nesmí být větší než platnost pobočky.\nPlatnost pobočky [" + platnostOD + "] - [" + platnostDO + "]", "Platnost bankovního účtu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.avPlatnost.Focus();
                return false;
            }


            // Highlights from a previous attempt are cleared before the duplicate checks set them
            // again.
            txtUcet.Zvyraznit = false;
            this.txtUcetIBAN.Zvyraznit = false;
            txtSpecS.Zvyraznit = false;
            this.txtVarS.Zvyraznit = false;
            //kontrola duplicit u bankovního účtu
            bool bankaduplicit = false;
            // Duplicate checks run only for a non-empty account number whose owner is "cPobocka"
            // or "cZadavaciRizeniUchazec".
            bankaduplicit = !(this.txtUcet.Text == null);
            if (bankaduplicit)
            {
                bankaduplicit = this.txtUcet.Text.Length > 0;
            }
            if (bankaduplicit)
            {
                if (cObjectName.Equals("cPobocka") || cObjectName.Equals("cZadavaciRizeniUchazec"))
                {
                    //pokud se nemenily zadne klice u bankovniho učtu nedám zprávu o duplicite 
                    bool menilClice = false;

                    // menilClice becomes true if the account, a symbol or the bank differs from
                    // the snapshot. For a symbol, empty text against a null snapshot counts as
                    // unchanged. Example: a new record with an empty specific symbol does not
                    // count as changed.
                    menilClice = !(ucet == this.txtUcet.Text);
                    if (!menilClice)
                    {
                        menilClice = !(specSymbol == this.txtSpecS.Text);
                        if (this.txtSpecS.Text.Equals("") && specSymbol == null)
                        {
                            menilClice = false;
                        }
                    }
                    if (!menilClice)
                    {
                        menilClice = !(varSymbol == this.txtVarS.Text);
                        if (this.txtVarS.Text.Equals("") && varSymbol == null)
                        {
                            menilClice = false;
                        }
                    }
                    if (!menilClice)
                    {
                        menilClice = !(kodBanka == this.ciselnikBanka.Key);
                    }

                    // Query parameters. An empty symbol text is left out of the table, and null
                    // text is added as null. The same table is reused and extended for the second
                    // query below.
                    Hashtable coHledat = new Hashtable();
                    coHledat.Add("ucet", this.txtUcet.Text);
                    if (this.txtSpecS.Text == null)
                        coHledat.Add("specSymbol", null);
                    else if (!this.txtSpecS.Text.Equals(""))
                        coHledat.Add("specSymbol", this.txtSpecS.Text);
                    if (this.txtVarS.Text == null)
                        coHledat.Add("varSymbol", null);
                    else if (!this.txtVarS.Text.Equals(""))
                        coHledat.Add("varSymbol", this.txtVarS.Text);
                    coHledat.Add("cBanka_id", this.ciselnikBanka.Key);
                    coHledat.Add("cObject_id", this.idObjektu.ToString());
                    DataTable tabBU = null;
                    // Branches only: looks for other uses of the same account. The check applies
                    // to ADD, or to EDIT when a key changed. Other operation codes skip it.
                    if (cObjectName.Equals("cPobocka"))
                    {
                        //zjistím zda pobočka neopakuje používání účtu
                        tabBU = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUctyDuplicity", Session.Current.ID, null, coHledat);
                        string seznamPoboc = "";
                        if ((tabBU.Rows.Count > 0 && operace.Equals("ADD")) || (tabBU.Rows.Count > 0 && operace.Equals("EDIT") && menilClice != false))
                        {
                            bool tentoUcet = false;
                            foreach (DataRow drBu in tabBU.Rows)
                            {
                                seznamPoboc += "\n" + drBu["kodPobocky"].ToString() + " " + drBu["nazev"].ToString();
                                // If one of the returned rows belongs to this same owner, it is a
                                // hard stop. Otherwise the user sees the list of branches and may
                                // choose to continue.
                                if (idObjektu.ToString().Equals(drBu["cObject_id"].ToString()))
                                {
                                    tentoUcet = true;
                                }
                            }
                            if (tentoUcet)
                            {
                                Basic.AvMessageBox.Show("Zadaný účet již u této pobočky existuje.", "Duplicitní bankovní účet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.txtUcet.Focus();
                                this.txtUcet.Zvyraznit = true;
                                this.txtSpecS.Zvyraznit = true;
                                this.txtVarS.Zvyraznit = true;
                                return false;
                            }
                            else
                            {
                                //Pokud se používá stejný ůčet u ostatních poboček pokud odkážu dá mi zprávu o pobočkách a kódech pobočk

                                if (Basic.AvMessageBox.Show(string.Format("Zadaný účet již existuje u pobočky:\n{0}\n\nMám pokračovat v ukládání ? ", seznamPoboc), "Duplicitní bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(DialogResult.No))
                                {
                                    this.txtUcet.Focus();
                                    this.txtUcet.Zvyraznit = true;
                                    this.txtSpecS.Zvyraznit = true;
                                    this.txtVarS.Zvyraznit = true;
                                    return false;
                                }
                            }

                        }
                    }
                    //při vkládání nebo změně platnosti účtu
                    {
                        //při vkládání kontroluju platnost
                        if (!this.avPlatnost.Od.IsNull)
                        {
                            // Validity-overlap query for both owner types. It adds the entered
                            // period, the record's own id and the object name to the parameters.
                            coHledat.Add("platnostOd", this.avPlatnost.Od.ToDateTime());
                        }
                        if (!this.avPlatnost.Do.IsNull)
                        {
                            coHledat.Add("platnostDo", this.avPlatnost.Do.ToDateTime());
                        }
                        if (_cBankovniUcty.ID != null)
                        {
                            coHledat.Add("cBankovniUcet_id", this._cBankovniUcty.ID);
                        }
                        else
                        {
                            // An unsaved record has no ID, so a newly generated GUID is passed to
                            // keep the parameter filled.
                            coHledat.Add("cBankovniUcet_id", System.Guid.NewGuid());
                        }
                        coHledat.Add("cObjectName", cObjectName);

                        tabBU = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetDuplicita", Session.Current.ID, null, coHledat);
                        if (tabBU.Rows.Count > 0)
                        {
                            ExceptionCollection cErrors = new ExceptionCollection();
                            //vypíšu v kolekci chyb
                            string platnostOD = null;
                            string platnostDO = null;
                            foreach (DataRow drBU in tabBU.Rows)
                            {
                                // Only rows whose "jednorazovy" is "N" become errors. If every
                                // returned row is another value, the save is not blocked here.
                                if (drBU["jednorazovy"].ToString() == "N")
                                {
                                    platnostOD = drBU["platnostOd"] == DBNull.Value ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(drBU["platnostOd"].ToString()), "DD.MM.RRRR");
                                    platnostDO = drBU["platnostDo"] == DBNull.Value ? "__.__.____" : UserFunction.DateTimeFormat(Convert.ToDateTime(drBU["platnostDo"].ToString()), "DD.MM.RRRR");
                                    // Each error is keyed by the row's "kod". Its text pads
                                    // "account/bank" to 20 characters and adds the conflicting
                                    // period.
                                    Exceptions.HromadnaZmenaException cError = new Exceptions.HromadnaZmenaException(drBU["kod"].ToString(), new Exception("Platný účet: " + (txtUcet.Text + "/" + ciselnikBanka.Display).PadRight(20, Convert.ToChar(" ")) + " platnost od-do [" + platnostOD + "] - [" + platnostDO + "]"), Session.Current.ID);
                                    cErrors.Add(cError);
                                }
                            }
                            if (cErrors.Count > 0)
                            {
                                string SeznamPartneru = null;
                                // The wording depends on the owner type and on whether one or
                                // several errors were found. Polozka labels the code column of the
                                // error list.
                                if (cObjectName.Equals("cPobocka"))
                                {
                                    if (cErrors.Count > 1)
                                    {
                                        SeznamPartneru = "u jiných partnerů";
                                    }
                                    else
                                    {
                                        SeznamPartneru = "u jiného partnera";
                                    }
                                    cErrors.Polozka = "Kód " + SeznamPartneru;
                                }
                                else if (cObjectName.Equals("cZadavaciRizeniUchazec"))
                                {
                                    if (cErrors.Count > 1)
                                    {
                                        SeznamPartneru = "u jiných uchazečů tohoto zadávacího řízení";
                                    }
                                    else
                                    {
                                        SeznamPartneru = "u jiného uchazeče tohoto zadávacího řízení";
                                    }
                                    cErrors.Polozka = "Kód zad.řízení/uchazeč";
                                }
                                cErrors.Popis = "Duplicitní bankovní účet a jeho platnost";
                                // The user may open the list of conflicts, but the save is blocked
                                // either way.
                                if (DialogResult.Yes == Basic.AvMessageBox.Show("Zadaný účet již existuje a je platný " + SeznamPartneru + ".\n\nPřejete si zobrazit seznam duplicitních účtů ?", "Duplicitní bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    CYVETOErrors.UserErrors(cErrors, Session.Current.ID, Session.Current.LoginName, agenda);
                                }
                                return false;
                            }
                        }
                    }

                }

            }
            //kontroly na použ formát čísel IBAN a CISLO UČTU
            bool proOdmitnutiFormatu = false;
            bool vrac = false;

            //kontrola účtu u tuzemských účtů 
            if (this.txtUcet != null)
            {
                // A non-empty account number needs at least two characters. It is then checked by
                // KontrolaBankovniUcet, and a failure there can be overridden by answering Yes.
                if (this.txtUcet.Text.Length > 0)
                {
                    if (this.txtUcet.Text.Length < 2)
                    {
                        Basic.AvMessageBox.Show("Nesprávně zadaný bankovní účet.\nBankovní účet musí mít délku minimálně dva znaky", "Bankovní účet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.ActiveControl = this.txtUcet;
                        this.txtUcet.Focus();
                        this.txtUcet.Zvyraznit = true;
                        return false;
                    }
                    proOdmitnutiFormatu = UserFunction.KontrolaBankovniUcet(txtUcet.Text);
                    if (!proOdmitnutiFormatu)
                    {
                        string zprava = null;
                        zprava = "Vyplněný bankovní účet nemůže existovat nebo neodpovídá struktura účtu.";
                        if (Basic.AvMessageBox.Show(zprava + "\nMám pokračovat v ukládání ? ", "Bankovní účet", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            this.ActiveControl = this.txtUcet;
                            this.txtUcet.Focus();
                            this.txtUcet.Zvyraznit = true;
                            return false;
                        }
                        else
                        {
                            this.txtUcet.Zvyraznit = false;
                        }
                    }
                }
            }

            //zadávání zahraničních účtů",
            //u muzemskych účtů jde pouze zadat číslo účtu

            //celkova kontrola formatu IBAN
            if (this.txtUcetIBAN != null)
            {

                //u tuzemských účtu je nevyplňuje
                string zahranicniBanka = this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString();
                // The IBAN format check applies only to domestic banks with a non-empty IBAN.
                // Foreign IBANs are saved unchecked.
                if (!Convert.ToBoolean(string.IsNullOrEmpty(zahranicniBanka) ? "False" : zahranicniBanka) && this.txtUcetIBAN.Text.Length > 0)
                {
                    proOdmitnutiFormatu = false;
                    // nejprve zkontroluju formát  - musí odpovídat 2 pismena a 22 čísel
                    vrac = System.Text.RegularExpressions.Regex.IsMatch(this.txtUcetIBAN.Text, "^[a-zA-Z]{2}[0-9]{22}$");
                    if (vrac)
                    //kontrola jinak skončíme u kontroly formátu 
                    {
                        proOdmitnutiFormatu = UserFunction.KontrolaBankovniUcetIBAN(this.txtUcetIBAN.Text);
                    }

                    // Either a failed pattern or a failed IBAN check asks whether to continue. No
                    // keeps the focus and highlight on the IBAN box.
                    if (!proOdmitnutiFormatu)
                    {
                        string zprava = null;
                        zprava = "Vložené číslo IBAN neodpovídá mezinárodnímu formátu.";
                        if (Basic.AvMessageBox.Show(zprava + "\nMám pokračovat v ukládání ? ", "BIC kód/SWIFT kód", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            this.ActiveControl = this.txtUcetIBAN;
                            this.txtUcetIBAN.Focus();
                            this.txtUcetIBAN.Zvyraznit = true;
                            return false;
                        }
                        else
                        {
                            this.txtUcetIBAN.Zvyraznit = false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the read-only bank details in step with the selected bank, clearing them when the
        /// selection is removed.
        /// </summary>
        private void ciselnikBanka_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (newKey == null)
            {
                this.txtSidloBanky.Text = null;
                this.txtKodSWIFTBIC.Text = null;
                // Changing Checked raises chkZahranicniBanka_CheckedChanged when the value
                // actually changes, and that handler also switches the currency.
                this.chkZahranicniBanka.Checked = false;
                this.txtAdresaBanky.Text = null;
            }
            else
            {
                this.txtSidloBanky.Text = ciselnikBanka.CurrentDataRow["sidloBanky"].ToString();
                this.txtKodSWIFTBIC.Text = this.ciselnikBanka.CurrentDataRow["kodSWIFTBIC"].ToString();
                // An empty flag is read as false. A non-empty value must be text that
                // Convert.ToBoolean accepts.
                this.chkZahranicniBanka.Checked = Convert.ToBoolean(string.IsNullOrEmpty(this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString()) ? "False" : this.ciselnikBanka.CurrentDataRow["zahranicniBanka"].ToString());
                // The address is built from street, city/postal code and country joined by single
                // spaces. An empty part leaves a space at an edge.
                this.txtAdresaBanky.Text = this.ciselnikBanka.CurrentDataRow["adresaUlice"].ToString() + " " + this.ciselnikBanka.CurrentDataRow["adresaMestoPSC"].ToString() + " " + this.ciselnikBanka.CurrentDataRow["stat"].ToString();
                // Trim calls with an empty char array strip whitespace, removing edge spaces left
                // by empty address parts.
                this.txtAdresaBanky.Text = this.txtAdresaBanky.Text.TrimStart(new char[] { }).TrimEnd(new char[] { });
            }
        }

        /// <summary>
        /// Wired to currency changes in the designer but does nothing.
        /// </summary>
        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
        }
        /// <summary>
        /// Skipped for the "OLD" operation. Otherwise a foreign bank makes both number fields
        /// required and selects EUR, and a domestic bank requires only the account number and
        /// restores the home currency.
        /// </summary>
        private void chkZahranicniBanka_CheckedChanged(object sender, EventArgs e)
        {

            if (!agenda.Operace.Equals("OLD"))
            {
                if (chkZahranicniBanka.Checked)
                {
                    this.txtUcet.Povinne = true;
                    this.txtUcetIBAN.Povinne = true;
                    //pokud je zahraniční banka mena eur pokud ne tak ji nastavím jako měnu domácí
                    this.cisMena.Display = "EUR";
                }
                else
                {
                    this.txtUcet.Povinne = true;
                    this.txtUcetIBAN.Povinne = false;
                    //nastavuju měnu na domácí
                    this.cisMena.Display = this.domaciMena;
                }
                this.ZvyrazniPovinne(this.txtUcet, true);
                this.ZvyrazniPovinne(this.txtUcetIBAN, true);
            }

        }
        /// <summary>
        /// Handles text changes of both the account box and the IBAN box (both are wired in the
        /// designer). It only changes requirements for a foreign bank and, like the checkbox
        /// handler, is skipped for the "OLD" operation.
        /// </summary>
        private void txtUcet_TextChanged(object sender, EventArgs e)
        {
            if (!agenda.Operace.Equals("OLD"))
            {
                if (this.chkZahranicniBanka.Checked)
                {
                    // For a foreign bank, the filled box becomes required and the other optional.
                    // If both are filled, the IBAN check runs last and wins: IBAN required,
                    // account optional.
                    if (!string.IsNullOrEmpty(this.txtUcet.Text.Trim()))
                    {
                        this.txtUcet.Povinne = true;
                        this.txtUcetIBAN.Povinne = false;
                    }
                    if (!string.IsNullOrEmpty(this.txtUcetIBAN.Text.Trim()))
                    {
                        this.txtUcet.Povinne = false;
                        this.txtUcetIBAN.Povinne = true;
                    }
                    // If both boxes are empty, both become required again, so a foreign account
                    // needs at least one of them.
                    if (string.IsNullOrEmpty(this.txtUcetIBAN.Text.Trim()) && string.IsNullOrEmpty(this.txtUcet.Text.Trim()))
                    {
                        this.txtUcet.Povinne = true;
                        this.txtUcetIBAN.Povinne = true;
                    }
                }
                // Required-field highlighting is refreshed on both boxes after every change.
                this.ZvyrazniPovinne(this.txtUcet, true);
                this.ZvyrazniPovinne(this.txtUcetIBAN, true);
            }

        }
    }
}
