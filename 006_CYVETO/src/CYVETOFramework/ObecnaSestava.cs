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
        public class ObecnaSestava
        {
            public ObecnaSestava()
            {
            }



            /// <summary>
            /// ano/ne/1/0
            /// </summary>
            public struct AnosNe01
            {
                /// <summary>
                /// Ano
                /// </summary>
                public static string Ano
                {
                    // Yes and no are stored as the strings "1" and "0", not as numbers or
                    // booleans, so callers must pass text.
                    get { return "1"; }
                }

                /// <summary>
                /// Ne
                /// </summary>
                public static string Ne
                {
                    get { return "0"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Only an exact "1" or "0" matches. "true", " 1", null or an empty string give
                    // an empty label. uctyDPH.Zapocitat uses the same pair.
                    switch (zkratka)
                    {
                        case "1":
                            return "Ano";

                        case "0":
                            return "Ne";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
