/*
 * Describes order columns as four string arrays matched by position. DataSetNames gives the data
 * column names, SqlNames the SQL expressions that fill them, PublicNames the Czech captions and
 * GuidsProPravo the data element names used for rights definitions. Each method builds the same 32
 * base entries in the same order. When ApplicationIdentifiers.IsPeltaVan() is true, each removes
 * the two zakazka entries at positions 14 and 15 and appends eight more, giving 38. An entry
 * added, removed or moved in one method needs the same change at the same index in the other
 * three.
 */
using System.Collections.Generic;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaObjednavky
    {
        #region "Metody"

        /// <summary>
        /// Metoda vráti pole s názvy pripojovaných prvkov do merania SqlNames kde prebieha merachine prepojanie
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Code and description columns sit next to each other, such as kodStrediska and
            // stredisko. In SqlNames and GuidsProPravo several of these pairs are filled from one
            // identical expression or id column.
            List<string> vratit = new List<string>(new string[] {   "cislo",
                                                                    "datumVystaveni",
                                                                    "kodVyrizuje",
                                                                    "vyrizuje",
                                                                    "predmet",
                                                                    "terminDodani",
                                                                    "duvodStornovani",
                                                                    "poznamka",
                                                                    "mistoDodani",
                                                                    "kodStrediska",
                                                                    "stredisko",
                                                                    "kodPobocky",
                                                                    "pobocka",
                                                                    "kodZakazky",
                                                                    "zakazka",
                                                                    "kodDruhObjednavek",
                                                                    "druhObjednavek",
                                                                    "kodStavu",
                                                                    "stav",
                                                                    "castka",    // celková částka s DPH    
                                                                    "castkaBezDPH",
                                                                    "castkaCM",
                                                                    "kurz",
                                                                    "kodMena",
                                                                    "datumKurzu",
                                                                    "souvisejiciDokument",
                                                                    "terminDodaniPopis",
                                                                    "bankovniUcet",
                                                                    "bankovniUcetPart",
                                                                    "popisZpusobUhrady",
                                                                    "doklady",
                                                                    "maRozpisCerpani"});

            // Removes the two order columns and appends eight, so the PeltaVan list has 38
            // entries.
            if (CYVETOFramework.ApplicationIdentifiers.IsPeltaVan())
            {
                // List.Remove deletes the first matching entry and returns false, without
                // throwing, when nothing matches. Each name occurs once here, so the two calls
                // drop zero-based indices 13 and 14, and every later entry shifts down by two.
                vratit.Remove("kodZakazky");
                vratit.Remove("zakazka");
                // The appended block ends with kodZakazkyCI and nazevZakazkyCI, so in PeltaVan
                // installations the zakazka code and name move from the middle of the list to
                // positions 35 and 36. The other three methods append their counterparts in the
                // same order.
                vratit.AddRange(new string[] { "vyberoveRizeni",
                                               "vyberoveRizeniPopis",
                                               "technickaPomoc",
                                               "informacniZdroj",
                                               "kodZakazkyCI",
                                               "nazevZakazkyCI",
                                               "kCerpani",
                                               "castecneCerpano"});
            }

            // Returns 32 names, or 38 in PeltaVan installations.
            return vratit.ToArray();
        }

        /// <summary>
        /// Metoda vráti pole s nazvami súperených reťazcov sprístupnených via SQL
        /// </summary>
        /// <returns></returns>
        public static string[] SqlNames()
        {

            //netřeba specificky řešit plátce DPH - k věci náleží kromě částky bez DPH ještě suma vycházející
            //z rozepisu DPH objednávky

            List<string> vratit = new List<string>(new string[] {   "dbo.fnc_SO_fmtCisloDokladu(o.cislo,'OBJEDNAVKA')",
                                                                    "o.datumVystaveni",
                                                                    "zam.osobniCislo",
                                                                    "vyrizuje",
                                                                    "o.predmet",
                                                                    "o.terminDodani",
                                                                    "o.duvodStornovani",
                                                                    "o.poznamka",
                                                                    "o.mistoDodani",
                                                                    "st.cislo",
                                                                    "st.cislo",
                                                                    "p.kodPobocky",
                                                                    "pa.nazev",
                                                                    "zk.kodZakazky",
                                                                    "zk.kodZakazky",
                                                                    "do.kod",
                                                                    "do.kod",
                                                                    "dbo.fnc_SO_StavObjednavky(o.id,'kod')",
                                                                    "dbo.fnc_SO_StavObjednavky(o.[id],'kod')",
                                                                    "dbo.fnc_SumOrderTotal(o.id,0)",
                                                                    "dbo.fnc_SumOrderTotal(o.id,2)",
                                                                    "dbo.fnc_SumOrderTotal(o.id,1)",
                                                                    "o.kurz",
                                                                    "m.kod",
                                                                    "o.datumKurzu",
                                                                    "souvisejiciDokument",
                                                                    "o.terminDodaniPopis",
                                                                    "BU.[ucet]+ IsNull('/' + BA.[kodBanky],'')",
                                                                    "case BAP.[zahranicniBanka] when 0 then rtrim(BUP.[ucet]) else " +
                                                                        " case IsNull(BUP.[ucetIBAN],'') when '' then rtrim(BUP.[ucet]) else rtrim(BUP.[ucetIBAN]) end " +
                                                                        "end +IsNull('/'+BAP.[kodBanky],'')",
                                                                    "PZU.popis",
                                                                    "CASE Len(V_DOKL.[doklad]) when 0 then '''' else Substring(V_DOKL.[doklad],1,Len(V_DOKL.[doklad])-1) end",
                                                                    AgendaRTRozpisCerpaniRadek.VratVyrazDoWheruProSloupecMaRozpisCerpani()});

            // At this point the list holds 32 expressions, one for each DataSetNames entry. Some
            // repeat on purpose so that a code and its description come from the same column, for
            // example st.cislo twice. fnc_SumOrderTotal takes a selector as its second argument,
            // paired here as 0 for castka, 2 for castkaBezDPH and 1 for castkaCM. The organisation
            // account is BU.[ucet] followed by '/' and the bank code. With SQL Server's default
            // null concatenation, a NULL bank code drops the slash too, so "123456" with bank
            // "0100" gives "123456/0100", and with no bank just "123456".
            if (CYVETOFramework.ApplicationIdentifiers.IsPeltaVan())
            {
                // Each Remove deletes only the first "zk.kodZakazky", so two calls are needed to
                // drop both copies at positions 14 and 15. Removing by value works only because no
                // other entry has exactly this text.
                vratit.Remove("zk.kodZakazky");
                vratit.Remove("zk.kodZakazky");
                // kCerpani is 0 when the order status code is 'S' or 'F'; otherwise it is
                // castkaOBJ minus castkaVyparovana, so 1000 and 300 give 700. castecneCerpano is 1
                // only when that remainder is positive and differs from castkaOBJ: 1000/300 gives
                // 1, 1000/0 gives 0 and 1000/1000 gives 0. The zk_ci.kodZakazkyCI expression fills
                // both the code and the name position.
                vratit.AddRange(new string[] { "o.vyberoveRizeni",
                                               "o.vyberoveRizeniPopis",
                                               "o.technickaPomoc",
                                               "o.informacniZdroj",
                                               "zk_ci.kodZakazkyCI",
                                               "zk_ci.kodZakazkyCI",
                                               "cast(case dbo.fnc_SO_StavObjednavky(o.[id],'kod') when 'S' then 0 when 'F' then 0 else VYP.[castkaOBJ]- VYP.[castkaVyparovana] end as numeric(20,2))",
                                               "cast( case dbo.fnc_SO_StavObjednavky(o.[id],'kod') when 'S' then 0  when 'F' then 0 else case when (VYP.[castkaOBJ] <> (VYP.[castkaOBJ] - VYP.[castkaVyparovana])) and (VYP.[castkaOBJ] - VYP.[castkaVyparovana]) > 0" +
                                                    "   then 1 else 0 end end as bit)"});
            }

            // The returned array keeps DataSetNames order. The partner account (29th) is the
            // trimmed BUP.[ucet] when BAP.[zahranicniBanka] is 0. Otherwise it is the trimmed
            // IBAN, unless that is NULL or empty, followed by the bank code. The doklady
            // expression (31st) cuts the last character off V_DOKL.[doklad], so "A,B," becomes
            // "A,B".
            return vratit.ToArray();
        }
        /// <summary>
        /// Metoda vráti pole s názvy prvkov verejnej casti ktori sa pouzivaju pre vyberovacie forumlare (obsahuju iba atributy datovych prvkov)
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Captions follow DataSetNames one for one. Two of them are later found by their text,
            // so "Kód zakázky" and "Zakázka" must stay unique in this list.
            List<string> vratit = new List<string>(new string[] {  "Objednávka",
                                                                    "Datum vystavení",
                                                                    "Vyřizuje",
                                                                    "Vyřizuje popis",
                                                                    "Předmět objednávky",
                                                                    "Termín dodání",
                                                                    "Důvod stornování",
                                                                    "Poznámka",
                                                                    "Místo dodání",
                                                                    "Kód střediska",
                                                                    "Středisko",
                                                                    "Kód partnera",
                                                                    "Název partnera",
                                                                    "Kód zakázky",
                                                                    "Zakázka",
                                                                    "Kód druhu objednávky",
                                                                    "Druh objednávky",
                                                                    "Kód stavu",
                                                                    "Stav",
                                                                    "Částka s DPH",
                                                                    "Částka bez DPH",
                                                                    "Částka v měně",
                                                                    "Kurz",
                                                                    "Měna",
                                                                    "Datum kurzu",
                                                                    "Související dokument",
                                                                    "Termín dodání popis",
		                                                            "Účet organizace",
                                                                    "Účet partnera",
                                                                    "Způsob úhrady",
                                                                    "Doklady",
                                                                    "Rozpis čerpání"});


            if (ApplicationIdentifiers.IsPeltaVan())
            {
                // Removing by caption text relies on "Kód zakázky" and "Zakázka" appearing once
                // each. The same two captions are appended again below, so they land at positions
                // 35 and 36, like kodZakazkyCI and nazevZakazkyCI.
                vratit.Remove("Kód zakázky");
                vratit.Remove("Zakázka");

                // The captions are appended in the same order as the eight DataSetNames additions,
                // which ends the list at 38 captions.
                vratit.AddRange(new string[] { "Výběrové řízení",
                                               "Výběrové řízení popis",
                                               "Technická pomoc",
                                               "Informační zdroj",
                                               "Kód zakázky",
                                               "Zakázka",
                                               "K čerpání",
                                               "Částečně čerpáno"});
            }

            return vratit.ToArray();
        }

        /// <summary>
        /// Metoda vráti pole s názvami datových prvkov, na ktoré je potrebné definovat základné GUIDI pre Evidenciu práv
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // Names match DataSetNames by position. A code and its description share one id
            // column, such as cStredisko_id twice for kodStrediska and stredisko. Columns without
            // an id, such as cislo or datumVystaveni, keep their data column name.
            List<string> vratit = new List<string>(new string[] {   "cislo",
                                                                    "datumVystaveni",
                                                                    "cZamestnanec_id",
                                                                    "cZamestnanec_id",
                                                                    "predmet",
                                                                    "terminDodani",
                                                                    "duvodStornovani",
                                                                    "poznamka",
                                                                    "mistoDodani",
                                                                    "cStredisko_id",
                                                                    "cStredisko_id",
                                                                    "cPobocka_id",
                                                                    "cPobocka_id",
                                                                    "cZakazka_id",
                                                                    "cZakazka_id",
                                                                    "cDruhyObjednavek_id",
                                                                    "cDruhyObjednavek_id",
                                                                    "cObjednavkaStav_id",
                                                                    "cObjednavkaStav_id",
                                                                    "castka",    // celková částka s DPH     
                                                                    "castkaBezDPH",
                                                                    "castkaCM",
                                                                    "kurz",
                                                                    "kodMena",
                                                                    "datumKurzu",
                                                                    "souvisejiciDokument",
                                                                    "terminDodaniPopis",
                                                                    "cBankovniUcet_org_id",
                                                                    "cBankovniUcet_part_id",
                                                                    "cPlatbaZpusobUhrady_id",
                                                                    "doklady",
                                                                    "maRozpisCerpani"});


            if (ApplicationIdentifiers.IsPeltaVan())
            {
                // Two calls are needed because Remove drops one occurrence at a time; together
                // they clear both cZakazka_id entries at positions 14 and 15.
                vratit.Remove("cZakazka_id");
                vratit.Remove("cZakazka_id");
                // cZakazkaCI_id appears twice to pair with kodZakazkyCI and nazevZakazkyCI, which
                // keeps 38 entries in step with the other three methods.
                vratit.AddRange(new string[] { "vyberoveRizeni",
                                               "vyberoveRizeniPopis",
                                               "technickaPomoc",
                                               "informacniZdroj",
                                               "cZakazkaCI_id",
                                               "cZakazkaCI_id",
                                               "kCerpani",
                                               "castecneCerpano"});
            }

            // The length is 32, or 38 in PeltaVan installations, matching the other three arrays
            // entry for entry.
            return vratit.ToArray();
        } 

        #endregion
    }
}
