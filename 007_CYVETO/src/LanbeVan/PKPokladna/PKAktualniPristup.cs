/*
 * Keeps the current user's cash-register context for the session: the signed-in register, its
 * processing state, cost centre, period, document-type list and cash balance. Each of these lives
 * in Session.Current.StaticStack under its own fixed key, so every property read and write goes
 * through the current session. OdhlasSe clears that state, but it first checks the registry of
 * dependent agendas and throws if any are still registered. ObnovSiObdobi reloads the period from
 * the server, and ProjedAutomatickeAkce calls it after an automatic closing. InfoText and
 * InfoTextDoGridu query the register totals on every read, and RefreshStatusBarVAgendach pushes
 * both texts into the given agenda and into the registered dependent agendas.
 */
using System;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Prizpusobeni;
using CYVETO.LanbeVan;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.WinControls.Agendy;

namespace CYVETO.LanbeVan.PKPokladna
{
    public partial class PKAktualniPristup
    {
        #region Private constant definitions
        private static bool uzSemSeZachytil = false;
        /// <summary>
        /// Represents aktualni ucetni rok
        /// </summary>
        public static DBGuid cUcetniRok_id = null;
        #endregion

        public enum PrijemVydejEnum : int
        {
            Prijem = 0,
            Vydej = 1,
        }

        public PKAktualniPristup()
        {
        }//PokladnaAktualniPristup


        /// <summary>
        /// Provede kontrolu na pokladní specifické podmínky pro přihlášení uživatele.
        /// </summary>
        /// <returns>
        /// <b>true</b> - uživatel je přihlášen k pokladně a v aktuálním období<br>
        /// <b>false</b> - uživatel je odhlášen
        /// </returns>
        public static bool JePrihlasen()
        {
            // Delegates to the overload with the flag set to false, so the result is whatever that
            // overload decides for false.
            return JePrihlasen(false);
        }//JePrihlasen

        public static void ProjedAutomatickeAkce()
        {
            // Convert.ToInt32 throws if the stored parameter is not numeric. This read happens
            // before the Obdobi null check, so it runs even when no period is set.
            int plaforda = Convert.ToInt32(cParametr.DejHodnotu("OO","PK", "MaxValueHlavni", Session.Current.ID));
            // automatická uzávěrka
            if (Obdobi == null)
                return;
            // The month is the two characters at index 2 and 3 of the period text. For a period
            // whose text is "2405", Substring(2, 2) gives "05", so mesicAkt is 5. Text shorter
            // than four characters makes Substring throw before the try block is reached.
            int mesicAkt = Convert.ToInt32(Obdobi.Obdobi.ToString().Substring(2, 2));
            // The closing runs only when the register has automatic closing switched on and the
            // month is 1 to 11. With a month of 12 the method does nothing.
            if (Pokladna.AutomatickaUzaverka.ToBoolean() && mesicAkt<12)
            {
                try
                {
                    // The period is refreshed only after the closing succeeds, because the closing
                    // can change which period is current. If UdelejUzaverku throws, neither the
                    // message nor the refresh happens.
                    cPKPokladnaSingl_Proxy.UdelejUzaverku(Pokladna);
                    CYVETOAplication.MessageBox.Show("Byly splěny podmínky pro automatickou uzávěrku. Pokladní období předcházejícího měsíce bylo uzavřeno.", "Info",CYVETOMessageBoxButtons.OK,CYVETOMessageBoxIcon.Information);
                    PKAktualniPristup.ObnovSiObdobi();
                }
                catch (CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException)
                {
                }
                catch (System.Exception ex)
                {
                    // Neither catch rethrows, so the caller goes on as if the closing had been
                    // attempted. OnlyMessageBoxException is ignored silently, and any other
                    // exception is reported together with the session ID and login name.
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
            }
        }

        /// <summary>
        /// Odhlášení uživatele
        /// </summary>
        public static void OdhlasSe()
        {
            // SeznamZavislosti returns null, not an empty array, when no agenda is registered, so
            // null means sign-out may go ahead.
            IDefiniceAgendy[] zavislosti = SeznamZavislosti();
            if (zavislosti != null)
            {
                String text = "Nejsou ukončeny tyto agendy: ";
                // Every label gets a trailing separator. Agendas labelled A and B give "Nejsou
                // ukončeny tyto agendy: A, B, ".
                for (int i = 0; i < zavislosti.Length; i++)
                    text += zavislosti[i].Label + ", ";
                // The exception is thrown before any state is cleared, so the user stays fully
                // signed in.
                throw new POUzivateleNelzeOdlogovatException(text);
            }


            // Only these four values are reset. Obdobi, SeznamIDDruhuDokladu, PenezNaKase, the
            // agenda registry and the static flags keep their stored values.
            Pokladna = null;
            StavZpracovani = null;
            Stredisko = null;
            cUcetniRok_id = null;
        }

        /// <summary>
        /// Obnoví jen objekt PKObdobi - pokud došlo k jeho změně v globálním číselníku Obdobi, pak je nutno objekt v session obnovit
        /// </summary>
        public static void ObnovSiObdobi()
        {
            if (PKAktualniPristup.JePrihlasen())
            {
                // Needs a signed-in register, because Pokladna.ID is dereferenced. That is why the
                // call is guarded by JePrihlasen.
                cPKObdobi obdobi_novy = cPKObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, Pokladna.ID);
                // A null answer from the server leaves the previously stored period in place
                // rather than clearing it.
                if (obdobi_novy != null)
                    PKAktualniPristup.Obdobi = obdobi_novy;
            }
        }

