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
        public class isp_SmazaneZaznamy
        {
            public isp_SmazaneZaznamy()
            {
            }

            
            /// <summary>
            /// Typ
            /// </summary>
            public struct Typ
            {
                /// <summary>
                /// Rozhodnutí o financování akce (F)
                /// </summary>
                public static string Rozhodnuti_o_financovani_akce_F
                {
                    // The letter in parentheses in each property name is that entry's stored code.
                    get { return "F"; }
                }

                /// <summary>
                /// Registrační list akce (R)
                /// </summary>
                public static string Registracni_list_akce_R
                {
                    get { return "R"; }
                }

                /// <summary>
                /// Závěrečné vyhodnocení (Z)
                /// </summary>
                public static string Zaverecne_vyhodnoceni_Z
                {
                    get { return "Z"; }
                }

                /// <summary>
                /// Limit výdajů (A)
                /// </summary>
                public static string Limit_vydaju_A
                {
                    get { return "A"; }
                }

                /// <summary>
                /// Příkaz k převodu (N)
                /// </summary>
                public static string Prikaz_k_prevodu_N
                {
                    get { return "N"; }
                }

                /// <summary>
                /// Závěrečné vyhodnocení (9)
                /// </summary>
                public static string Zaverecne_vyhodnoceni_9
                {
                    // 9 and Z are separate codes, but VratNazev gives both the same label, so a
                    // label cannot be mapped back to a single code.
                    get { return "9"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Labels leave out the bracketed code from the property comments, e.g. F gives
                    // "Rozhodnutí o financování akce".
                    switch (zkratka)
                    {
                        // F and R use the same codes and labels as RegistracniList.Typ.
                        case "F":
                            return "Rozhodnutí o financování akce";

                        case "R":
                            return "Registrační list akce";

                        case "Z":
                            return "Závěrečné vyhodnocení";

                        case "A":
                            return "Limit výdajů";

                        case "N":
                            return "Příkaz k převodu";

                        case "9":
                            return "Závěrečné vyhodnocení";

                        // Null or any other code gives an empty string.
                        default:
                            return "";
                    }
                }

            }
        }
    }
}
