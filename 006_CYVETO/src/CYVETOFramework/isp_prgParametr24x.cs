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
        /// Holds three independent code tables. The same letter can appear in more than one of
        /// them, so a code must be read through the table of its column.
        /// </summary>
        public class isp_prgParametr24x
        {
            public isp_prgParametr24x()
            {
            }

            
            /// <summary>
            /// Druh parametru
            /// </summary>
            public struct Druhparametru
            {
                /// <summary>
                /// 270 Souhrnné údaje
                /// </summary>
                public static string _270_Souhrnne_udaje
                {
                    // An identifier cannot start with a digit, hence the leading underscore in
                    // these property names. The stored code is only the letter.
                    get { return "A"; }
                }

                /// <summary>
                /// 27X Finanční specifikace 
                /// </summary>
                public static string _27X_Financni_specifikace_
                {
                    // The label for B ends in a space, and so does the one for C. VratNazev
                    // returns them with that space, so take it into account when comparing labels.
                    get { return "B"; }
                }

                /// <summary>
                /// 27X Specifikace jiné 
                /// </summary>
                public static string _27X_Specifikace_jine_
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

                    // Example: "A" gives "270 Souhrnné údaje". Lowercase letters, null or other
                    // codes give an empty string.
                    switch (zkratka)
                    {
                        case "A":
                            return "270 Souhrnné údaje";

                        case "B":
                            return "27X Finanční specifikace ";

                        case "C":
                            return "27X Specifikace jiné ";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Specifikace
            /// </summary>
            public struct Specifikace
            {
                /// <summary>
                /// Hmotný majetek
                /// </summary>
                public static string Hmotny_majetek
                {
                    // Two capital letters per code, each unique within this table.
                    get { return "HM"; }
                }

                /// <summary>
                /// Programové vybavení
                /// </summary>
                public static string Programove_vybaveni
                {
                    get { return "PV"; }
                }

                /// <summary>
                /// Ocenitelná práva a výzkumné činnosti
                /// </summary>
                public static string Ocenitelna_prava_a_vyzkumne_cinnosti
                {
                    get { return "OP"; }
                }

                /// <summary>
                /// Stavební objekty
                /// </summary>
                public static string Stavebni_objekty
                {
                    get { return "SO"; }
                }

                /// <summary>
                /// Provozní soubory
                /// </summary>
                public static string Provozni_soubory
                {
                    get { return "PS"; }
                }

                /// <summary>
                /// Dopravní prostředky
                /// </summary>
                public static string Dopravni_prostredky
                {
                    get { return "DP"; }
                }

                /// <summary>
                /// Jiné stroje a zařízení
                /// </summary>
                public static string Jine_stroje_a_zarizeni
                {
                    get { return "SZ"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {
                    // No default branch: unmatched codes, null included, leave the switch and
                    // reach the empty return after it.
                    switch (zkratka)
                    {
                        case "HM":
                            return "Hmotný majetek";

                        case "PV":
                            return "Programové vybavení";

                        case "OP":
                            return "Ocenitelná práva a výzkumné činnosti";

                        case "SO":
                            return "Stavební objekty";

                        case "PS":
                            return "Provozní soubory";

                        case "DP":
                            return "Dopravní prostředky";

                        case "SZ":
                            return "Jiné stroje a zařízení";
                    }
                    // Same empty label as the default branch in the other tables.
                    return "";
                }
            }

            /// <summary>
            /// Typ parametru
            /// </summary>
            public struct Typparametru
            {
                /// <summary>
                /// 241 - Parametry ICT HM
                /// </summary>
                public static string _241__Parametry_ICT_HM
                {
                    // The letters do not follow the numbers 241 to 244; H, N, B and S are the
                    // stored values. N and S also occur in other tables with other meanings.
                    get { return "H"; }
                }

                /// <summary>
                /// 242 - Parametry ICT NM
                /// </summary>
                public static string _242__Parametry_ICT_NM
                {
                    get { return "N"; }
                }

                /// <summary>
                /// 243 - Parametry budovy - stavby
                /// </summary>
                public static string _243__Parametry_budovy__stavby
                {
                    get { return "B"; }
                }

                /// <summary>
                /// 244 - Parametry stroje - zařízení
                /// </summary>
                public static string _244__Parametry_stroje__zarizeni
                {
                    get { return "S"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "S" gives "244 - Parametry stroje - zařízení". Any other code gives
                    // an empty label.
                    switch (zkratka)
                    {
                        case "H":
                            return "241 - Parametry ICT HM";

                        case "N":
                            return "242 - Parametry ICT NM";

                        case "B":
                            return "243 - Parametry budovy - stavby";

                        case "S":
                            return "244 - Parametry stroje - zařízení";

                        default:
                            return "";
                    }
                }

            }
        }
    }
}
