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
        public class isp_Ucastnik
        {
            public isp_Ucastnik()
            {
            }

            
            /// <summary>
            /// druhCislaDomovniho
            /// </summary>
            public struct DruhCislaDomovniho
            {
                /// <summary>
                /// Číslo popisné
                /// </summary>
                public static string Cislo_popisne
                {
                    // The stored code itself contains diacritics and dots. č.pop. ends with a dot
                    // and č.evid does not, and both must match exactly.
                    get { return "č.pop."; }
                }

                /// <summary>
                /// Číslo evidenční
                /// </summary>
                public static string Cislo_evidencni
                {
                    get { return "č.evid"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Any other spelling, for example one without diacritics, and null return an
                    // empty string.
                    switch (zkratka)
                    {
                        case "č.pop.":
                            return "Číslo popisné";

                        case "č.evid":
                            return "Číslo evidenční";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
