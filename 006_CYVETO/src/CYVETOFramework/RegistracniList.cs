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
        public class RegistracniList
        {
            public RegistracniList()
            {
            }
            
            
            /// <summary>
            /// Typ dokumentace
            /// </summary>
            public struct Typ
            {
                /// <summary>
                /// Evidenční list akce
                /// </summary>
                public static string Evidencni_list_akce
                {
                    // E, R and F are the document types. R and F use the same codes and labels as
                    // isp_SmazaneZaznamy.Typ, so keep the two in step.
                    get { return "E"; }
                }

                /// <summary>
                /// Registrační list akce
                /// </summary>
                public static string Registracni_list_akce
                {
                    get { return "R"; }
                }

                /// <summary>
                /// Rozhodnutí o financování akce
                /// </summary>
                public static string Rozhodnuti_o_financovani_akce
                {
                    get { return "F"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "E" gives "Evidenční list akce". Lowercase letters, null or other
                    // codes give an empty string.
                    switch (zkratka)
                    {
                        case "E":
                            return "Evidenční list akce";

                        case "R":
                            return "Registrační list akce";

                        case "F":
                            return "Rozhodnutí o financování akce";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
