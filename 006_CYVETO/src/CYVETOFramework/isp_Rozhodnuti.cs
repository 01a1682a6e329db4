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
        public class isp_Rozhodnuti
        {
            public isp_Rozhodnuti()
            {
            }

            
            /// <summary>
            /// Typ rozhodnutí
            /// </summary>
            public struct TypRozhodnuti
            {
                /// <summary>
                /// Rozhodnutí
                /// </summary>
                public static string Rozhodnuti
                {
                    get { return "-"; }
                }

                /// <summary>
                /// Registrace
                /// </summary>
                public static string Registrace
                {
                    get { return "G"; }
                }

                /// <summary>
                /// Souhlas
                /// </summary>
                public static string Souhlas
                {
                    get { return "S"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Codes are single characters, and G, not R, marks Registrace. Null or unknown
                    // codes give an empty label.
                    switch (zkratka)
                    {
                        case "-":
                            return "Rozhodnutí";

                        case "G":
                            return "Registrace";

                        case "S":
                            return "Souhlas";

                        default:
                            return "";
                    }
                }
            }
        }
    }
}
