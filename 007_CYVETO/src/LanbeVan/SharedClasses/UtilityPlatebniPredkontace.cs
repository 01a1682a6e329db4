/*
 * Builds the parameter object for a payment pre-posting screen from a source document, choosing
 * how to load it by an agenda code. The single static method first checks execute rights for the
 * invoice agendas. It then loads the source record: an invoice or deposit, a contract, a request,
 * an order, a payment calendar or a calendar row. From that record it copies the amount, currency,
 * description, branch, related ids, VAT rate and periods into a ParametrProPredDoklady. Refused
 * rights or failed preconditions show a message box and return null, and an agenda code that
 * matches no branch also yields null.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;
using CYVETO.LanbeVan.Fakturace;
using CYVETO.LanbeVan.PodvojneUcetnictvi;
using CYVETO.LanbeVan.StykSBankou;
using CYVETO.LanbeVan.SmlouvyAObjednavky;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Holds only the static factory below; the public constructor keeps no state, so creating an
    /// instance serves no purpose.
    /// </summary>
    public class UtilityPlatebniPredkontace
    {
        public UtilityPlatebniPredkontace()
        {
        }

        #region Platebni predkontace

        /// <summary>
        /// Returns a filled ParametrProPredDoklady, or null when access is refused, the document
        /// fails the payment preconditions, or Agenda_id matches no branch. cPlatba_id may be null;
        /// when it is set, it marks pre-posting for an existing payment rather than for the
        /// document itself.
        /// </summary>
        public static ParametrProPredDoklady VytvorPlatebniPredkontace(string idPrvotnihoDokladu, string cPlatba_id, string Agenda_id)
        {
            ParametrProPredDoklady result = null;
            // Initial name of the right to check. Only the eight invoice agenda codes replace it;
            // any other code keeps this name, and the rights check below still runs against it.
            string nazevPristupu = "NESMYSL";
            switch (Agenda_id)
            {
                case "FA_PRIJATE_FAKTURY":
                case "FA_ZALOHOVE_LISTY":
                case "FA_PRIJATE_ZALOHY":
                case "FA_OSTATNI_PLATBY":
                    nazevPristupu = "cFaPrijatyDoklad_metoda_predkontaceP";
                    break;
                case "FA_VYDANE_FAKTURY":
                case "FA_VYDANE_ZALOHY":
                case "FA_OSTATNI_PRIJMY":
                case "FA_VYDANE_ZALOHOVE_LISTY":
                    nazevPristupu = "cFaVydanyDoklad_metoda_predkontaceP";
                    break;
            }
            // The name is never empty here, so every call reaches the rights check, including
            // calls for the contract and order agendas.
            if (nazevPristupu.Length > 0 &&
                !Session.Current.Rights.IsAccessExecute(nazevPristupu))
            {
                AvMessageBox.Show("Přístup k funkci odmítnut.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return result;
            }

            // Substring test on the pipe-joined list, so a match at any position lets the code
            // through. For example, "FA_VYDANE_ZALOHY" is found inside the string and enters the
            // invoice branch.
            if (("FA_ZALOHOVE_LISTY|FA_PRIJATE_FAKTURY|FA_PRIJATE_ZALOHY|FA_OSTATNI_PLATBY|FA_VYDANE_FAKTURY|FA_VYDANE_ZALOHY" +
                "|FA_OSTATNI_PRIJMY|FA_VYDANE_ZALOHOVE_LISTY").IndexOf(Agenda_id) > -1)
            {
                cFaDoklad prvotniDoklad = null;

                string obdobi = "";
                // The open invoicing period is the first row of cFaObdobi whose stav is '0'. If
                // there is no such row, obdobi stays "".
                string filtr ="stav = '0'";
                System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cFaObdobi",
                    Session.Current.ID,filtr);
                if (dt.Rows.Count > 0)
                {
                    obdobi = dt.Rows[0]["obdobi"].ToString();
                }

                // Received-side agendas get a received-document object and issued-side agendas get
                // an issued-document object. The casts to a concrete type further down depend on
                // this pairing.
                switch (Agenda_id)
                {
                    case "FA_PRIJATE_FAKTURY":
                    case "FA_PRIJATE_ZALOHY":
                    case "FA_OSTATNI_PLATBY":
                    case "FA_ZALOHOVE_LISTY":
                        prvotniDoklad = new cFaPrijatyDoklad(Session.Current.ID);
                        break;
                    case "FA_VYDANE_FAKTURY":
                    case "FA_VYDANE_ZALOHY":
                    case "FA_OSTATNI_PRIJMY":
                    case "FA_VYDANE_ZALOHOVE_LISTY":
                        prvotniDoklad = new cFaVydanyDoklad(Session.Current.ID);
                        break;
                }

                // ClientLoad returns the loaded object, which replaces the empty instance created
                // above.
                prvotniDoklad = (cFaDoklad)prvotniDoklad.ClientLoad(idPrvotnihoDokladu);
                // LzePlatebni returns "" when a payment pre-posting is allowed, or else the reason
                // shown to the user. The second argument tells it whether an existing payment is
                // being handled.
                string zprava = cFaDokladSingl_Proxy.LzePlatebni(prvotniDoklad,  cPlatba_id != null);
                if (zprava != "")
                {
                    AvMessageBox.Show("Nejsou splněny podmínky pro vytvoření platební předkontace: " + zprava, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return result;
                }

                // State ids looked up by letter code for this document type. They are compared
                // with the document's own state further down to decide whether the agenda opens
                // read-only.
                string stavUhrazen = cFaDokladSingl_Proxy.GetIdStavu("U", prvotniDoklad);
                string stavTrvale = cFaDokladSingl_Proxy.GetIdStavu("T", prvotniDoklad);
                string stavDokladu = "";

                // The amount comes through the IDokladProVytvoreniPlateb interface, so both
                // document types must implement it, or the cast throws.
                decimal castka = ((IDokladProVytvoreniPlateb)prvotniDoklad).CastkaPlatby.ToDecimal();
                string kodRD = prvotniDoklad.KodRealDokladu.ToString();
                string popisek = kodRD + ":" + prvotniDoklad.Cislo.ToString();
                string tableName = prvotniDoklad.SQLObjectName;
                result = new ParametrProPredDoklady(idPrvotnihoDokladu,tableName ,kodRD,castka,true);
                result.CastaCM = prvotniDoklad.UhradaCM.ToDecimal();
                result.Kurz = prvotniDoklad.Kurz.ToDecimal();
                result.CMena_id = prvotniDoklad.CMena_id.ToGuid();
                // DatumKurzu is copied only when it is set; otherwise the result keeps its
                // default.
                if (!prvotniDoklad.DatumKurzu.IsNull)
                {
                    result.DatumKurzu = prvotniDoklad.DatumKurzu.ToDateTime();
                }

                // Reads the state id from the type-specific field. Only under IsPeltaVan does it
                // also fill Poznamka: invoices and received advance sheets use UcelPlatby, and the
                // other agendas use the general Poznamka.
                switch (Agenda_id)
                {
                    case "FA_PRIJATE_FAKTURY":
                        stavDokladu = ((cFaPrijatyDoklad)prvotniDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan())
                        {
                            result.Poznamka = ((cFaPrijatyDoklad)prvotniDoklad).UcelPlatby.ToString();
                        }
                        break;
                    case "FA_PRIJATE_ZALOHY":
                    case "FA_OSTATNI_PLATBY":
                        stavDokladu = ((cFaPrijatyDoklad)prvotniDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan())
                        {
                            result.Poznamka = ((cFaDoklad)((cFaPrijatyDoklad)prvotniDoklad)).Poznamka.ToString();
                        }
                        break;
                    case "FA_ZALOHOVE_LISTY":
                        stavDokladu = ((cFaPrijatyDoklad)prvotniDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan())
                        {
                            result.Poznamka = ((cFaPrijatyDoklad)prvotniDoklad).UcelPlatby.ToString();
                        }
                        break;
                        
                    case "FA_VYDANE_FAKTURY":
                    case "FA_VYDANE_ZALOHY":
                    case "FA_OSTATNI_PRIJMY":
                    case "FA_VYDANE_ZALOHOVE_LISTY":
                        stavDokladu = ((cFaVydanyDoklad)prvotniDoklad).CFaVydanyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan())
                        {
                            result.Poznamka = ((cFaDoklad)((cFaVydanyDoklad)prvotniDoklad)).Poznamka.ToString();
                        }
                        break;
                }
                

                // predkontace pouze pro platby a nove doklady, u dokladu s platbou nezahajuji pro tento paragon qu6elly bude jak pro neuhrazene tak castecne uhrazene
                if (cPlatba_id == null)
                {
                    // Without a payment, a document whose state equals either of the two looked-up
                    // states opens read-only.
                    if ((stavDokladu == stavTrvale) || (stavDokladu == stavUhrazen))
                    {
                        result.IsAgendaReadOnly = true;
                    }
                }
                else 
                {
                    // With a payment, read-only depends on the payment's own state, compared with
                    // the payment state id that GetCPlatbaStavZPismenka returns for "U".
                    cPlatba platba = new cPlatba(Session.Current.ID);
                    platba = (cPlatba)platba.ClientLoad(cPlatba_id);
                    string cisloBanky = cPlatbaSingl_Proxy.GetCPlatbaStavZPismenka("U", Session.Current.ID);
                    if (platba.CPlatbaStav_id.ToString() == cisloBanky)
                    {
                        result.IsAgendaReadOnly = true;
                    }

                }

                result.PopisekDokladu = popisek;
                result.CPobocka_id = prvotniDoklad.CPobocka_id.ToString();

                // The accounting-case date is the due date, or the issue date when no due date is
                // set.
                DBDateTime mesicNastreleni = prvotniDoklad.DatumSplatnosti;
                if (prvotniDoklad.DatumSplatnosti.IsNull)
                {
                    mesicNastreleni = prvotniDoklad.DatumVystaveni;
                }
                result.DatumUcPripadu = mesicNastreleni;

                // ObdobiNastrel has the form YYMM: the last two digits of a four-digit year
                // followed by a zero-padded month. For example, month 7 of a year ending in 31
                // gives "3107".
                string rok = mesicNastreleni.ToDateTime().Year.ToString().Substring(2, 2);
                string mesic = (((mesicNastreleni.ToDateTime().Month <= 9) ? "0" : "") + mesicNastreleni.ToDateTime().Month.ToString());

                result.ObdobiNastrel = rok + mesic;
                result.Obdobi = obdobi;
                // obdobi was initialised to "", so this text always takes the second form, with an
                // empty period when none was found.
                result.ObdobiInfo = (obdobi == null) ? "Období modulu FA: není přiřazeno" : "Období modulu FA: " + obdobi;

                result.CPlatba_id = cPlatba_id;

                // The VAT rate comes from the document's rows, through the proxy that matches the
                // document's side.
                if ((Agenda_id == "FA_PRIJATE_FAKTURY") ||
                    (Agenda_id == "FA_PRIJATE_ZALOHY") ||
                    (Agenda_id == "FA_OSTATNI_PLATBY")||
                    (Agenda_id=="FA_ZALOHOVE_LISTY"))
                {
                    result.SazbaDph =
                        cFaPrijatyDokladSingl_Proxy.VratSazbuRadku(prvotniDoklad.ID, prvotniDoklad.SessionId);
                }
                // pro rady vyd.dokladu
                if ((Agenda_id == "FA_VYDANE_FAKTURY") ||
                (Agenda_id == "FA_VYDANE_ZALOHY") ||
                (Agenda_id == "FA_OSTATNI_PRIJMY") ||
                (Agenda_id == "FA_VYDANE_ZALOHOVE_LISTY"))
                {
                    result.SazbaDph =
                        cFaVydanyDokladSingl_Proxy.VratSazbuRadku(prvotniDoklad.ID, prvotniDoklad.SessionId);
                }
                // zamestnanec
                if ((Agenda_id == "FA_VYDANE_FAKTURY") ||
                (Agenda_id== "FA_OSTATNI_PRIJMY"))
                {
                      result.CZamestnanec_id=((cFaVydanyDoklad)prvotniDoklad).CZamestnanec_id.ToString();
                }
              
            }

            // smlouvy
            if (Agenda_id.IndexOf("SO_SFE") > -1)
            {
                string kodRD = "SML";
                decimal castka = 0;
                cSmlouva smlouva = new cSmlouva(Session.Current.ID);
                smlouva = (cSmlouva)smlouva.ClientLoad(idPrvotnihoDokladu);
                cSmlouvaFakturacniEtapa prvotniRadek = new cSmlouvaFakturacniEtapa(Session.Current.ID);
                result = new ParametrProPredDoklady(idPrvotnihoDokladu, prvotniRadek.SQLObjectName, kodRD, castka, true);

                // Fields are filled only when the loaded contract has an ID. The number has "|"
                // removed for the description, the cost centre and period are cleared, and the VAT
                // rate is fixed at "0".
                if (smlouva.ID != null)
                {
                    result.PopisekDokladu = kodRD + ":" + smlouva.Cislo.ToString().Replace("|", "");
                    result.CZakazka_id = smlouva.CZakazka_id.ToString();
                    result.CZamestnanec_id = smlouva.CZamestnanec_id.ToString();
                    result.CPobocka_id = smlouva.CPobocka_id.ToString();
                    result.CStrediskoD_id = null;
                    result.SazbaDph = "0";
                    result.Obdobi = null;
                }
                return result;
            }

            // zadanky
            if (Agenda_id.IndexOf("SO_ZADANKY") > -1)
            {
                string kodRD = "ZAD";
                string cislo = "";

                cZadanka zadanka = new cZadanka(Session.Current.ID);
                zadanka = (cZadanka)zadanka.ClientLoad(idPrvotnihoDokladu);
                decimal castka = 0;
                cZadankaRadek cisloRadku = new cZadankaRadek(Session.Current.ID) ;
                result = new ParametrProPredDoklady(idPrvotnihoDokladu, cisloRadku.SQLObjectName, kodRD, castka, true);

                if (zadanka != null)
                {
                    cislo = zadanka.Cislo.ToString();
                    result.CZakazka_id = !zadanka.CZakazka_id.IsNull ? zadanka.CZakazka_id.ToString() : "";
                    result.CZamestnanec_id = !zadanka.CZamestnanec_id.IsNull ? zadanka.CZamestnanec_id.ToString() : "";
                    result.CPobocka_id = !zadanka.CPobocka_id.IsNull ? zadanka.CPobocka_id.ToString() : "";
                    result.CStrediskoD_id = null;
                }
                else
                {
                    // If the loaded request is null, the header named by cisloRadku.CZadanka_id is
                    // loaded instead, but only when that id is set. Otherwise cislo stays "" and
                    // the description becomes "ZAD:".
                    if (!cisloRadku.CZadanka_id.IsNull)
                    {
                        zadanka =  new cZadanka(Session.Current.ID);
                        zadanka = (cZadanka)zadanka.ClientLoad(cisloRadku.CZadanka_id.ToString());
                        cislo = zadanka.Cislo.ToString();
                        result.CZakazka_id = !zadanka.CZakazka_id.IsNull ? zadanka.CZakazka_id.ToString() : "";
                        result.CZamestnanec_id = !zadanka.CZamestnanec_id.IsNull ? zadanka.CZamestnanec_id.ToString() : "";
                        result.CPobocka_id = !zadanka.CPobocka_id.IsNull ? zadanka.CPobocka_id.ToString() : "";
                    }
                }
                

                string popis = kodRD + ":" + cislo.ToString();

                result.PopisekDokladu = popis;       
                // Unlike the invoice branch, the accounting-case date here is the server's current
                // time as a string.
                result.DatumUcPripadu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString();
            }

            // objednavky
            if (Agenda_id.IndexOf("SO_OBJEDNAVKY") > -1)
            {
                string kodRD = "OBJ";
                string cislo = "";

                cObjednavka objednavka = new cObjednavka(Session.Current.ID);
                objednavka = (cObjednavka)objednavka.ClientLoad(idPrvotnihoDokladu);
                decimal castka = 0;
                cObjednavkaRadek cisloRadku = new cObjednavkaRadek(Session.Current.ID);
                result = new ParametrProPredDoklady(idPrvotnihoDokladu, cisloRadku.SQLObjectName, kodRD, castka, true);

                if (objednavka != null)
                {
                    cislo = objednavka.Cislo.ToString();
                    result.CZakazka_id = !objednavka.CZakazka_id.IsNull ? objednavka.CZakazka_id.ToString() : "";
                    result.CZamestnanec_id = !objednavka.CZamestnanec_id.IsNull ? objednavka.CZamestnanec_id.ToString() : "";
                    result.CPobocka_id = !objednavka.CPobocka_id.IsNull ? objednavka.CPobocka_id.ToString() : "";
                    result.CStrediskoD_id = null;
                }
                else
                {
                    // Fallback used when the order load yields null. It uses the order id from the
                    // row object and runs only when that id is set.
                    if (!cisloRadku.CObjednavka_id.IsNull)
                    {
                        objednavka = new cObjednavka(Session.Current.ID);
                        objednavka = (cObjednavka)objednavka.ClientLoad(cisloRadku.CObjednavka_id.ToString());
                        cislo = objednavka.Cislo.ToString();
                        result.CZakazka_id = !objednavka.CZakazka_id.IsNull ? objednavka.CZakazka_id.ToString() : "";
                        result.CZamestnanec_id = !objednavka.CZamestnanec_id.IsNull ? objednavka.CZamestnanec_id.ToString() : "";
                        result.CPobocka_id = !objednavka.CPobocka_id.IsNull ? objednavka.CPobocka_id.ToString() : "";
                    }
                }

                string popis = kodRD + ":" + cislo.ToString();

                result.PopisekDokladu = popis;
                result.DatumUcPripadu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString();
            }

            // platebni kalendar
            if (Agenda_id.IndexOf("SO_PK") > -1)
            {
                string kodRD = "SML";
                string cislo = null;
                cPlatebniKalendar prvotniDoklad = new cPlatebniKalendar(Session.Current.ID);
                prvotniDoklad = (cPlatebniKalendar)prvotniDoklad.ClientLoad(idPrvotnihoDokladu);
                decimal castka = 0;
                cPlatebniKalendarRadek prvotniRadek = new cPlatebniKalendarRadek(Session.Current.ID);
                result = new ParametrProPredDoklady(idPrvotnihoDokladu, prvotniRadek.SQLObjectName, kodRD, castka, true);

                if (!prvotniDoklad.CSmlouva_id.IsNull)
                {
                    cSmlouva smlouva = new cSmlouva(Session.Current.ID);
                    smlouva = (cSmlouva)smlouva.ClientLoad(prvotniDoklad.CSmlouva_id.ToString());
                    cislo = smlouva.Cislo.ToString();
                    result.CZakazka_id = smlouva.CZakazka_id.ToString();
                    result.CZamestnanec_id = smlouva.CZamestnanec_id.ToString();
                    result.CPobocka_id = smlouva.CPobocka_id.ToString();
                }
                
                string popis = kodRD + ":" + cislo;
              
                result.PopisekDokladu = popis;
                result.SazbaDph = "0";
                // The accounting-case date and the period are cleared for calendar headers.
                result.DatumUcPripadu=null;
                result.Obdobi = null;
            }

            // Single calendar row. It is loaded with the current accounting year, and its amount
            // is used when set, falling back to 0.
            if (Agenda_id.IndexOf("SO_RADEK_PK") > -1)
            {
                cPlatebniKalendarRadek prvotniRadekPK = new cPlatebniKalendarRadek(Session.Current.ID, Session.Current.CUcetniRok_id);
                prvotniRadekPK = (cPlatebniKalendarRadek)prvotniRadekPK.ClientLoad(idPrvotnihoDokladu);             
                    string kodRD = "SML";
                    // The default description number is the row ID with "|" and "/" removed. A
                    // linked contract's number replaces it below.
                    string cislo = (prvotniRadekPK.ID.ToString().Replace("|", "")).Replace("/", "");
                    cPlatebniKalendar prvotniHdrPK = new cPlatebniKalendar(Session.Current.ID);
                    prvotniHdrPK = (cPlatebniKalendar)prvotniHdrPK.ClientLoad(prvotniRadekPK.CPlatebniKalendar_id.ToString());
                    decimal castka = 0;
                    if (!prvotniRadekPK.Castka.IsNull)
                    {
                        castka = prvotniRadekPK.Castka.ToDecimal();
                    }
                    result = new ParametrProPredDoklady(idPrvotnihoDokladu, prvotniRadekPK.SQLObjectName, kodRD, castka, true);
                    if (!prvotniHdrPK.CSmlouva_id.IsNull)
                    {
                        cSmlouva smlouva = new cSmlouva(Session.Current.ID);
                        smlouva = (cSmlouva)smlouva.ClientLoad(prvotniHdrPK.CSmlouva_id.ToString());
                        cislo = smlouva.Cislo.ToString();
                        result.CZakazka_id = smlouva.CZakazka_id.ToString();
                        result.CZamestnanec_id = smlouva.CZamestnanec_id.ToString();
                        result.CPobocka_id = smlouva.CPobocka_id.ToString();
                    }
                    string popis = kodRD + ":" + cislo;

                    // The cost centre comes from the calendar header, not from the contract.
                    result.CStrediskoD_id = prvotniHdrPK.CStredisko_id.ToString();
                    result.PopisekDokladu = popis;
                    result.SazbaDph = "0";
                    result.DatumUcPripadu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString();

                    // The current sales period is the first row of cSoObdobi with uzavreno not
                    // set.
                    System.Data.DataTable dtObd = cBaseDataCommunication.VratTabulkuZSQL("cSoObdobi", Session.Current.ID, " uzavreno is null ");
                    cSoObdobi so_obdobi = new cSoObdobi(Session.Current.ID);
                    if(dtObd.Rows.Count>0)
                    {
                        so_obdobi = (cSoObdobi)so_obdobi.ClientLoad(dtObd.Rows[0]["id"].ToString());
                    }
                    else
                    {
                        // When no open period exists, the load uses a freshly generated id instead
                        // of one from the table. The null check on Obdobi below then decides
                        // whether the missing period is reported.
                        so_obdobi = (cSoObdobi)so_obdobi.ClientLoad(Guid.NewGuid().ToString());
                    }
                    result.CPlatba_id = cPlatba_id;
                    if (!so_obdobi.Obdobi.IsNull)
                    {
                        result.Obdobi = so_obdobi.Obdobi.ToString();
                    }else
                    {
                        // A missing period only shows a message. The result is still returned,
                        // with Obdobi left unset.
                        CYVETO.WinControls.Basic.AvMessageBox.Show("Aktualní období neexistuje.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
              
            }

            // Reached by every branch except the contract one. result is still null if Agenda_id
            // matched none of the blocks.
            return result;
        }
        #endregion
    }
}
