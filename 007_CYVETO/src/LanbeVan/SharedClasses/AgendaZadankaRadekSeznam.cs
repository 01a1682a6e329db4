/*
 * Pairs 16 data column names with 16 captions by index. The list holds the row columns of the
 * single-row listing, preceded by six header columns (number, date, Pobocka and Uzivatel codes and
 * names), and it has no "maRozpisCerpani" column. Each call returns a new array, and the two lists
 * must stay the same length and order.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaZadankaRadekSeznam {

    public static string[] DataSetNames() {
      string[] datasetNames = {
                              "cislo"
                              , "datumVystaveni"
                              , "Pobocka_kod"
                              , "Pobocka_nazev"
                              , "Uzivatel_cislo"
                              , "Uzivatel"
                               , "cisloRadku"
                               , "stavkod"
                               , "popisstavu"
                               , "doklad"
                               , "plat_predkontace"
                               , "predmet"
                               , "mnozstvi"
                               , "castkaJednotkova"
                               , "castkaPozadovana"
                               , "mernaJednotka_kod"
                    };
      return datasetNames;
    }

    public static string[] PublicNames() {
      // "Pobocka_kod" and "Pobocka_nazev" are captioned as partner code and name. Index 10, for
      // "plat_predkontace", uses the same runtime switch as the single-row listing, evaluated on
      // each call.
      string[] publicNames = {
                              "Číslo"
                              , "Datum vystavení"
                              , "Kód partnera"
                              , "Název partnera"
                              , "Kód žadatele"
                              , "Žadatel"
                              , "Číslo řádku"
                              , "Stav"
                              , "Popis stavu"
                              , "Doklad"
                              , Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace"
                              , "Předmět"
                              , "Množství"
                              , "Částka jednotková"
                              , "Částka požadovaná"
                              , "Měrná jednotka"
                    };
      return publicNames;
    }
  }
}
