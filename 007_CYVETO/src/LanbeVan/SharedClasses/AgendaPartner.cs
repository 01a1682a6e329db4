/*
 * Holds the column metadata for one listing as parallel arrays. DataSetNames and PublicNames pair
 * 25 data column names with 25 Czech captions by index, and GuidsProPravo repeats the same
 * 25-entry list with only its first entry changed. Every call builds a new array. Keeping the
 * three lists in step, in both length and order, keeps column N bound to caption N and to entry N
 * of the third list.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaPartner {

    /// <summary>
    /// Index 0 is "kodPartnera"; the remaining 24 entries match GuidsProPravo position for
    /// position.
    /// </summary>
    public static string[] DataSetNames() {
      string[] datasetNames = {
                                "kodPartnera"
                                , "ico"
                                , "dic"
                                , "nazev"
                                , "nazev2"
                                , "nazev3"
                                , "typOsoby"
                                , "kodPobocky"
                                , "typPobocky"
                                , "ulice"
                                , "cisloDomovni"
                                , "cisloOrientacni"
                                , "obec"
                                , "posta"
                                , "castObce"
                                , "psc"
                                , "stat"
                                , "poznamka"
                                , "platnostOd"
                                , "platnostDo"
                                , "ucetPobocka"
                                , "kodBanky"
                                , "specSymbolPobocka"
                                , "predch_nasp"
                                , "existujeDorucAdresa"
                    };
      return datasetNames;
    }

    /// <summary>
    /// Some captions differ from their column names: "cisloDomovni" is shown as "Číslo popisné",
    /// "posta" as "Doručovací pošta", "ucetPobocka" as "Bankovní účet", and "predch_nasp" as
    /// "Nástupce-Předchůdce".
    /// </summary>
    public static string[] PublicNames() {
      string[] publicNames = {
                               "Kód partnera"
                               , "IČ"
                               , "DIČ"
                               , "Název"
                               , "Název 2"
                               , "Název 3"
                               , "Typ osoby"
                               , "Kód pobočky"
                               , "Typ pobočky"
                               , "Ulice"
                               , "Číslo popisné"
                               , "Číslo orientační"
                               , "Obec"
                               , "Doručovací pošta"
                               , "Část obce"
                               , "PSČ"
                               , "Stát"
                               , "Poznámka"
                               , "Platnost od"
                               , "Platnost do"
                               , "Bankovní účet"
                               , "Kód banky"
                               , "Specifický symbol"
                               , "Nástupce-Předchůdce"
                               , "Doručovací adresa"
                    };
      return publicNames;
    }

    /// <summary>
    /// Identical to DataSetNames except at index 0, where "cPartner_id" replaces "kodPartnera".
    /// Adding a column to the other lists without adding it here shifts every later entry out of
    /// alignment.
    /// </summary>
    public static string[] GuidsProPravo() {
      string[] guidsProPravo = {
                                 "cPartner_id"
                                 , "ico"
                                 , "dic"
                                 , "nazev"
                                 , "nazev2"
                                 , "nazev3"
                                 , "typOsoby"
                                 , "kodPobocky"
                                 , "typPobocky"
                                 , "ulice"
                                 , "cisloDomovni"
                                 , "cisloOrientacni"
                                 , "obec"
                                 , "posta"
                                 , "castObce"
                                 , "psc"
                                 , "stat"
                                 , "poznamka"
                                 , "platnostOd"
                                 , "platnostDo"
                                 , "ucetPobocka"
                                 , "kodBanky"
                                 , "specSymbolPobocka"
                                 , "predch_nasp"
                                 , "existujeDorucAdresa"
                    };
      return guidsProPravo;
    }

    /// <summary>
    /// Two values, ADD and EDIT; no member of this class refers to them.
    /// </summary>
    public enum MenuAkce {
      ADD
      , EDIT
    }

  }
}
