/*
 * Provides a Windows Forms panel for viewing and editing one project record, adapting its fields
 * to the running application and supplying report data. The constructor configures the lookups,
 * hides, disables or relabels controls by application identifier, and sets input masks and
 * defaults. Nacti loads the cProjekt object from the tab data object once, stores its IDs back
 * there and calls dataDoFormulare to copy every value into the controls. While that copy runs, the
 * nereagovatNaUdalosti flag suppresses change-driven warnings. ResetNacteno drops the loaded
 * object so that the next Nacti reloads it, and NaplnReportTable copies the current control values
 * into a report row.
 */
namespace CYVETO.EDS.Akce
{   

    #region

    using System;
    using System.Data;
    using System.Windows.Forms;

    using CYVETO.EDS.Base;
    using CYVETO.EDS.Ciselniky;
    using CYVETO.Prizpusobeni;
    using CYVETO.CYVETOFramework;
    using CYVETO.WinControls;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Ciselniky;
    using CYVETO.WinControls.Interfaces;
    using WinControls.Custom;

    #endregion

    public partial class ProjektPanel : EDSFormPanel
    {
        /// <summary>
        /// Starts as true so that change events raised while the panel is built and first filled
        /// are ignored; dataDoFormulare clears it only after all controls are populated.
        /// </summary>
        private bool nereagovatNaUdalosti = true;

        /// <summary>
        /// Holds the project type code; it starts as "Z" and is overwritten with the project's Typ
        /// value on every load.
        /// </summary>
        private string ddlTyp_Kod = "Z";

        /// <summary>
        /// Reports no changes until a project has been loaded, whatever the base panel tracks.
        /// </summary>
        public override bool Zmeneno
        {
            get
            {
                return this.projekt != null && base.Zmeneno;
            }
        }

        public bool ReadingLookUp
        {
            get
            {
                return this.readingLookUp;
            }

            set
            {
                this.readingLookUp = value;
            }
        }

        #region Служебные функции

        /// <summary>
        /// The constructor must finish control setup before any data is loaded. The per-application
        /// layout and the masks are applied here, so they are already in place when Nacti fills the
        /// fields.
        /// </summary>
        public ProjektPanel()
        {
            this.InitializeComponent();
            // Both centre lookups receive the application identifier as their module name, as
            // text.
            cisStredisko.Modul = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString();
            cisCiselnikStredisek.Modul = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString();

            // Visibility and labels are set before the defaults, and neither step depends on the
            // loaded project.
            this.nastavFormDleTypu();
            this.nastavDefaulty();
            // The chapter lookup is filtered by the signed-in user; the form (without a database) has none.
            if (!CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.IsNull)
            {
                this.cisKapitola.PridejAdditionalParms("cUzivatel_id", CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.ToString());
            }
        }

        /// <summary>
        /// Nastaví parametry masek a čísel.
        /// </summary>
        private void nastavDefaulty()
        {
            this.txtRok.Mask = "####";
            this.txtVychoziRokIndikatoru.Mask = "####";
            this.txtCilovyrokIndikatoru.Mask = "####";
            this.txtPrvniRokFinancovani.Mask = "####";
            this.txtPoslednirokFinancovani.Mask = "####";
            this.txtCisloEvidencni.Mask = "####";
            this.txtCisloOrientacni.Mask = "$$$$";
            this.txtCisloPopisne.Mask = "####";
            // The exchange-rate field gets its own mask and a starting value of 1, which stays
            // until a loaded project's KurzPrijeti replaces the text.
            this.txtKurz.Mask = "%#18,9kl ";
            this.txtKurz.Hodnota = 1;

            // The year of the classification lookup is taken from caMain only when NotDesignMode
            // is true.
            if (CYVETO.Sys.SharedFramework.NotDesignMode)
            {
                this.cisPargrafOdvetvovehoTrideni.Rok = caMain.Rok;
            }
        }

