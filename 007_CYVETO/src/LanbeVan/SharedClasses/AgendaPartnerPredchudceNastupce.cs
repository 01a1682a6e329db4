/*
 * Pairs six data column names with six Czech captions by index; both are a subset of the partner
 * column set, with identical captions for the shared columns, and each call returns a new array.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgendaPartnerPredchudceNastupce {

    public static string[] DataSetNames() {
      string[] datasetNames = {
                                "kodPartnera"
                                , "ico"
                                , "dic"
                                , "nazev"
                                , "platnostOd"
                                , "platnostDo"
                    };
      return datasetNames;
    }

    public static string[] PublicNames() {
      string[] publicNames = {
                               "Kód partnera"
                               , "IČ"
                               , "DIČ"
                               , "Název"
                               , "Platnost od"
                               , "Platnost do"
                    };
      return publicNames;
    }

  }
}
