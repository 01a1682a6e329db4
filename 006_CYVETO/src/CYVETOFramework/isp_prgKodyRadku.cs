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
        public class isp_prgKodyRadku
        {
            public isp_prgKodyRadku()
            {
            }

            
            /// <summary>
            /// Charakter
            /// </summary>
            public struct Charakter
            {
                /// <summary>
                /// Zdroj
                /// </summary>
                public static string Zdroj
                {
                    // Z and P are stored as capitals. Lowercase z or p is not recognised below.
                    get { return "Z"; }
                }

                /// <summary>
                /// Potřeba
                /// </summary>
                public static string Potreba
                {
                    get { return "P"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact match. Null or any other value gives an empty label.
                    switch (zkratka)
                    {
                        case "Z":
                            return "Zdroj";

                        case "P":
                            return "Potřeba";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Parametrický?
            /// </summary>
            public struct Parametricky
            {
                /// <summary>
                /// plněno z parametru
                /// </summary>
                public static string Plneno_z_parametru
                {
                    // A gives Plněno z parametru and N gives Sumační řádek. These two letters are
                    // the only values of this column.
                    get { return "A"; }
                }

                /// <summary>
                /// sumační řádek
                /// </summary>
                public static string Sumacni_radek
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

                    // Labels start with a capital, although the property comments start lowercase.
                    // Every other code, null included, gives an empty label.
                    switch (zkratka)
                    {
                        case "A":
                            return "Plněno z parametru";

                        case "N":
                            return "Sumační řádek";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