        /// <summary>
        /// Selects a project type in the type lookup by its displayed code rather than by key.
        /// </summary>
        internal void NastavTypProjektu(string typProjektu)
        {
            this.cisKodyTypyProjektuVazba.Display = typProjektu;
        }

        /// <summary>
        /// Changes the layout only for the listed application identifiers; any other identifier
        /// keeps the designer layout. Nisa and NRP hide and disable most fields and make three
        /// lookups optional, NRP also hides the subsidy panel, and Nivna and NRPx only relabel two
        /// captions, as NRP also does.
        /// </summary>
        private void nastavFormDleTypu()
        {
            switch (CYVETOAplication.Instance.ApplicationIdentifier)
            {
                case CYVETOAplication.ApplicationIdentifierEnum.Locko:
                    NastavVisible(false, cisUcelovyPrevodProstredku, cisStredisko, ciselnikUcel);
                    break;
                case CYVETOAplication.ApplicationIdentifierEnum.Nisa:
                    NastavVisible(false, cisVykonovaStruktura, txtIdentCisloSf, cisUcelovyPrevodProstredku, cisStredisko, cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni, txtPosledniZmena,
                    txtDoAplikaceVlozil, txtNaZaklade, ciselnikUcel);
                    NastavPovinne(false, cisVykonovaStruktura, cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni);
                    NastavEnabled(false, cisKapitola, cisKodyTypyProjektuVazba, txtDotacniTitul, cisUrovenVydaje, txtIdentCisloEds, ddlFormaPoskytnutiDotace);
                    break;
                case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.NRP:
                    NastavVisible(false, cisVykonovaStruktura, txtIdentCisloSf, cisStredisko, cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni, txtPosledniZmena,
                    txtDoAplikaceVlozil, txtNaZaklade, panDotace, ddlFormaPoskytnutiDotace);
                    NastavPovinne(false, cisVykonovaStruktura, cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni);
                    NastavEnabled(false, cisKapitola, cisKodyTypyProjektuVazba, txtDotacniTitul, cisUrovenVydaje, txtIdentCisloEds, ddlFormaPoskytnutiDotace);
                    lblDotacniTitul.Text = "Výdajový titul";
                    lblIdentCisloEds.Text = "Ident. číslo";
                    break;
                case CYVETOAplication.ApplicationIdentifierEnum.Nivna:
                case CYVETOAplication.ApplicationIdentifierEnum.NRPx:
                    lblDotacniTitul.Text = "Výdajový titul";
                    lblIdentCisloEds.Text = "Ident. číslo";
                    break;
            }
        }

        /// <summary>
        /// Provede reset všech hodnot pro funci kopírování projektu.
        /// </summary>
        public string ResetProKopirovani()
        {           
            // The current EDS number text is kept so the caller gets it back after the field is
            // zeroed.
            string pov = this.txtIdentCisloEds.Text;
            this.txtCisloZadosti.Text = "";
            this.txtIdentCisloEds.VynulujCislo();
            // The copy is named after the working file, without folder or extension; for example a
            // working file "D:\data\Stavba.xml" gives the name "Stavba".
            this.txtNazev.Text = System.IO.Path.GetFileNameWithoutExtension(ObjDataZalozek.DataFormu.SouborPracovni);
            // Limits the type lookup to user-selectable types that have no predecessor, the same
            // filter dataDoFormulare uses for a project without an ID.
            this.cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = this.cisKodyTypyProjektuVazba.VratRowFilter() + " and eKodyTypuProjektu_ID_pred is null and uzivatelsky = 1";

            // The copy's type depends only on whether the application runs as a form: "E0" in that
            // case, "E1" otherwise.
            if (CYVETOAplication.Instance.BezimJakoFormular())
            {
                cisKodyTypyProjektuVazba.Display = "E0";
            }
            else
            {
                cisKodyTypyProjektuVazba.Display = "E1";
            }
            // A copy gets a new EDS number, so editing of that number is enabled.
            this.zpristupneniEditaceCislaEDS(true);

            return pov;
        }
        #endregion

