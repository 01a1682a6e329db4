/*
 * Maps 15 data column names to 15 Czech captions by index, for displaying the records. Each method
 * builds a new array per call, and the two lists must keep the same order and length.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaBankovniUcty {
    /// <summary>
    /// Index 2, "sidloBanky", is shown as "Pobočka banky - město", and "nazev" as "Název banky";
    /// the captions do not repeat the column names word for word.
    /// </summary>
    public static string[] DataSetNames() {
      string[] datasetNames ={
                              "kodBanky"
                              ,"nazev"
                              , "sidloBanky"
                              , "kodSWIFTBIC"
                              ,"zahranicniBanka"
                              , "adresaBanky"
                              , "ucet"
                              , "ucetIBAN"
                              , "kodMena"
                              , "specSymbol"
                              , "varSymbol"
                              , "poznamka"
                              , "hlavniUcet"
                              ,"platnostOd"
                              , "platnostDo"
                            };
     return datasetNames;
    }

    /// <summary>
    /// Caption order mirrors DataSetNames exactly, from "Kód banky" at index 0 through "Platnost
    /// do" at index 14.
    /// </summary>
    public static string[] PublicNames() {
      string[] publicNames ={
                               "Kód banky"
                               ,"Název banky"
                               ,"Pobočka banky - město"
                               ,"BIC kód/SWIFT kód"
                               ,"Zahraniční banka"
                               ,"Adresa banky"
                               ,"Účet"
                               ,"Účet IBAN"
                               ,"Měna"
                               ,"Spec. symbol"
                               ,"Var. symbol"
                               ,"Poznámka"
                               ,"Hlavní"
                               ,"Platnost od"
                               ,"Platnost do"
      };
      return publicNames;

    }

  }
}
