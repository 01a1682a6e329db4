/*
 * Keeps the user's current cash-desk login for the session by storing Pokladna, StavZpracovani,
 * Stredisko, Obdobi and SeznamIDDruhuDokladu in Session.Current.StaticStack, each under its own
 * fixed key. JePrihlasen(true) shows frmPrihlaseniKPokladne, loads these objects from the chosen
 * grid row and the session, and then runs ProjedAutomatickeAkce. ProjedAutomatickeAkce may run a
 * transfer through UdelejPrenosDoUcta and then a closing, after which it refreshes Obdobi through
 * ObnovSiObdobi. A hashtable of open dependent agendas, also kept in the session stack, makes
 * OdhlasSe throw while any agenda is registered. RefreshStatusBarVAgendach pushes InfoText and
 * InfoTextDoGridu into those agendas' status bars.
 */
using System;

using CYVETO.CYVETOFramework;
using System.Runtime.Remoting;
using CYVETO.Client;
using System.Security.Principal;
using CYVETO.CYVETOFramework.Exceptions;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.LanbeVan.RegistrZamestnancu;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Shrnutí popisu pro AktualniPristup
    /// </summary>
    public class AktualniPristup
    {

        /// <summary>
        /// A static field rather than a session value, so the UserLogout handler is attached at
        /// most once per process, however many JePrihlasen calls follow.
        /// </summary>
        private static bool uzSemSeZachytil = false;

        /// <summary>
        /// Třída AktualniPristup
        /// </summary>
        public AktualniPristup()
        {
        }


        /// <summary>
        /// nezkouší volat přihlášení
        /// </summary>
        /// <returns></returns>
        public static bool JePrihlasen()
        {
            // Passes false, so the login form is never shown and the result only reflects whether
            // Pokladna is set, although the first call still attaches the logout handler.
            return JePrihlasen(false);
        }

        /// <summary>
        /// Ověřuje, zda je uživatel přihlášen k nějaké pokladně.
        /// </summary>
        /// <param name="ZkusHoPrihlasit"></param>
        /// <returns>Vrací true, pokud je uživatel přihlášen k nějaké pokladně. False v opačném případě.</returns>
        public static bool JePrihlasen(bool ZkusHoPrihlasit)
        {
            // The handler is attached before anything else, so even a plain check with no login
            // attempt hooks OdhlasSe to the main window's UserLogout event.
            if (!uzSemSeZachytil)
            {
                MainMdiContainer.HlavniOknoAplikace.UserLogout += new MainMdiContainer.LoginLogoutDelegate(OdhlasSe);
                uzSemSeZachytil = true;
            }

            // A user counts as logged in exactly when a cPokladna is stored under the session key;
            // StavZpracovani, Stredisko and Obdobi are not checked here.
            bool ret = (Pokladna != null);
            if ((!ret))
            {
                if (ZkusHoPrihlasit)
                {
                    CYVETO.LanbeVan.Pokladna.frmPrihlaseniKPokladne frm = new CYVETO.LanbeVan.Pokladna.frmPrihlaseniKPokladne();
                    System.Data.DataTable pokladnyProLogin = frm.GridSeznamPristupu.AvROGrid1.GetDataTable();
                    // With exactly one row in the access grid the dialog is skipped and the grid's
                    // current row is used directly; with zero or several rows the dialog is shown
                    // and must return OK.
                    if (pokladnyProLogin.Rows.Count == 1 || frm.ShowAsDialog() == DialogResult.OK)
                    {
                        System.Data.DataRow row = frm.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
                        // Login goes ahead only when a row is selected (CurrentRowNumber above -1)
                        // and JeZalozenoObdobi returns true for that row's cash desk; otherwise
                        // ret stays false and nothing is stored.
                        if (frm.GridSeznamPristupu.AvROGrid1.CurrentRowNumber > -1 && cPoObdobiSingl_Proxy.JeZalozenoObdobi(CYVETO.CYVETOFramework.Session.Current.ID, row["PR$cPokladna_id"].ToString(), true))
                        {
                            string id_pokladna = row["PR$cPokladna_id"].ToString();
                            string id_stavzpracovani = row["cStavZpracovani_id"].ToString();
                            cPokladna pokladna = new cPokladna(CYVETO.CYVETOFramework.Session.Current.ID);
                            pokladna = (cPokladna)pokladna.ClientLoad(id_pokladna);
                            // A cash desk with a null TypPokladny aborts the login with a
                            // message-only exception before anything is stored, so Pokladna stays
                            // null.
                            if (pokladna.TypPokladny.IsNull)
                            {
                                throw new OnlyMessageBoxException("Pokladna nemá pro aktuální účetní rok přiřazené vlastnosti (hlavní/vedlejší...). Vlastnosti doplníte přes opravu pokladny v aktuálním účetním roce.");
                            }
                            // StavZpracovani is loaded from the selected grid row's
                            // cStavZpracovani_id, not from the cash-desk record.
                            StavZpracovani = new cStavZpracovani(Session.Current.ID);
                            StavZpracovani = (cStavZpracovani)StavZpracovani.ClientLoad(id_stavzpracovani);

                            // Stredisko is loaded from the session's CStredisko_id, independent of
                            // the row chosen in the form.
                            cStredisko tmpStredisko = new cStredisko(CYVETO.CYVETOFramework.Session.Current.ID);
                            tmpStredisko = (cStredisko)tmpStredisko.ClientLoad(CYVETO.CYVETOFramework.Session.Current.CStredisko_id.ToString());
                            Stredisko = tmpStredisko;
                            // Pokladna is stored after StavZpracovani and Stredisko, so
                            // JePrihlasen turns true only once both are set; ProjedAutomatickeAkce
                            // and InfoText dereference all three.
                            Pokladna = pokladna;

                            // A null period from the proxy leaves any earlier Obdobi in the
                            // session unchanged.
                            cPoObdobi obd = cPoObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, id_pokladna);
                            if (obd != null) Obdobi = obd;

                            SeznamIDDruhuDokladu = frm.SeznamIDDruhuDokladu;
                            ret = true;
                            // The automatic actions run inside the login, so any transfer prompt
                            // or closing happens before JePrihlasen returns true.
                            ProjedAutomatickeAkce();
                        }
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Přejde na správné období nebo převede do ÚT nebo udělá uzávěrku
        /// </summary>
        public static void ProjedAutomatickeAkce()
        {
            //Byl prekročen počet dokladů a  vypršel limit
            int id = Convert.ToInt32(cParametr.DejHodnotu("OO", "PO", "MaxValueHlavni", Session.Current.ID));

            // The transfer runs only when the processing state equals the OO/PO/MaxValueHlavni
            // parameter, converted with Convert.ToInt32, and the proxy reports that the interval
            // has elapsed; both Pokladna and StavZpracovani must already be set.
            if (id == StavZpracovani.Stav.ToInt32() && cPokladnaSingl_Proxy.VyprselIntervalProPrenosDoPU(Pokladna))
            {
                // When PtatSePoLimitu is false the transfer starts without asking; when it is true
                // the user must answer Yes.
                bool provest = !Pokladna.PtatSePoLimitu.ToBoolean();
                if (!provest)
                    provest = AvMessageBox.Show("Vypršel limit pro přenos do účetnictví. Přejete si tento převod spustit.", "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
                if (provest)
                {
                    try
                    {
                        string resStr = null;
                        // jeFin is passed as the last argument of UdelejPrenosDoUcta and is true
                        // only when the application identifier is NatLagace.
                        bool jeFin =
                            CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier ==
                            CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.NatLagace;

                        resStr = cPokladnaSingl_Proxy.UdelejPrenosDoUcta(Pokladna,false,Stredisko.ID,false, jeFin);
                        // A null or empty result means the transfer succeeded; any other text is
                        // shown in the log preview under a heading for changes that were not
                        // applied.
                        if (resStr == null || resStr.Length == 0)
                        {
                            AvMessageBox.Show("Přenos proběhl bez chyby.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            LogPreview.Show("Výpis neprovedených změn \r\n \r\n" + resStr.ToString());
                        }
                    }
                    catch (Exception exc)
                    {
                        // Transfer failures are reported through CYVETOErrors and do not stop the
                        // closing step below.
                        CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
                    }
                }
            }

            // Takes two characters starting at index 2 of the period value as the month number.
            // For example, a value "2403" gives 3. Values shorter than 4 characters throw. Without
            // a period the closing is skipped.
            if (Obdobi == null)
                return;
            int intObdobi = Convert.ToInt32(Obdobi.Obdobi.ToString().Substring(2, 2));

            //Provedena závěrka pokladny
            if (Pokladna.AutomatickyZauctovat.ToBoolean() && intObdobi < 12)
            {
                // The closing runs only for cash desks with AutomatickyZauctovat set and a month
                // below 12: period "2411" gives 11 and closes, "2412" gives 12 and is skipped.
                try
                {
                    cPokladnaSingl_Proxy.UdelejUzaverku(Pokladna);
                    // The period is reloaded only after a successful closing, because the current
                    // period returned for the cash desk can change after it.
                    ObnovSiObdobi();
                }
                catch (OnlyMessageBoxException)
                { }
                catch (Exception exc)
                {
                    // An OnlyMessageBoxException from the closing is swallowed by the previous
                    // catch, while any other exception is reported here; in both cases
                    // ObnovSiObdobi is not reached.
                    CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
                }
            }
        }


        /// <summary>
        /// odhlašuje se ze všech pokladen zároveň
        /// </summary>
        public static void OdhlasSe()
        {
            // Logout is refused while any dependent agenda is registered. The exception text lists
            // every agenda Label, each followed by a comma and a space, and no stored value is
            // cleared.
            IDefiniceAgendy[] zavisleAgendy = SeznamZavislosti();
            if (zavisleAgendy != null)
            {
                string s = "Nejsou ukončeny tyto agendy: ";
                for (int i = 0; i < zavisleAgendy.Length; i++)
                    s += zavisleAgendy[i].Label + ", ";
                throw new POUzivateleNelzeOdlogovatException(s);
            }
            // Only Pokladna, StavZpracovani and Stredisko are cleared here; Obdobi,
            // SeznamIDDruhuDokladu and PenezNaKase remain in the session stack.
            Pokladna = null;
            StavZpracovani = null;
            Stredisko = null;
        }

        /// <summary>
        /// aktualizuje období, v závislosti, zda jsme ještě v jednom období nebo prešli do dalšího
        /// </summary>
        public static void ObnovSiObdobi()
        {
            // JePrihlasen() guards against a null Pokladna and, on first use, attaches the logout
            // handler; a null period from the proxy keeps the previous Obdobi.
            if (JePrihlasen())
            {
                cPoObdobi obd = cPoObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, Pokladna.ID);
                if (obd != null) 
                    Obdobi = obd;
            }
        }

        /// <summary>
        /// chranene vlastnosti na prihlaseni
        /// </summary>
        #region Prihlaseni
        /// <summary>
        /// Pokladna ke které pracuje uživatel
        /// </summary>
        public static cPokladna Pokladna
        {
            get
            {
                cPokladna ret = null;
                // Each property in this region reads and writes Session.Current.StaticStack under
                // its own fully qualified key, so the values belong to the current session; a
                // missing entry reads as null.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"] != null)
                {
                    ret = (cPokladna)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"] = value;
            }

        }

        /// <summary>
        /// Stav zpracování na pokladně
        /// </summary>
        public static cStavZpracovani StavZpracovani
        {
            get
            {
                cStavZpracovani ret = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"] != null)
                {
                    ret = (cStavZpracovani)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"] = value;
            }
        }

        /// <summary>
        /// Pomocné středisko nastavené z konfigu uživatele - použiví se v pudu do uč.
        /// </summary>
        public static cStredisko Stredisko
        {
            get
            {
                cStredisko ret = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"] != null)
                {
                    ret = (cStredisko)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"] = value;
            }
        }


        /// <summary>
        /// Jedná se o období uživatele pro rok které je platné k datu (bussinnes day)
        /// </summary>
        public static cPoObdobi Obdobi
        {
            get
            {
                cPoObdobi ret = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"] != null)
                {
                    ret = (cPoObdobi)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"] = value;
            }
        }

        /// <summary>
        /// Seznam použitých druhů dokladů hlavní a pomocne pokladny pro uživatele a stav
        /// </summary>
        public static string[] SeznamIDDruhuDokladu
        {
            get
            {
                string[] ret = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"] != null)
                {
                    ret = (string[])Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"] = value;
            }
        }

        /// <summary>
        /// cástka na kase
        /// </summary>
        public static decimal PenezNaKase
        {
            get
            {
                // Unlike the reference-typed properties, a missing entry reads as -1 rather than
                // null; the value is written as a side effect of reading InfoText.
                decimal ret = -1;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"] != null)
                {
                    ret = (decimal)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"] = value;
            }
        }

        /// <summary>
        /// Informace pro zobrazovani do stavoveho radku
        /// </summary>
        public static string[] InfoText
        {
            get
            {
                // Four labelled texts in a fixed order fill status-bar slots 0 to 3. When no cash
                // desk is logged in, only slot 0 gets a message and the other slots keep their
                // bare labels.
                string[] ret = new string[] { "Aktuální pokladna: ", "Stav přihlášení: ", "Období: ", "Středisko: " };

                if (AktualniPristup.Pokladna != null)
                {
                    // The totals come from the first row of GetPoklInfo, so an empty table throws
                    // here; only sumaCelkem is used, and it is stored into PenezNaKase.
                    System.Data.DataTable InfoTable = cPokladnaSingl_Proxy.GetPoklInfo(AktualniPristup.Pokladna);
                    decimal dSumaCelkem = Convert.ToDecimal(InfoTable.Rows[0]["sumaCelkem"]);
                    decimal dSumaZaknihovano = Convert.ToDecimal(InfoTable.Rows[0]["sumaZaknihovano"]);
                    decimal dSumaCelkemCM = Convert.ToDecimal(InfoTable.Rows[0]["sumaCelkemCM"]);
                    decimal dSumaZaknihovanoCM = Convert.ToDecimal(InfoTable.Rows[0]["sumaZaknihovanoCM"]);                    
                    AktualniPristup.PenezNaKase = dSumaCelkem;
                    ret[0] += Pokladna.KodPokladny.ToString() + ", " + AktualniPristup.Pokladna.PopisPokladny.ToString();
                    // StavZpracovani and Stredisko are used without null checks, relying on the
                    // login storing them together with Pokladna and OdhlasSe clearing all three
                    // together.
                    ret[1] += StavZpracovani.Stav.ToString();
                    if (AktualniPristup.Obdobi != null)
                    {
                        ret[2] += Obdobi.Obdobi.ToString();
                    }
                    else
                    {
                        ret[2] += "Nenalezeno";
                    }
                    ret[3] += Stredisko.Cislo.ToString();
                }
                else
                {
                    ret[0] += "Uživatel není přihlášen k žádné pokladně.";
                }
                return ret;
            }
        }


        /// <summary>
                 /// Informace pro zobrazovani do stavoveho radku
                 /// </summary>
        public static string[] InfoTextDoGridu
        {
            get
            {
                // Two texts for the list's info bar, in order: the expected balance (the total)
                // and the booked balance.
                string[] ret = new string[2] { "Předpokládaný zůstatek: ", "Zůstatek: " };

                if (AktualniPristup.Pokladna != null)
                {
                    System.Data.DataTable InfoTable = cPokladnaSingl_Proxy.GetPoklInfo(AktualniPristup.Pokladna);
                    decimal dSumaCelkem = Convert.ToDecimal(InfoTable.Rows[0]["sumaCelkem"]);
                    decimal dSumaZaknihovano = Convert.ToDecimal(InfoTable.Rows[0]["sumaZaknihovano"]);
                    decimal dSumaCelkemCM = Convert.ToDecimal(InfoTable.Rows[0]["sumaCelkemCM"]);
                    decimal dSumaZaknihovanoCM = Convert.ToDecimal(InfoTable.Rows[0]["sumaZaknihovanoCM"]);
                    // A cash desk whose currency differs from the home currency shows the CM
                    // totals with the currency Kod appended; otherwise the home totals are shown
                    // without a code. Both are formatted N2 in the current culture, so 1234.5
                    // becomes "1,234.50" under an English culture.
                    if (Pokladna.CMena_id != CYVETO.CYVETOFramework.Enviroment.GetCDomaciMena_id(Session.Current.ID))
                    {
                        CYVETO.LanbeVan.GlobalniCiselniky.cMena aa = new CYVETO.LanbeVan.GlobalniCiselniky.cMena(CYVETO.CYVETOFramework.Session.Current.ID);
                        aa = (CYVETO.LanbeVan.GlobalniCiselniky.cMena)aa.ClientLoad(Pokladna.CMena_id.ToString());
                        ret[0] += (dSumaCelkemCM.ToString("N2") + " " + aa.Kod.ToString());
                        ret[1] += (dSumaZaknihovanoCM.ToString("N2") + " " + aa.Kod.ToString());
                    }
                    else
                    {
                        ret[0] += (dSumaCelkem.ToString("N2"));
                        ret[1] += dSumaZaknihovano.ToString("N2");
                    }
                }
                else
                {
                    ret[0] += "Uživatel není přihlášen k žádné pokladně.";
                }
                return ret;
            }
        }

        #endregion

        #region Otevrene zavisle agendy

        /// <summary>
        /// The getter lazily creates the hashtable in the session stack, so it never returns null;
        /// keys are agenda IDs and values are the agendas.
        /// </summary>
        private static System.Collections.Hashtable otevreneAgendy
        {
            get
            {
                System.Collections.Hashtable ret = null;
                if (CYVETO.CYVETOFramework.Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"] == null)
                {
                    CYVETO.CYVETOFramework.Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"] = new System.Collections.Hashtable();
                }
                ret = (System.Collections.Hashtable)(CYVETO.CYVETOFramework.Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"]);
                return ret;
            }
            set
            {
                CYVETO.CYVETOFramework.Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"] = value;
            }
        }

        /// <summary>
		/// Přidání agendy do seznamu otevřených závislých agend.
        /// Pokud je agenda již v seznamu, nepřidává se.
		/// </summary>
		public static void PridejZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // A second registration with the same ID is ignored, so the first stored instance is
            // kept.
            if (otevreneAgendy[agenda.ID] == null)
            {
                otevreneAgendy.Add(agenda.ID, agenda);
            }
        }

        /// <summary>
        /// Odebrání agendy ze seznamu otevřených závislých agend
        /// </summary>
        public static void UberZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // Removal is keyed only by ID, so an agenda object with the same ID removes the stored
            // entry.
            if (otevreneAgendy[agenda.ID] != null)
            {
                otevreneAgendy.Remove(agenda.ID);
            }
        }

        /// <summary>
        /// Zjištění seznamu otevřených závislých agend
        /// </summary>
		public static IDefiniceAgendy[] SeznamZavislosti()
        {
            IDefiniceAgendy[] ret = null;
            // Returns null rather than an empty array when nothing is registered, and callers test
            // for null. The array is created as PraAgenda[], so every registered agenda must be a
            // PraAgenda or the assignment below throws ArrayTypeMismatchException.
            if (otevreneAgendy.Count > 0)
            {
                ret = new PraAgenda[otevreneAgendy.Count];
                System.Collections.IDictionaryEnumerator e = otevreneAgendy.GetEnumerator();
                int i = 0;
                // The order follows hashtable enumeration, not the order of registration.
                while (e.MoveNext())
                    ret[i++] = (IDefiniceAgendy)e.Value;
            }
            return ret;
        }


        /// <summary>
        /// Obnoví texty stavového řádku v zadané agendě a ve všech otevřených závislých agendách
        /// </summary>
        /// <param name="agenda"></param>
        public static void RefreshStatusBarVAgendach(PraAgenda agenda)
        {
            // Both text sets are computed once, each calling GetPoklInfo, and then reused for
            // every agenda.
            string[] infotext = InfoText;
            string[] infotextGrid = InfoTextDoGridu;
            int i = 0;
            

            if (agenda!=null)
			{
                // The agenda passed in receives only the status-bar texts, not the list texts; if
                // it is also registered, the loop below updates it again.
                for (i = 0; i < infotext.Length; i++)
                {
                    agenda.SetInfoBarText(i, infotext[i]);
                }
            }

            IDefiniceAgendy[] AktivniAgendy = SeznamZavislosti();           
            if (AktivniAgendy != null)
            {
                for (int j = 0; j < AktivniAgendy.Length; j++)
                {
                    for (i = 0; i < infotext.Length; i++)
                    {
                        ((PraAgenda)AktivniAgendy[j]).SetInfoBarText(i, infotext[i]);                        
                    }

                    // The list texts go only to agendas whose Seznam is an AvSeznamSCudly, and the
                    // cast assumes each registered agenda is a PraAgenda.
                    for (i = 0; i < infotextGrid.Length; i++)
                    {
                        if (((PraAgenda)AktivniAgendy[j]).Seznam is AvSeznamSCudly)
                        {
                            ((AvSeznamSCudly)((CYVETO.CYVETOFramework.PraAgenda)AktivniAgendy[j]).Seznam).SetInfoBarText(i, infotextGrid[i]);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
