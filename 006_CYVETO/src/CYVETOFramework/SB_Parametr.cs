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
        public class SB_Parametr
        {
            public SB_Parametr()
            {
            }
            
            
            /// <summary>
            /// Po provedení výběru plateb
            /// </summary>
            public struct PoVyberuPlateb
            {
                /// <summary>
                /// Neprovádět nic
                /// </summary>
                public static string Neprovadet_nic
                {
                    // N, T, S and D choose what follows a payment selection: nothing, printing the
                    // order, creating a file or asking.
                    get { return "N"; }
                }

                /// <summary>
                /// Tisknout příkaz
                /// </summary>
                public static string Tisknout_prikaz
                {
                    get { return "T"; }
                }

                /// <summary>
                /// Vytvořit soubor
                /// </summary>
                public static string Vytvorit_soubor
                {
                    get { return "S"; }
                }

                /// <summary>
                /// Dotázat se
                /// </summary>
                public static string Dotazat_se
                {
                    // D means asking the user. It is a stored choice like the others, not an empty
                    // or missing setting.
                    get { return "D"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "T" gives "Tisknout příkaz". Null or an unknown code gives an empty
                    // label.
                    switch (zkratka)
                    {
                        case "N":
                            return "Neprovádět nic";

                        case "T":
                            return "Tisknout příkaz";

                        case "S":
                            return "Vytvořit soubor";

                        case "D":
                            return "Dotázat se";

                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// Typ složenky
            /// </summary>
            public struct TypSlozenky
            {
                /// <summary>
                /// Typ "A"
                /// </summary>
                public static string Typ_A
                {
                    // The property comments quote the letter, but the stored code is the bare
                    // letter A.
                    get { return "A"; }
                }

                /// <summary>
                /// Typ "C"
                /// </summary>
                public static string Typ_C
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

                    // Labels drop those quotes: A gives "Typ A". Only A and C exist, so any other
                    // letter gives an empty string.
                    switch (zkratka)
                    {
                        case "A":
                            return "Typ A";

                        case "C":
                            return "Typ C";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
