/*
 * Pairs three data column names with three Czech captions by index; each call returns a new array,
 * and any change must be made in both methods at the same position.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
  public class AgFakturaceUkonceni {

    public static string[] DataSetNames() {
      string[] datasetNames ={
                              "typUkonceni"
                              ,"datumUkonceni"
                              ,"poznamkaUkonceni"
      };
      return datasetNames;
    }

    public static string[] PublicNames() {
      string[] publicNames = {
                               "Typ ukončení"
                               ,"Datum ukončení"
                               ,"Poznámka"
      };
      return publicNames;
    }

  }
}
