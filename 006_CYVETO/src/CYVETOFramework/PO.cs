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
        public class PO
        {
            public PO()
            {
            }
            
            
            /// <summary>
            /// DPH sazby platná v době účt. operace.
            /// </summary>
            public struct Dph
            {
                /// <summary>
                /// DPH 0%
                /// </summary>
                public static string DPH_0_
                {
                    // Codes are lowercase letters and matched case-sensitively, so "B" does not
                    // find DPH 0%.
                    get { return "b"; }
                }

                /// <summary>
                /// DPH 5%
                /// </summary>
                public static string DPH_5_
                {
                    get { return "s"; }
                }

                /// <summary>
                /// DPH 22%
                /// </summary>
                public static string DPH_22_
                {
                    // Only the label text carries the rate. No numeric rate is kept here, so a
                    // different percentage means a different label.
                    get { return "h"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "s" gives "DPH 5%". Unknown or null codes give an empty string.
                    switch (zkratka)
                    {
                        case "b":
                            return "DPH 0%";

                        case "s":
                            return "DPH 5%";

                        case "h":
                            return "DPH 22%";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
