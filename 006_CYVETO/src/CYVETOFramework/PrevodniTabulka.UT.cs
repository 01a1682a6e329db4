/*
 * Maps short code strings to Czech display names for several code sets, each a nested struct
 * inside the partial PrevodniTabulka class. The four structs in UT expose their codes as static
 * read-only properties and pair them with a static VratNazev that switches on a code and returns
 * its text. Typ has only the lookup. Callers keep the short code and call VratNazev when display
 * text is needed. Nothing is shared between calls, so their order does not matter.
 */
namespace CYVETO.CYVETOFramework
{
    public partial class PrevodniTabulka
    {
        public partial class UdalostObjemPraceVMSestava
        {
            public partial struct Typ
            {
                /// <summary>
                /// Matching is exact and case-sensitive: "mesic" yields "Měsíc", but "Mesic",
                /// "MESIC" or null fall through to the empty string.
                /// </summary>
                public static string VratNazev(string zkratka)
                {
                    switch (zkratka)
                    {
                        case "mesic":
                            return "Měsíc";
                        case "kvartal":
                            return "Kvartál";
                    }
                    return "";
                }
            }

        }
        /// <summary>
        /// Every member of these structs is static, so an instance of any of them carries no data;
        /// the structs serve only as named groups of codes.
        /// </summary>
        public class UT
        {
            public struct Charakteristika
            {
                /// <summary>
                /// Ano
                /// </summary>
                public static string Ano { get { return "A"; } }

                /// <summary>
                /// Možno
                /// </summary>
                public static string Mozno { get { return "M"; } }

                /// <summary>
                /// Ne
                /// </summary>
                public static string Ne { get { return "N"; } }

                

                /// <summary>
                /// The cases mirror the Ano, Mozno and Ne properties. A new code needs both a
                /// property and a case here, or VratNazev returns the empty string for it.
                /// </summary>
                public static string VratNazev(string zkratka)
                {
                    switch (zkratka)
                    {
                        case "A":
                            return "Ano";
                        case "M":
                            return "Možno";
                        case "N":
                            return "Ne";
                    }
                    // Unknown and null codes both end here, so an empty result cannot tell a
                    // missing code from a bad one.
                    return "";
                }

            }

            /// <summary>
            /// Podrozvaha?
            /// </summary>
            public struct Podrozvaha_ucet
            {
                /// <summary>
                /// Bez podrozvahových účtů
                /// </summary>
                public static string Bez_podrozvahovych_uctu { get { return "B"; } }
                /// <summary>
                /// Jen podrozvahové účty
                /// </summary>
                public static string Jen_podrozvahove_ucty { get { return "J"; } }

                /// <summary>
                /// "J" is also a code in TypOperace, with a different name, so the struct decides
                /// the text: "J" gives "Jen podrozvahové účty" here and "Jednostranná" there.
                /// </summary>
                public static string VratNazev(string zkratka)
                {
                    switch (zkratka)
                    {
                        case "B":
                            return "Bez podrozvahových účtů";
                        case "J":
                            return "Jen podrozvahové účty";
                    }
                    return "";
                }
            }

            /// <summary>
            /// Charakter operace:
            /// </summary>
            public struct TypOperace
            {
                /// <summary>
                /// Jednostranná
                /// </summary>
                public static string Jednostranna { get { return "J"; } }
                /// <summary>
                /// Oboustranná
                /// </summary>
                public static string Oboustranna { get { return "O"; } }

               public static string VratNazev(string zkratka)
                {
                    switch (zkratka)
                    {
                        case "J":
                            return "Jednostranná";
                        case "O":
                            return "Oboustranná";
                    }
                    return "";
                }
            }

            /// <summary>
            /// Zauctovaci klíč
            /// </summary>
            public struct Zauctovaci_klic
            {
                /// <summary>
                /// Běžné účetní období
                /// </summary>
                public static string Bezne_ucetni_obdobi { get { return "0"; } }
                /// <summary>
                /// Nastavení počátečních stavů
                /// </summary>
                public static string Nastaveni_pocatecnich_stavu { get { return "1"; } }
                /// <summary>
                /// Nastavení koncových stavů
                /// </summary>
                public static string Nastaveni_koncovych_stavu { get { return "2"; } }

                /// <summary>
                /// The codes are digit strings, not numbers: 1.ToString() gives "1" and matches,
                /// but "01" or " 1" fall through to the empty string.
                /// </summary>
                public static string VratNazev(string zkratka)
                {
                    switch (zkratka)
                    {
                        case "0":
                            return "Běžné účetní období";
                        case "1":
                            return "Nastavení počátečních stavů";
                        case "2":
                            return "Nastavení koncových stavů";
                    }
                    return "";
                }
            }

        }
    }
}
