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
        public class isp_NavrhRozpoctu
        {
            public isp_NavrhRozpoctu()
            {
            }

            
            /// <summary>
            /// Stav
            /// </summary>
            public struct Stav
            {
                /// <summary>
                /// nezpracovany - aktualni navrh
                /// </summary>
                public static string Nezpracovany__aktualni_navrh
                {
                    // N is the only state labelled as a current proposal. P, S and Z all mark a
                    // closed proposal and differ only by its outcome.
                    get { return "N"; }
                }

                /// <summary>
                /// uzavreny navrh - promitnuty
                /// </summary>
                public static string Uzavreny_navrh__promitnuty
                {
                    get { return "P"; }
                }

                /// <summary>
                /// uzavreny navrh - slouceny
                /// </summary>
                public static string Uzavreny_navrh__slouceny
                {
                    get { return "S"; }
                }

                /// <summary>
                /// uzavreny navrh - zamitnuty
                /// </summary>
                public static string Uzavreny_navrh__zamitnuty
                {
                    // Z here means zamítnutý. The same letter means other things in other tables,
                    // so read it only through this one.
                    get { return "Z"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Labels start lowercase and carry the diacritics that the property names
                    // leave out, e.g. P gives "uzavřený návrh - promítnutý". Unknown or null codes
                    // give an empty string.
                    switch (zkratka)
                    {
                        case "N":
                            return "nezpracovaný - aktuální návrh";

                        case "P":
                            return "uzavřený návrh - promítnutý";

                        case "S":
                            return "uzavřený návrh - sloučený";

                        case "Z":
                            return "uzavřený návrh - zamítnutý";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
