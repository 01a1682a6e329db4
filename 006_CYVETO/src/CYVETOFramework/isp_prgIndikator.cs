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
        public class isp_prgIndikator
        {
            public isp_prgIndikator()
            {
            }

            
            /// <summary>
            /// Závaznost
            /// </summary>
            public struct Zavaznost
            {
                /// <summary>
                /// Min
                /// </summary>
                public static string Min
                {
                    // min and max have the same codes and labels as isp_prgHarmonogram.Zavaznost.
                    // Keep the two tables aligned if either changes.
                    get { return "min"; }
                }

                /// <summary>
                /// Max
                /// </summary>
                public static string Max
                {
                    get { return "max"; }
                }

                /// <summary>
                /// Toleranční pole
                /// </summary>
                public static string Tolerancni_pole
                {
                    // The camel case is part of the stored code, so "tolerancnipole" would not
                    // match.
                    get { return "tolerancniPole"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Unknown or null codes return an empty string.
                    switch (zkratka)
                    {
                        case "min":
                            return "Min";

                        case "max":
                            return "Max";

                        case "tolerancniPole":
                            return "Toleranční pole";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
