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
        /// <summary>
        /// Its Funkce table has the same codes and labels as isp_prgSpravceStabClen.Funkce and
        /// isp_ucastnikUtvarStabClen.Funkce. A change made in only one of them makes a stored code
        /// read differently depending on which table is used.
        /// </summary>
        public class isp_prgSpravceStab
        {
            public isp_prgSpravceStab()
            {
            }

            
            /// <summary>
            /// Funkce
            /// </summary>
            public struct Funkce
            {
                /// <summary>
                /// Vedoucí štábu (manažer)
                /// </summary>
                public static string Vedouci_stabu_manazer
                {
                    // V, Z, S and C are the only roles. C is a plain member of the staff.
                    get { return "V"; }
                }

                /// <summary>
                /// Zástupce vedoucího štábu
                /// </summary>
                public static string Zastupce_vedouciho_stabu
                {
                    get { return "Z"; }
                }

                /// <summary>
                /// Správce dat ISPROFIN
                /// </summary>
                public static string Spravce_dat_ISPROFIN
                {
                    get { return "S"; }
                }

                /// <summary>
                /// Člen štábu
                /// </summary>
                public static string Clen_stabu
                {
                    get { return "C"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact match. Null or unknown codes return an empty label.
                    switch (zkratka)
                    {
                        case "V":
                            return "Vedoucí štábu (manažer)";

                        case "Z":
                            return "Zástupce vedoucího štábu";

                        case "S":
                            return "Správce dat ISPROFIN";

                        case "C":
                            return "Člen štábu";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
