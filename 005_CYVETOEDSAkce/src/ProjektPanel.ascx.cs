/*
 * Binds the project identification controls to a cProjekt business object. VratBusiness copies the
 * control values into the object, creating it on first use. The AfterKeyChange handlers narrow
 * dependent lookups and enable, disable, clear or fill related fields when a chapter, state,
 * currency, project type, purpose transfer or postal code changes, and the BeforeKeyChange handler
 * can cancel a project type change. ValidujHodnoty checks the identification number before the
 * press takes effect. The RD_/DR_ methods lock fields and move displayed texts to and from a
 * cRidiciDokumentaceIdentifikace for the duplication module. Results depend on the application
 * identifier, on whether the application runs as a form, and on the shared ObjDataZalozek tab
 * data.
 */
namespace CYVETO.EDS.Akce
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
#region CYVETO
    using CYVETO.CYVETOFramework;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Custom;
    using CYVETO.WinControls.Interfaces;
    using CYVETO.CYVETONineRays;
    using CYVETO.Sys;
    using caMain = CYVETO.EDS.Base.caMain;
    using CYVETO.EDS.Base;
    using CYVETO.Prizpusobeni;
    using CYVETO.EDS.Ciselniky;
#endregion // CYVETO
    #region WebService
    #endregion // WebService

    /// <summary>
    /// Panel identifikační údaje.
    /// </summary>
    public partial class ProjektPanel : EDSFormPanel
    {
        #region OVERRIDE
        /// <summary>
        /// Vrací datový objekt panelu.
        /// </summary>
        /// <typeparam name="T">T</typeparam>
        /// <returns>T</returns>
        /// <exception cref="Exception">Výjimka v případě, že je návratovým typem něco jiného než cProjekt.</exception>
        public override T VratBusiness<T>()
        {
            // Only an exact cProjekt request is accepted, so callers must ask for
            // VratBusiness<cProjekt>(); a base or derived type also throws.
            if (typeof(T) != typeof(cProjekt))
            {
                throw new Exception("Panel Identifikační údaje vrací business objekt typu cProjekt");
            }
            // With no unsaved change the caller gets null (default of a class type) and must read
            // it as "nothing to save"; in form mode the object is always built, whether or not
            // anything changed.
            if (this.Zmeneno == false && CYVETO.Prizpusobeni.CYVETOAplication.Instance.BezimJakoFormular() == false)
            {
                return default(T);
            }
            // The object is created once, with the current session ID, and then reused: each later
            // call overwrites its fields on the same instance and keeps its ID.
            if (this.projekt == null)
            {
                this.projekt = new cProjekt(Session.Current.ID);
            }

            // Lookup controls supply their Key (the row id), not their displayed text, except for
            // the postal code below.
            this.projekt.Kodyka_ID = (DBGuid)this.cisKapitola.Key;
            this.projekt.EKodyFunkceStatu_ID = (DBGuid)this.cisUrovenVydaje.Key;
            // The first-level code is not a control key but the okruh_ID column of the row
            // selected in cisUrovenVydaje, so this line needs a current row there; the level is
            // required (Povinne), so CheckControl refuses the save before this without one.
            this.projekt.EKodyFunkceStatu1u_ID = (DBGuid)this.cisUrovenVydaje.CurrentDataRow["okruh_ID"].ToString();
            this.projekt.EKodyCinnosti_ID = (DBGuid)this.cisVykonovaStruktura.Key;
            this.projekt.CisloZadosti = (DBString)this.txtCisloZadosti.Text;
            this.projekt.CisloEDS = (DBString)this.txtIdentCisloEds.Text;
            this.projekt.StrukturalniFond = (DBString)this.txtIdentCisloSf.Text;
            this.projekt.Rok = (DBInt)this.txtRok.Text;
            this.projekt.Nazev = (DBString)this.txtNazev.Text;
            this.projekt.Typ = (DBString)this.ddlTyp_Kod;
            this.projekt.EKodyPrioritaProjektu_ID = (DBGuid)this.cisKodPriority.Key;
            this.projekt.Priorita = (DBString)this.txtPrioritaSpravce.Text;
            this.projekt.PrioritaII = (DBString)this.txtPrioritaSpravce2.Text;
            
            // The centre and purpose fields are stored only outside form mode.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.BezimJakoFormular() == false)
            {
                
                this.projekt.CStredisko_ID = (DBGuid)this.cisCiselnikStredisek.Key;
                this.projekt.TranStredisko_ID = (DBGuid)this.cisStredisko.Key;
                this.projekt.CRSPKodyUcel_id = (DBGuid)this.ciselnikUcel.Key;
            }
            // Every application except Nisa also stores the purpose transfer chapter, and writes
            // CRSPKodyUcel_id again from the same control, so outside form mode both blocks set
            // the same value.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.Nisa)
            {
                this.projekt.Trankap_ID = (DBGuid)this.cisUcelovyPrevodProstredku.Key;
                this.projekt.CRSPKodyUcel_id = (DBGuid)this.ciselnikUcel.Key;
            }
            this.projekt.CStat_id = (DBGuid)this.cisStat.Key;
             this.projekt.EKodyUzemi_ID = (DBGuid)this.cisOkres.Key;
            // The postal code is taken from Display, the typed or shown text, so a code with no
            // matching lookup row is still saved.
            this.projekt.Psc = (DBString)this.ciselnikPsc.Display;
            this.projekt.Obec = (DBString)this.txtObec.Text;
            this.projekt.DorucovaciPosta = (DBString)this.txtDorucovaciPosta.Text;
            this.projekt.Ulice = (DBString)this.txtUlice.Text;
            this.projekt.CisloEvidencni = (DBString)this.txtCisloEvidencni.Text;
            this.projekt.CisloOrientacni = (DBString)this.txtCisloOrientacni.Text;
            this.projekt.CisloPopisne = (DBString)this.txtCisloPopisne.Text;
            // Boolean choices are stored as one-letter flags, "A" when checked and "N" otherwise;
            // the same pattern is used for Individualni and DeMinimis below.
            this.projekt.Linie = this.chbLiniovaStavba.Checked ? "A" : "N";
            this.projekt.FormaDotace = (DBString)this.ddlFormaPoskytnutiDotace.Kod;
            this.projekt.EKodyOdvetvoveTrideni_ID = (DBGuid)this.cisPargrafOdvetvovehoTrideni.Key;
            this.projekt.DatumVypracovani = (DBDate)this.txtVypracovano.Datum;
            this.projekt.DatumZapisu = (DBDate)this.txtPosledniZmena.Datum;
            this.projekt.Vypracoval = (DBString)this.txtDoAplikaceVlozil.Text;
            this.projekt.VstupNaZaklade = (DBString)this.txtNaZaklade.Text;
            this.projekt.EKodySKP_ID = (DBGuid)this.cisKsd.Key;
            this.projekt.Individualni = this.rbtDotaceIndividualni.Checked ? "A" : "N";
            this.projekt.VychoziRokIndikatoru = (DBInt)txtVychoziRokIndikatoru.Text;
            this.projekt.CilovyRokIndikatoru = (DBInt)this.txtCilovyrokIndikatoru.Text;
            this.projekt.EMena_id = (DBGuid)this.cisMena.Key;
            this.projekt.KurzPrijeti = (DBDecimal)this.txtKurz.Text;
            this.projekt.Zacatek = (DBInt)this.txtPrvniRokFinancovani.Text;
            this.projekt.Konec = (DBInt)this.txtPoslednirokFinancovani.Text;
            // "M" when the balance is shown in millions, otherwise "K".
            this.projekt.DispBilance = (DBString)(this.rbtZobrazeniVMilionech.Checked ? "M" : "K");
            this.projekt.DeMinimis = (DBString)(this.chbMinimis.Checked ? "A" : "N");
            this.projekt.EKodyTypuProjektu_ID = (DBGuid)this.cisKodyTypyProjektuVazba.Key;
            // Only an object without an ID gets ProjektEDS: the first character of the application
            // identifier's enum name, e.g. Nisa gives "N". The chapter handler filters expenditure
            // levels on the same letter.
            if (this.projekt.ID == null)
            {
                this.projekt.ProjektEDS = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1);
                
            }

            // T has already been checked to be cProjekt, so the cast returns the object itself.
            return this.projekt as T;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Po uživatelské akci na ovládacím prvku cisKodyTypyProjektuVazba.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="newKey">newKey</param>
        private void cisKodyTypyProjektuVazba_AfterKeyChangeEvent(
            Object sender, 
            string newKey)
        {
            // The grant form follows the selected project type through the "dotace" column of its
            // row; with no type selected the grant form is cleared. A non-null Key is assumed to
            // come with a current row.
            if (this.cisKodyTypyProjektuVazba.Key != null)
            {
                this.ddlFormaPoskytnutiDotace.Kod = this.cisKodyTypyProjektuVazba.CurrentDataRow["dotace"].ToString();
            }
            else
            {
                this.ddlFormaPoskytnutiDotace.Kod = "";
            }

        }

        /// <summary>
        /// Sets whether the identification number, expenditure level and chapter can be edited,
        /// from whether the object is new and from the selected type's statniRozpocet column.
        /// </summary>
        private void zpristupneniEditaceCislaEDS(bool jeToNovyObjekt)
        {
            // For types with statniRozpocet "A" the number, expenditure level and chapter are
            // enabled only for a new object; for other types an existing object leaves these
            // controls in whatever state they already have, as does a project whose type is not
            // in the list (none selected).
            if (this.cisKodyTypyProjektuVazba.CurrentDataRow != null && this.cisKodyTypyProjektuVazba.CurrentDataRow["statniRozpocet"].ToString().CompareTo("A") == 0)
            {
                this.txtIdentCisloEds.Enabled = jeToNovyObjekt;
                this.cisUrovenVydaje.Enabled = jeToNovyObjekt;
                this.cisKapitola.Enabled = jeToNovyObjekt;
            }
            // This second block runs after the type check, so a new object gets all three controls
            // enabled whatever its type; in effect the first block only matters for an existing
            // object.
            if (jeToNovyObjekt)
            {
                this.txtIdentCisloEds.Enabled = jeToNovyObjekt;
                this.cisUrovenVydaje.Enabled = jeToNovyObjekt;
                this.cisKapitola.Enabled = jeToNovyObjekt;
            }
        }
        /// <summary>
        /// Rozpracování události změny kapitoly
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="newKey">newKey</param>
        private void cisKapitola_AfterKeyChangeEvent(
            Object sender,
            string newKey)
        {
            string sAktKeyON, sFilter;
            // While lookups are being read the whole handler is skipped, so no dependent filter,
            // flag or warning is applied during loading.
            if (this.ReadingLookUp == true)
            {
                return;
            }
            // The purpose transfer chapter copies the chapter when it is empty or hidden; a value
            // the user set in a visible control is kept. The sender is cast to CiselnikKodyKa, so
            // the handler must be attached only to such a control.
            if (string.IsNullOrEmpty(this.cisUcelovyPrevodProstredku.Key) || this.cisUcelovyPrevodProstredku.Visible == false)
            {
                this.cisUcelovyPrevodProstredku.Key = ((CiselnikKodyKa)sender).Key;
            }
            // Without a database the handler stops after syncing the purpose transfer key, before
            // any filtering that needs lookup data.
            if (CYVETO.Sys.AvTrace.BezimBezDatabaze)
            {
                return;
            }
            // Marks a chapter change in progress; it is cleared again at the end of this handler.
            this.menimKapitolu = true;

            // The chosen chapter id, or null when cleared, is shared with the other tabs.
            if (ObjDataZalozek != null)
            {
                ObjDataZalozek.Kapitola_id = newKey;
            }

            if (newKey != null)
            {
                try
                {
                    this.cisUrovenVydaje.Enabled = true;
                    // filtr na tabulku kodznakuvydaje
                    sFilter = this.cisUrovenVydaje.VratRowFilter();
                    sAktKeyON = this.cisUrovenVydaje.Key;
                    sFilter += " and gesceKapitola_ID = '" + newKey + "' and typ = '" + CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1) + "'";
                    sAktKeyON = this.cisUrovenVydaje.Key;
                    // The key read before filtering is assigned again after the RowFilter change,
                    // so the previous level is reapplied against the narrowed view.
                    this.cisUrovenVydaje.CurrentDataView.RowFilter = sFilter;
                    this.cisUrovenVydaje.Key = sAktKeyON;

                    this.cisCiselnikStredisek.Enabled = true;
                    // Centres are narrowed to the chapter through kodykaVazba_id; unlike the
                    // level, the current centre key is not reassigned afterwards.
                    this.cisCiselnikStredisek.CurrentDataView.RowFilter = this.cisCiselnikStredisek.VratRowFilter() + " and kodykaVazba_id = '" + newKey + "'";

                    // The performance structure is filtered only when it is visible, keeping its
                    // key in the same way as the level.
                    if (this.cisVykonovaStruktura.Visible == true)
                    {
                        sAktKeyON = this.cisVykonovaStruktura.Key;
                        this.cisVykonovaStruktura.CurrentDataView.RowFilter = this.cisVykonovaStruktura.VratRowFilter() + " and gesceKapitola_ID = '" + newKey + "'";
                        this.cisVykonovaStruktura.Key = sAktKeyON;
                    }

                    // The chapter's year is looked up for the new chapter and kept in the shared
                    // form data.
                    this.ObjDataZalozek.DataFormu.KapitolaRok = caMain.KapitolaRok(newKey);
                }
                catch (Exception)
                {
                    // Any exception in the filtering block lands here and is reported as a missing
                    // expenditure level; steps done before the failure stay applied.
                    AvMessageBox.Show("Není žádná úroveň výdaje přiřazená vybrané kapitole.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else // cisKapitola.Key == null - typicky při zadávání nového projektu
            {
                // With no chapter, level and centre are disabled and cleared so that no values
                // from another chapter remain.
                this.cisUrovenVydaje.Enabled = false;
                this.cisUrovenVydaje.Key = null;
                this.cisCiselnikStredisek.Enabled = false;
                this.cisCiselnikStredisek.Key = null;
                this.ObjDataZalozek.DataFormu.KapitolaRok = 0;  // 0-není ještě určen rok dané kapitoly
            }
            // The warning is shown only when events are not suppressed, both balance grids exist
            // and the balance is already filled. It also sets ZkontrolujBilanci in the shared tab
            // data.
            if (this.nereagovatNaUdalosti == false && this.ObjDataZalozek.bilance.GridBilancePanelI != null && this.ObjDataZalozek.bilance.GridBilancePanelN != null && this.ObjDataZalozek.IsVyplnenaBilance() == true)
            {
                this.ObjDataZalozek.ZkontrolujBilanci = true;
                AvMessageBox.Show("Byla změněna kapitola. Je třeba zkontrolovat účelový znak na záložce Finanční bilance.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            this.menimKapitolu = false;                    
        }
        /// <summary>
        /// Tato část odpovídá pasáží z Ádvis na těle modulu třídy panel6 
        /// </summary>
        private void cisStat_AfterKeyChangeEvent(object sender, string newKey)
        {
            // No state selected counts as the default state; otherwise the key is compared with
            // caMain.DefaultStat_ID.
            bool jeRowFilterRow = true;
            if (this.cisStat.Key != null)
            {
                jeRowFilterRow = this.cisStat.Key == caMain.DefaultStat_ID;
            }
            if (jeRowFilterRow)
            {
                // For the default state the postal code is limited to 5 characters and the
                // district is enabled. The "999999" display that the other branch sets is cleared
                // so that a real district can be chosen.
                this.ciselnikPsc.MaxLength = 5;
                this.cisOkres.Enabled = true;
                if (this.cisOkres.Display == "999999")
                {
                    this.cisOkres.Key = null;
                }
            }
            else
            {
                // For any other state the postal code can be up to 256 characters, and the
                // district is fixed to the "999999" display and locked.
                this.ciselnikPsc.MaxLength = 256;
                this.cisOkres.Display = "999999";
                this.cisOkres.Enabled = false;    
            }
        }

        /// <summary>
        /// Tato část odpovídá pasáží z Ádvis na těle modulu třídy panel7 
        /// </summary>
        private void cisUcelovyPrevodProstredku_AfterKeyChangeEvent(object sender, string newKey)
        {
            // Without a database the handler does nothing, so the centre list is neither filtered
            // nor disabled.
            if (CYVETO.Sys.AvTrace.BezimBezDatabaze)
            {
                return;
            }
            // Centres are narrowed to the selected purpose transfer chapter through
            // kodykaVazba_id; clearing that chapter disables and empties the centre.
            if (newKey != null)
            {
                this.cisStredisko.Enabled = true;
                this.cisStredisko.CurrentDataView.RowFilter = this.cisStredisko.VratRowFilter() + " and kodykaVazba_id = '" + newKey + "'";
            }
            else
            {
                this.cisStredisko.Enabled = false;
                this.cisStredisko.Key = null;
            }
        }

        /// <summary>
        /// Tato část odpovídá pasáží z Ádvis na těle modulu třídy panel8 
        /// </summary>
        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
            // The default currency forces a rate of 1 and locks it. Any other currency only
            // unlocks the rate, so a 1 left from the default stays until the user edits it.
            if (newKey == caMain.DefaultMena_ID)
            {
                this.txtKurz.Hodnota = 1;
                this.txtKurz.Enabled = false;
            }
            else
            {
                this.txtKurz.Enabled = true;
            }
        }
        /// <summary>
        /// Po stisknutí funkčního tlačítka.
        /// </summary>
        /// <returns>Návratový příznak je zda se má stiknutí promítnout.</returns>
        public override bool ValidujHodnoty()
        {
            // Messages are collected and shown together; an empty builder means the values pass.
            StringBuilder message = new StringBuilder();
            // Outside the RozvojVenkova application, a project type whose displayed code contains
            // none of "E0", "E1", "E3" or "E4" needs an identification number of exactly 13
            // characters after trimming. The match is by substring, so "E0" anywhere in the code
            // exempts it. E.g. type "N1" with a 12-character number adds the message and blocks.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.RozvojVenkova)
            {
                string kodTypuProjektu = this.cisKodyTypyProjektuVazba.Display;
                if (!kodTypuProjektu.Contains("E0") && !kodTypuProjektu.Contains("E1") &&
                    !kodTypuProjektu.Contains("E3") && !kodTypuProjektu.Contains("E4"))
                {
                    if (this.txtIdentCisloEds.Text.Trim().Length != 13)
                    {
                        message.Append(" Je třeba vyplnit identifikační číslo.");
                    }
                }
            }
            if (message.Length > 0)
            {
                // A false return stops the press from taking effect; the user must correct the
                // data first.
                AvMessageBox.Show(message.ToString() + "Data nutno opravit", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;

        }

        #region HandlerZGUI
        /// <summary>
        /// Textbox txtNazev v ZaltevexEDS modul PROJEKT třída panel5 metoda TextBox1_TextChanged() 
        /// </summary>
        private void txtNazev_TextChanged(object sender, EventArgs e)
        {
            // The form title is the identification number, two spaces and the name only when the
            // number has exactly 13 characters, e.g. "1234567890123  Most"; otherwise it is the
            // name alone. A drawing form then gets its prefix in front of either form.
            if (this.txtIdentCisloEds.Text.Length == 13)
            {
                this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm = this.txtIdentCisloEds.Text + "  " + this.txtNazev.Text;
            }
            else
            {
                this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm = this.txtNazev.Text;
            }
            if (this.ObjDataZalozek.DataFormu.JeToCerpani == true)
            {
                this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm = "Čerpání pro akci: " + this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm;
            }
        }

        /// <summary>
        /// Analogie pro uživatelskou akci nad ddl.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="newKey">newKey</param>
        private void ciselnikPsc_AfterKeyChangeEvent(
            Object sender, 
            string newKey)
        {
            // Town and delivery post office are filled from the selected postal row; with no
            // matching row both text fields keep what they had.
            if (this.ciselnikPsc.CurrentDataRow != null)
            {
                this.txtObec.Text = this.ciselnikPsc.CurrentDataRow["obec"].ToString();
                this.txtDorucovaciPosta.Text = this.ciselnikPsc.CurrentDataRow["posta"].ToString();
            }    
        }

        /// <summary>
        /// Nastavení povinnosti pro vyplnění Čísla popisného / Čísla evideční 
        /// </summary>
        private void nastavPovinostCisloPopisne()
        {
        }
        #endregion

        #region DuplikovatRD
        /// <summary>
        /// Prepares the panel for the duplication module: identification and budget fields are
        /// locked, only the three priority fields stay editable, and avGroupBox2 is hidden.
        /// </summary>
        public void RD_Enable()
        {
            this.cisKapitola.Enabled = false;
            this.cisStredisko.Enabled = false;
            this.cisCiselnikStredisek.Enabled = false;
            this.cisUrovenVydaje.Enabled = false;
            this.cisVykonovaStruktura.Enabled = false;
            this.txtDotacniTitul.Enabled = false;
            this.txtCisloZadosti.Enabled = false;
            this.txtIdentCisloEds.Enabled = false;
            this.txtIdentCisloSf.Enabled = false;
            this.txtNazev.Enabled = false;
            this.cisKodyTypyProjektuVazba.Enabled = false;
            this.txtRok.Enabled = false;

            this.cisKodPriority.Enabled = true;
            this.txtPrioritaSpravce.Enabled = true;
            this.txtPrioritaSpravce2.Enabled = true;

            this.avGroupBox2.Visible = false;
            // Hidden controls must not count as required, so Povinne is cleared on each ICheckable
            // in the group box. Only its direct children are visited, not controls nested deeper.
            foreach(Control c in this.avGroupBox2.Controls)
            {
                if(c is ICheckable)
                {
                    ((ICheckable)c).Povinne = false;
                }
            }
        }
        /// <summary>
        /// Metoda pro načtení EDS/SF a další identifiakcmi v době vytížení v modulu (Duplikace Ř.D.) pro potřeby následného uložení.
        /// </summary>
        public void RD_NactiObject(ref cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
        {
            // Displayed texts are copied rather than keys, so the object holds what the user sees.
            // The ref parameter only has its properties set; the reference itself is not replaced.
            _cRidiciDokumentaceIdentifikace.IdentifikacniCisloEDS = (DBString)this.txtIdentCisloEds.Text;
            _cRidiciDokumentaceIdentifikace.IdentifikacniCisloSF = (DBString)this.txtIdentCisloSf.Text;
            _cRidiciDokumentaceIdentifikace.Kapitola = (DBString)this.cisKapitola.Display;
            _cRidiciDokumentaceIdentifikace.VykonovaStruktura = (DBString)this.cisVykonovaStruktura.Display;
            _cRidiciDokumentaceIdentifikace.NazevProjektu = (DBString)this.txtNazev.Text;
            _cRidiciDokumentaceIdentifikace.Stredisko = (DBString)this.cisCiselnikStredisek.Display;
            _cRidiciDokumentaceIdentifikace.KodPriorityProjektu = (DBString)this.cisKodPriority.Display;
            _cRidiciDokumentaceIdentifikace.PrioritaSpravceI = (DBString)this.txtPrioritaSpravce.Text;
            _cRidiciDokumentaceIdentifikace.PrioritaSpravceII = (DBString)this.txtPrioritaSpravce2.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisEvid = (DBString)this.txtCisloEvidencni.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisOri = (DBString)this.txtCisloOrientacni.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisPopis = (DBString)this.txtCisloPopisne.Text;
            _cRidiciDokumentaceIdentifikace.RealizacePSC = (DBString)this.ciselnikPsc.Display;
            _cRidiciDokumentaceIdentifikace.RealizaceObec = (DBString)this.txtObec.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceDorucPosta = (DBString)this.txtDorucovaciPosta.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceUlice = (DBString)this.txtUlice.Text;
            _cRidiciDokumentaceIdentifikace.AlokaceOkresLau = (DBString)this.cisOkres.Display;
            // The district's code and its name are taken from Display and DisplayDetail of the
            // same control.
            _cRidiciDokumentaceIdentifikace.OkresLauNazev = (DBString)this.cisOkres.DisplayDetail;
            _cRidiciDokumentaceIdentifikace.RealizaceStat = (DBString)this.cisStat.Display;
            _cRidiciDokumentaceIdentifikace.Ksd = (DBString)this.cisKsd.Display;
            _cRidiciDokumentaceIdentifikace.Paragraf = (DBString)this.cisPargrafOdvetvovehoTrideni.Display;
            // Here the line construction flag is stored as "Ano"/"Ne", unlike the "A"/"N" used in
            // VratBusiness; DR_NactiForm reads it back the same way.
            _cRidiciDokumentaceIdentifikace.RealizaceLinie = this.chbLiniovaStavba.Checked ? "Ano" : "Ne";
        }
        /// <summary>
        /// Metoda pro načtení objektu EDS/SF a další identifikace ve formuláři (Duplikace Ř.D.), kvůli zachování již načtených hodnot.
        /// </summary>
        public void DR_NactiForm(cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
        {
            // Restores the values saved by RD_NactiObject. Plain text boxes are always
            // overwritten, while lookups are set through Display only when the stored value is not
            // null, trimmed first, so a null leaves the lookup's current choice in place.
            this.txtIdentCisloEds.Text = _cRidiciDokumentaceIdentifikace.IdentifikacniCisloEDS.ToString();
            this.txtIdentCisloSf.Text = _cRidiciDokumentaceIdentifikace.IdentifikacniCisloSF.ToString();
            if (_cRidiciDokumentaceIdentifikace.Kapitola.IsNull == false)
            {
                this.cisKapitola.Display = _cRidiciDokumentaceIdentifikace.Kapitola.ToString().Trim();
            }
            if (_cRidiciDokumentaceIdentifikace.VykonovaStruktura.IsNull == false)
            {
                this.cisVykonovaStruktura.Display = _cRidiciDokumentaceIdentifikace.VykonovaStruktura.ToString().Trim();
            }
            this.txtNazev.Text = _cRidiciDokumentaceIdentifikace.NazevProjektu.ToString();
            if (_cRidiciDokumentaceIdentifikace.Stredisko.IsNull == false)
            {
                this.cisCiselnikStredisek.Display = _cRidiciDokumentaceIdentifikace.Stredisko.ToString().Trim();
            }
            if (_cRidiciDokumentaceIdentifikace.KodPriorityProjektu.IsNull == false)
            {
                this.cisKodPriority.Display = _cRidiciDokumentaceIdentifikace.KodPriorityProjektu.ToString().Trim();
            }
            this.txtPrioritaSpravce.Text = _cRidiciDokumentaceIdentifikace.PrioritaSpravceI.ToString();
            this.txtPrioritaSpravce2.Text = _cRidiciDokumentaceIdentifikace.PrioritaSpravceII.ToString();
            this.txtCisloEvidencni.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisEvid.ToString();
            this.txtCisloOrientacni.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisOri.ToString();
            this.txtCisloPopisne.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisPopis.ToString();
            if (_cRidiciDokumentaceIdentifikace.RealizacePSC.IsNull == false)
            {
                this.ciselnikPsc.Display = _cRidiciDokumentaceIdentifikace.RealizacePSC.ToString().Trim();
            }
            this.txtObec.Text = _cRidiciDokumentaceIdentifikace.RealizaceObec.ToString();
            this.txtDorucovaciPosta.Text = _cRidiciDokumentaceIdentifikace.RealizaceDorucPosta.ToString();
            this.txtUlice.Text = _cRidiciDokumentaceIdentifikace.RealizaceUlice.ToString();
            if (_cRidiciDokumentaceIdentifikace.AlokaceOkresLau.IsNull == false)
            {
                this.cisOkres.Display = _cRidiciDokumentaceIdentifikace.AlokaceOkresLau.ToString().Trim();
            }
            if (_cRidiciDokumentaceIdentifikace.RealizaceStat.IsNull == false)
            {
                this.cisStat.Display = _cRidiciDokumentaceIdentifikace.RealizaceStat.ToString().Trim();
            }
            if (_cRidiciDokumentaceIdentifikace.Ksd.IsNull == false)
            {
                this.cisKsd.Display = _cRidiciDokumentaceIdentifikace.Ksd.ToString().Trim();
            }
            if (_cRidiciDokumentaceIdentifikace.Paragraf.IsNull == false)
            {
                this.cisPargrafOdvetvovehoTrideni.Display = _cRidiciDokumentaceIdentifikace.Paragraf.ToString().Trim();
            }
            // Only the exact text "Ano" checks the box; any other value, including "A", leaves it
            // unchecked.
            this.chbLiniovaStavba.Checked = _cRidiciDokumentaceIdentifikace.RealizaceLinie.ToString() == "Ano" ? true : false;
        }
        #endregion
        #region ReseniAkceIp

        /// <summary>
        /// Po stisknutí ovládacího prvku cis.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="newKey">newKey</param>
        /// <returns>Příznak zda se má událost projevit.</returns>
        private bool cisKodyTypyProjektuVazba_BeforeKeyChangeEvent(Object sender, string newKey)
        {
            // Returning false cancels the key change.
            bool bResult = true;
            if (this.cisKodyTypyProjektuVazba.Key != null)
            {
                // The view is sorted by id so that FindRows can find the row of the new key;
                // exactly one row must match.
                DataView dv = this.cisKodyTypyProjektuVazba.DataProCiselnik;
                dv.Sort = "id";
                DataRowView[] currentRow = dv.FindRows(newKey);
                // The check runs only when a type is already chosen, the current type is neither
                // "N1" nor "N2", and the new row's kodTypProjektu is "N1" or "N2".
                if (currentRow.Length == 1 && this.cisKodyTypyProjektuVazba.Display.CompareTo("N1") != 0 && this.cisKodyTypyProjektuVazba.Display.CompareTo("N2") != 0)
				{
					if (currentRow[0]["kodTypProjektu"].ToString().CompareTo("N1") == 0 || currentRow[0]["kodTypProjektu"].ToString().CompareTo("N2") == 0)
					{ 
						// pokud se jedná o záměr nebo RD tak se hlídá, jestli nemají už navázané akce a rozpracované příspěvky, pokud ano RD nebo Záměr se nesmí zneplatnit
						try
						{
							// The server returns text describing why the project cannot be
							// invalidated; an empty or null result allows the change. The text, or
							// the message of any exception, is shown and the change is cancelled.
							string strKontrolaSvazku = cProjektSingle_Proxy.MohuZneplatnit(Session.Current.ID, ObjDataZalozek.eProjektID );
							if (!string.IsNullOrEmpty(strKontrolaSvazku))
							{
								AvMessageBox.Show(strKontrolaSvazku, "Chyba");
                                bResult = false;
							}
						}
						catch (System.Exception tt)
						{
							AvMessageBox.Show(tt.Message, "Chyba");
                            bResult = false;
						}
					}
				} 
            }
            return bResult;
        }

        #endregion
        #endregion
    }
}
