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
        /// Holds no state. The nested struct is used only through its static members.
        /// </summary>
        public class isp_invest
        {
            public isp_invest()
            {
            }

            
            /// <summary>
            /// Bilance
            /// </summary>
            public struct Bilance
            {
                /// <summary>
                /// Investiční
                /// </summary>
                public static string Investicni
                {
                    get { return "I"; }
                }

                /// <summary>
                /// Neinvestiční
                /// </summary>
                public static string Neinvesticni
                {
                    get { return "N"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    switch (zkratka)
                    {
                        case "I":
                            return "Investiční";

                        case "N":
                            return "Neinvestiční";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
