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
        public class isp_prgProgramCharakteristiky
        {
            public isp_prgProgramCharakteristiky()
            {
            }

            
            /// <summary>
            /// Typ
            /// </summary>
            public struct Typ
            {
                /// <summary>
                /// Alokace vládní sektor
                /// </summary>
                public static string Alokace_vladni_sektor
                {
                    // The codes are the initials of their labels (AVS for Alokace vládní sektor).
                    // Still take them from these properties; do not rebuild them from text.
                    get { return "AVS"; }
                }

                /// <summary>
                /// Alokace nevládní sektor
                /// </summary>
                public static string Alokace_nevladni_sektor
                {
                    get { return "ANS"; }
                }

                /// <summary>
                /// Forma účasti SR
                /// </summary>
                public static string Forma_ucasti_SR
                {
                    get { return "FUS"; }
                }

                /// <summary>
                /// Zvl. zdroje příjmů SR
                /// </summary>
                public static string Zvl_zdroje_prijmu_SR
                {
                    // ZPS follows the same pattern: Zvl. zdroje příjmů SR.
                    get { return "ZPS"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "FUS" gives "Forma účasti SR". Any other code, null included, gives
                    // an empty string.
                    switch (zkratka)
                    {
                        case "AVS":
                            return "Alokace vládní sektor";

                        case "ANS":
                            return "Alokace nevládní sektor";

                        case "FUS":
                            return "Forma účasti SR";

                        case "ZPS":
                            return "Zvl. zdroje příjmů SR";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
