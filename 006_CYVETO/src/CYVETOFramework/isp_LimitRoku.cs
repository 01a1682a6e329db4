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
        public class isp_LimitRoku
        {
            public isp_LimitRoku()
            {
            }


            /// <summary>
            /// NaVrubKodBanky
            /// </summary>
            public struct NaVrubKodBanky
            {
                /// <summary>
                /// Česká spořitelna, a.s.
                /// </summary>
                public static string Ceska_sporitelna_as
                {
                    // Kept as a four-character string. As a number the leading zero would be lost,
                    // and "800" has no case below, so it would read as an empty label.
                    get { return "0800"; }
                }

                /// <summary>
                /// Československá Obchodní Banka, a.s.
                /// </summary>
                public static string Ceskoslovenska_Obchodni_Banka_as
                {
                    get { return "0300"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact string match. Null, empty or any other bank code returns an empty
                    // string.
                    switch (zkratka)
                    {
                        case "0800":
                            return "Česká spořitelna, a.s.";

                        case "0300":
                            return "Československá Obchodní Banka, a.s.";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
