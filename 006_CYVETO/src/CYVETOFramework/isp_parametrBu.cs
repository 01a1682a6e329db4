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
        public class isp_parametrBu
        {
            public isp_parametrBu()
            {
            }

            
            /// <summary>
            /// Banka
            /// </summary>
            public struct Banka
            {
                /// <summary>
                /// HVB Bank CZ a.s.
                /// </summary>
                public static string HVB_Bank_CZ_as
                {
                    // The stored code is CS even though the label names HVB Bank CZ a.s. The code
                    // cannot be worked out from the bank name, so always take it from this
                    // property.
                    get { return "CS"; }
                }

                /// <summary>
                /// ČMZRB, a.s.
                /// </summary>
                public static string CMZRB_as
                {
                    get { return "CMZRB"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Codes differ in length (two and five characters) and are matched exactly.
                    // Null or other codes give an empty label.
                    switch (zkratka)
                    {
                        case "CS":
                            return "HVB Bank CZ a.s.";

                        case "CMZRB":
                            return "ČMZRB, a.s.";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
