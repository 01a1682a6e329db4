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
        public class legislativniVykazy
        {
            public legislativniVykazy()
            {
            }

            
            /// <summary>
            /// Stav
            /// </summary>
            public struct Stav
            {
                /// <summary>
                /// Neodesláno
                /// </summary>
                public static string Neodeslano
                {
                    // N, O, C, Z and E are single letters, but Chybne is the two letters CH. The
                    // switch compares whole strings, so CH never collides with C.
                    get { return "N"; }
                }

                /// <summary>
                /// Odesláno XML
                /// </summary>
                public static string Odeslano_XML
                {
                    get { return "O"; }
                }

                /// <summary>
                /// Odesláno CSÚIS
                /// </summary>
                public static string Odeslano_CSUIS
                {
                    get { return "C"; }
                }

                /// <summary>
                /// Zpracováno CSÚIS
                /// </summary>
                public static string Zpracovano_CSUIS
                {
                    get { return "Z"; }
                }

                /// <summary>
                /// Nezpracováno CSÚIS
                /// </summary>
                public static string Nezpracovano_CSUIS
                {
                    get { return "E"; }
                }

                /// <summary>
                /// Chybně
                /// </summary>
                public static string Chybne
                {
                    // The stored value is both letters; a lone H has no case below.
                    get { return "CH"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {
                    // Labels are lowercase and write CSUIS without the accent used in the property
                    // comments, e.g. Z gives "zpracováno CSUIS".
                    switch (zkratka)
                    {
                        case "N":
                            return "neodesláno";

                        case "O":
                            return "odesláno XML";

                        case "C":
                            return "odesláno CSUIS";

                        case "Z":
                            return "zpracováno CSUIS";

                        case "E":
                            return "nezpracováno CSUIS";

                        case "CH":
                            return "chybné";
                    }
                    // Reached when no case matched, null included. It gives the same empty label
                    // as a default branch would.
                    return "";
                }
            }

            /// <summary>
            /// Výkaz
            /// </summary>
            public struct Vykaz
            {
                /// <summary>
                /// Rozvaha
                /// </summary>
                public static string Rozvaha
                {
                    // Report codes are whole identifiers without diacritics. Rozvaha is the only
                    // one whose label equals its code.
                    get { return "Rozvaha"; }
                }

                /// <summary>
                /// Výkaz zisku a ztráty
                /// </summary>
                public static string Vykaz_zisku_a_ztraty
                {
                    get { return "VykazZiskuZtraty"; }
                }

                /// <summary>
                /// Příloha
                /// </summary>
                public static string Priloha
                {
                    get { return "Priloha"; }
                }

                /// <summary>
                /// Operativní účetní záznamy
                /// </summary>
                public static string Operativni_ucetni_zaznamy
                {
                    // The stored code is shortened to OperativniUcZaznam; the label is the full
                    // wording.
                    get { return "OperativniUcZaznam"; }
                }

                /// <summary>
                /// Přehled o změnách vlastního kapitálu
                /// </summary>
                public static string Prehled_o_zmenach_vlastniho_kapitalu
                {
                    // The stored code for this report is PenezniTok. Lookups use that string, not
                    // the property name.
                    get { return "PenezniTok"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "VykazZiskuZtraty" gives "Výkaz zisku a ztráty". Matching is
                    // case-sensitive, so "rozvaha" returns an empty string.
                    switch (zkratka)
                    {
                        case "Rozvaha":
                            return "Rozvaha";

                        case "VykazZiskuZtraty":
                            return "Výkaz zisku a ztráty";

                        case "Priloha":
                            return "Příloha";

                        case "OperativniUcZaznam":
                            return "Operativní účetní záznamy";

                        case "PenezniTok":
                            return "Přehled o změnách vlastního kapitálu";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
