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
        public class TypExportDokladu
        {
            public TypExportDokladu()
            {
            }

            
            /// <summary>
            /// Typ
            /// </summary>
            public struct Typ
            {
                /// <summary>
                /// Účetní předdoklad
                /// </summary>
                public static string Ucetni_preddoklad
                {
                    // P marks an accounting pre-document and D an accounting document. The letters
                    // are stored exactly as shown.
                    get { return "P"; }
                }

                /// <summary>
                /// Účetní doklad
                /// </summary>
                public static string Ucetni_doklad
                {
                    get { return "D"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact, case-sensitive match. Null or other codes return an empty label.
                    switch (zkratka)
                    {
                        case "P":
                            return "Účetní předdoklad";

                        case "D":
                            return "Účetní doklad";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
