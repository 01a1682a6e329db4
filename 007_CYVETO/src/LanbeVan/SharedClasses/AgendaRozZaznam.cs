/*
 * Maps 22 data column names to 22 Czech captions by index for a listing that mixes header fields
 * and row fields, from the document number and state through row, account and code columns to
 * three amounts. Each call returns a freshly built array, and both methods must be edited at the
 * same position to keep the binding right.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaRozZaznam {

    /// <summary>
    /// The three amount columns, "castka", "castkaCerpana" and "castkaZbyvajici", sit at indexes 18
    /// to 20, just before "poznamka".
    /// </summary>
    public static string[] DataSetNames() {
      string[] datasetNames = {
                              "cisloDokladu"
                              ,"cislo"
                              ,"nazev"
                              , "login"
                              ,"formaZaznamuPopis"
                              , "zpusobUhrady"
                              , "popis"
                              , "datumVystaveni"
                              , "terminUhrady"
                              , "stavPopis"
                              , "nabizetPodrStred"
                              , "cisloRadku"
                              , "cisloUctu"
                              , "kod_okruh"
                              , "kodUcelu"
                              , "kod_zdroj"
                              , "kod_programPodprogram"
                              , "evid_cis"
                              , "castka"
                              , "castkaCerpana"
                              , "castkaZbyvajici"
                              , "poznamka"
      };
      return datasetNames;
    }

    public static string[] PublicNames() {
      // Several captions rename their column rather than translate it: index 1, "cislo", becomes
      // "Číslo střediska"; "login" becomes "Vytvořil"; "evid_cis" becomes "Akce"; and
      // "castkaCerpana" becomes "Doklad. částka". Keep this in mind when matching a caption to its
      // column.
      string[] publicNames = {
                               "Číslo dokladu"
                               ,"Číslo střediska"
                               , "Název střediska"
                               , "Vytvořil"
                               , "Forma záznamu"
                               , "Způsob úhrady"
                               , "Popis operace"
                               , "Vystaven"
                               , "Předp. úhrada"
                               , "Stav"
                               , "Nabízet podřízeným střediskům"
                               , "Číslo řádku"
                               , "Účet"
                               , "Výdajový/příjmový okruh"
                               , "Účel"
                               , "Financování"
                               , "Podprogram"
                               , "Akce"
                               , "Schválená částka"
                               , "Doklad. částka"
                               , "Zbývá k čerpání"
                               , "Poznámka"
    };
      return publicNames;
    }
  }
}