        #region Reporting

        /// <summary>
        /// Fills the supplied row, which must already have every column named here, with the
        /// current control values rather than the loaded object, so unsaved edits also reach the
        /// report.
        /// </summary>
        public void NaplnReportTable(DataRow dr)
        {
            //PROJEKT
            dr["projektEDS"] = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1);
            dr["cisloEDS"] = this.txtIdentCisloEds.Text;
            dr["nazev"] = this.txtNazev.Text;

            // org. struktura -> kapitola / pododdil
            dr["kod_ka"] = this.cisKapitola.Display;
            dr["popisKapitola"] = this.cisKapitola.DisplayDetail;

            // org. struktura -> oddil
            dr["kodFunkceStatu1u"] = this.cisUrovenVydaje.CurrentDataRow["kodOkruh"].ToString();
            dr["popisFunkceStatu1u"] = this.cisUrovenVydaje.CurrentDataRow["popisOkruh"].ToString();

            // org. struktura -> ilrg / pargraf
            dr["kodFunkceStatu"] = this.cisUrovenVydaje.Display;
            dr["popisFunkceStatu"] = this.cisUrovenVydaje.DisplayDetail;

            // org. struktura -> verva / 6miste
            dr["kodCinnosti"] = this.cisVykonovaStruktura.Display;
            dr["popisCinnosti"] = this.cisVykonovaStruktura.DisplayDetail;

            dr["cisloZadosti"] = this.txtCisloZadosti.Text;
            dr["kodTypProjektu"] = this.cisKodyTypyProjektuVazba.Display;
            dr["popisTypProjektu"] = this.cisKodyTypyProjektuVazba.DisplayDetail;
            dr["kodPrioritaProjektu"] = this.cisKodPriority.Display;
            dr["popisPrioritaProjektu"] = this.cisKodPriority.DisplayDetail;
            dr["priorita"] = this.txtPrioritaSpravce.Text;
            dr["prioritaII"] = this.txtPrioritaSpravce2.Text;
            dr["transfer"] = this.cisUcelovyPrevodProstredku.Display;
            dr["popisTransfer"] = this.cisUcelovyPrevodProstredku.DisplayDetail;
            dr["strediskoTransfer"] = this.cisStredisko.Display;
            dr["strediskonazevTransfer"] = this.cisStredisko.DisplayDetail;

            // Each address part is appended only when not empty. The street is trimmed, and later
            // parts get a leading space, except the orientation number, which follows a slash. For
            // example street "Hlavní", descriptive number "12", orientation number "3a", postcode
            // "11000" and town "Praha" give "Hlavní 12/3a 11000 Praha". Without a street the text
            // starts with a space.
            string adresa = "";
            if (this.txtUlice.Text.Length > 0)
            {
                adresa = this.txtUlice.Text.Trim();
            }

            if (this.txtCisloEvidencni.Text.Length > 0)
            {
                adresa = adresa + " " + this.txtCisloEvidencni.Text;
            }

            if (this.txtCisloPopisne.Text.Length > 0)
            {
                adresa = adresa + " " + this.txtCisloPopisne.Text;
            }

            if (this.txtCisloOrientacni.Text.Length > 0)
            {
                adresa = adresa + "/" + this.txtCisloOrientacni.Text;
            }

            if (this.ciselnikPsc.Display.Length > 0)
            {
                adresa = adresa + " " + this.ciselnikPsc.Display;
            }

            if (this.txtObec.Text.Length > 0)
            {
                adresa = adresa + " " + this.txtObec.Text;
            }

            if (this.txtDorucovaciPosta.Text.Length > 0)
            {
                adresa = adresa + " Pošta " + this.txtDorucovaciPosta.Text;
            }


