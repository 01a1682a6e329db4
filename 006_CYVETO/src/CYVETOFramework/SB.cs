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
        public class SB
        {
            public SB()
            {
            }
            
            
            /// <summary>
            /// Typ souboru
            /// </summary>
            public struct TypSouboru
            {
                /// <summary>
                /// UHL
                /// </summary>
                public static string UHL
                {
                    // The code is the file type name itself, in capitals.
                    get { return "UHL"; }
                }

                /// <summary>
                /// FS2
                /// </summary>
                public static string FS2
                {
                    get { return "FS2"; }
                }

                /// <summary>
                /// FS5
                /// </summary>
                public static string FS5
                {
                    get { return "FS5"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // The label equals the code for every type, so VratNazev acts only as a
                    // filter: "FS2" comes back as "FS2", while "fs2" or null become an empty
                    // string.
                    switch (zkratka)
                    {
                        case "UHL":
                            return "UHL";

                        case "FS2":
                            return "FS2";

                        case "FS5":
                            return "FS5";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
