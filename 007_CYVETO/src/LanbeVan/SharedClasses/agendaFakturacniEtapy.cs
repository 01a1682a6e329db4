/*
 * Provides the column layout of a grid as two string arrays matched by position: DataSetNames
 * gives the data column names and PublicNames the Czech captions shown for them. Both start from
 * the same 19 entries in the same order. Both append one more entry when
 * ApplicationIdentifiers.IsPeltaVan() is true, giving 20, so the caption at index i describes the
 * column at index i. A change to one list needs the matching change at the same position in the
 * other.
 */
using System.Collections.Generic;

using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    public class AgendaFakturacniEtapy
    {
        #region "Metody"

        /// <summary>
        /// Metoda vráti pole s názvy pripojovaných prvkov do merania SqlNames kde prebieha merachine prepojanie
        /// </summary>
        /// <returns></returns>
        public static string[] DataSetNames()
        {
            // Entry order matters, because each position pairs with the caption at the same
            // position in PublicNames; for example, stav_plat_predkontace (17th) pairs with the
            // caption chosen at run time from a parameter.
            List<string> vratit = new List<string>(new string[] {  "cisloRadku",
                                                                    "popis",
                                                                    "termin",
                                                                    "terminUpraveny", 
                                                                    "castkaBezDph",
                                                                    "castka",
                                                                    "castkaBezDphUpravena",
                                                                    "castkaUpravena",
                                                                    "castkaKonecna",
                                                                    "castkabezDphKonecna",
                                                                    "terminKonecny",
                                                                    "sazba",
                                                                    "cisloStrediska",
                                                                    "nazevStrediska",
                                                                    "kodstavu",
                                                                    "stav",
                                                                    "stav_plat_predkontace",
                                                                    "prijataFaktura",
                                                                    "maRozpisCerpani"});

            // The PeltaVan column is appended last, so the 19 shared positions stay the same in
            // every installation.
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                vratit.Add("castkaVyparovana");
            }

            return vratit.ToArray();
        }
        /// <summary>
        /// Metoda vráti pole s názvy prvkov verejnej casti ktori sa pouzivaju pre vyberovacie forumlare (obsahuju iba atributy datovych prvkov)
        /// </summary>
        /// <returns></returns>
        public static string[] PublicNames()
        {
            // The 17th caption comes from Utils.ParametrOOSOspecialniNavaznostPredkontaci, which
            // loads the parameter specialniNavaznostPredkontaci for module SO and organisation OO
            // on every call. Only the exact text "true" gives "Stav předkontace". Any other value,
            // such as "True" or "false", gives "Stav platební předkontace".
            List<string> vratit = new List<string>(new string[] {
                                                                  "Číslo etapy",
                                                                  "Popis",
                                                                  "Termín dle smlouvy",
                                                                  "Termín upravený",
                                                                  "Částka dle smlouvy bez DPH",
                                                                  "Částka dle smlouvy",
                                                                  "Částka upravená bez DPH",
                                                                  "Částka upravená",
                                                                  "Částka konečná",
                                                                  "Částka konečná bez DPH",
                                                                  "Datum splnění",
                                                                  "Sazba DPH",
                                                                  "Středisko",
                                                                  "Název střediska",
                                                                  "Stav",
                                                                  "Popis stavu",
                                                                  Utils.ParametrOOSOspecialniNavaznostPredkontaci() ? "Stav předkontace" : "Stav platební předkontace",
                                                                  "Přijatá faktura",
                                                                  "Rozpis čerpání"});

            // Must match the PeltaVan check in DataSetNames so both lists keep the same length.
            if (ApplicationIdentifiers.IsPeltaVan())
            {
                vratit.Add("Vypárovaná částka");
            }

            return vratit.ToArray();
        }

        #endregion
    }
}
