/*
 * Supplies two matching five-entry lists for rows that carry a year, amounts, a DPH rate and a
 * currency: the data column names and the Czech captions shown for them.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgPodRozpisRoky
    {
        #region "metody"


        public static string[] DataSetNames()
        {
            string[] vratit = { "rok", "castkaRozepsana", "castkaBezDPH", "sazbaPopis", "kodMeny"
                              };
            return vratit;
        }

      
        public static string[] PublicNames()
        {
            string[] vratit = { "Účetní rok", "Částka s DPH rozepsaná", "Částka bez DPH rozepsaná", "Sazba DPH", "Měna"
                              }; 

            return vratit;
        }
        #endregion

    }
}
