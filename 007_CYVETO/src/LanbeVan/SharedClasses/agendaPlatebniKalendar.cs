/*
 * Describes grid columns as three string arrays of 15 entries matched by position: the data column
 * names, the Czech captions shown for them, and the names used for rights definitions. No branch
 * depends on the installation, so the length is fixed at 15. An entry added or moved in one method
 * needs the same change at the same index in the other two.
 */
namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaPlatebniKalendar
    {

        #region "Metody"

        /// <summary>
        /// Metoda vráti pole s názvy pripojovaných prvkov do merania SqlNames kde prebieha merachine prepojanie
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Order matters. castkaBezDph and castka sit at positions 11 and 12, and
            // zaznamniPovinnost_popis sits at 15, where GuidsProPravo lists zaznamniPovinnost.
            string[] vratit = { "ucetniRok",
                                 "KonstSymbol",
                                 "KonstPopis",
                                 "Stredisko",
                                 "StrediskoNazev",
                                 "ucetPartnera",
                                 "ucetOrg",
                                 "stavkod",
                                 "stavpopis",
                                 "stav_sml_zuct_predkontace",
                                 "castkaBezDph",
                                 "castka",
                                 "ucelPlatby",
                                 "maRozpisCerpani",
                                 "zaznamniPovinnost_popis"
                              };


            return vratit;
        }
        /// <summary>
        /// Metoda vráti pole s názvy prvkov verejnej casti ktori sa pouzivaju pre vyberovacie forumlare (obsahuju iba atributy datovych prvkov)
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // Captions follow DataSetNames position by position; for example, the 10th caption,
            // "Stav zúčt. předkontace", labels stav_sml_zuct_predkontace.
            string[] vratit = { "Účetní rok",
                                 "Konst. symbol",
                                 "Konst. symbol popis",
                                 "Středisko",
                                 "Název střediska",
                                 "Bankovní účet partnera",
                                 "Bankovní účet organizace",
                                 "Kód stavu",
                                 "Popis stavu",
                                 "Stav zúčt. předkontace",
                                 "Celková částka bez DPH", 
                                 "Celková částka s DPH",
                                 "Účel platby",
                                 "Rozpis čerpání",
                                 "Záznamní povinnost"
                              };
            return vratit;
        }

        /// <summary>
        /// Metoda vráti pole s názvami datových prvkov, na ktoré je potrebné definovat základné GUIDI pre Evidenciu práv
        /// </summary>
        /// <returns></returns>
        public static string[] GuidsProPravo()
        {
            // Code and description columns map to one id used twice, such as cKonstSymbol_id for
            // KonstSymbol and KonstPopis, and cStredisko_id for Stredisko and StrediskoNazev.
            // stavkod and stavpopis both map to cPlatebniKalendarRadek_cPlatebniKalendarStav_id.
            // Entries without an id column keep their data column name.
            string[] vratit = {			 "cUcetniRok_id",
                                         "cKonstSymbol_id",
                                         "cKonstSymbol_id",
                                         "cStredisko_id",
                                         "cStredisko_id",
                                         "cBankovniUcet_part_id",
                                         "cBankovniUcet_org_id",
                                         "cPlatebniKalendarRadek_cPlatebniKalendarStav_id",
                                         "cPlatebniKalendarRadek_cPlatebniKalendarStav_id",
                                         "stav_sml_zuct_predkontace",
                                         "castkaBezDph",
                                         "castka",
                                         "ucelPlatby",
                                         "maRozpisCerpani",
                                         "zaznamniPovinnost"
                               };
            return vratit;
        } 
        
        #endregion
    }
}