            dr["adresa"] = adresa;
            // Any state other than the individual option being checked is reported as systemic.
            dr["formaDotace"] = rbtDotaceIndividualni.Checked ? "Individuální" : "Systémová";
            dr["kodOdvetvi"] = this.cisPargrafOdvetvovehoTrideni.Display;
            dr["nazevOdvetvi"] = this.cisPargrafOdvetvovehoTrideni.DisplayDetail;
            dr["datumVypracovani"] = txtVypracovano.Datum.ToDateTime();
            dr["vstupNaZaklade"] = this.txtNaZaklade.Text;
            dr["kodUzemi"] = this.cisOkres.Display;
            dr["nazevUzemi"] = this.cisOkres.DisplayDetail;
            dr["strukturalniFond"] = this.txtIdentCisloSf.Text;
            dr["rok"] = this.txtRok.Text;
            dr["linieLong"] = chbLiniovaStavba.Checked ? "ANO" : "NE";
            dr["vychoziRokIndikatoru"] = this.txtVychoziRokIndikatoru.Text;
            dr["cilovyRokIndikatoru"] = this.txtCilovyrokIndikatoru.Text;

            //FINANCNI BILANCE
            dr["kodMeny"] = this.cisMena.Display;
            dr["dotace"] = this.ddlFormaPoskytnutiDotace.Kod;
            dr["deMinimisLong"] = chbMinimis.Checked ? "ANO" : "NE";

            //SKP
            dr["kodSKP"] = this.cisKsd.Display;
            dr["nazevSKP"] = this.cisKsd.DisplayDetail;

            //STAT ZADATELE
            dr["kodStatu"] = this.cisStat.Display;
            dr["stat"] = this.cisStat.DisplayDetail;

            dr["stredisko"] = cisCiselnikStredisek.Display;
            dr["strediskoNazev"] = cisCiselnikStredisek.DisplayDetail;

           
        }
        #endregion

        #region Práce s daty

