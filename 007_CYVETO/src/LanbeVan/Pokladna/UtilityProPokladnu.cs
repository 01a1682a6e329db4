/*
 * Builds the data table that feeds the printout of a cash-desk document.
 * VyrobTabulkuProTiskDokladu loads each related record through ClientLoad under the current
 * session ID: document kind, cash desk, issuing user and their employee, period, cost centre with
 * its address, and currency. It then fills one row of fixed columns from these records and from
 * the arguments. DejAdresuNaJedenRadek formats the cost centre address for the one-line header.
 * When two-sided printing is requested, the row is added a second time.
 */
namespace CYVETO.LanbeVan.Pokladna
{
    using System;
    using System.Collections;
    using System.Data;
    using CYVETO.LanbeVan.GlobalniCiselniky;
    using CYVETO.LanbeVan.RegistrZamestnancu;
    using CYVETO.CYVETOFramework;

    /// <summary>
    /// Komponenta provádějící akce pro účtárnu.
    /// </summary>
    public class UtilityProPokladnu
    {
        /// <summary>
        /// Standardní konstruktor.
        /// </summary>
        public UtilityProPokladnu()
        {
        }

        /// <summary>
        /// Vytvoří tabulku pro tisk dokladu.
        /// </summary>
        /// <param name="doklad"> Celý doklad </param>
        /// <param name="dva"> Pokud je tato hodnota platná, vyrobí se doklad pro 2 strany listu </param>
        /// <param name="kopie"> Implicitní stav kopie, pokud je k dispozici </param>
        /// <param name="adresa"> Adresa vystavitele </param>
        /// <param name="isCI"> Pokud se jedná o ustřední pokladnu </param>
        /// <returns> Tabulku obsahující dána data </returns>
        public static DataTable VyrobTabulkuProTiskDokladu(cPoDoklad doklad, bool dva, string kopie, cAdresa adresa, bool isCI)
        {
            // Vybrani informaci
            // Nacteni informaci o dokladu
            cAdresa vystavovatelAdresa = null;
            // The parameter must equal exactly "true"; any other value, including a different
            // letter case, switches the simple form off.
            bool PouzitJednoduchyFormular = cParametr.DejHodnotu("OO", "PO", "JednoduchyFormular", Session.Current.ID) == "true";

            cDruhPoDokladu druhDokladu = new cDruhPoDokladu(Session.Current.ID);
            // Each ClientLoad result replaces the empty instance created just before it, keyed by
            // the document's foreign key as a string.
            druhDokladu = (cDruhPoDokladu)druhDokladu.ClientLoad(doklad.CDruhPoDokladu_id.ToString());

            // Nacteni informaci o pokladne
            cPokladna pokladna = new cPokladna(Session.Current.ID);
            pokladna = (cPokladna)pokladna.ClientLoad(doklad.CPokladna_id.ToString());

            // Nacteni informaci o vystaviteli
            cUzivatel vystavovatel = new cUzivatel(Session.Current.ID);
            vystavovatel = (cUzivatel)vystavovatel.ClientLoad(doklad.CUzivatel_id.ToString());

            cZamestnanec vystavovatelZam = null;
            // The employee is loaded only when the user is linked to one; otherwise
            // vystavovatelZam stays null and the "vystavil" column later shows just the login.
            if (!vystavovatel.CZamestnanec_id.IsNull)
            {
                vystavovatelZam = new cZamestnanec(Session.Current.ID);
                vystavovatelZam = (cZamestnanec)vystavovatelZam.ClientLoad(vystavovatel.CZamestnanec_id.ToString());
            }

            // Nacteni informaci o obdobi
            cPoObdobi obdobi = new cPoObdobi(Session.Current.ID);
            obdobi = (cPoObdobi)obdobi.ClientLoad(doklad.CPoObdobi_id.ToString());

            // Nacteni informaci o stredisku
            cStredisko stredisko = new cStredisko(Session.Current.ID);
            stredisko = (cStredisko)stredisko.ClientLoad(pokladna.CStredisko_id.ToString());
            // A new cAdresa is created even when the cost centre has no address, so
            // DejAdresuNaJedenRadek always receives an object rather than null.
            vystavovatelAdresa = new cAdresa(Session.Current.ID);
            if (!stredisko.CAdresa_id.IsNull)
            {
                vystavovatelAdresa = (cAdresa)vystavovatelAdresa.ClientLoad(stredisko.CAdresa_id.ToString());
            }

            // Nacteni informaci o mene
            cMena mena = new cMena(Session.Current.ID);
            mena = (cMena)mena.ClientLoad(pokladna.CMena_id.ToString());

            // Vytvoreni tabulky
            DataTable table = new DataTable();

            // Definovani sloupcu v tabulce
            table.Columns.Add("storno");
            table.Columns.Add("nazevOrganizace");
            table.Columns.Add("cisloDokladu");
            table.Columns.Add("cisloPoDokladu");
            table.Columns.Add("kodPokladny");
            table.Columns.Add("datumVystaveni", typeof(DateTime));
            table.Columns.Add("datumKnihovani", typeof(DateTime));
            table.Columns.Add("ucelPlatby");
            table.Columns.Add("ucetniObdobi");
            table.Columns.Add("druhDokladu");
            table.Columns.Add("prilohy");
            table.Columns.Add("celkemPenez", typeof(decimal));
            table.Columns.Add("celkemPenezCM", typeof(decimal));
            table.Columns.Add("celkemPenezSlovy");
            table.Columns.Add("mena");
            table.Columns.Add("vystavil");
            table.Columns.Add("vystavilCislo");
            table.Columns.Add("prijem", typeof(Boolean));
            table.Columns.Add("kopie");
            table.Columns.Add("nazevFirmy");
            table.Columns.Add("osobniCislo");
            table.Columns.Add("ICO");
            table.Columns.Add("DIC");
            table.Columns.Add("ulice");
            table.Columns.Add("mesto");
            table.Columns.Add("PSC");
            table.Columns.Add("strediskoMestoUlice");
            table.Columns.Add("jednoduchyFormular", typeof(Boolean));

            // Naplneni dat
            DataRow row = table.NewRow();

            // Nastaveni jednoduchého formuláře
            row["jednoduchyFormular"] = PouzitJednoduchyFormular;

            // Nastaveni stornovani
            row["storno"] = "";
            // The document is marked as storno only when its storno reference equals its own ID,
            // that is, when it points to itself.
            if (!doklad.CPoDoklad_storno_id.IsNull)
                if (((SmallBaseObject)doklad).ID == doklad.CPoDoklad_storno_id.ToString())
                    row["storno"] = "STORNO - ";
            
            row["nazevOrganizace"] = pokladna.NazevOrganizace.ToString();
            row["strediskoMestoUlice"] = DejAdresuNaJedenRadek(vystavovatelAdresa);
            row["cisloDokladu"] = doklad.CisloDokladu.Value;
            row["cisloPoDokladu"] = doklad.CisloPoDokladu.Value;
            // A missing description is set to an empty string before the label is built, so cash
            // desk code "P1" without a description prints as "P1 ()".
            if (pokladna.PopisPokladny.IsNull)
            {
                pokladna.PopisPokladny = "";
            }
            row["kodPokladny"] = pokladna.KodPokladny.Value + " (" + pokladna.PopisPokladny.ToString() + ")";
            // Unless isCI is set, the printed issue date is the current server time, not the date
            // stored on the document.
            row["datumVystaveni"] = (!isCI) ? Enviroment.ServerInfo.Now : doklad.DatumVystaveni.Value;
            row["datumKnihovani"] = doklad.DatumKnihovani.Value;
            row["ucelPlatby"] = doklad.UcelPlatby.Value;
            row["ucetniObdobi"] = obdobi.Obdobi.ToString();
            // With kind code "A1" and description "text" this gives "A1, text"; without a
            // description it gives just "A1".
            row["druhDokladu"] = druhDokladu.KodDruhu.ToString() + ((!druhDokladu.PopisDruhu.IsNull) ? ", " + druhDokladu.PopisDruhu.ToString() : "");

            decimal celkem = new decimal(0);
            decimal celkemCM = new decimal(0);
            // If the first conversion throws, both totals stay zero. If only the second throws,
            // celkem keeps its value and celkemCM stays zero. The amount in words is always built
            // from celkemCM.
            try
            {
                celkem = doklad.CastkaCelkem.ToDecimal();
                celkemCM = doklad.CastkaCelkemCM.ToDecimal();
            }
            catch (InvalidOperationException)
            {
            }

            row["celkemPenez"] = celkem;
            row["celkemPenezCM"] = celkemCM;
            row["mena"] = mena.Kod;
            // Only the code "CZK" is replaced by the symbol "Kč"; any other currency prints its
            // code unchanged.
            if (mena.Kod == "CZK")
            {
                row["mena"] = "Kč";
            }
            row["celkemPenezSlovy"] = UserFunction.PrevedCisloNaString(celkemCM);
            row["vystavil"] = vystavovatel.Login.ToString();
            if (vystavovatelZam != null)
            {
                row["vystavil"] = row["vystavil"].ToString() + " (" + vystavovatelZam.TitulPrijmeniJmenoTitul + ") ";
            }

            row["vystavilCislo"] = vystavovatel.OsobniCislo.ToString();
            // The document counts as an income only when the kind's type is exactly "P".
            row["prijem"] = druhDokladu.TypDruhu.ToString() == "P";
            row["prilohy"] = doklad.Tisk_prilohy.ToString();
            row["kopie"] = kopie;


            // With a print employee set, the name and personal number come from that employee, and
            // the address, ICO and DIC columns stay unset.
            if (!doklad.Tisk_cZamestnanec_id.IsNull)
            {
                cZamestnanec zamestnanec = new cZamestnanec(Session.Current.ID);
                zamestnanec = (cZamestnanec)zamestnanec.ClientLoad(doklad.Tisk_cZamestnanec_id.ToString());
                row["nazevFirmy"] = zamestnanec.TitulPrijmeniJmenoTitul;
                row["osobniCislo"] = zamestnanec.OsobniCislo.ToString();
            }
            else
            {
                // With no address passed in, one is looked up by the document's ID under object
                // name "cPokladna", and the first returned row is used. If nothing is found, the
                // new unloaded cAdresa is used as it is.
                if (adresa == null)
                {
                    adresa = new cAdresa(Session.Current.ID);
                    Hashtable ht = new Hashtable();

                    ht.Add("cObject_id", ((SmallBaseObject)doklad).ID);
                    ht.Add("cObject_name", "cPokladna");
                    DataTable tab = cBaseDataCommunication.VratTabulkuZSQL("cAdresa", Session.Current.ID, null, ht);
                    if (tab.Rows.Count > 0)
                    {
                        adresa = (cAdresa)adresa.ClientLoad(tab.Rows[0]["id"].ToString());
                    }
                    ht.Clear();
                    ht = null;
                }

                // The slash appears only when both house numbers exist, so 12 and 3 give "12/3".
                string lomitko = (!adresa.CisloDomovni.IsNull && !adresa.CisloOrientacni.IsNull) ? "/" : "";
                row["ulice"] = adresa.Ulice.ToString() + " " + adresa.CisloDomovni.ToString() + lomitko + adresa.CisloOrientacni.ToString();
                row["mesto"] = adresa.Obec.ToString();
                row["PSC"] = adresa.Psc.ToString();

                // A company name, when present, overwrites the personal name set just before it
                // and also fills ICO and DIC.
                if (!doklad.Tisk_jmenoPrijmeni.IsNull)
                    row["nazevFirmy"] = doklad.Tisk_jmenoPrijmeni.ToString();
                if (!doklad.Tisk_nazevFirmy.IsNull)
                {
                    row["nazevFirmy"] = doklad.Tisk_nazevFirmy.ToString();
                    row["ICO"] = doklad.Tisk_ICO.ToString();
                    row["DIC"] = doklad.Tisk_DIC.ToString();
                }
            }

            // Pridani radku do tabulky
            table.Rows.Add(row);

            // V pripade dvou stran kopie dokladu v jedne provedu ziskani stejneho radku znovu pro 2 stranu
            if (dva) // Tisk na jednu stranu
            {
                // The values are copied column by column into a new row, because a DataRow can
                // belong to only one table position. This gives two identical rows for the two
                // halves of the sheet.
                DataRow row2 = table.NewRow();

                for (int i = 0; i < table.Columns.Count; i++)
                    row2[i] = row[i];

                // Pridani radku do tabulky
                table.Rows.Add(row2);
            }

            // Vraceni tabulky
            return table;
        }

        /// <summary>
        /// Vrací adresu v jednom řádku pro výtisky tiskopisů.
        /// </summary>
        /// <param name="_cAdresa">Adresa</param>
        /// <returns>Plný popis umístění</returns>
        private static string DejAdresuNaJedenRadek(cAdresa _cAdresa)
        {
            string retEx = "";

            // For example, PSC "11000", Obec "Praha", Ulice "Dlouhá" with numbers 5 and 7 give
            // "11000, Praha, Dlouhá 5/7". Without any numbers, the trailing space after the street
            // remains.
            retEx = _cAdresa.Psc.ToString() + ", " + _cAdresa.Obec.ToString() + ", " + _cAdresa.Ulice.ToString() + " ";
            if (!_cAdresa.CisloDomovni.IsNull)
            {
                retEx += _cAdresa.CisloDomovni.ToString();
            }
            if (!_cAdresa.CisloDomovni.IsNull && !_cAdresa.CisloOrientacni.IsNull)
            {
                retEx += "/";
            }
            if (!_cAdresa.CisloOrientacni.IsNull)
            {
                retEx += _cAdresa.CisloOrientacni.ToString();
            }
            return retEx;
        }
    }
}
