/*
 * Edits one exchange-rate record held in a cMenovyKurz object. Nacti loads a record by id and
 * copies its values into the controls; uloz validates through CheckControl, copies the controls
 * back, saves with ClientSave and refreshes the row in the calling list. The chosen bank decides
 * which rate fields are in use: bank code "0710" enables only the single rate box, while codes
 * "0100" and "0300" enable only the buy/sell/middle group, and each switch clears the fields it
 * disables. Other modules call the static UpravKurz to open this form pre-filled when a stored
 * rate is missing or differs from a given amount.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.Shared.Ciselniky;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

#endregion

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
    /// <summary>
    /// Summary description for frmMenovyKurz.
    /// </summary>
    public class frmMenovyKurz : frmUlozAPridej, IDetailForm
    {
        private AvLabel lblMnozstvi;
        private AvTextBox txtMnozstvi;
        private AvLabel lblMena;
        private CiselnikMena cisMena;
        /// <summary>
        /// Business object shared by Nacti, uloz and the save-and-add handler. The constructor
        /// creates it, Nacti replaces it with the result of ClientLoad, and save-and-add resets it.
        /// Its ID comes from ClientSave and is then used to refresh the list row.
        /// </summary>
        private cMenovyKurz cMenovyKurz;
        private AvLabel lblDatumKurzu;
        private AvLabel lblTypKurzu;
        private AvLabel lblKurz;
        private DropDownComboBox dcbTypKurzu;
        private AvTextBoxDatum dateKurz;
        private AvTextBoxMask decKurz;
        private AvTextBoxMask decDevizyStred;
        private AvLabel lblDevizyStred;
        private AvTextBoxMask decDevizyProdej;
        private AvLabel lblDevizyProdej;
        private AvTextBoxMask decDevizyNakup;
        private AvLabel lblDevizyNakup;
        private AvTextBoxMask decValutyStred;
        private AvLabel lblValutyStred;
        private AvTextBoxMask decValutyProdej;
        private AvLabel lblValutyProdej;
        private AvTextBoxMask decValutyNakup;
        private AvLabel lblValutyNakup;
        private AvLabel lblBanka;
        private CiselnikBanka cisBanka;
        private AvGroupBox grpDevizyValuty;
        private AvGroupBox grpKurzCNB;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public frmMenovyKurz()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // All seven rate boxes get the same mask here, after InitializeComponent, which
            // assigns no masks. Keep them identical so every rate is entered in one format.
            this.decKurz.Mask = "%#15,3KF";

            this.decDevizyNakup.Mask = "%#15,3KF";
            this.decDevizyProdej.Mask = "%#15,3KF";
            this.decDevizyStred.Mask = "%#15,3KF";

            this.decValutyNakup.Mask = "%#15,3KF";
            this.decValutyProdej.Mask = "%#15,3KF";
            this.decValutyStred.Mask = "%#15,3KF";

            // The rate types come from the "menovyKurz"/"typ" list. "D" is the default here and is
            // restored again by save-and-add.
            this.dcbTypKurzu.DDItems = new DropDownSeznam("menovyKurz", "typ");
            this.dcbTypKurzu.Kod = "D";

            this.cMenovyKurz = new cMenovyKurz(Session.Current.ID);

            // Both menu items of btnUloz go through uloz and differ only in what happens after a
            // successful save.
            this.btnUloz.ItemUloz.Click += this.btnUloz_Click;
            this.btnUloz.ItemUlozAPridej.Click += this.btnUlozAPridej_Click;
            this.inicializujPrava();

            // Narrows the bank lookup to banks flagged JenImportKurzu with code '0710'.
            // ReadLookups runs last, after these filters are set.
            cisBanka.JenImportKurzu = true;
            cisBanka.WHEre = " B.kodBanky='0710' ";
            ReadLookups();
        }

        /// <summary>
        /// Compares the stored rate for currency cMena_id on kdatu in module modul with castka. On
        /// a match it returns silently; otherwise it asks the user and, if they agree, opens this
        /// form pre-filled. Example: modul "PO", no row found, castka 25.1. The user gets the "not
        /// found" prompt, and the new form gets the currency, the rate type from the "TypKurzu"
        /// parameter, the date kdatu and a rate of 25.1.
        /// </summary>
        public static void UpravKurz(string cMena_id, DateTime kdatu, string modul, DBDecimal castka)
        {
            string typKurzu = "MenovyKurzTyp";

            if (modul == "PO")
            {
                typKurzu = "TypKurzu";
            }


            // typ is used only when no row exists, to pre-fill the rate type of a new entry.
            string typ = cParametr.DejHodnotu("OO", modul, typKurzu, Session.Current.ID);
            DataRow kurz = CiselnikMenovyKurz3.VratRadekKurzu(cMena_id, kdatu, modul);
            // Returns silently only when a row exists and its "kurz" parses to exactly castka; a
            // row with no rate asks for an update of the rate list.
            if (kurz != null && kurz["kurz"].ToString() != ""
                && Decimal.Parse(kurz["kurz"].ToString()) == castka.ToDecimal())
            {
                return;
            }


            // The first prompt covers a missing row. The second covers a row whose rate is empty
            // or differs from castka.
            string text = kurz == null
                              ? "Požadovaný kurz nebyl nalezen. Přejete si doplnit kurzovní lístek?"
                              : "Přejete si aktualizovat kurzovní lístek?";

            if (DialogResult.Yes == AvMessageBox.Show(text, "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                frmMenovyKurz frmMenovyKurz = new frmMenovyKurz();
                // With an existing row, Nacti loads it by its "id" column, so the dialog edits
                // that record instead of creating one.
                if (kurz != null)
                {
                    frmMenovyKurz.Nacti(kurz["id"].ToString(), null);
                }
                else
                {
                    frmMenovyKurz.cisMena.Key = cMena_id;
                    frmMenovyKurz.dcbTypKurzu.Kod = typ;
                    frmMenovyKurz.dateKurz.Datum = kdatu;
                }

                // A non-null castka overwrites the rate in both branches, including one just
                // loaded by Nacti. A null castka leaves the field as loaded, or empty for a new
                // entry.
                if (!castka.IsNull)
                {
                    frmMenovyKurz.decKurz.Text = castka.ToString();
                }

                frmMenovyKurz.ShowAsDialog();
            }
        }

        /// <summary>
        /// Ties four controls to permission GUIDs and then runs CheckSecurity. The controls must
        /// already exist and have their GuidProPravo set, so this runs after InitializeComponent.
        /// </summary>
        private void inicializujPrava()
        {
            this.cisMena.GuidProPravo = "cMenovyKurz_cMena_id";
            this.dcbTypKurzu.GuidProPravo = "cMenovyKurz_typKurzu";
            this.dateKurz.GuidProPravo = "cMenovyKurz_datumKurzu";
            this.decKurz.GuidProPravo = "cMenovyKurz_kurz";

            this.CheckSecurity();
        }

        /// <summary>
        /// The dr argument is not read. A null uid does nothing and leaves the form as it is, so
        /// callers that want an existing record must pass its id.
        /// </summary>
        public void Nacti(string uid, DataRow dr)
        {
            if (uid != null)
            {
                this.cMenovyKurz = (cMenovyKurz)this.cMenovyKurz.ClientLoad(uid);

                this.cisMena.Key = this.cMenovyKurz.CMena_id.ToString();
                this.dcbTypKurzu.Kod = this.cMenovyKurz.TypKurzu.ToString();
                this.dateKurz.Datum = this.cMenovyKurz.DatumKurzu;
                this.decKurz.Text = this.cMenovyKurz.Kurz.ToString();
                this.decDevizyNakup.Text = this.cMenovyKurz.DevizyNakup.ToString();
                this.decDevizyProdej.Text = this.cMenovyKurz.DevizyProdej.ToString();
                this.decDevizyStred.Text = this.cMenovyKurz.DevizyStred.ToString();
                this.decValutyNakup.Text = this.cMenovyKurz.ValutyNakup.ToString();
                this.decValutyProdej.Text = this.cMenovyKurz.ValutyProdej.ToString();
                this.decValutyStred.Text = this.cMenovyKurz.ValutyStred.ToString();
                this.cisBanka.Key = this.cMenovyKurz.CBanka_id.ToString();
            }
        }

        /// <summary>
        /// Returns false when CheckControl rejects the input or when any step throws. Exceptions
        /// are passed to CYVETOErrors.UserErrors rather than rethrown, so callers only see the
        /// false result.
        /// </summary>
        private bool uloz()
        {
            bool ret = true;
            try
            {
                if (this.CheckControl())
                {
                    this.cMenovyKurz.CMena_id = this.cisMena.Key;
                    this.cMenovyKurz.TypKurzu = this.dcbTypKurzu.Kod;
                    this.cMenovyKurz.DatumKurzu = this.dateKurz.Datum;

                    // Each rate field follows the same rule: text that is empty or only whitespace
                    // is stored as DBDecimal.Null, and anything else goes through
                    // Convert.ToDecimal. For example, a blank decKurz gives Kurz = DBDecimal.Null.
                    // A failed conversion lands in the catch below.
                    if (this.decKurz.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.Kurz = Convert.ToDecimal(this.decKurz.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.Kurz = DBDecimal.Null;
                    }

                    if (this.decDevizyNakup.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.DevizyNakup = Convert.ToDecimal(this.decDevizyNakup.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.DevizyNakup = DBDecimal.Null;
                    }

                    if (this.decDevizyProdej.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.DevizyProdej = Convert.ToDecimal(this.decDevizyProdej.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.DevizyProdej = DBDecimal.Null;
                    }

                    if (this.decDevizyStred.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.DevizyStred = Convert.ToDecimal(this.decDevizyStred.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.DevizyStred = DBDecimal.Null;
                    }

                    if (this.decValutyNakup.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.ValutyNakup = Convert.ToDecimal(this.decValutyNakup.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.ValutyNakup = DBDecimal.Null;
                    }

                    if (this.decValutyProdej.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.ValutyProdej = Convert.ToDecimal(this.decValutyProdej.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.ValutyProdej = DBDecimal.Null;
                    }

                    if (this.decValutyStred.Text.Trim().Length > 0)
                    {
                        this.cMenovyKurz.ValutyStred = Convert.ToDecimal(this.decValutyStred.Text);
                    }
                    else
                    {
                        this.cMenovyKurz.ValutyStred = DBDecimal.Null;
                    }

                    this.cMenovyKurz.CBanka_id = this.cisBanka.Key;

                    // ClientSave's return value becomes the object's ID, which the refresh step
                    // below depends on.
                    this.cMenovyKurz.ID = this.cMenovyKurz.ClientSave();
                }
                else
                {
                    ret = false;
                }
            }
            catch (Exception exc)
            {
                ret = false;
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
            }

            // The list row is refreshed only after a successful save that produced an ID.
            // RefreshObject is cast to AvSeznamSCudly, so any caller setting it must supply that
            // type.
            if (ret && this.cMenovyKurz.ID != null)
            {
                if (this.RefreshObject != null)
                {
                    ((AvSeznamSCudly)this.RefreshObject).RefreshRow(this.cMenovyKurz.ID);
                }
            }

            return ret;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMnozstvi = new AvLabel();
            this.txtMnozstvi = new AvTextBox();
            this.cisMena = new CiselnikMena();
            this.lblMena = new AvLabel();
            this.lblDatumKurzu = new AvLabel();
            this.lblKurz = new AvLabel();
            this.lblTypKurzu = new AvLabel();
            this.dcbTypKurzu = new DropDownComboBox();
            this.dateKurz = new AvTextBoxDatum();
            this.decKurz = new AvTextBoxMask();
            this.decDevizyNakup = new AvTextBoxMask();
            this.lblDevizyNakup = new AvLabel();
            this.decDevizyProdej = new AvTextBoxMask();
            this.lblDevizyProdej = new AvLabel();
            this.decDevizyStred = new AvTextBoxMask();
            this.lblDevizyStred = new AvLabel();
            this.decValutyStred = new AvTextBoxMask();
            this.lblValutyStred = new AvLabel();
            this.decValutyProdej = new AvTextBoxMask();
            this.lblValutyProdej = new AvLabel();
            this.decValutyNakup = new AvTextBoxMask();
            this.lblValutyNakup = new AvLabel();
            this.cisBanka = new CiselnikBanka();
            this.lblBanka = new AvLabel();
            this.grpDevizyValuty = new AvGroupBox();
            this.grpKurzCNB = new AvGroupBox();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.grpDevizyValuty.SuspendLayout();
            this.grpKurzCNB.SuspendLayout();
            this.SuspendLayout();
            //
            // btnUloz
            //
            this.btnUloz.Location = new global::System.Drawing.Point(114, 9);
            //
            // btnZrus
            //
            this.btnZrus.Location = new global::System.Drawing.Point(239, 9);
            //
            // DolniPanel
            //
            this.DolniPanel.Location = new global::System.Drawing.Point(0, 277);
            this.DolniPanel.Size = new global::System.Drawing.Size(429, 40);
            //
            // HorniPanel
            //
            this.HorniPanel.Controls.Add(this.grpKurzCNB);
            this.HorniPanel.Controls.Add(this.grpDevizyValuty);
            this.HorniPanel.Controls.Add(this.lblBanka);
            this.HorniPanel.Controls.Add(this.cisBanka);
            this.HorniPanel.Controls.Add(this.dateKurz);
            this.HorniPanel.Controls.Add(this.dcbTypKurzu);
            this.HorniPanel.Controls.Add(this.lblTypKurzu);
            this.HorniPanel.Controls.Add(this.lblDatumKurzu);
            this.HorniPanel.Controls.Add(this.lblMena);
            this.HorniPanel.Controls.Add(this.cisMena);
            this.HorniPanel.Controls.Add(this.lblMnozstvi);
            this.HorniPanel.Controls.Add(this.txtMnozstvi);
            this.HorniPanel.Size = new global::System.Drawing.Size(429, 277);
            this.HorniPanel.TabIndex = 0;
            //
            // lblMnozstvi
            //
            this.lblMnozstvi.Location = new global::System.Drawing.Point(223, 15);
            this.lblMnozstvi.Name = "lblMnozstvi";
            this.lblMnozstvi.Size = new global::System.Drawing.Size(54, 13);
            this.lblMnozstvi.TabIndex = 2;
            this.lblMnozstvi.Text = "Množství:";
            //
            // txtMnozstvi
            //
            this.txtMnozstvi.Enabled = false;
            this.txtMnozstvi.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.txtMnozstvi.Location = new global::System.Drawing.Point(305, 11);
            this.txtMnozstvi.Name = "txtMnozstvi";
            this.txtMnozstvi.NenastavovatNahodnouHodnotu = false;
            this.txtMnozstvi.ObjektVyplneneHodnoty = null;
            this.txtMnozstvi.Povinne = true;
            this.txtMnozstvi.Size = new global::System.Drawing.Size(80, 20);
            this.txtMnozstvi.TabIndex = 20;
            //
            // cisMena
            //
            this.cisMena.DalsiWhere = null;
            this.cisMena.Display = "";
            this.cisMena.DisplayWidth = 90;
            this.cisMena.FillText = true;
            this.cisMena.JsemVeFiltru = false;
            this.cisMena.Key = null;
            this.cisMena.Location = new global::System.Drawing.Point(101, 11);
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
            this.cisMena.Size = new global::System.Drawing.Size(100, 21);
            this.cisMena.TabIndex = 10;
            this.cisMena.VsechnyVyrazy = false;
            this.cisMena.Where = null;
            this.cisMena.WHEre = null;
            this.cisMena.AfterKeyChangeEvent += this.cisMena_AfterKeyChangeEvent;
            //
            // lblMena
            //
            this.lblMena.Location = new global::System.Drawing.Point(16, 15);
            this.lblMena.Name = "lblMena";
            this.lblMena.Size = new global::System.Drawing.Size(37, 13);
            this.lblMena.TabIndex = 0;
            this.lblMena.Text = "Měna:";
            //
            // lblDatumKurzu
            //
            this.lblDatumKurzu.Location = new global::System.Drawing.Point(224, 45);
            this.lblDatumKurzu.Name = "lblDatumKurzu";
            this.lblDatumKurzu.Size = new global::System.Drawing.Size(70, 13);
            this.lblDatumKurzu.TabIndex = 6;
            this.lblDatumKurzu.Text = "Datum kurzu:";
            //
            // lblKurz
            //
            this.lblKurz.Location = new global::System.Drawing.Point(6, 23);
            this.lblKurz.Name = "lblKurz";
            this.lblKurz.Size = new global::System.Drawing.Size(56, 13);
            this.lblKurz.TabIndex = 8;
            this.lblKurz.Text = "Kurz ČNB:";
            //
            // lblTypKurzu
            //
            this.lblTypKurzu.Location = new global::System.Drawing.Point(16, 45);
            this.lblTypKurzu.Name = "lblTypKurzu";
            this.lblTypKurzu.Size = new global::System.Drawing.Size(57, 13);
            this.lblTypKurzu.TabIndex = 4;
            this.lblTypKurzu.Text = "Typ kurzu:";
            //
            // dcbTypKurzu
            //
            this.dcbTypKurzu.DalsiWhere = null;
            this.dcbTypKurzu.Location = new global::System.Drawing.Point(101, 43);
            this.dcbTypKurzu.ModAddParams = false;
            this.dcbTypKurzu.Name = "dcbTypKurzu";
            this.dcbTypKurzu.NenastavovatNahodnouHodnotu = false;
            this.dcbTypKurzu.PictureBoxProNevyplneny = null;
            this.dcbTypKurzu.Povinne = true;
            this.dcbTypKurzu.Size = new global::System.Drawing.Size(100, 20);
            this.dcbTypKurzu.TabIndex = 30;
            this.dcbTypKurzu.VsechnyVyrazy = false;
            //
            // dateKurz
            //
            this.dateKurz.DalsiWhere = null;
            this.dateKurz.Location = new global::System.Drawing.Point(305, 43);
            this.dateKurz.ModAddParams = false;
            this.dateKurz.Name = "dateKurz";
            this.dateKurz.NenastavovatNahodnouHodnotu = false;
            this.dateKurz.ObjektVyplneneHodnoty = null;
            this.dateKurz.PictureBoxProNevyplneny = null;
            this.dateKurz.Povinne = true;
            this.dateKurz.ReadOnly = false;
            this.dateKurz.Size = new global::System.Drawing.Size(80, 24);
            this.dateKurz.TabIndex = 40;
            this.dateKurz.VsechnyVyrazy = false;
            //
            // decKurz
            //
            this.decKurz.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decKurz.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decKurz.Location = new global::System.Drawing.Point(91, 19);
            this.decKurz.MaxLength = 20;
            this.decKurz.Name = "decKurz";
            this.decKurz.NenastavovatNahodnouHodnotu = false;
            this.decKurz.ObjektVyplneneHodnoty = null;
            this.decKurz.OddelovacTisicu = " ";
            this.decKurz.Size = new global::System.Drawing.Size(100, 20);
            this.decKurz.TabIndex = 50;
            //
            // decDevizyNakup
            //
            this.decDevizyNakup.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decDevizyNakup.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decDevizyNakup.Location = new global::System.Drawing.Point(91, 15);
            this.decDevizyNakup.MaxLength = 20;
            this.decDevizyNakup.Name = "decDevizyNakup";
            this.decDevizyNakup.NenastavovatNahodnouHodnotu = false;
            this.decDevizyNakup.ObjektVyplneneHodnoty = null;
            this.decDevizyNakup.OddelovacTisicu = " ";
            this.decDevizyNakup.Size = new global::System.Drawing.Size(100, 20);
            this.decDevizyNakup.TabIndex = 60;
            //
            // lblDevizyNakup
            //
            this.lblDevizyNakup.Location = new global::System.Drawing.Point(6, 19);
            this.lblDevizyNakup.Name = "lblDevizyNakup";
            this.lblDevizyNakup.Size = new global::System.Drawing.Size(75, 13);
            this.lblDevizyNakup.TabIndex = 10;
            this.lblDevizyNakup.Text = "Devizy nákup:";
            //
            // decDevizyProdej
            //
            this.decDevizyProdej.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decDevizyProdej.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decDevizyProdej.Location = new global::System.Drawing.Point(295, 15);
            this.decDevizyProdej.MaxLength = 20;
            this.decDevizyProdej.Name = "decDevizyProdej";
            this.decDevizyProdej.NenastavovatNahodnouHodnotu = false;
            this.decDevizyProdej.ObjektVyplneneHodnoty = null;
            this.decDevizyProdej.OddelovacTisicu = " ";
            this.decDevizyProdej.Size = new global::System.Drawing.Size(100, 20);
            this.decDevizyProdej.TabIndex = 70;
            //
            // lblDevizyProdej
            //
            this.lblDevizyProdej.Location = new global::System.Drawing.Point(213, 19);
            this.lblDevizyProdej.Name = "lblDevizyProdej";
            this.lblDevizyProdej.Size = new global::System.Drawing.Size(74, 13);
            this.lblDevizyProdej.TabIndex = 12;
            this.lblDevizyProdej.Text = "Devizy prodej:";
            //
            // decDevizyStred
            //
            this.decDevizyStred.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decDevizyStred.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decDevizyStred.Location = new global::System.Drawing.Point(91, 41);
            this.decDevizyStred.MaxLength = 20;
            this.decDevizyStred.Name = "decDevizyStred";
            this.decDevizyStred.NenastavovatNahodnouHodnotu = false;
            this.decDevizyStred.ObjektVyplneneHodnoty = null;
            this.decDevizyStred.OddelovacTisicu = " ";
            this.decDevizyStred.Size = new global::System.Drawing.Size(100, 20);
            this.decDevizyStred.TabIndex = 80;
            //
            // lblDevizyStred
            //
            this.lblDevizyStred.Location = new global::System.Drawing.Point(6, 45);
            this.lblDevizyStred.Name = "lblDevizyStred";
            this.lblDevizyStred.Size = new global::System.Drawing.Size(69, 13);
            this.lblDevizyStred.TabIndex = 14;
            this.lblDevizyStred.Text = "Devizy střed:";
            //
            // decValutyStred
            //
            this.decValutyStred.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decValutyStred.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decValutyStred.Location = new global::System.Drawing.Point(91, 93);
            this.decValutyStred.MaxLength = 20;
            this.decValutyStred.Name = "decValutyStred";
            this.decValutyStred.NenastavovatNahodnouHodnotu = false;
            this.decValutyStred.ObjektVyplneneHodnoty = null;
            this.decValutyStred.OddelovacTisicu = " ";
            this.decValutyStred.Size = new global::System.Drawing.Size(100, 20);
            this.decValutyStred.TabIndex = 110;
            //
            // lblValutyStred
            //
            this.lblValutyStred.Location = new global::System.Drawing.Point(6, 97);
            this.lblValutyStred.Name = "lblValutyStred";
            this.lblValutyStred.Size = new global::System.Drawing.Size(66, 13);
            this.lblValutyStred.TabIndex = 20;
            this.lblValutyStred.Text = "Valuty střed:";
            //
            // decValutyProdej
            //
            this.decValutyProdej.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decValutyProdej.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decValutyProdej.Location = new global::System.Drawing.Point(295, 67);
            this.decValutyProdej.MaxLength = 20;
            this.decValutyProdej.Name = "decValutyProdej";
            this.decValutyProdej.NenastavovatNahodnouHodnotu = false;
            this.decValutyProdej.ObjektVyplneneHodnoty = null;
            this.decValutyProdej.OddelovacTisicu = " ";
            this.decValutyProdej.Size = new global::System.Drawing.Size(100, 20);
            this.decValutyProdej.TabIndex = 100;
            //
            // lblValutyProdej
            //
            this.lblValutyProdej.Location = new global::System.Drawing.Point(213, 71);
            this.lblValutyProdej.Name = "lblValutyProdej";
            this.lblValutyProdej.Size = new global::System.Drawing.Size(71, 13);
            this.lblValutyProdej.TabIndex = 18;
            this.lblValutyProdej.Text = "Valuty prodej:";
            //
            // decValutyNakup
            //
            this.decValutyNakup.ErrorMessageProNevyplneny = "Některé povinné položky nejsou vyplněny.";
            this.decValutyNakup.KladnaZapornaOboji = AvTextBoxMask.KladnaZapornaObojiEnum.Obe;
            this.decValutyNakup.Location = new global::System.Drawing.Point(91, 67);
            this.decValutyNakup.MaxLength = 20;
            this.decValutyNakup.Name = "decValutyNakup";
            this.decValutyNakup.NenastavovatNahodnouHodnotu = false;
            this.decValutyNakup.ObjektVyplneneHodnoty = null;
            this.decValutyNakup.OddelovacTisicu = " ";
            this.decValutyNakup.Size = new global::System.Drawing.Size(100, 20);
            this.decValutyNakup.TabIndex = 90;
            //
            // lblValutyNakup
            //
            this.lblValutyNakup.Location = new global::System.Drawing.Point(6, 71);
            this.lblValutyNakup.Name = "lblValutyNakup";
            this.lblValutyNakup.Size = new global::System.Drawing.Size(72, 13);
            this.lblValutyNakup.TabIndex = 16;
            this.lblValutyNakup.Text = "Valuty nákup:";
            //
            // cisBanka
            //
            this.cisBanka.DalsiWhere = null;
            this.cisBanka.Display = "";
            this.cisBanka.DisplayWidth = 250;
            this.cisBanka.FillText = true;
            this.cisBanka.JsemVeFiltru = false;
            this.cisBanka.Key = null;
            this.cisBanka.Location = new global::System.Drawing.Point(101, 73);
            this.cisBanka.MaxLength = 32767;
            this.cisBanka.ModAddParams = false;
            this.cisBanka.MultiCiselnikVSestave = null;
            this.cisBanka.Name = "cisBanka";
            this.cisBanka.NenastavovatNahodnouHodnotu = false;
            this.cisBanka.ObjektVyplneneHodnoty = null;
            this.cisBanka.ParametryProAgendu = null;
            this.cisBanka.PictureBoxProNevyplneny = null;
            this.cisBanka.PolozkaContextMenu = null;
            this.cisBanka.Povinne = true;
            this.cisBanka.SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku = null;
            this.cisBanka.Size = new global::System.Drawing.Size(304, 20);
            this.cisBanka.TabIndex = 43;
            this.cisBanka.VsechnyVyrazy = false;
            this.cisBanka.Where = null;
            this.cisBanka.WHEre = null;
            this.cisBanka.AfterKeyChangeEvent += this.cisBanka_AfterKeyChangeEvent;
            //
            // lblBanka
            //
            this.lblBanka.Location = new global::System.Drawing.Point(16, 77);
            this.lblBanka.Name = "lblBanka";
            this.lblBanka.Size = new global::System.Drawing.Size(41, 13);
            this.lblBanka.TabIndex = 112;
            this.lblBanka.Text = "Banka:";
            //
            // grpDevizyValuty
            //
            this.grpDevizyValuty.Controls.Add(this.decDevizyProdej);
            this.grpDevizyValuty.Controls.Add(this.lblDevizyNakup);
            this.grpDevizyValuty.Controls.Add(this.decDevizyNakup);
            this.grpDevizyValuty.Controls.Add(this.decValutyStred);
            this.grpDevizyValuty.Controls.Add(this.lblDevizyProdej);
            this.grpDevizyValuty.Controls.Add(this.lblValutyStred);
            this.grpDevizyValuty.Controls.Add(this.lblDevizyStred);
            this.grpDevizyValuty.Controls.Add(this.decValutyProdej);
            this.grpDevizyValuty.Controls.Add(this.decDevizyStred);
            this.grpDevizyValuty.Controls.Add(this.lblValutyProdej);
            this.grpDevizyValuty.Controls.Add(this.lblValutyNakup);
            this.grpDevizyValuty.Controls.Add(this.decValutyNakup);
            this.grpDevizyValuty.Location = new global::System.Drawing.Point(10, 150);
            this.grpDevizyValuty.Name = "grpDevizyValuty";
            this.grpDevizyValuty.Size = new global::System.Drawing.Size(401, 118);
            this.grpDevizyValuty.TabIndex = 55;
            this.grpDevizyValuty.TabStop = false;
            //
            // grpKurzCNB
            //
            this.grpKurzCNB.Controls.Add(this.decKurz);
            this.grpKurzCNB.Controls.Add(this.lblKurz);
            this.grpKurzCNB.Location = new global::System.Drawing.Point(10, 96);
            this.grpKurzCNB.Name = "grpKurzCNB";
            this.grpKurzCNB.Size = new global::System.Drawing.Size(401, 58);
            this.grpKurzCNB.TabIndex = 45;
            this.grpKurzCNB.TabStop = false;
            //
            // frmMenovyKurz
            //
            this.NadpisNadForm = "Stát";
            this.Name = "frmMenovyKurz";
            this.Size = new global::System.Drawing.Size(429, 317);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.HorniPanel.PerformLayout();
            this.grpDevizyValuty.ResumeLayout(false);
            this.grpDevizyValuty.PerformLayout();
            this.grpKurzCNB.ResumeLayout(false);
            this.grpKurzCNB.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the "mnozstvi" column of the chosen currency in the disabled txtMnozstvi box. A
        /// null key clears it instead of reading CurrentDataRow.
        /// </summary>
        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (newKey == null)
            {
                this.txtMnozstvi.Text = "";
                return;
            }

            this.txtMnozstvi.Text = cisMena.CurrentDataRow["mnozstvi"].ToString();
        }

        #endregion

        /// <summary>
        /// Thisform closes only when the save succeeds. On failure the form stays open with the
        /// entered values so the user can correct them.
        /// </summary>
        private void btnUloz_Click(object sender, EventArgs e)
        {
            if (this.uloz())
            {
                this.Thisform.Close();
            }
        }

        /// <summary>
        /// After a successful save, clears the business object and every control for the next
        /// entry. The rate type goes back to "D", the title changes, and ZvyrazniPovinne re-marks
        /// the mandatory fields.
        /// </summary>
        private void btnUlozAPridej_Click(object sender, EventArgs e)
        {
            if (this.uloz())
            {
                this.cMenovyKurz.Reset();

                NadpisNadForm = "Stát - zadání nového";

                this.cisMena.Key = null;
                this.txtMnozstvi.Text = "";
                this.dcbTypKurzu.Kod = "D";
                this.vymazKurzCNB();
                this.dateKurz.Datum = null;
                this.vymazDevizyValuty();
                this.cisBanka.Key = null;

                ZvyrazniPovinne(this, true);
            }
        }

        /// <summary>
        /// Used when a "0710" bank is chosen, where this group is disabled, and by save-and-add.
        /// </summary>
        private void vymazDevizyValuty()
        {
            this.decDevizyNakup.Text = "";
            this.decDevizyProdej.Text = "";
            this.decDevizyStred.Text = "";

            this.decValutyNakup.Text = "";
            this.decValutyProdej.Text = "";
            this.decValutyStred.Text = "";
        }

        /// <summary>
        /// Used when a "0100" or "0300" bank is chosen, where the single rate box is disabled, and
        /// by save-and-add.
        /// </summary>
        private void vymazKurzCNB()
        {
            this.decKurz.Text = "";
        }

        /// <summary>
        /// Does nothing while the form is ReadOnly. An empty key enables both groups but leaves
        /// decKurz.Povinne as it was, and codes other than the three handled here change nothing.
        /// Example: picking "0710" makes the single rate required and clears and disables the
        /// group; picking "0300" makes the rate optional, clears it and enables the group.
        /// </summary>
        private void cisBanka_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (!ReadOnly)
            {
                if (String.IsNullOrEmpty(newKey))
                {
                    grpKurzCNB.Enabled = true;
                    grpDevizyValuty.Enabled = true;
                    return;
                }

                cBanka cBanka = new cBanka(Session.Current.ID);
                cBanka = (cBanka)cBanka.ClientLoad(newKey);
                switch (cBanka.KodBanky.ToString())
                {
                    case "0710":
                        grpKurzCNB.Enabled = true;
                        grpDevizyValuty.Enabled = false;

                        decKurz.Povinne = true;

                        vymazDevizyValuty();
                        break;

                    case "0100":
                    case "0300":
                        grpKurzCNB.Enabled = false;
                        grpDevizyValuty.Enabled = true;

                        decKurz.Povinne = false;

                        vymazKurzCNB();
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one rule to the base validation. While the buy/sell/middle group is enabled, at
        /// least one of its six fields must be filled. For example, with bank "0100" and all six
        /// empty, the method returns false after a message, moves focus to decDevizyNakup, and uloz
        /// saves nothing.
        /// </summary>
        public override bool CheckControl()
        {
            bool ret = base.CheckControl();

            if (ret && grpDevizyValuty.Enabled)
            {
                if (decDevizyNakup.Text.Trim().Length == 0 &&
                    decDevizyProdej.Text.Trim().Length == 0 &&
                    decDevizyStred.Text.Trim().Length == 0 &&

                    decValutyNakup.Text.Trim().Length == 0 &&
                    decValutyProdej.Text.Trim().Length == 0 &&
                    decValutyStred.Text.Trim().Length == 0)
                {
                    ret = false;
                    AvMessageBox.Show("Není zadaný žádný kurz. Musí být vyplněn aspoň jeden.", "Kurz",
                                      MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.decDevizyNakup.Focus();
                }
            }

            return ret;
        }
    }
}
