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
        public class isp_prenosy
        {
            public isp_prenosy()
            {
            }

            
            /// <summary>
            /// Stav
            /// </summary>
            public struct Stav
            {
                /// <summary>
                /// import dokoncen
                /// </summary>
                public static string Import_dokoncen
                {
                    // D also appears in TypImportu, where it means odložený. The two columns share
                    // letters but not meanings.
                    get { return "D"; }
                }

                /// <summary>
                /// import selhal
                /// </summary>
                public static string Import_selhal
                {
                    // S is the failed-import state. The labels below carry diacritics, e.g. C
                    // gives "import čeká".
                    get { return "S"; }
                }

                /// <summary>
                /// import ceka
                /// </summary>
                public static string Import_ceka
                {
                    get { return "C"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // An unknown, empty or null state code returns an empty string, which shows as
                    // a blank label rather than an error.
                    switch (zkratka)
                    {
                        case "D":
                            return "import dokončen";

                        case "S":
                            return "import selhal";

                        case "C":
                            return "import čeká";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Typ importu
            /// </summary>
            public struct TypImportu
            {
                /// <summary>
                /// Odlozeny
                /// </summary>
                public static string Odlozeny
                {
                    // D means odložený here. K, not O, marks okamžitý.
                    get { return "D"; }
                }

                /// <summary>
                /// Okamzity
                /// </summary>
                public static string Okamzity
                {
                    get { return "K"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Labels are lowercase, e.g. K gives "okamžitý". Any other code gives an empty
                    // string.
                    switch (zkratka)
                    {
                        case "D":
                            return "odložený";

                        case "K":
                            return "okamžitý";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
