/*
 * Pairs 11 row-level data column names with 11 captions by index. The fifth caption depends on a
 * runtime setting, read again on every PublicNames call, so the header can change between calls
 * without any change to the column list.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaZadankaRadek {

    public static string[] DataSetNames() {
      string[] datasetNames = {
                               "cisloRadku"
                               , "stavkod"
                               , "popisstavu"
                               , "doklad"
                               , "plat_predkontace"
                               , "predmet"
                               , "mnozstvi"
                               , "castkaJednotkova"
                               , "castkaPozadovana"
                               , "mernaJednotka_kod"
                               , "maRozpisCerpani"
                    };
      return datasetNames;
    }

    public static string[] PublicNames() {
      // Index 4 is the caption for "plat_predkontace". When
      // Utils.ParametrOOSOspecialniNavaznostPredkontaci() returns true it reads "Stav
      // předkontace", otherwise "Stav platební předkontace".
      string[] publicNames = {
                              "Číslo řádku"
                              , "Stav"
                              , "Popis stavu"
                              , "Doklad"
                              , Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace"
                              , "Předmět"
                              , "Množství"
                              , "Částka jednotková"
                              , "Částka požadovaná"
                              , "Měrná jednotka"
                              , "Rozpis čerpání"
      };
      return publicNames;
    }
  }
}