        /// <summary>
        /// Pokladna which the user is signed into.<br> 
        /// null if he isn't signed.
        /// </summary>
        public static cPKPokladna Pokladna
        {
            get
            {
                cPKPokladna retVal = null;
                // Returns null when nothing is stored under the key. If an object of another type
                // was stored under the same key, the cast throws.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"] != null)
                    retVal = (cPKPokladna)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"] = value;
            }
        }//Pokladna

        /// <summary>
        /// This flag is a plain static field, not a session stack entry, so every session in the
        /// process shares it and OdhlasSe does not reset it.
        /// </summary>
        private static bool isDanovyDoklad = false;
        /// <summary>
        /// Pokud true, tak doklad bude danovy
        /// </summary>
        public static bool IsDanovyDoklad
        {
            get { return isDanovyDoklad; }
            set { isDanovyDoklad = value; }
        }

        /// <summary>
        /// Like isDanovyDoklad, this is a plain static field shared across sessions. It starts as
        /// Prijem.
        /// </summary>
        private static PrijemVydejEnum prijemVydej = PrijemVydejEnum.Prijem;
        public static PrijemVydejEnum PrijemVydej
        {
            set { prijemVydej = value; }
            get { return prijemVydej; }
        }

        /// <summary>
        /// Stav zpracovani pri prihlaseni
        /// null if user isn't signed in
        /// </summary>
        public static cPKStavZpracovani StavZpracovani
        {
            get
            {
                cPKStavZpracovani retVal = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"] != null)
                    retVal = (cPKStavZpracovani)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"] = value;
            }
        }//StavZpracovani

        /// <summary>
        /// Stredisko uzivatele pri prihlaseni k pokladne
        /// </summary>
        public static cStredisko Stredisko
        {
            get
            {
                cStredisko retVal = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"] != null)
                    retVal = (cStredisko)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"] = value;
            }
        }// Stredisko


        /// <summary>
        /// represent PKObdobi from GC Obdobi, which is selected now
        /// </summary>
        public static cPKObdobi Obdobi
        {
            get
            {
                cPKObdobi retVal = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"] != null)
                    retVal = (cPKObdobi)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"] = value;
            }
        }//Obdobi

        /// <summary>
        /// Stack slouzi pro agendy, ktere chteji zavolat JEDNU novou agendu, misto Current.Pks.PracDruhDokladu_id
        /// </summary>
        public static string[] SeznamIDDruhuDokladu
        {
            get
            {
                string[] retVal = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"] != null)
                    retVal = (string[])Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"] = value;
            }
        }

        /// <summary>
        /// Uchovava se zde mnozstvi penez v hl. mene aktualni pokladny, ktere si vraci funkce GetPoklInfo
        /// </summary>
        public static decimal PenezNaKase
        {
            get
            {
                // -1 is returned until a balance has been stored, which InfoText does on each read
                // while a register is signed in.
                decimal retVal = -1;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"] != null)
                    retVal = (decimal)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"] = value;
            }
        }

