/*
 * Tracks which accounting warehouse the user is logged into, keeping only its lowercased ID in a
 * static field. Prihlasit chooses the warehouse: with none accessible it logs out, with exactly
 * one it logs in directly, and with several, or when a dialog is forced, it shows
 * frmPrihlaseniKUsSkladu. It refuses to switch while dependent agendas are open and warns when the
 * warehouse is outside its validity dates. VratSklad loads the warehouse after OverPristup
 * re-checks access on every call, and StatusBarValues and VratCisloAJmenoPrihlSkladu build display
 * text from it. Odhlasit clears the ID and is attached to the main window's logout event by the
 * first Prihlasit call.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.Client;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>
    /// Aktuálně pracující sklad uživatele
    /// </summary>
    public class Prihlaseni_UsSklad
    {
        /// <summary>
        /// Static, so the login is shared by the whole process; null or empty means not logged in.
        /// </summary>
        static private string iD_Skladu = null;

        static private bool uzSemSeZachytil = false;
        #region metody pro status bar uživatelsého rozhranní
        /// <summary>
        /// veškeré texty do infobaru na základě stavu přihlášení uživatele ke skladu
        /// </summary>
        /// <returns>pole řetezců infobaru</returns>
        static public string[] StatusBarValues()
        {
            // Produces one line when not logged in, and a second line with the current period when
            // the warehouse's Uctovani is "A".
            string[] ret = new string[1];
            ret[0] = "Účetní sklad: " + "nepřihlášen";
            if (ID_Skladu != null)
            {
                // VratSklad re-checks access and throws InvisibleException if access is lost, so
                // building the status bar can throw.
                cUsSklad tmpus = VratSklad();
                DBString Uctovani = tmpus.Uctovani;
                // Trimmed and uppercased first, so " a " also matches.
                if ((DBBool)(Uctovani.Trim().ToUpper() == "A"))
                {
                    ret = new string[2];
                    ret[1] = "Skladové období: " + cUsObdobi.VratAktualniObdobi(tmpus.ID, Session.Current.ID, tmpus.Uctovani.ToString()).Obdobi.ToString();
                    // In the StylePolookaMoliPanel visual style a separator is appended to the
                    // period text.
                    if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.StylePolookaMoliPanel)
                    {
                        ret[1] += "    |";
                    }
                }
                ret[0] = "Přihlášen ke skladu: " + tmpus.CisloSkladu.ToString() + ", " + tmpus.Nazev.ToString();
            }
            return ret;
        }
        #endregion

        #region chráněné metody
        /// <summary>
        /// chráněná vlastnost pro ukládání, a nastavování ID_Skladu
        /// </summary>
        static public string ID_Skladu
        {
            get
            {
                // Both the getter and the setter lowercase the ID, so comparisons with the
                // lowercased row IDs in Prihlasit ignore case. Null stays null, but an empty
                // string is stored as empty, and callers test for both.
                if (iD_Skladu == null)
                    return null;
                return iD_Skladu.ToLower();
            }
            set
            {                
                if (value == null)
                {             
                    iD_Skladu = null;
                    return;
                }
                iD_Skladu = value.ToLower();
            }
        }

        /// <summary>
        /// Vratí sklad na kterém je uživatel přihlášen
        /// </summary>
        /// <returns>Sklad na který je aktuálně uživatel přihlášen</returns>
        static public cUsSklad VratSklad()
        {
            // Access is re-checked against the data store on every call; without a login, or
            // without access, the method throws InvisibleException instead of returning.
            cUsSklad Sklad = new cUsSklad(Session.Current.ID);
            try
            {

                if (ID_Skladu != null && ID_Skladu != "")
                {
                    // OverPristup() shows its own message when access is lost, so this path only
                    // throws.
                    if (OverPristup())
                    {
                        Sklad = (cUsSklad)Sklad.ClientLoad(ID_Skladu);
                        return Sklad;
                    }
                    else
                        throw new InvisibleException();
                }
                else
                {
                    AvMessageBox.Show("Nejste přihlášeni k žádnému skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    throw new InvisibleException();
                }                
            }
            catch (Exception)
            {
                // Rethrows with the original stack, so every failure reaches the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Vrací aktuální skladové číslo, a jmeno pro uzivatele nového obchodu. 
        /// </summary>
        /// <returns>dvoumístné pole aktuálního uživatelsého čísla, a jména sledré na výběr</returns>
        static public string[] VratCisloAJmenoPrihlSkladu()
        {
            // Throws under the same conditions as VratSklad.
            string[] retStr = new string[2];             
            cUsSklad sklad = VratSklad();
            retStr[0] = sklad.CisloSkladu.ToString();
            retStr[1] = sklad.Nazev.ToString();
            return retStr;
        }

        /// <summary>
        /// Overuje, jestli ma uzivatel opravneni. Pokud nemá je odhlášen.
        /// </summary>
        /// <returns></returns>
        static public bool OverPristup()
        {
            // The parameterless overload always shows the messages.
            return OverPristup(true);
        }

        static public bool OverPristup(bool zobrazHlasky)
        {
            bool ret = false;
            if (ID_Skladu != null && ID_Skladu != "")
            {
                // Counts cUsSklad rows matching the ID, with jenPlatne set to 0. Single quotes are
                // doubled so the ID stays inside the SQL string literal: o'k becomes o''k. Any
                // count above zero grants access.
                int i = CYVETODataCommunication.GetResultRowCountFromDataStore("cUsSklad", Session.Current.ID,
                " Sklad.id = '" + ID_Skladu.Replace("'", "''") + "' ", new CYVETODataCommunication.CYVETODataProviderParameters("jenPlatne", 0));
                if (i > 0)
                {
                    ret = true;
                }
                else
                    if (zobrazHlasky)
                    {
                        AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }

            }
            else
                if (zobrazHlasky)
                {
                    AvMessageBox.Show("Nejste přihlášeni k žádnému skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            return ret;
        }

        /// <summary>
        /// Overi jestli je sklad v aktuálním období platný, 
        /// neznamená, že nejde sklad platně zplatnit, jde pouze o přístup k datům
        /// </summary>
        /// <returns>True pokud je sklad platný</returns>
        static public bool PrihlSkladJePlatny()
        {
            // Dates are cut to the day by a round trip through ToShortDateString, so a warehouse
            // valid until today stays valid all day. A missing start or end date counts as
            // open-ended.
            bool ret = true;
            cUsSklad us = VratSklad();
            DateTime platnostOd;
            if (us.PlatnostOd.IsNull)
                platnostOd = DateTime.MinValue;
            else
                platnostOd = Convert.ToDateTime(us.PlatnostOd.ToDateTime().ToShortDateString());

            DateTime platnostDo;
            if (us.PlatnostDo.IsNull)
                platnostDo = DateTime.MaxValue;
            else
                platnostDo = Convert.ToDateTime(us.PlatnostDo.ToDateTime().ToShortDateString());

            DateTime dnesek = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            if (platnostOd > dnesek || platnostDo < dnesek)
            {
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// Zjisti, zda se ma pozadat o nove prihlaseni a ihned se ke skladu i prihlasi. 
        /// Udava take druh dokladu
        /// </summary>
        /// <param name="zobrazitOkno"></param>
        /// <param name="seznamOtevrenychZavislychAgend"></param>
        /// <returns></returns>
        static public int Prihlasit(bool zobrazitOkno, string[] seznamOtevrenychZavislychAgend)
        {
            // Attaches Odhlasit to the logout event only once per process.
            if (!uzSemSeZachytil)
            {
                ///provedne odchyt logoutu, aby se uzivatel odhlasnul i z obchodu
                MainMdiContainer.HlavniOknoAplikace.UserLogout += new MainMdiContainer.LoginLogoutDelegate(Odhlasit);
                uzSemSeZachytil = true;
            }

            Hashtable filtr = new Hashtable();
            filtr.Add("jenPlatne", 0);
            // Reads the accessible warehouses with jenPlatne set to 0. The row count drives the
            // switch and is also the return value, except that it becomes -1 when the dialog is
            // cancelled.
            DataTable tbobchodniku = cBaseDataCommunication.VratTabulkuZSQL("cUsSklad", Session.Current.ID, null, filtr);
            int pocetPrihlasenych = tbobchodniku.Rows.Count;
            int pokracovani = pocetPrihlasenych;

            // zobrazitOkno forces the default branch through 99, a value that no case matches,
            // even when zero or one warehouse exists.
            if (zobrazitOkno)
                pokracovani = 99;

            bool uspesnePrihlasen = false;
            switch (pokracovani)
            {
                case 0:
                    // With no accessible warehouse the user is logged out, and 0 is returned.
                    AvMessageBox.Show("Buďto nejsou definovány žádné sklady, nebo nemáte k žádnému skladu přístup.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    Odhlasit();
                    break;

                case 1:
                    bool mamPrihlaseni = true;
                    // A stored login to a different warehouse triggers a Yes/No prompt. No throws
                    // InvisibleException and keeps the old ID, so mamPrihlaseni is always true
                    // past this point.
                    if (ID_Skladu != null && ID_Skladu != "" && ID_Skladu != tbobchodniku.Rows[0]["id"].ToString().ToLower())
                    {
                        if (System.Windows.Forms.DialogResult.No == AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.\n\r" +
                            "\n\rMáte přístup k jedinému skladu : " + tbobchodniku.Rows[0]["cisloSkladu"].ToString() + ", " + tbobchodniku.Rows[0]["nazev"].ToString() +
                            "\n\rChcete se k němu přihlásit?", "Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            mamPrihlaseni = false;
                            throw new InvisibleException();
                        }
                    }

                    if (mamPrihlaseni)
                    {
                        // With a non-null list of open agendas, switching is refused unless the
                        // single warehouse is already the current one; the agenda names are listed
                        // one per line.
                        if (seznamOtevrenychZavislychAgend != null)
                        {
                            if (ID_Skladu == null || ID_Skladu == "" || ID_Skladu != tbobchodniku.Rows[0]["id"].ToString().ToLower())
                            {
                                //neumim prihlasit
                                string agendy = "";
                                foreach (string aa in seznamOtevrenychZavislychAgend)
                                {
                                    agendy += aa + "\r\n";
                                }
                                AvMessageBoxDetail.Show("Pro nové přihlášení ke skladu nesmí být otevřená žádná agenda\n\r" +
                                    "závislá na přihlášeném skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, false, agendy, "Seznam otevřených závislých agend:", false);
                                throw new InvisibleException();
                            }
                        }

                        // Stores the row's ID (lowercased by the setter) and updates the caption
                        // of module US.
                        ID_Skladu = tbobchodniku.Rows[0]["id"].ToString();
                        uspesnePrihlasen = true;

                        AvDefinicePopiskuKModulumAgendam.NastavPopisek("US", "Přihlášen ke skladu : " + tbobchodniku.Rows[0]["cisloSkladu"].ToString() + ", " + tbobchodniku.Rows[0]["nazev"].ToString());
                    }
                    break;

                default:
                    // aktualni becomes true when the stored ID is among the accessible rows.
                    bool aktualni = false;
                    if (ID_Skladu != null && ID_Skladu != "")
                    {
                        foreach (DataRow prac in tbobchodniku.Rows)
                        {
                            if (ID_Skladu == prac["id"].ToString().ToLower())
                            {
                                aktualni = true;
                            }
                        }
                    }
                    //Pokud uživatel není aktuálně přihlášen ke skladu, ptám se ho , k jakému skladu se chce přihlásit
                    if (!aktualni || zobrazitOkno)
                    {
                        // The lost-access message appears only on an automatic check, not when the
                        // dialog was explicitly requested.
                        if (!aktualni && ID_Skladu != null && ID_Skladu != "" && !zobrazitOkno)
                        {
                            AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        // Any non-null list blocks the dialog, even an empty array.
                        if (seznamOtevrenychZavislychAgend != null)
                        {
                            //neumim prihlasit
                            string agendy = "";
                            foreach (string aa in seznamOtevrenychZavislychAgend)
                            {
                                agendy += aa + "\r\n";
                            }
                            AvMessageBoxDetail.Show("Pro nové přihlášení ke skladu nesmí být otevřená žádná agenda\n\r" +
                                "závislá na přihlášeném skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, false, agendy, "Seznam otevřených závislých agend:", false);
                            throw new InvisibleException();
                        }
                        // Cancel returns -1 as the count, and any other result counts as a
                        // successful login; the form is released with OdstranSeZPameti in both
                        // cases.
                        frmPrihlaseniKUsSkladu form = new frmPrihlaseniKUsSkladu();

                        if (System.Windows.Forms.DialogResult.Cancel == form.ShowAsDialog())
                        {
                            pocetPrihlasenych = -1;
                        }
                        else
                        {
                            uspesnePrihlasen = true;
                        }
                        form.OdstranSeZPameti();
                    }
                    break;
            }
            if (uspesnePrihlasen)
            {
                // After a login, a warehouse outside its validity dates gets a warning. If any
                // stock card has a non-zero pocet, the card names and counts are listed in the
                // detail.
                if (!PrihlSkladJePlatny())
                {
                    string seznamZbozi = "";                    
                    DataTable dtobchodniku = cUsSkladSingl_Proxy.VratTableKaretKeSkladu(ID_Skladu, false, CYVETO.CYVETOFramework.Session.Current.ID);
                    foreach (DataRow search in dtobchodniku.Rows)
                    {
                        if (Convert.ToInt32(search["pocet"]) != 0)
                        {
                            seznamZbozi += search["nazevZbozi"].ToString() + ",   " + search["pocet"].ToString() + "\r\n";
                        }
                    }
                    if (seznamZbozi != "")
                    {
                        AvMessageBoxDetail.Show("Přihlášený sklad má rozsah platnosti mimo aktuální datum,\n\r" +
                            "funkcionalita závislých agend bude omezena.\n\r" + "" +
                            "Některé karty nemají nulový stav zásob,\n\r" +
                            "pro manipulaci s nimi je potřeba zplatnit sklad.", "Info", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, false, seznamZbozi, "karta, pocet MJ:", false);
                    }
                    else
                    {
                        AvMessageBox.Show("Přihlášený sklad má rozsah platnosti mimo aktuální datum,\n\r" +
                            "funkcionalita závislých agend bude omezena.",
                            "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            return pocetPrihlasenych;
        }



        /// <summary>
        /// Nastavi ID skladu na nenalezene - odhlasi uzivatele ze skladu
        /// </summary>
        static public void Odhlasit()
        {
            // Only the ID is cleared, and the caption for module US is reset to the not-logged-in
            // text.
            ID_Skladu = null;

            AvDefinicePopiskuKModulumAgendam.NastavPopisek("US", "Účetní sklad : nepřihlášen");
        }
        #endregion
    }
}
