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
        public partial class isp_eRidiciDokumentace
        {
            /// <summary>
            /// Typ ŘD
            /// </summary>
            public partial struct TypRD
            {
                /// <summary>
                /// Výzva k předložení doplnění podkladů k rozhodnutí
                /// </summary>
                public static string Vyzva_k_predlozeni_doplneni_podkladu_k_rozhodnuti
                {
                    // The stored code is VDP. VratNazev maps it back to the label in this
                    // property's comment.
                    get { return "VDP"; }
                }

                /// <summary>
                /// Záznam o předběžné kontrole
                /// </summary>
                public static string Zaznam_o_predbezne_kontrole
                {
                    get { return "ZPK"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Matching is exact and case-sensitive. A null, empty or unknown code falls to
                    // the default branch and returns an empty string; it does not throw.
                    switch (zkratka)
                    {
                        // KPR has a label here but no named property above. It can be shown in
                        // reports, but it cannot be picked through a member of this struct.
                        case "KPR":
                            return "Kontrola při realizaci";

                        case "VDP":
                            return "Výzva k předložení doplnění podkladů k rozhodnutí";

                        case "ZPK":
                            return "Záznam o předběžné kontrole";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
