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
        /// TypDokladuI and TypDokladuU are separate tables. SML and PSV appear in both with the
        /// same code.
        /// </summary>
        public class SB_VyberPlateb
        {
            public SB_VyberPlateb()
            {
            }
            
            
            /// <summary>
            /// Typ dokladu I
            /// </summary>
            public struct TypDokladuI
            {
                /// <summary>
                /// VF
                /// </summary>
                public static string VF
                {
                    get { return "VF"; }
                }

                /// <summary>
                /// PD
                /// </summary>
                public static string PD
                {
                    get { return "PD"; }
                }

                /// <summary>
                /// OP
                /// </summary>
                public static string OP
                {
                    // This OP is stored as OPR, while TypDokladuU.OP is stored as OP. Both show
                    // the label OP, so the two tables do not share one OP code.
                    get { return "OPR"; }
                }

                /// <summary>
                /// SML
                /// </summary>
                public static string SML
                {
                    get { return "SML"; }
                }

                /// <summary>
                /// PSV
                /// </summary>
                public static string PSV
                {
                    get { return "PSV"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // OPR is the only code whose label differs from it; every other label equals
                    // its code. Null or unknown codes give an empty string.
                    switch (zkratka)
                    {
                        case "VF":
                            return "VF";

                        case "PD":
                            return "PD";

                        case "OPR":
                            return "OP";

                        case "SML":
                            return "SML";

                        case "PSV":
                            return "PSV";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Typ dokladu U
            /// </summary>
            public struct TypDokladuU
            {
                /// <summary>
                /// PF
                /// </summary>
                public static string PF
                {
                    // Two- and three-letter capital codes, matched exactly.
                    get { return "PF"; }
                }

                /// <summary>
                /// VD
                /// </summary>
                public static string VD
                {
                    get { return "VD"; }
                }

                /// <summary>
                /// OP
                /// </summary>
                public static string OP
                {
                    get { return "OP"; }
                }

                /// <summary>
                /// SML
                /// </summary>
                public static string SML
                {
                    get { return "SML"; }
                }

                /// <summary>
                /// ZL
                /// </summary>
                public static string ZL
                {
                    get { return "ZL"; }
                }

                /// <summary>
                /// PSV
                /// </summary>
                public static string PSV
                {
                    get { return "PSV"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Here OP is stored as OP and comes back unchanged. Passing OPR to this table
                    // gives an empty label.
                    switch (zkratka)
                    {
                        case "PF":
                            return "PF";

                        case "VD":
                            return "VD";

                        case "OP":
                            return "OP";

                        case "SML":
                            return "SML";

                        case "ZL":
                            return "ZL";

                        case "PSV":
                            return "PSV";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
