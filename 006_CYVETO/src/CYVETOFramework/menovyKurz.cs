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
        /// Holds no state. Only the nested struct's static members are used.
        /// </summary>
        public class menovyKurz
        {
            public menovyKurz()
            {
            }

            
            /// <summary>
            /// Typ
            /// </summary>
            public struct Typ
            {
                /// <summary>
                /// Denní
                /// </summary>
                public static string Denni
                {
                    // One capital letter per rate period. Only the code and its label are kept
                    // here.
                    get { return "D"; }
                }

                /// <summary>
                /// Měsíční
                /// </summary>
                public static string Mesicni
                {
                    get { return "M"; }
                }

                /// <summary>
                /// Roční
                /// </summary>
                public static string Rocni
                {
                    get { return "R"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "M" gives "Měsíční". Lowercase letters, null or other codes give an
                    // empty string.
                    switch (zkratka)
                    {
                        case "D":
                            return "Denní";

                        case "M":
                            return "Měsíční";

                        case "R":
                            return "Roční";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
