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
        public class SB_Platby
        {
            public SB_Platby()
            {
            }
            
            
            /// <summary>
            /// Typ platby
            /// </summary>
            public struct TypPlatby
            {
                /// <summary>
                /// Pohledávka
                /// </summary>
                public static string Pohledavka
                {
                    // P and Z separate receivables from liabilities. P also appears in
                    // ZpusobUhrady, where it means payment by transfer.
                    get { return "P"; }
                }

                /// <summary>
                /// Závazek
                /// </summary>
                public static string Zavazek
                {
                    get { return "Z"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact match. Unknown or null codes give an empty label.
                    switch (zkratka)
                    {
                        case "P":
                            return "Pohledávka";

                        case "Z":
                            return "Závazek";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Způsob úhrady
            /// </summary>
            public struct ZpusobUhrady
            {
                /// <summary>
                /// prevodem
                /// </summary>
                public static string Prevodem
                {
                    // The codes here are P, H, S and J. They are unrelated to TypPlatby even where
                    // the letters repeat.
                    get { return "P"; }
                }

                /// <summary>
                /// hotove
                /// </summary>
                public static string Hotove
                {
                    get { return "H"; }
                }

                /// <summary>
                /// slozenkou
                /// </summary>
                public static string Slozenkou
                {
                    get { return "S"; }
                }

                /// <summary>
                /// jinak
                /// </summary>
                public static string Jinak
                {
                    get { return "J"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Labels are lowercase and without diacritics, e.g. H gives "hotove". Any
                    // other code, null included, gives an empty string.
                    switch (zkratka)
                    {
                        case "P":
                            return "prevodem";

                        case "H":
                            return "hotove";

                        case "S":
                            return "slozenkou";

                        case "J":
                            return "jinak";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