        public static string[] InfoText
        {
            get
            {
                // The four entries are label prefixes. Each one is completed with a value below,
                // or left bare when no register is signed in.
                String[] retVal = { "Aktuální pokladna: ", "Stav přihlášení: ", "Období: ", "Středisko: " };
                if (Pokladna != null)
                {
                    // Each read of this property queries the server again. Only the first row of
                    // the result is used, so an empty table makes Rows[0] throw.
                    System.Data.DataTable dt = CYVETO.LanbeVan.PKPokladna.cPKPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
                    decimal SumaCelkem = Convert.ToDecimal(dt.Rows[0]["sumaCelkem"]);
                    decimal SumaZaknihovano = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovano"]);
                    decimal SumaCelkemCM = Convert.ToDecimal(dt.Rows[0]["sumaCelkemCM"]);
                    decimal SumaZaknihovanoCM = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovanoCM"]);
                    // Of the four sums, only the total is used: it is cached here for other code
                    // to read through PenezNaKase.
                    PKAktualniPristup.PenezNaKase = SumaCelkem;
                    retVal[0] = retVal[0] + Pokladna.KodPokladny.ToString() + ", " + Pokladna.PopisPokladny.ToString();
                    // StavZpracovani and Stredisko are dereferenced without a null check. They
                    // must therefore be set whenever Pokladna is set.
                    retVal[1] = retVal[1] + StavZpracovani.Stav.ToString();
                    if (Obdobi != null)
                        retVal[2] = retVal[2] + Obdobi.Obdobi.ToString();
                    else
                        retVal[2] = retVal[2] + "Nenalezeno";
                    retVal[3] = retVal[3] + Stredisko.Cislo.ToString();
                }
                else
                    retVal[0] = retVal[0] + "Uživatel není přihlášen k žádné pokladně.";

                return retVal;
            }
        }

        public static string[] InfoTextDoGridu
        {
            get
            {
                // The first entry is the expected balance (total) and the second is the booked
                // balance.
                String[] retVal = { "Předpokládaný zůstatek: ", "Zůstatek: " };
                if (Pokladna != null)
                {
                    System.Data.DataTable dt = CYVETO.LanbeVan.PKPokladna.cPKPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
                    decimal SumaCelkem = Convert.ToDecimal(dt.Rows[0]["sumaCelkem"]);
                    decimal SumaZaknihovano = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovano"]);
                    decimal SumaCelkemCM = Convert.ToDecimal(dt.Rows[0]["sumaCelkemCM"]);
                    decimal SumaZaknihovanoCM = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovanoCM"]);

                    // When the register's currency differs from the domestic currency, the sums in
                    // the register's currency are shown with that currency's code. Otherwise the
                    // domestic sums are shown with no code.
                    if (Pokladna.CMena_id != Enviroment.GetCDomaciMena_id(Session.Current.ID))
                    {
                        // zobrazit cenu v mene pokladny
                        CYVETO.LanbeVan.GlobalniCiselniky.cMena obj = new CYVETO.LanbeVan.GlobalniCiselniky.cMena(Session.Current.ID);
                        // The currency record is loaded only to obtain its Kod for the display
                        // suffix.
                        obj = (CYVETO.LanbeVan.GlobalniCiselniky.cMena)obj.ClientLoad(Pokladna.CMena_id.ToString());

                        // "N2" formats with two decimals and the current culture's separators. For
                        // example, 1234.5 becomes 1,234.50 under en-US.
                        retVal[0] = retVal[0] + SumaCelkemCM.ToString("N2") + " " + obj.Kod.ToString(); 
                        retVal[1] = retVal[1] + SumaZaknihovanoCM.ToString("N2") + " " + obj.Kod.ToString(); 
                    }
                    else
                    {
                        retVal[0] = retVal[0]+ SumaCelkem.ToString("N2");
                        retVal[1] = retVal[1]+ SumaZaknihovano.ToString("N2");
                    }
                }
                else
                    retVal[0] += "Uživatel není přihlášen k žádné pokladně.";

                return retVal;
            }
        }

