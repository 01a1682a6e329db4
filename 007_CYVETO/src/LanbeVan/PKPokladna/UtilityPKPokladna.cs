/*
 * Builds the DataTable that the print report of one cPKDoklad binds to. The table has one row, or
 * two identical rows when dva is set. VyrobTabulkuProTiskDokladu loads the related cPKDokladDruh,
 * cPKPokladna, cUzivatel with its cZamestnanec, cPKObdobi, cStredisko with its cAdresa, and cMena,
 * each through ClientLoad with the current session ID, then formats their values into named
 * columns. A VAT breakdown per rate comes from a further query over the document's lines, and only
 * when a stored parameter enables it. DejAdresuNaJedenRadek formats the cStredisko address, while
 * UlozG2GPKOperacePKDokladDruh is a separate pass-through.
 */
using System;
using System.Data;
using System.Collections;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// All members used are static; the public constructor creates an instance with no state.
    /// </summary>
    public class UtilityPKPokladna
    {
        public UtilityPKPokladna()
        {
        }

        /// <summary>
        /// metoda sestaví tabulku pro reporty na základě doklady
        /// </summary>
        /// <param name="doklad">pkDoklad, pro který je tabulka sestavována</param>
        /// <param name="dva">kdy se tiskne na jeden formát a údaje se zmenší na poloviční velikost</param>
        /// <returns>tabulka s hodnotami pro report tisku dokladu</returns>
        public static DataTable VyrobTabulkuProTiskDokladu(CYVETO.LanbeVan.PKPokladna.cPKDoklad doklad, CYVETO.CYVETOFramework.cAdresa adresa, bool dva, string kopie)
        {
            // The adresa argument is used for the counterparty only when the document has no
            // CZamestnanec_id, and kopie is copied unchanged into the kopie column.
            CYVETO.CYVETOFramework.cAdresa strediskoAdresa = null;
            // Both parameters count as enabled only when their stored value is exactly the
            // lowercase string "true"; any other value, including "True", counts as false.
            bool jednoduchyFormular = (CYVETO.CYVETOFramework.cParametr.DejHodnotu("OO", "PK", "JednoduchyFormular", CYVETO.CYVETOFramework.Session.Current.ID) == "true");
            bool castkyDPHFormular = (CYVETO.CYVETOFramework.cParametr.DejHodnotu("OO", "PK", "CastkyDphFormular", CYVETO.CYVETOFramework.Session.Current.ID) == "true");

            // Each lookup below follows the same pattern: construct with the session ID, then
            // replace the instance with the object ClientLoad returns for the given ID.
            CYVETO.LanbeVan.PKPokladna.cPKDokladDruh pkDokladDruh = new CYVETO.LanbeVan.PKPokladna.cPKDokladDruh(CYVETO.CYVETOFramework.Session.Current.ID);
            pkDokladDruh = (CYVETO.LanbeVan.PKPokladna.cPKDokladDruh)pkDokladDruh.ClientLoad((string)doklad.CPKDokladDruh_id);

            CYVETO.LanbeVan.PKPokladna.cPKPokladna pkPokladna = new CYVETO.LanbeVan.PKPokladna.cPKPokladna(CYVETO.CYVETOFramework.Session.Current.ID);
            pkPokladna = (CYVETO.LanbeVan.PKPokladna.cPKPokladna)pkPokladna.ClientLoad((string)doklad.CPKPokladna_id);

            CYVETO.CYVETOFramework.cUzivatel uzivatel = new CYVETO.CYVETOFramework.cUzivatel(CYVETO.CYVETOFramework.Session.Current.ID);
            uzivatel = (CYVETO.CYVETOFramework.cUzivatel)uzivatel.ClientLoad((string)doklad.CUzivatel_id);

            CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec zamestnanec = null;
            // The employee record is loaded only when the user is linked to one; otherwise
            // zamestnanec stays null and vystavil shows the login alone.
            if (!(uzivatel.CZamestnanec_id.IsNull))
            {
                zamestnanec = new CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec(CYVETO.CYVETOFramework.Session.Current.ID);
                zamestnanec = (CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec)zamestnanec.ClientLoad((string)uzivatel.CZamestnanec_id);
            }

            CYVETO.LanbeVan.PKPokladna.cPKObdobi pkObdobi = new CYVETO.LanbeVan.PKPokladna.cPKObdobi(CYVETO.CYVETOFramework.Session.Current.ID);
            pkObdobi = (CYVETO.LanbeVan.PKPokladna.cPKObdobi)pkObdobi.ClientLoad((string)doklad.CPKObdobi_id);

            CYVETO.LanbeVan.RegistrZamestnancu.cStredisko stredisko = new CYVETO.LanbeVan.RegistrZamestnancu.cStredisko(CYVETO.CYVETOFramework.Session.Current.ID);
            stredisko = (CYVETO.LanbeVan.RegistrZamestnancu.cStredisko)stredisko.ClientLoad((string)pkPokladna.CStredisko_id);
            // A fresh cAdresa is created even when the cStredisko has no address, so
            // DejAdresuNaJedenRadek always receives a non-null object.
            strediskoAdresa = new CYVETO.CYVETOFramework.cAdresa(CYVETO.CYVETOFramework.Session.Current.ID);
            if (!(stredisko.CAdresa_id.IsNull))
            {
                strediskoAdresa = (CYVETO.CYVETOFramework.cAdresa)strediskoAdresa.ClientLoad((string)stredisko.CAdresa_id);
            }

            CYVETO.LanbeVan.GlobalniCiselniky.cMena mena = new CYVETO.LanbeVan.GlobalniCiselniky.cMena(CYVETO.CYVETOFramework.Session.Current.ID);
            mena = (CYVETO.LanbeVan.GlobalniCiselniky.cMena)mena.ClientLoad((string)pkPokladna.CMena_id);

            //zalozeni tabulky
            DataTable dt = new DataTable();
            // Columns added without a type hold strings; the typed columns convert each assigned
            // value to DateTime, decimal or bool, so a string such as the one at
            // castkaCelkemBezDph must parse as that type.
            dt.Columns.Add("storno");
            dt.Columns.Add("nazevOrganizace");
            dt.Columns.Add("cisloDokladu");
            dt.Columns.Add("cisloPoDokladu");
            dt.Columns.Add("kodPokladny");
            dt.Columns.Add("datumVystaveni", typeof(DateTime));
            dt.Columns.Add("datumKnihovani", typeof(DateTime));
            dt.Columns.Add("ucelPlatby");
            dt.Columns.Add("ucetniObdobi");
            dt.Columns.Add("druhDokladu");
            dt.Columns.Add("prilohy");
            dt.Columns.Add("celkemPenez", typeof(decimal));
            dt.Columns.Add("celkemPenezCM", typeof(decimal));
            dt.Columns.Add("celkemPenezSlovy");
            dt.Columns.Add("mena");
            dt.Columns.Add("vystavil");
            dt.Columns.Add("vystavilCislo");
            dt.Columns.Add("prijem", typeof(bool));
            dt.Columns.Add("kopie");
            dt.Columns.Add("nazevFirmy");
            dt.Columns.Add("osobniCislo");
            dt.Columns.Add("ICO");
            dt.Columns.Add("DIC");
            dt.Columns.Add("ulice");
            dt.Columns.Add("mesto");
            dt.Columns.Add("PSC");
            dt.Columns.Add("strediskoMestoUlice");
            dt.Columns.Add("jednoduchyFormular", typeof(bool));
            dt.Columns.Add("zobrazDPH", typeof(bool));
            dt.Columns.Add("castkaCelkemBezDph", typeof(decimal));
            dt.Columns.Add("castkaCelkemDph", typeof(decimal));
            dt.Columns.Add("castkaDph_0", typeof(decimal));
            dt.Columns.Add("sazbaDph_0", typeof(decimal));
            dt.Columns.Add("castkaDph_10", typeof(decimal));
            dt.Columns.Add("sazbaDph_10", typeof(decimal));
            dt.Columns.Add("castkaDph_20", typeof(decimal));
            dt.Columns.Add("sazbaDph_20", typeof(decimal));
            dt.Columns.Add("castkaBezDph_0", typeof(decimal));
            dt.Columns.Add("castkaBezDph_10", typeof(decimal));
            dt.Columns.Add("castkaBezDph_20", typeof(decimal));

            DataRow dr = dt.NewRow();
            dr["jednoduchyFormular"] = jednoduchyFormular;
            dr["storno"] = "";
            // The STORNO prefix is set only when the document's storno link holds the document's
            // own ID, compared as strings; a document that points to a different one prints
            // without it.
            if (!(doklad.CPKDoklad_id_storno).IsNull)
            {
                if (doklad.ID == doklad.CPKDoklad_id_storno.ToString())
                {
                    dr["storno"] = "STORNO - ";
                }
            }
            dr["nazevOrganizace"] = pkPokladna.NazevOrganizace.ToString();
            dr["strediskoMestoUlice"] = DejAdresuNaJedenRadek(strediskoAdresa);
            dr["cisloDokladu"] = doklad.CisloDokladu.Value;
            dr["cisloPoDokladu"] = doklad.CisloPoDokladu.Value;
            // A null PopisPokladny is replaced in memory with an empty string, so a cash desk
            // without a description prints as e.g. "P1 ()".
            if ((pkPokladna.PopisPokladny).IsNull)
            {
                pkPokladna.PopisPokladny = "";
            }
            dr["kodPokladny"] = pkPokladna.KodPokladny.Value + " (" + pkPokladna.PopisPokladny.ToString() + ")";
            dr["datumVystaveni"] = doklad.DatumVystaveni.Value;
            dr["datumKnihovani"] = doklad.DatumKnihovani.Value;
            dr["ucelPlatby"] = doklad.UcelPlatby.Value;
            dr["ucetniObdobi"] = pkObdobi.Obdobi.ToString();
            // For example KodDruhu "A1" with no PopisDruhu gives "A1", and with PopisDruhu "Text"
            // gives "A1, Text".
            dr["druhDokladu"] = pkDokladDruh.KodDruhu.ToString() + (pkDokladDruh.PopisDruhu.IsNull? "": ", " + pkDokladDruh.PopisDruhu.ToString());

            Decimal castkaCelkemKc = 0;
            Decimal castkaCelkemCM = 0;
            // Any InvalidOperationException in this block is swallowed: both totals stay 0 if it
            // occurs before they are read, columns already set keep their values, and the rest
            // stay DBNull.
            try
            {
                castkaCelkemKc = doklad.CastkaCelkem.ToDecimal();
                castkaCelkemCM = doklad.CastkaCelkemCM.ToDecimal();
                // With the breakdown disabled, no line data is read and the report receives zeros
                // in the else branch.
                if (castkyDPHFormular)
                {
                    if (!(doklad.CastkaCelkemBezDph.IsNull)) { dr["castkaCelkemBezDph"] = doklad.CastkaCelkemBezDph.ToString(); }
                    // Total VAT is the gross total minus the net total, e.g. 1210 - 1000 = 210;
                    // the column stays empty when either total is null.
                    if (!(doklad.CastkaCelkem.IsNull || doklad.CastkaCelkemBezDph.IsNull))dr["castkaCelkemDph"] = (doklad.CastkaCelkem.ToDecimal() - doklad.CastkaCelkemBezDph.ToDecimal()).ToString();
                    Hashtable kriteriumRadku = new Hashtable();
                    kriteriumRadku.Add("cPKDoklad_id", doklad.ID);
                    // Fetches every line of this document; each line with a cSazbaDph_id
                    // contributes to at most one of three rate buckets.
                    DataTable tabulkaRadku = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cPKDokladRadek", CYVETO.CYVETOFramework.Session.Current.ID, null, kriteriumRadku);
                    Decimal castkaDPH_0 = 0;
                    Decimal castkaDPH_10 = 0;
                    Decimal castkaDPH_20 = 0;
                    Decimal castkaBezDPH_0 = 0;
                    Decimal castkaBezDPH_10 = 0;
                    Decimal castkaBezDPH_20 = 0;
                    // sazbaDph is declared outside the loop, so a line whose rate lookup does not
                    // return exactly one row is bucketed with the previous line's rate, or with 0
                    // if no earlier line set one.
                    Decimal sazbaDph = 0;
                    foreach (DataRow row in tabulkaRadku.Rows)
                    {
                        if (!String.IsNullOrEmpty(row["cSazbaDph_id"].ToString()))
                        {
                            Hashtable kriteriumSazby = new Hashtable();
                            kriteriumSazby.Add("id", row["cSazbaDph_id"].ToString());
                            DataTable tabulkaSazbyDph = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(row["cSazbaDph_id"].ToString(), "cSazbaDPH", CYVETO.CYVETOFramework.Session.Current.ID, null, kriteriumSazby);
                            if (tabulkaSazbyDph.Rows.Count == 1)
                            { sazbaDph = Convert.ToDecimal(tabulkaSazbyDph.Rows[0]["sazba"].ToString()); }

                            Decimal castkaBezDph = 0;
                            // A line without a net amount counts its gross castka as net, so it
                            // adds nothing to the VAT sum of its bucket.
                            if (String.IsNullOrEmpty(row["castkaBezDph"].ToString()))
                            {
                                castkaBezDph = (Decimal)(row["castka"]);
                            }
                            else
                            {
                                castkaBezDph = (Decimal)(row["castkaBezDph"]);
                            }

                            // Only rates of exactly 0, 10 or 20 are summed, so a line with any
                            // other rate lands in no bucket. Example: castka 121, net 110, rate 10
                            // adds 11 to castkaDPH_10 and 110 to castkaBezDPH_10.
                            if (sazbaDph == 0)
                            {
                                castkaDPH_0 = castkaDPH_0 + ((Decimal)(row["castka"]) - castkaBezDph);
                                castkaBezDPH_0 = castkaBezDPH_0 + castkaBezDph;
                            }
                            if (sazbaDph == 10)
                            {
                                castkaDPH_10 = castkaDPH_10 + ((Decimal)(row["castka"]) - castkaBezDph);
                                castkaBezDPH_10 = castkaBezDPH_10 + castkaBezDph;
                            }
                            if (sazbaDph == 20)
                            {
                                castkaDPH_20 = castkaDPH_20 + ((Decimal)(row["castka"]) - castkaBezDph);
                                castkaBezDPH_20 = castkaBezDPH_20 + castkaBezDph;
                            }
                        }
                    }

                    dr["castkaDph_0"] = castkaDPH_0;
                    dr["castkaDph_10"] = castkaDPH_10;
                    dr["castkaDph_20"] = castkaDPH_20;
                    dr["castkaBezDph_0"] = castkaBezDPH_0;
                    dr["castkaBezDph_10"] = castkaBezDPH_10;
                    dr["castkaBezDph_20"] = castkaBezDPH_20;
                    // The rate columns hold fixed labels for the three buckets, not values read
                    // from the lines.
                    dr["sazbaDph_0"] = 0;
                    dr["sazbaDph_10"] = 10;
                    dr["sazbaDph_20"] = 20;
                }
                else
                {
                    // castkaCelkemDph and the castkaBezDph_ columns are not set in this branch and
                    // stay DBNull.
                    dr["castkaCelkemBezDph"] = 0;
                    dr["castkaDph_0"] = 0;
                    dr["sazbaDph_0"] = 0;
                    dr["castkaDph_10"] = 0;
                    dr["sazbaDph_10"] = 0;
                    dr["castkaDph_20"] = 0;
                    dr["sazbaDph_20"] = 0;
                }
            }
            catch (InvalidOperationException)
            {
            }


            dr["zobrazDPH"] = castkyDPHFormular;

            dr["celkemPenez"] = castkaCelkemKc;
            dr["celkemPenezCM"] = castkaCelkemCM;

            // The currency code is shown as stored, except that CZK is printed as "Kč".
            dr["mena"] = mena.Kod;
            if (mena.Kod == new CYVETO.CYVETOFramework.DBString("CZK")){dr["mena"] = "Kč";}
            // The amount in words is built from the CM total, not from castkaCelkemKc.
            dr["celkemPenezSlovy"] = CYVETO.CYVETOFramework.UserFunction.PrevedCisloNaString(castkaCelkemCM);

            dr["vystavil"] = uzivatel.Login.ToString();
            if (zamestnanec != null)
            {
                // The result reads e.g. "login (name) ", with a trailing space.
                dr["vystavil"] = dr["vystavil"].ToString() + " (" + zamestnanec.TitulPrijmeniJmenoTitul + ") ";
            }
            dr["vystavilCislo"] = uzivatel.OsobniCislo.ToString();
            // prijem is true only for document kinds whose TypDruhu is exactly "P".
            dr["prijem"] = (pkDokladDruh.TypDruhu.ToString() == "P");
            dr["prilohy"] = doklad.Tisk_prilohy.ToString();
            dr["kopie"] = kopie;


            // Without a linked employee, the counterparty comes from the adresa argument. When
            // that argument is null, it comes from the first cAdresa row whose cObject_id is this
            // document's ID and whose cObject_name is "cPKPokladna". With a linked employee, that
            // employee's name and number are filled and the address columns stay DBNull.
            if (doklad.CZamestnanec_id.IsNull)
            {
                if (adresa == null)
                {
                    adresa = new CYVETO.CYVETOFramework.cAdresa(CYVETO.CYVETOFramework.Session.Current.ID);
                    Hashtable kriterium = new Hashtable();
                    kriterium.Add("cObject_id", doklad.ID);
                    kriterium.Add("cObject_name", "cPKPokladna");
                    DataTable dtAdresa = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cAdresa", CYVETO.CYVETOFramework.Session.Current.ID, null, kriterium);
                    if (dtAdresa.Rows.Count > 0)
                    {
                        adresa = (CYVETO.CYVETOFramework.cAdresa)adresa.ClientLoad(dtAdresa.Rows[0]["id"].ToString());
                    }
                    kriterium.Clear();
                    kriterium = null;
                }

                // The slash appears only when both house numbers exist: 12 and 3 give "12/3",
                // while 12 alone gives "12".
                string cisloPopisne = (adresa.CisloDomovni.IsNull || adresa.CisloOrientacni.IsNull) ? "" : "/";

                dr["ulice"] = adresa.Ulice.ToString() + " " + adresa.CisloDomovni.ToString() + cisloPopisne + adresa.CisloOrientacni.ToString();
                dr["mesto"] = adresa.Obec.ToString();
                dr["PSC"] = adresa.Psc.ToString();
                if (!(doklad.Tisk_jmenoPrijmeni.IsNull)) { dr["nazevFirmy"] = doklad.Tisk_jmenoPrijmeni.ToString(); }
                // A firm name overrides the personal name set just above, and ICO and DIC are
                // filled only together with it.
                if (!(doklad.Tisk_nazevFirmy.IsNull))
                {
                    dr["nazevFirmy"] = doklad.Tisk_nazevFirmy.ToString();
                    dr["ICO"] = doklad.Tisk_ICO.ToString();
                    dr["DIC"] = doklad.Tisk_DIC.ToString();
                }
            }
            else
            {
                CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec osoba = new CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec(CYVETO.CYVETOFramework.Session.Current.ID);
                osoba = (CYVETO.LanbeVan.RegistrZamestnancu.cZamestnanec)osoba.ClientLoad((string)doklad.CZamestnanec_id);
                dr["nazevFirmy"] = osoba.TitulPrijmeniJmenoTitul;
                dr["osobniCislo"] = osoba.OsobniCislo.ToString();
            }
            dt.Rows.Add(dr);
            // For two-up printing the finished row is copied column by column into a second,
            // identical row.
            if (dva)
            {
                DataRow duplicitniRow = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++) duplicitniRow[i] = dr[i];
                dt.Rows.Add(duplicitniRow);
            }
            return dt;
        }

        /// <summary>
        /// Forwards the inserted and deleted tables and the session ID unchanged to
        /// cPKOperacePKDokladDruhSingl_Proxy.UlozG2G_2; it has no link to the print table.
        /// </summary>
        public static void UlozG2GPKOperacePKDokladDruh(DataTable inserted, DataTable deleted,
          CYVETO.CYVETOFramework.DBGuid sessionID)
        {
            cPKOperacePKDokladDruhSingl_Proxy.UlozG2G_2(inserted, deleted, sessionID);
        }

        /// <summary>
        /// Formats an address as e.g. "PSC, Obec, Ulice 12/3". The slash follows the same rule as
        /// the counterparty street, and with no house numbers the string ends in a space after the
        /// street.
        /// </summary>
        private static string DejAdresuNaJedenRadek(CYVETO.CYVETOFramework.cAdresa _cAdresa)
        {
            string sReturn = "";
            sReturn = _cAdresa.Psc.ToString() + ", " +
                      _cAdresa.Obec.ToString() + ", " +
                      _cAdresa.Ulice.ToString() + " ";
            if (!(_cAdresa.CisloDomovni.IsNull)) { sReturn += _cAdresa.CisloDomovni.ToString(); }
            if (!(_cAdresa.CisloDomovni.IsNull) && !(_cAdresa.CisloOrientacni.IsNull)) { sReturn += @"/"; }
            if (!(_cAdresa.CisloOrientacni.IsNull)) { sReturn += _cAdresa.CisloOrientacni.ToString(); }
            return sReturn;
        }
    }
}
