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
        public class isp_prgProgram
        {
            public isp_prgProgram()
            {
            }

            
            /// <summary>
            /// Stav
            /// </summary>
            public struct Stav
            {
                /// <summary>
                /// Neschválený
                /// </summary>
                public static string Neschvaleny
                {
                    // N, S and K are the only program states. K marks a copied program.
                    get { return "N"; }
                }

                /// <summary>
                /// Schválený
                /// </summary>
                public static string Schvaleny
                {
                    get { return "S"; }
                }

                /// <summary>
                /// Kopírovaný
                /// </summary>
                public static string Kopirovany
                {
                    // S here means Schválený. In isp_prgSpravceStab the same letter means Správce
                    // dat ISPROFIN.
                    get { return "K"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact, case-sensitive match. A null, empty or unknown state returns an empty
                    // label, not an exception.
                    switch (zkratka)
                    {
                        case "N":
                            return "Neschválený";

                        case "S":
                            return "Schválený";

                        case "K":
                            return "Kopírovaný";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
