/*
 * Supplies a grid's column bindings together with the headers shown for them. DataSetNames gives
 * 16 data column names and PublicNames gives 16 Czech captions, matched by index, so the two
 * arrays must be edited together to keep them aligned. Each call builds a fresh array, so callers
 * can change the result without affecting later calls.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgFakturaceOprPol {

    /// <summary>
    /// Position matters: index 0 "typDokladu" pairs with caption "Typ dokladu", and the last,
    /// "typOP", pairs with "Typ opravné položky".
    /// </summary>
    public static string[] DataSetNames() {
      string[] datasetNames ={
                              "typDokladu"
                              ,"cisloDokladu"
                              ,"cisloRadku"

                              ,"cisloPrvDokladu"
                              ,"cisloUctu"

                              ,"vysePohledavky"
                              ,"datumSplatnosti"

                              ,"procentoOpravnePolozky"
                              ,"vyseOpravnePolozky"
                              ,"datumOpravnaPolozka"

                              ,"popisZakazky"
                              ,"partnerNazev"
                              ,"partnerICO"
                              
                              ,"poznamka"
                              
                              ,"datumGenerovani"
                              ,"typOP"
      };
      return datasetNames;
    }

    /// <summary>
    /// Two captions carry a trailing space ("Číslo dokladu ", "Číslo řádku "), and that space is
    /// part of the returned text.
    /// </summary>
    public static string[] PublicNames() {
      string[] publicNames = {
                               "Typ dokladu"
                               ,"Číslo dokladu "
                               ,"Číslo řádku "

                               ,"Číslo prvotního dokladu"
                               ,"Číslo účtu"

                               ,"Výše pohledávky"
                               ,"Datum splatnosti"

                              ,"Procento opravné položky"
                              ,"Výše opravné položky"
                              ,"Datum opravné položky"

                               ,"Zakázka"
                               ,"Partner"
                               ,"IČ"
                              
                              ,"Poznámka"

                              ,"Datum generování"
                              ,"Typ opravné položky"
      };
      return publicNames;
    }

  }
}
