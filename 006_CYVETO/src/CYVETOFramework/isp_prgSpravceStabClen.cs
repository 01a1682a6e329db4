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
        /// Funkce here matches isp_prgSpravceStab.Funkce and isp_ucastnikUtvarStabClen.Funkce code
        /// for code and label for label. Change all three together, or the same stored role reads
        /// differently depending on the table used.
        /// </summary>
        public class isp_prgSpravceStabClen
        {
            public isp_prgSpravceStabClen()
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
                    // Single capital letters. Lowercase v or z does not match in VratNazev.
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

                    // Example: "Z" gives "Zástupce vedoucího štábu". Null or other codes give an
                    // empty string.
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
