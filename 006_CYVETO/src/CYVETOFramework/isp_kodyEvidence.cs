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
        public class isp_kodyEvidence
        {
            public isp_kodyEvidence()
            {
            }

            
            /// <summary>
            /// Text na deklaraci čísla
            /// </summary>
            public struct TextCisla
            {
                /// <summary>
                /// IČ
                /// </summary>
                public static string IC
                {
                    get { return "I"; }
                }

                /// <summary>
                /// č.j.
                /// </summary>
                public static string Cj
                {
                    get { return "J"; }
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
                            return "IČ";

                        case "J":
                            // The label is the lowercase abbreviation with its dots, exactly as
                            // written here.
                            return "č.j.";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