        /// <summary>
        /// Copies the loaded project into the controls and then switches event handling back on.
        /// Callers need projekt to be set first, as Nacti does.
        /// </summary>
        private void dataDoFormulare()
        {
            // Suppresses the subsidy-title warning and other reactions while keys are assigned one
            // by one.
            this.nereagovatNaUdalosti = true;
            if (!this.projekt.Kodyka_ID.IsNull)
            {
                // Clearing the key before setting it makes the lookup register a change even when
                // the same chapter is selected again.
                this.cisKapitola.Key = null;
                this.cisKapitola.Key = this.projekt.Kodyka_ID.ToString();
            }
            else
            {
                // Without a stored chapter, the key already shown is cleared and set back, again
                // so the chapter change is processed.
                string cis = this.cisKapitola.Key;
                this.cisKapitola.Key = null;
                this.cisKapitola.Key = cis;
            }

            this.cisUrovenVydaje.Key = this.projekt.EKodyFunkceStatu_ID.ToString();
            this.cisVykonovaStruktura.Key = this.projekt.EKodyCinnosti_ID.ToString();

            this.txtCisloZadosti.Text = this.projekt.CisloZadosti.ToString();
            this.txtIdentCisloEds.Text = this.projekt.CisloEDS.ToString() ?? "";
            this.txtIdentCisloSf.Text = this.projekt.StrukturalniFond.ToString();
            this.txtRok.Text = this.projekt.Rok.ToString();
            this.txtNazev.Text = this.projekt.Nazev.ToString();
            this.ddlTyp_Kod = this.projekt.Typ.ToString();
            this.cisKodPriority.Key = this.projekt.EKodyPrioritaProjektu_ID.ToString();
            this.txtPrioritaSpravce.Text = this.projekt.Priorita.ToString();
            this.txtPrioritaSpravce2.Text = this.projekt.PrioritaII.ToString();

            if (!CYVETOAplication.Instance.BezimJakoFormular())
            {
                this.cisStredisko.Key = this.projekt.TranStredisko_ID.ToString();
                this.cisCiselnikStredisek.Key = this.projekt.CStredisko_ID.ToString();
                this.ciselnikUcel.Key = this.projekt.CRSPKodyUcel_id.ToString();
            }

            if (CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.Nisa)
            {
                this.cisUcelovyPrevodProstredku.Key = this.projekt.Trankap_ID.ToString();
                this.ciselnikUcel.Key = this.projekt.CRSPKodyUcel_id.ToString();
            }
            
            this.cisStat.Key = this.projekt.CStat_id.ToString();
            this.cisOkres.Key = this.projekt.EKodyUzemi_ID.ToString();
            this.ciselnikPsc.Display = this.projekt.Psc.ToString();
            this.txtObec.Text = this.projekt.Obec.ToString();
            this.txtDorucovaciPosta.Text = this.projekt.DorucovaciPosta.ToString();
            this.txtUlice.Text = this.projekt.Ulice.ToString();
            this.txtCisloEvidencni.Text = this.projekt.CisloEvidencni.ToString();
            this.txtCisloOrientacni.Text = this.projekt.CisloOrientacni.ToString();
            this.txtCisloPopisne.Text = this.projekt.CisloPopisne.ToString();
            this.chbLiniovaStavba.Checked = this.projekt.Linie.ToString() == "A";
            ddlFormaPoskytnutiDotace.Kod = this.projekt.FormaDotace.ToString();
            this.cisPargrafOdvetvovehoTrideni.Key = this.projekt.EKodyOdvetvoveTrideni_ID.ToString();

            // A missing preparation date is set to the current time on the project object itself,
            // not only in the date field.
            if (this.projekt.DatumVypracovani.IsNull)
            {
                this.projekt.DatumVypracovani = DateTime.Now;
            }
            this.txtVypracovano.Datum = this.projekt.DatumVypracovani.ToString();
            this.txtPosledniZmena.Datum = this.projekt.DatumZapisu.ToString();
            this.txtDoAplikaceVlozil.Text = this.projekt.Vypracoval.ToString();
            this.txtNaZaklade.Text = this.projekt.VstupNaZaklade.ToString();
            this.cisKsd.Key = this.projekt.EKodySKP_ID.ToString();

            if (this.projekt.Individualni.ToString() == "A")
            {
                this.rbtDotaceIndividualni.Checked = true;
            }
            else
            {
                this.rbtDotacesystemova.Checked = true;
            }
            this.txtVychoziRokIndikatoru.Text = this.projekt.VychoziRokIndikatoru.ToString();
            this.txtCilovyrokIndikatoru.Text = this.projekt.CilovyRokIndikatoru.ToString();

            this.cisMena.Key = this.projekt.EMena_id.ToString();
            this.txtKurz.Text = this.projekt.KurzPrijeti.ToString();
            this.txtPrvniRokFinancovani.Text = this.projekt.Zacatek.ToString();
            this.txtPoslednirokFinancovani.Text = this.projekt.Konec.ToString();
            if (this.projekt.DispBilance.ToString() == "M")
            {
                this.rbtZobrazeniVMilionech.Checked = true;             
            }
            else
            {
                this.rbtZobrazeniVKorunach.Checked = true;
            }
            this.chbMinimis.Checked = this.projekt.DeMinimis.ToString() == "A";
            // The type lookup is narrowed before its key is set. For a saved project, the filter
            // keeps its own type and the user-selectable types whose predecessor is that type. For
            // a new one, it keeps user-selectable types without a predecessor. The distinct step
            // then leaves one row per type code.
            if (this.cisKodyTypyProjektuVazba.CurrentDataView != null)
            {
                if (!string.IsNullOrEmpty(this.projekt.ID))
                {
                    this.cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = this.cisKodyTypyProjektuVazba.VratRowFilter() + " and (id = '" + this.projekt.EKodyTypuProjektu_ID.ToString() + "' or (eKodyTypuProjektu_ID_pred = '" + this.projekt.EKodyTypuProjektu_ID.ToString() + "' and uzivatelsky = 1))";
                }
                else
                {
                    this.cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = this.cisKodyTypyProjektuVazba.VratRowFilter() + " and eKodyTypuProjektu_ID_pred is null and uzivatelsky = 1";
                }
                this.provedDistinct(this.cisKodyTypyProjektuVazba.CurrentDataView, "kodTypProjektu");
            }

            // A project with an ID selects its stored type. Otherwise the lookup shows "E0", but
            // only if the filtered view has rows.
            if (this.projekt.ID != null)
            {
                this.cisKodyTypyProjektuVazba.Key = this.projekt.EKodyTypuProjektu_ID.ToString();
            }
            else if (this.cisKodyTypyProjektuVazba.CurrentDataView != null && this.cisKodyTypyProjektuVazba.CurrentDataView.Count > 0)
            {
                this.cisKodyTypyProjektuVazba.Display = "E0";
            }

            // Filtering the activity lookup to the selected chapter can drop its current row, so
            // the key is saved first and assigned again afterwards.
            string pov = this.cisVykonovaStruktura.Key;
            this.cisVykonovaStruktura.CurrentDataView.RowFilter = this.cisVykonovaStruktura.VratRowFilter()
                                                                  + " and gesceKapitola_ID = '" + this.cisKapitola.Key + "'";
            this.cisVykonovaStruktura.Key = pov;

            // Change handlers are attached and the suppression flag is cleared only after every
            // field holds the loaded value.
            this.NastavOnChangeUdalosti(this);
            this.nereagovatNaUdalosti = false;
            this.nastavPovinostCisloPopisne();

           
            // The EDS number is editable only for a project that is still new.
            this.zpristupneniEditaceCislaEDS(this.projekt.JeToNovyObjekt);
        }

