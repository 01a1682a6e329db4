using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Struktura na (p) u sloupců sestav, které poskytují převod mezi interní reprezentací (obvykle kódem) a
    /// uživatelským rozhraním (obvykle nějakým textem)
    /// </summary>
    public partial class PrevodniTabulka
    {
        public class isp_prgHarmonogram
        {
            public isp_prgHarmonogram()
            {
            }

            
            /// <summary>
            /// Závaznost
            /// </summary>
            public struct Zavaznost
            {
                /// <summary>
                /// Min
                /// </summary>
                public static string Min
                {
                    // Codes are whole lowercase words, not abbreviations. The switch compares them
                    // case-sensitively, so "Min" or "MIN" gives an empty label.
                    get { return "min"; }
                }

                /// <summary>
                /// Max
                /// </summary>
                public static string Max
                {
                    get { return "max"; }
                }

                /// <summary>
                /// Dny
                /// </summary>
                public static string Dny
                {
                    get { return "dny"; }
                }

                /// <summary>
                /// Týdny
                /// </summary>
                public static string Tydny
                {
                    get { return "tydny"; }
                }

                /// <summary>
                /// Orientačně
                /// </summary>
                public static string Orientacne
                {
                    get { return "orientacne"; }
                }

                /// <summary>
                /// Přesně
                /// </summary>
                public static string Presne
                {
                    get { return "presne"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {
                    // There is no default branch. Any unlisted code, null included, leaves the
                    // switch and reaches the empty return below, the same result as the other
                    // tables.
                    switch (zkratka)
                    {
                        case "min":
                            return "Min";

                        case "max":
                            return "Max";

                        case "dny":
                            return "Dny";

                        case "tydny":
                            // Only the label carries the diacritic: the code tydny becomes Týdny.
                            return "Týdny";

                        case "orientacne":
                            return "Orientačně";

                        case "presne":
                            return "Přesně";
                    }
                    // Reached whenever no case matched.
                    return "";
                }
            }
        }
    }
}
