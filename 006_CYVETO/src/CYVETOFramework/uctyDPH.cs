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
        public class uctyDPH
        {
            public uctyDPH()
            {
            }
            
            
            /// <summary>
            /// Sloupec, do ktereho se ma buňka zaplnit v kniže DPH
            /// </summary>
            public struct Sloupec
            {
                /// <summary>
                /// 1
                /// </summary>
                public static string _1
                {
                    // The code is the column number as a string. "01", or a number formatted any
                    // other way, does not match.
                    get { return "1"; }
                }

                /// <summary>
                /// 2
                /// </summary>
                public static string _2
                {
                    get { return "2"; }
                }

                /// <summary>
                /// 3
                /// </summary>
                public static string _3
                {
                    get { return "3"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // The label equals the code, so VratNazev passes "1" to "3" through and turns
                    // anything else, null included, into an empty string.
                    switch (zkratka)
                    {
                        case "1":
                            return "1";

                        case "2":
                            return "2";

                        case "3":
                            return "3";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Obrat se má do buňky knihy DPH započítat
            /// </summary>
            public struct Zapocitat
            {
                /// <summary>
                /// Ano
                /// </summary>
                public static string Ano
                {
                    // Stored as the text "1" or "0", the same pair and labels as
                    // ObecnaSestava.AnosNe01.
                    get { return "1"; }
                }

                /// <summary>
                /// Ne
                /// </summary>
                public static string Ne
                {
                    get { return "0"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Only an exact "1" or "0" matches. Other values give an empty label.
                    switch (zkratka)
                    {
                        case "1":
                            return "Ano";

                        case "0":
                            return "Ne";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
