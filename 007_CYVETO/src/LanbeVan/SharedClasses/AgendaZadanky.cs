/*
 * Maps 21 data column names to 21 Czech captions by index for a listing of whole records, covering
 * number, state, subject, total, notes, the requesting user, two pairs of Stredisko columns, the
 * Pobocka and Zakazka code/name pairs, linked documents and the "maRozpisCerpani" flag. Each
 * method returns a new array on every call, and any added column needs an entry at the same
 * position in both lists.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaZadanky {

    public static string[] DataSetNames() {
      // Column order matters: "Stredisko_cislo_rozp" and "Stredisko_nazev_rozp" at indexes 13 and
      // 14 must stay paired with the captions about the "rozpočtové místo", not the plain centre.
      string[] datasetNames = {
                               "zadankaCislo"
                               , "datumVystaveni"
                               , "stavkod"
                               , "popisstavu"
                               , "predmet"
                               , "castkaCelkem"
                               , "poznamka"
                               , "duvodZamitnuti"
                               , "cisloJednaci"
                               , "Uzivatel_cislo"
                               , "Uzivatel"
                               , "Stredisko_cislo"
                               , "Stredisko_nazev"
                               , "Stredisko_cislo_rozp"
                               , "Stredisko_nazev_rozp"
                               , "Pobocka_kod"
                               , "Pobocka_nazev"
                               , "Zakazka_kod"
                               , "Zakazka_popis"
                               , "doklady"
                               , "maRozpisCerpani"
                    };
      return datasetNames;
    }

    public static string[] PublicNames() {
      // Here "stavkod" is captioned "Kód stavu" and "popisstavu" "Stav", whereas the row listings
      // caption "stavkod" as "Stav" and "popisstavu" as "Popis stavu".
      string[] publicNames = {
                              "Žádanka"
                              , "Datum vystavení"
                              , "Kód stavu"
                              , "Stav"
                              , "Předmět"
                              , "Částka celkem"
                              , "Poznámka"
                              , "Důvod zamítnutí"
                              , "Číslo jednací"
                              , "Kód žadatele"
                              , "Žadatel"
                              , "Kód střediska"
                              , "Středisko"
                              , "Kód rozpočtového místa"
                              , "Rozpočtové místo"
                              , "Kód partnera"
                              , "Název partnera"
                              , "Kód zakázky"
                              , "Zakázka"
                              , "Doklady"
                              , "Rozpis čerpání"
                    };
      return publicNames;
    }

  }
}