        /// <summary>
        /// pomocna hashtable, ktera obsahuje agendy, ktere necham nastartovat, pokud je NEPLATNY uzivatel/neni nikdo prihlasen
        /// pouziti je v Aplication_idle (Session.cs)
        /// </summary>
        private static Hashtable otevreneAgendy
        {
            get
            {
                Hashtable retVal = null;
                // The Hashtable is created lazily on first read, so the getter never returns null.
                // Its keys are agenda IDs.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] == null)
                    Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] = new Hashtable();
                retVal = (Hashtable)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"];
                return retVal;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] = value;
            }
        }//otevreneAgendy

        /// <summary>
        /// prida agendu mezi ty, ktere mohou zustat otevrene pri NEPLATNEM uzivateli/nikdo neprihlasen
        /// </summary>
        /// <param name="agenda">agenda, ktera se ma zavirat</param>
        public static void PridejZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // The Hashtable indexer returns null for a missing key. Registering the same ID twice
            // keeps the first agenda and avoids the exception Hashtable.Add throws on a duplicate
            // key.
            if (otevreneAgendy[agenda.ID] == null)
                otevreneAgendy.Add(agenda.ID, agenda);
        }//PridejZavislostNaAgende

        /// <summary>
        /// odebere agendu z "povolenych" pri prelogovani na NEPLATNEHO uzivatele/nikdo neprihlasen
        /// </summary>
        /// <param name="agenda">agenda, ktera ne ==> zavirat</param>
        public static void UberZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // Removing goes by ID, so the removed entry is whichever agenda was registered first
            // under that ID.
            if (otevreneAgendy[agenda.ID] != null)
                otevreneAgendy.Remove(agenda.ID);
        }//UberZavislostNaAgende

        /// <summary>
        /// uzivatel, ktery se chce prelogovat na jinak
        /// </summary>
        /// <returns>pokud je seznam == null, tak je vslec ok, pokud ne, pak nejsou uzavreny agendy, ktere maji zavislost na aktualnim uzivateli</returns>
        public static IDefiniceAgendy[] SeznamZavislosti()
        {
            //odkazy na agendy, ktere se mazou ze seznamu
            IDefiniceAgendy[] retVal = null;

            if (otevreneAgendy.Count > 0)
            {
                // The array is created as PraAgenda[], so storing a registered agenda that is not
                // a PraAgenda throws ArrayTypeMismatchException. The element order follows
                // Hashtable enumeration, not registration order.
                retVal = new PraAgenda[otevreneAgendy.Count];

                IDictionaryEnumerator enumerator = otevreneAgendy.GetEnumerator();
                int index = 0;
                while (enumerator.MoveNext())
                    retVal[index++] = (IDefiniceAgendy)enumerator.Value;
            }//if
            return retVal;
        }//SeznamZavislosti

        /// <summary>
        /// Metoda zaktualizuje informacni panel v PraAgende a dalsich zavislych agendach
        /// </summary>
        public static void RefreshStatusBarVAgendach(PraAgenda agenda)
        {
            // Both texts are read once, before the loops. Each read queries the server, so one
            // refresh costs two queries no matter how many agendas there are.
            string[] infoText = InfoText;
            string[] infoTextGrid = InfoTextDoGridu;
            int index = 0;

            // The agenda passed in receives only the general info text. The grid balance texts go
            // only to the registered dependent agendas.
            if (agenda != null)
            {
                for (index = 0; index < infoText.Length; index++)
                    agenda.SetInfoBarText(index, infoText[index]);
            }

            IDefiniceAgendy[] zavisleAgendy = SeznamZavislosti();
            if (zavisleAgendy != null)
            {
                for (int i = 0; i < zavisleAgendy.Length; i++)
                {
                    for (index = 0; index < infoText.Length; index++)
                        ((PraAgenda)zavisleAgendy[i]).SetInfoBarText(index, infoText[index]);
                    for (index = 0; index < infoTextGrid.Length; index++)
                    {
                        // The balance texts are set only when the agenda's list is an
                        // AvSeznamSCudly. Other lists are skipped without error.
                        if (((PraAgenda)zavisleAgendy[i]).Seznam is AvSeznamSCudly)
                            ((AvSeznamSCudly)((PraAgenda)zavisleAgendy[i]).Seznam).SetInfoBarText(index, infoTextGrid[index]);
                    }
                }//for
            }//if
        }//RefreshStatusBarVAgendach
    }//class
}//namespace
