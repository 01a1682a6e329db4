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
        /// Holds five unrelated code tables. J, 1 and 2 each appear in more than one of them with
        /// different meanings, so always read a code through its own table.
        /// </summary>
        public class PU
        {
            public PU()
            {
            }
            
            
            /// <summary>
            /// Charakteristika platného bilančně podrozvahového účtu
            /// </summary>
            public struct Charakteristika
            {
                /// <summary>
                /// Ano
                /// </summary>
                public static string Ano
                {
                    // A, M and N give a three-way answer. M (Možno) is a stored value of its own,
                    // not a mix of A and N.
                    get { return "A"; }
                }

                /// <summary>
                /// Možno
                /// </summary>
                public static string Mozno
                {
                    get { return "M"; }
                }

                /// <summary>
                /// Ne
                /// </summary>
                public static string Ne
                {
                    get { return "N"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Exact match. Lowercase a, m or n, null or an empty string return an empty
                    // label.
                    switch (zkratka)
                    {
                        case "A":
                            return "Ano";

                        case "M":
                            return "Možno";

                        case "N":
                            return "Ne";

                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// Bilančně, podrozvahově, všechny účty
            /// </summary>
            public struct Podrozvaha_ucet
            {
                /// <summary>
                /// Bez podrozvahových účtů
                /// </summary>
                public static string Bez_podrozvahovych_uctu
                {
                    // Only B and J exist as codes here. Any other value, null included, gives an
                    // empty label.
                    get { return "B"; }
                }

                /// <summary>
                /// Jen podrozvahové účty
                /// </summary>
                public static string Jen_podrozvahove_ucty
                {
                    // J also means Jednostranná in TypOperace. Read it through the table of its
                    // column.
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
                        case "B":
                            return "Bez podrozvahových účtů";

                        case "J":
                            return "Jen podrozvahové účty";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Charakteristika platného bilančně podrozvahového účtu (pro změnu sys_par)
            /// </summary>
            public struct Prazdny
            {
                /// <summary>
                /// 1
                /// </summary>
                public static string _1
                {
                    // The label equals the code for both values.
                    get { return "1"; }
                }

                /// <summary>
                /// 2
                /// </summary>
                public static string _2
                {
                    get { return "2"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // VratNazev only filters here: "1" and "2" come back unchanged, and anything
                    // else, null included, becomes an empty string.
                    switch (zkratka)
                    {
                        case "1":
                            return "1";

                        case "2":
                            return "2";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Jednostranná, oboustranná
            /// </summary>
            public struct TypOperace
            {
                /// <summary>
                /// Jednostranná
                /// </summary>
                public static string Jednostranna
                {
                    // J and O are stored as capitals. Lowercase letters do not match.
                    get { return "J"; }
                }

                /// <summary>
                /// Oboustranná
                /// </summary>
                public static string Oboustranna
                {
                    get { return "O"; }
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
                        case "J":
                            return "Jednostranná";

                        case "O":
                            return "Oboustranná";

                        default:
                            return "";
                    }
                }

            }

            /// <summary>
            /// Zaúčtovací klíč
            /// </summary>
            public struct Zauctovaci_klic
            {
                /// <summary>
                /// Běžné účetní období
                /// </summary>
                public static string Bezne_ucetni_obdobi
                {
                    // The properties are listed 0, 2, 1, so their order is not numeric: 1 is
                    // počáteční and 2 is koncový stav.
                    get { return "0"; }
                }

                /// <summary>
                /// Nastavení koncových stavů
                /// </summary>
                public static string Nastaveni_koncovych_stavu
                {
                    get { return "2"; }
                }

                /// <summary>
                /// Nastavení počátečních stavů
                /// </summary>
                public static string Nastaveni_pocatecnich_stavu
                {
                    get { return "1"; }
                }


                /// <summary>
                /// Funkce, která slouží pro vrácení textového popisu u zkratky
                /// </summary>
                /// <param name="zkratka">Vstupní parametr, ve formě zkratky, pro který chceme vrátit textový popis</param>
                /// <returns>Vrátí textový popis u vstupní zkratky</returns>
                public static string VratNazev(string zkratka)
                {

                    // Example: "2" gives "Nastavení koncových stavů". The order of the cases does
                    // not affect matching, and any other code gives an empty string.
                    switch (zkratka)
                    {
                        case "0":
                            return "Běžné účetní období";

                        case "2":
                            return "Nastavení koncových stavů";

                        case "1":
                            return "Nastavení počátečních stavů";

                        default:
                            return "";
                    }
                }
            }
        }
    }
}