        /// <summary>
        /// Clearing the object makes jeNacteno and Zmeneno return false and lets the next Nacti
        /// load the data again.
        /// </summary>
        public void ResetNacteno()
        {
            this.projekt = null;
        }

        /// <summary>
        /// Reloading the lookup data replaces the rows. The current filter is therefore reapplied
        /// afterwards, and the first-occurrence flags are recomputed for the new rows.
        /// </summary>
        private void refreshButtonTypyProjektu_Click(object sender, EventArgs e)
        {
            string rf = this.cisKodyTypyProjektuVazba.CurrentDataView.RowFilter;
            this.cisKodyTypyProjektuVazba.NactiRucneData();
            this.cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = rf;
            this.provedDistinct(this.cisKodyTypyProjektuVazba.CurrentDataView, "kodTypProjektu");
        }

        /// <summary>
        /// Marks the first row of each run of equal values in the given column through the boolean
        /// prvovyskyt column, then shows only those rows. The clause " and prvovyskyt = true" is
        /// first removed from the filter, or the filter is cleared when it holds only that clause.
        /// Every row must be visible while the flags change, and a row must not drop out of the
        /// view being iterated.
        /// </summary>
        private void provedDistinct(DataView dv, string sloupec)
        {
            if (dv.RowFilter == "prvovyskyt = true")
            {
                dv.RowFilter = "";
            }
            else
            {
                dv.RowFilter = dv.RowFilter.Replace(" and prvovyskyt = true", "");
            }
            // provedení distinctu nad typem projektu
            dv.Sort = sloupec;
            // A new GUID string starts the loop as the previous value, so the first row cannot
            // match it and is always marked. After sorting, the values A, A, B give the flags
            // true, false, true.
            string newguid = System.Guid.NewGuid().ToString();
            foreach (DataRowView drv in dv)
            {
                if (newguid == drv[sloupec].ToString())
                {
                    // A flag is written only when it differs from the stored value.
                    if ((bool)drv["prvovyskyt"])
                    {
                        drv["prvovyskyt"] = false;
                    }
                }
                else
                {
                    if (!(bool)drv["prvovyskyt"])
                    {
                        drv["prvovyskyt"] = true;
                    }
                    newguid = drv[sloupec].ToString();
                }
            }

            // The first-occurrence clause is appended with "and" when another filter remains, or
            // becomes the whole filter otherwise.
            if (dv.RowFilter != "")
            {
                dv.RowFilter = dv.RowFilter + " and prvovyskyt = true";
            }
            else
            {
                dv.RowFilter = dv.RowFilter + "prvovyskyt = true";
            }
        }

