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
        public class SmlouvyAObjednavky
        {
            public SmlouvyAObjednavky()
            {
            }

            /// <summary>
            /// Záznamní povinnost
            /// </summary>
            public struct ZaznamniPovinnost
            {
                /// <summary>
                /// Daňový doklad
                /// </summary>
                public static string Danovy_doklad
                {
                    // D and N separate tax documents from non-tax ones. They are the only two
                    // values.
                    get { return "D"; }
                }

                /// <summary>
                /// Nedaňový doklad
                /// </summary>
                public static string Nedanovy_doklad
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

                    // Example: "N" gives "Nedaňový doklad". Lowercase letters, null or any other
                    // code give an empty string.
                    switch (zkratka)
                    {
                        case "D":
                            return "Daňový doklad";

                        case "N":
                            return "Nedaňový doklad";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
