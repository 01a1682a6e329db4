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
        public class isp_parametrBuDalPar
        {
            public isp_parametrBuDalPar()
            {
            }

            
            /// <summary>
            /// Typ částky
            /// </summary>
            public struct TypCastka
            {
                /// <summary>
                /// Nenulová
                /// </summary>
                public static string Nenulova
                {
                    get { return "NEN"; }
                }

                /// <summary>
                /// Nulová
                /// </summary>
                public static string Nulova
                {
                    get { return "NUL"; }
                }

                /// <summary>
                /// Nulová i nenulová
                /// </summary>
                public static string Nulova_i_nenulova
                {
                    // NUN, zero and non-zero alike, is a stored value of its own. It is not NEN
                    // and NUL combined.
                    get { return "NUN"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // All three codes are three capitals. The match is exact, so "nul" or null
                    // returns an empty string.
                    switch (zkratka)
                    {
                        case "NEN":
                            return "Nenulová";

                        case "NUL":
                            return "Nulová";

                        case "NUN":
                            return "Nulová i nenulová";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