        /// <summary>
        /// Událost nastaví ident. číslo z Identifikátore funkce státu.
        /// </summary>
        private void cisUrovenVydaje_AfterKeyChangeEvent(object sender, string newKey)
        {
            // The expenditure code is split into the chapter part and the function part of the EDS
            // number. For example the display "3141234" gives "314" and "1234".
            if (((CiselnikKodyFunkceStatuTree)sender).Display.Length > 0)
            {
                this.txtIdentCisloEds.Kapitola = ((CiselnikKodyFunkceStatuTree)sender).Display.Substring(0, 3);
                this.txtIdentCisloEds.FunkceStatu = ((CiselnikKodyFunkceStatuTree)sender).Display.Remove(0, 3);
            }

            // With a selected item, the activity follows the item's own activity ID, but only
            // while that lookup is visible; Nisa and NRP hide it. The subsidy title shows
            // "kodOkruh - popisOkruh", and its ID is passed on to the tab data object. A cleared
            // key empties both.
            if (newKey != null)
            {
                if (this.cisVykonovaStruktura.Visible)
                {
                    this.cisVykonovaStruktura.Key = this.cisUrovenVydaje.CurrentDataRow["eKodyCinnost_ID"].ToString();
                }
                txtDotacniTitul.Text = this.cisUrovenVydaje.CurrentDataRow["kodOkruh"] + " - " + this.cisUrovenVydaje.CurrentDataRow["popisOkruh"];

                if (this.ObjDataZalozek != null)
                {
                    this.ObjDataZalozek.DotacniTitul_id = this.cisUrovenVydaje.CurrentDataRow["okruh_ID"].ToString();
                }
            }
            else
            {
                txtDotacniTitul.Text = "";

                if (this.ObjDataZalozek != null)
                {
                    this.ObjDataZalozek.DotacniTitul_id = null;
                }
            }

            // The warning and the balance-check flag apply only to a user change after loading,
            // not during a chapter change, and only when a balance has been filled in.
            if (!this.nereagovatNaUdalosti && !this.menimKapitolu && this.ObjDataZalozek.IsVyplnenaBilance())
            {
                this.ObjDataZalozek.ZkontrolujBilanci = true;
                CYVETO.WinControls.Basic.AvMessageBox.Show("Byl změněn dotační titul. Je třeba zkontrolovat účelový znak na záložce Finanční bilance.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The evidence and descriptive number fields both re-evaluate whether the descriptive
        /// number is required.
        /// </summary>
        private void txtCisloEvidencni_TextChanged(object sender, EventArgs e)
        {
            this.nastavPovinostCisloPopisne();
        }

        private void txtCisloPopisne_TextChanged(object sender, EventArgs e)
        {
            this.nastavPovinostCisloPopisne();
        }

        #endregion

        /// <summary>
        /// Loading is judged only by whether a project object is held.
        /// </summary>
        public override bool jeNacteno()
        {
            return !(projekt == null);
        }
                
        /// <summary>
        /// Loads at most once per object. A second call does nothing until ResetNacteno clears
        /// projekt.
        /// </summary>
        public override void Nacti()
        {
            if (this.projekt == null)
            {
                this.projekt = this.ObjDataZalozek.DataFormu.Nacti<cProjekt>();

                // The project and participant IDs are stored in the tab data object before the
                // controls are filled, so handlers raised while filling can already use them.
                this.ObjDataZalozek.eProjektID = this.projekt.ID;
                this.ObjDataZalozek.eProjektUcastnikID = this.projekt.EProjektUcastnik_ID;

                this.dataDoFormulare();

                // Everything is saved only when the data come from the (XML) file.
                this.projekt.UlozVsechno = this.ObjDataZalozek.DataFormu.KamUkladamData == KamSDatyEnum.Soubor;
            }
        }
    }
}
