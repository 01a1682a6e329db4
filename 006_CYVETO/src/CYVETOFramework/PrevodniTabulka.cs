/*
 * Holds fixed code tables. Each nested class groups one or more structs whose static properties
 * return short code strings, such as "F" or "PU". Most of these structs also have a static
 * VratNazev method that maps a stored code back to its Czech display name. Callers read a property
 * to get the code they store or compare, and later pass that stored code to VratNazev to get a
 * label to show. No state is shared and call order does not matter, because every property and
 * every VratNazev is static and returns a literal. A code is distinct only within its own struct,
 * and the same letter means different things in different structs.
 */
namespace CYVETO.CYVETOFramework
{
    public partial class PrevodniTabulka
    {
        /// <summary>
        /// Empty constructor. The nested tables are reached through the type name, e.g.
        /// PrevodniTabulka.cFaDoklad.Typ.Faktura, so reading a code never needs an instance of this
        /// class.
        /// </summary>
        public PrevodniTabulka()
        {
        }
        /// <summary>
        /// Holds a single table, Stav, which has only one code.
        /// </summary>
        public class cBankovniVypisRadek
        {
            /// <summary>
            /// Empty, like every constructor in this file. The Stav members are static, so reading
            /// them does not need an instance.
            /// </summary>
            public cBankovniVypisRadek()
            {
            }
            /// <summary>
            /// The only code is "E". VratNazev below is the inverse of the Evidovany property.
            /// </summary>
            public struct Stav
            {
                /// <summary>
                /// Exposed as a read-only property rather than a const, so it cannot be used as a
                /// case label in a C# switch. Compare with == or string.Equals instead.
                /// </summary>
                public static string Evidovany { get { return "E"; } }
                /// <summary>
                /// There is no explicit null check here. A null zkratka matches no case label and
                /// falls to default, so null and every code other than "E" give "". String switch
                /// matching is ordinal and case-sensitive, so "e" also gives "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "E": return "Evidovaný";
                 default: return "";
                 } }
            }
        }
        /// <summary>
        /// Groups two independent tables: TypDokladu, with codes of two or three letters, and
        /// TypRady, with one-letter codes.
        /// </summary>
        public class cCiselneRadyDoklad
        {
            public cCiselneRadyDoklad()
            {
            }
            /// <summary>
            /// Seventeen codes, each with a matching case in VratNazev below. When adding a code,
            /// add both the property and its case; otherwise VratNazev returns "" for the new code.
            /// </summary>
            public struct TypDokladu
            {
                /// <summary>
                /// A double underscore in a property name matches a " - " separator in the display
                /// text. MRZ__Rozpocet_2010 returns "MRZ", and VratNazev("MRZ") returns "MRZ -
                /// Rozpočet 2010".
                /// </summary>
                public static string MRZ__Rozpocet_2010 { get { return "MRZ"; } }
                /// <summary>
                /// "RON" and "RO" are separate codes. Matching is exact, so VratNazev("RO") never
                /// returns the label that belongs to "RON", and a prefix match is never made.
                /// </summary>
                public static string Navrh_Rozpoctoveho_opatreni_Rozpocet_2010 { get { return "RON"; } }
                public static string NNV__Rozpocet_2010 { get { return "NNV"; } }
                public static string Rozpoctove_opatreni_Rozpocet_2010 { get { return "RO"; } }
                public static string Prijata_faktura { get { return "PF"; } }
                public static string Ostatni_platba { get { return "OP"; } }
                public static string Smlouvy { get { return "SML"; } }
                public static string Vydana_faktura { get { return "VF"; } }
                public static string Zaznamy_o_PK { get { return "ZPK"; } }
                public static string Objednavky { get { return "OBJ"; } }
                public static string Zadanky { get { return "ZAD"; } }
                /// <summary>
                /// "RPO" and "RPN" form a second pair alongside "RO" and "RON". Their labels carry
                /// no year suffix.
                /// </summary>
                public static string Rozpoctova_opatreni { get { return "RPO"; } }
                public static string Rozpoctova_opatreni_navrh { get { return "RPN"; } }
                public static string Prijaty_zalohovy_list { get { return "ZL"; } }
                public static string Interni_doklad { get { return "ID"; } }
                public static string Vseobecna_pokladni_sprava { get { return "VPS"; } }
                public static string Vydany_zalohovy_list { get { return "VL"; } }
                /// <summary>
                /// Null falls through to default, and so does any code not listed. Both return "".
                /// Examples that return "" are "PF " with a trailing space and lowercase "pf".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "MRZ": return "MRZ - Rozpočet 2010";
                 case "RON": return "Návrh Rozpočtového opatření Rozpočet 2010";
                 case "NNV": return "NNV - Rozpočet 2010";
                 case "RO": return "Rozpočtové opatření Rozpočet 2010";
                 case "PF": return "Přijatá faktura";
                 case "OP": return "Ostatní platba";
                 case "SML": return "Smlouvy";
                 case "VF": return "Vydaná faktura";
                 case "ZPK": return "Záznamy o PK";
                 case "OBJ": return "Objednávky";
                 case "ZAD": return "Žádanky";
                 case "RPO": return "Rozpočtová opatření";
                 case "RPN": return "Rozpočtová opatření návrh";
                 case "ZL": return "Přijatý zálohový list";
                 case "ID": return "Interní doklad";
                 case "VPS": return "Všeobecná pokladní správa";
                 case "VL": return "Vydaný zálohový list";
                 default: return "";
                 } }
            }
            /// <summary>
            /// Four one-letter codes. The table is independent of TypDokladu, so "S" here and "SML"
            /// there do not interfere.
            /// </summary>
            public struct TypRady
            {
                public static string Uzel { get { return "U"; } }
                public static string Druh { get { return "D"; } }
                public static string Jedna_rada { get { return "J"; } }
                public static string Stredisko { get { return "S"; } }
                /// <summary>
                /// Unlike the TypDokladu lookup, this one tests for null before the switch. The
                /// outcome is the same: null and unmatched codes both reach the final return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "U": return "Uzel";
                 case "D": return "Druh";
                 case "J": return "Jedna řada";
                 case "S": return "Středisko";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// A two-value table in which each code and its display name are the same text.
        /// </summary>
        public class cDefiniceSynchroDat
        {
            public cDefiniceSynchroDat()
            {
            }
            public struct TypPrenosu
            {
                /// <summary>
                /// Codes are stored as whole upper-case words rather than single letters.
                /// </summary>
                public static string EXPORT { get { return "EXPORT"; } }
                public static string IMPORT { get { return "IMPORT"; } }
                /// <summary>
                /// An identity map for exactly these two strings. VratNazev("EXPORT") returns
                /// "EXPORT", but VratNazev("Export") returns "" because the comparison is
                /// case-sensitive.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "EXPORT": return "EXPORT";
                 case "IMPORT": return "IMPORT";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Typ, of one-letter codes.
        /// </summary>
        public class cDokumentDMS
        {
            public cDokumentDMS()
            {
            }
            /// <summary>
            /// Eight one-letter codes. The letter does not always follow the property name:
            /// Pisemnost is "I" and Objednavka is "B", while "P" and "O" belong to Priloha and
            /// Obecny_dokument.
            /// </summary>
            public struct Typ
            {
                public static string Obecny_dokument { get { return "O"; } }
                public static string Priloha { get { return "P"; } }
                public static string Pisemnost { get { return "I"; } }
                public static string Spis { get { return "S"; } }
                public static string Faktura { get { return "F"; } }
                public static string Objednavka { get { return "B"; } }
                public static string Dokument_ze_stromu_DMS { get { return "D"; } }
                public static string Rozpoctovy_dokument { get { return "R"; } }
                /// <summary>
                /// Null and unknown codes reach default and give "". For example, VratNazev("R")
                /// returns "Rozpočtový dokument", and VratNazev("X") returns "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "O": return "Obecný dokument";
                 case "P": return "Příloha";
                 case "I": return "Písemnost";
                 case "S": return "Spis";
                 case "F": return "Faktura";
                 case "B": return "Objednávka";
                 case "D": return "Dokument ze stromu DMS";
                 case "R": return "Rozpočtový dokument";
                 default: return "";
                 } }
            }
        }
        /// <summary>
        /// Holds one table, Opravneni, with two codes.
        /// </summary>
        public class cDruhMajetku
        {
            public cDruhMajetku()
            {
            }
            public struct Opravneni
            {
                public static string Reditel { get { return "R"; } }
                public static string Uzivatel { get { return "U"; } }
                /// <summary>
                /// Returns the lower-case names "ředitel" and "uživatel", while most other tables
                /// here return capitalised names. A caller that needs a capitalised label must
                /// change the case itself.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "R": return "ředitel";
                 case "U": return "uživatel";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Two independent tables, TypDruhu and TypUhrady. Both use the code "P", with different
        /// meanings.
        /// </summary>
        public class cDruhPoDokladu
        {
            public cDruhPoDokladu()
            {
            }
            public struct TypDruhu
            {
                public static string Prijem { get { return "P"; } }
                public static string Vydej { get { return "V"; } }
                /// <summary>
                /// VratNazev("P") returns "Příjem" here, while TypUhrady.VratNazev("P") returns
                /// "Pokladna". A stored value must be looked up in the same table it was taken
                /// from.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "P": return "Příjem";
                 case "V": return "Výdej";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Codes "B" and "P". The "P" here is unrelated to the "P" in TypDruhu above.
            /// </summary>
            public struct TypUhrady
            {
                public static string Banka { get { return "B"; } }
                public static string Pokladna { get { return "P"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "B": return "Banka";
                 case "P": return "Pokladna";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Charakter, with three codes.
        /// </summary>
        public class cDuhFaPrijatyDoklad
        {
            public cDuhFaPrijatyDoklad()
            {
            }
            /// <summary>
            /// "I" and "E" have the same names as in cFaDoklad.Charakter. "O" (Obojí) appears only
            /// in this table, so cFaDoklad.Charakter.VratNazev("O") returns "".
            /// </summary>
            public struct Charakter
            {
                public static string Oboji { get { return "O"; } }
                public static string Interni { get { return "I"; } }
                public static string Externi { get { return "E"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "O": return "Obojí";
                 case "I": return "Interní";
                 case "E": return "Externí";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Three tables: DruhFaktury, Stav and Uhrada. Stav and Uhrada share the code "PU".
        /// </summary>
        public class cEFEkologickaFaktura
        {
            public cEFEkologickaFaktura()
            {
            }
            /// <summary>
            /// Seven one-letter codes. "X" stands for Ruzne, and the Kon property returns "K" with
            /// the display name "Kon".
            /// </summary>
            public struct DruhFaktury
            {
                public static string Sanace { get { return "S"; } }
                public static string Analyza_rizik { get { return "A"; } }
                public static string Aktualizovana_analyza_rizik { get { return "B"; } }
                public static string Supervize { get { return "V"; } }
                public static string Oponentura { get { return "O"; } }
                public static string Kon { get { return "K"; } }
                public static string Ruzne { get { return "X"; } }
                /// <summary>
                /// No null guard. Null and unlisted codes take the default branch and return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "S": return "Sanace";
                 case "A": return "Analýza rizik";
                 case "B": return "Aktualizovaná analýza rizik";
                 case "V": return "Supervize";
                 case "O": return "Oponentura";
                 case "K": return "Kon";
                 case "X": return "Různé";
                 default: return "";
                 } }
            }
            /// <summary>
            /// Two-letter state codes. A property name does not always match its code: Prijata
            /// returns "VY", and VratNazev("VY") returns "Přijatá".
            /// </summary>
            public struct Stav
            {
                public static string Prijata { get { return "VY"; } }
                public static string Stornovana { get { return "ST"; } }
                public static string Predana_do_LN { get { return "LN"; } }
                public static string Povolena { get { return "PU"; } }
                public static string Prikazana { get { return "PR"; } }
                public static string Castecne_uhrazena { get { return "UC"; } }
                public static string Uhrazena { get { return "UH"; } }
                /// <summary>
                /// Here "PU" gives "Povolená", while Uhrada.VratNazev("PU") gives "Příkaz k
                /// úhradě". The meaning of a stored "PU" depends on which table it belongs to.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "VY": return "Přijatá";
                 case "ST": return "Stornovaná";
                 case "LN": return "Předaná do LN";
                 case "PU": return "Povolená";
                 case "PR": return "Přikázaná";
                 case "UC": return "Částečně uhrazená";
                 case "UH": return "Uhrazená";
                 default: return "";
                 } }
            }
            /// <summary>
            /// Two codes. Prikaz_k_uhrade shares the text "PU" with Stav.Povolena.
            /// </summary>
            public struct Uhrada
            {
                public static string Prikaz_k_uhrade { get { return "PU"; } }
                public static string Dobropis { get { return "DB"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "PU": return "Příkaz k úhradě";
                 case "DB": return "Dobropis";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, TypOperace, with the codes "E" and "I".
        /// </summary>
        public class cEFExportImportJournal
        {
            public cEFExportImportJournal()
            {
            }
            public struct TypOperace
            {
                public static string Export { get { return "E"; } }
                public static string Import { get { return "I"; } }
                /// <summary>
                /// Only upper-case "E" and "I" map to names. Null, lower-case letters and anything
                /// else return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "E": return "Export";
                 case "I": return "Import";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, TypSmlouvy, with two one-letter codes.
        /// </summary>
        public class cEFSmlouva
        {
            public cEFSmlouva()
            {
            }
            public struct TypSmlouvy
            {
                public static string Ekologicka { get { return "E"; } }
                public static string Realizacni { get { return "R"; } }
                /// <summary>
                /// VratNazev("E") returns "Ekologická" and VratNazev("R") returns "Realizační".
                /// Every other input returns "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "E": return "Ekologická";
                 case "R": return "Realizační";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Trida, of single-digit codes.
        /// </summary>
        public class cEM13b
        {
            public cEM13b()
            {
            }
            /// <summary>
            /// The properties are named _0 to _9 because a C# identifier cannot begin with a digit.
            /// Each property returns its own digit as a string.
            /// </summary>
            public struct Trida
            {
                public static string _0 { get { return "0"; } }
                public static string _1 { get { return "1"; } }
                public static string _2 { get { return "2"; } }
                public static string _3 { get { return "3"; } }
                public static string _4 { get { return "4"; } }
                public static string _5 { get { return "5"; } }
                public static string _6 { get { return "6"; } }
                public static string _7 { get { return "7"; } }
                public static string _8 { get { return "8"; } }
                public static string _9 { get { return "9"; } }
                /// <summary>
                /// An identity map for single digits: VratNazev("7") returns "7". Inputs such as
                /// "10", "", " 7" and null return "", since only the ten one-character digits are
                /// listed.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "0": return "0";
                 case "1": return "1";
                 case "2": return "2";
                 case "3": return "3";
                 case "4": return "4";
                 case "5": return "5";
                 case "6": return "6";
                 case "7": return "7";
                 case "8": return "8";
                 case "9": return "9";
                 default: return "";
                 } }
            }
        }
        /// <summary>
        /// Holds one table, FunkceVkomisi, with codes "P", "C" and "Z".
        /// </summary>
        public class cEmInventarizacniKomise
        {
            public cEmInventarizacniKomise()
            {
            }
            public struct FunkceVkomisi
            {
                public static string Predseda { get { return "P"; } }
                public static string Clen { get { return "C"; } }
                public static string Zodpovedny_pracovnik { get { return "Z"; } }
                /// <summary>
                /// VratNazev("Z") returns "Zodpovědný pracovník". cEmInventarizacniKomiseReport
                /// uses the same three codes and differs only in the name given for "Z".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "P": return "Předseda";
                 case "C": return "Člen";
                 case "Z": return "Zodpovědný pracovník";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds a FunkceVkomisi table with the same codes as cEmInventarizacniKomise.
        /// </summary>
        public class cEmInventarizacniKomiseReport
        {
            public cEmInventarizacniKomiseReport()
            {
            }
            public struct FunkceVkomisi
            {
                public static string Predseda { get { return "P"; } }
                public static string Clen { get { return "C"; } }
                /// <summary>
                /// Same code "Z" as Zodpovedny_pracovnik in cEmInventarizacniKomise, with a longer
                /// display name. The two tables can read the same stored value and show different
                /// labels.
                /// </summary>
                public static string Jmeno_a_podpis_osoby_odpovedne_za_provedeni_inventarizace { get { return "Z"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "P": return "Předseda";
                 case "C": return "Člen";
                 case "Z": return "Jméno a podpis osoby odpovědné za provedení inventarizace";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, DruhPohybu, with four one-letter codes.
        /// </summary>
        public class cEmPredkontace
        {
            public cEmPredkontace()
            {
            }
            /// <summary>
            /// Same letters as cFMPohyb.TypPohybu. "C" reads "Cenový" here but "Změna ceny" there,
            /// so labels for one stored code differ between the two tables.
            /// </summary>
            public struct DruhPohybu
            {
                public static string Zarazovaci { get { return "Z"; } }
                public static string Vyrazovaci { get { return "V"; } }
                public static string Cenovy { get { return "C"; } }
                public static string Ostatni { get { return "O"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "Z": return "Zařazovací";
                 case "V": return "Vyřazovací";
                 case "C": return "Cenový";
                 case "O": return "Ostatní";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, CisloSloupce, with the digit codes "1" to "3".
        /// </summary>
        public class cFaCleneniDPH
        {
            public cFaCleneniDPH()
            {
            }
            public struct CisloSloupce
            {
                public static string Prvni { get { return "1"; } }
                public static string Druhy { get { return "2"; } }
                public static string Treti { get { return "3"; } }
                /// <summary>
                /// Maps a digit to a lower-case ordinal word. VratNazev("2") returns "druhý", while
                /// "0", "4" and null return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "1": return "první";
                 case "2": return "druhý";
                 case "3": return "třetí";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Four tables: Charakter, Typ, TypFiltr and Ukonceni. TypFiltr is a subset of Typ.
        /// </summary>
        public class cFaDoklad
        {
            public cFaDoklad()
            {
            }
            public struct Charakter
            {
                public static string Interni { get { return "I"; } }
                public static string Externi { get { return "E"; } }
                /// <summary>
                /// Only "I" and "E" are known here. The "O" accepted by
                /// cDuhFaPrijatyDoklad.Charakter returns "" from this lookup.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "I": return "Interní";
                 case "E": return "Externí";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Five one-letter codes. Every code in TypFiltr also appears here with the same name.
            /// </summary>
            public struct Typ
            {
                public static string Dobropis { get { return "D"; } }
                public static string Faktura { get { return "F"; } }
                public static string Ostatni_platby { get { return "O"; } }
                public static string Zaloha { get { return "Z"; } }
                public static string Zalohovy_list { get { return "L"; } }
                /// <summary>
                /// Null is tested first. Null and any letter other than D, F, O, Z and L fall to
                /// the final return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "D": return "Dobropis";
                 case "F": return "Faktura";
                 case "O": return "Ostatní platby";
                 case "Z": return "Záloha";
                 case "L": return "Zálohový list";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Holds three of Typ's five codes with identical names. "O" and "L" are absent, so
            /// TypFiltr.VratNazev("L") returns "" even though Typ.VratNazev("L") returns "Zálohový
            /// list".
            /// </summary>
            public struct TypFiltr
            {
                public static string Dobropis { get { return "D"; } }
                public static string Faktura { get { return "F"; } }
                public static string Zaloha { get { return "Z"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "D": return "Dobropis";
                 case "F": return "Faktura";
                 case "Z": return "Záloha";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Three one-letter codes. "J" (Jine) is listed next to the two named cases.
            /// </summary>
            public struct Ukonceni
            {
                public static string Odepsani { get { return "O"; } }
                public static string Postoupeni { get { return "P"; } }
                public static string Jine { get { return "J"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "O": return "Odepsání";
                 case "P": return "Postoupení";
                 case "J": return "Jiné";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Typ, with the codes "R", "O" and "D".
        /// </summary>
        public class cFaDPHVypocetHlav
        {
            public cFaDPHVypocetHlav()
            {
            }
            public struct Typ
            {
                public static string Radne { get { return "R"; } }
                public static string Opravne { get { return "O"; } }
                public static string Dodatecne { get { return "D"; } }
                /// <summary>
                /// VratNazev("O") returns "Opravné" here. In cFaDoklad.Typ the same "O" returns
                /// "Ostatní platby", so codes must not be carried across tables.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "R": return "Řádné";
                 case "O": return "Opravné";
                 case "D": return "Dodatečné";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Perioda, with two one-letter codes.
        /// </summary>
        public class cFAObdobiDPH
        {
            public cFAObdobiDPH()
            {
            }
            public struct Perioda
            {
                public static string Ctvrtleti { get { return "C"; } }
                public static string Mesic { get { return "M"; } }
                /// <summary>
                /// "C" maps to "Čtvrtletí" and "M" maps to "Měsíc". Any other value, including
                /// null, maps to "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "C": return "Čtvrtletí";
                 case "M": return "Měsíc";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds two independent tables, SouhrnneHlaseni and ZaznamniPovinnost.
        /// </summary>
        public class cFaPrijatyDoklad
        {
            public cFaPrijatyDoklad()
            {
            }
            public struct SouhrnneHlaseni
            {
                public static string Souhrnne_hlaseni { get { return "S"; } }
                public static string Nasledne_souhrnne_hlaseni { get { return "N"; } }
                /// <summary>
                /// "S" and "N" are single letters, so VratNazev("SN") or any longer text returns
                /// "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "S": return "Souhrnné hlášení";
                 case "N": return "Následné souhrnné hlášení";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Same codes and names as cFaVydanyDoklad.ZaznamniPovinnost. Either table returns the
            /// same label for "D" or "N".
            /// </summary>
            public struct ZaznamniPovinnost
            {
                public static string Danovy_doklad { get { return "D"; } }
                public static string Nedanovy_doklad { get { return "N"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "D": return "Daňový doklad";
                 case "N": return "Nedaňový doklad";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, ZaznamniPovinnost.
        /// </summary>
        public class cFaVydanyDoklad
        {
            public cFaVydanyDoklad()
            {
            }
            public struct ZaznamniPovinnost
            {
                public static string Danovy_doklad { get { return "D"; } }
                public static string Nedanovy_doklad { get { return "N"; } }
                /// <summary>
                /// Matches cFaPrijatyDoklad.ZaznamniPovinnost.VratNazev case for case. A change to
                /// one does not affect the other, so the two must be edited together if they are to
                /// stay alike.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "D": return "Daňový doklad";
                 case "N": return "Nedaňový doklad";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, TypPohybu, with four movement codes.
        /// </summary>
        public class cFMPohyb
        {
            public cFMPohyb()
            {
            }
            public struct TypPohybu
            {
                public static string Zarazovaci { get { return "Z"; } }
                public static string Vyrazovaci { get { return "V"; } }
                public static string Zmena_ceny { get { return "C"; } }
                public static string Ostatni { get { return "O"; } }
                /// <summary>
                /// VratNazev("C") returns "Změna ceny". cEmPredkontace.DruhPohybu returns "Cenový"
                /// for the same letter.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "Z": return "Zařazovací";
                 case "V": return "Vyřazovací";
                 case "C": return "Změna ceny";
                 case "O": return "Ostatní";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, TypSouboru, with two codes.
        /// </summary>
        public class cGCImportKurzSchedule
        {
            public cGCImportKurzSchedule()
            {
            }
            public struct TypSouboru
            {
                public static string TXT { get { return "TXT"; } }
                public static string XLS { get { return "XLS"; } }
                /// <summary>
                /// An identity map: "TXT" and "XLS" return themselves. Lower-case "txt" or "xls"
                /// return "" because matching is case-sensitive.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "TXT": return "TXT";
                 case "XLS": return "XLS";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Four tables: KodVyrizeni, PuvodHlaseni, TypHlaseni and ZpusobOdezvy. PuvodHlaseni and
        /// ZpusobOdezvy share several codes.
        /// </summary>
        public class cHTReditelskaHl
        {
            public cHTReditelskaHl()
            {
            }
            /// <summary>
            /// Five one-letter codes. "R" belongs to V_reseni, whose display name contains a space.
            /// </summary>
            public struct KodVyrizeni
            {
                public static string Prijato { get { return "P"; } }
                public static string Zamitnuto { get { return "Z"; } }
                public static string V_reseni { get { return "R"; } }
                public static string Odlozeno { get { return "O"; } }
                public static string Vyreseno { get { return "V"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "P": return "Přijato";
                 case "Z": return "Zamítnuto";
                 case "R": return "V řešení";
                 case "O": return "Odloženo";
                 case "V": return "Vyřešeno";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Codes have mixed lengths: most are one letter, but "GS" and "AP" have two.
            /// </summary>
            public struct PuvodHlaseni
            {
                public static string Fax { get { return "F"; } }
                public static string Telefon { get { return "T"; } }
                public static string GS { get { return "GS"; } }
                public static string Jednani { get { return "J"; } }
                public static string Mail { get { return "M"; } }
                public static string WWW { get { return "W"; } }
                public static string Interni { get { return "I"; } }
                public static string Aplikace { get { return "AP"; } }
                /// <summary>
                /// Exact matching keeps the two-letter codes apart from single letters.
                /// VratNazev("A") and VratNazev("G") return "", and "AP" returns "Aplikace".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "F": return "Fax";
                 case "T": return "Telefon";
                 case "GS": return "GS";
                 case "J": return "Jednání";
                 case "M": return "Mail";
                 case "W": return "WWW";
                 case "I": return "Interní";
                 case "AP": return "Aplikace";
                 default: return "";
                 } }
            }
            /// <summary>
            /// Codes use mixed case and lengths from two to three characters. Three of them begin
            /// with "Ch".
            /// </summary>
            public struct TypHlaseni
            {
                public static string Havarie { get { return "Ha"; } }
                public static string Chyba_1 { get { return "Ch1"; } }
                public static string Chyba_2 { get { return "Ch2"; } }
                public static string Pozadavek { get { return "Po"; } }
                public static string Doplneni { get { return "Do"; } }
                public static string Informace { get { return "In"; } }
                public static string Chyba_obsluhy { get { return "Cho"; } }
                public static string Duplicita { get { return "Du"; } }
                /// <summary>
                /// Case-sensitive: VratNazev("Ch1") returns "Chyba 1", but "CH1" and "ch1" return
                /// "". "Cho" is a separate code from "Ch1" and "Ch2".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "Ha": return "Havárie";
                 case "Ch1": return "Chyba 1";
                 case "Ch2": return "Chyba 2";
                 case "Po": return "Požadavek";
                 case "Do": return "Doplnění";
                 case "In": return "Informace";
                 case "Cho": return "Chyba obsluhy";
                 case "Du": return "Duplicita";
                 default: return "";
                 } }
            }
            /// <summary>
            /// Shares "W", "T", "F" and "M" with PuvodHlaseni, with the same display names. "O"
            /// (Osobne) appears only here, and "I", "GS", "J" and "AP" appear only in PuvodHlaseni.
            /// </summary>
            public struct ZpusobOdezvy
            {
                public static string WWW { get { return "W"; } }
                public static string Telefon { get { return "T"; } }
                public static string Fax { get { return "F"; } }
                public static string Osobne { get { return "O"; } }
                public static string Mail { get { return "M"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "W": return "WWW";
                 case "T": return "Telefon";
                 case "F": return "Fax";
                 case "O": return "Osobně";
                 case "M": return "Mail";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Typ, with three one-letter codes.
        /// </summary>
        public class cInProjekt
        {
            public cInProjekt()
            {
            }
            public struct Typ
            {
                public static string Evidovana { get { return "E"; } }
                /// <summary>
                /// The property is named Registrova, returns "R", and VratNazev maps "R" to
                /// "Registrová".
                /// </summary>
                public static string Registrova { get { return "R"; } }
                public static string Zasobnik { get { return "Z"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "E": return "Evidovaná";
                 case "R": return "Registrová";
                 case "Z": return "Zásobník";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds one table, Cerpano, whose codes are whole words.
        /// </summary>
        public class cInUkazatelIN
        {
            public cInUkazatelIN()
            {
            }
            public struct Cerpano
            {
                public static string Ano { get { return "Ano"; } }
                public static string Ne { get { return "Ne"; } }
                /// <summary>
                /// An identity map for exactly "Ano" and "Ne". "ANO", "ano" and null all return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "Ano": return "Ano";
                 case "Ne": return "Ne";
                 }}
                 return ""; }
            }
        }
        /// <summary>
        /// Holds two tables, Typ and VysledekInventury.
        /// </summary>
        public class cInventura
        {
            public cInventura()
            {
            }
            public struct Typ
            {
                public static string Mimoradna { get { return "M"; } }
                public static string Radna { get { return "R"; } }
                public static string Stehovani { get { return "S"; } }
                /// <summary>
                /// "M", "R" and "S" map to the three names. In VysledekInventury, "S" means
                /// something else.
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "M": return "Mimořádná";
                 case "R": return "Řádná";
                 case "S": return "Stěhování";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Four one-letter result codes. "S" and "H" both name a "Jiné" variant.
            /// </summary>
            public struct VysledekInventury
            {
                public static string V_poradku { get { return "P"; } }
                public static string Nenalezeno { get { return "N"; } }
                public static string Jine_stredisko { get { return "S"; } }
                public static string Jine_HOM { get { return "H"; } }
                /// <summary>
                /// VratNazev("H") returns "Jiné HOM" and VratNazev("S") returns "Jiné středisko".
                /// Null and other letters return "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "P": return "V pořádku";
                 case "N": return "Nenalezeno";
                 case "S": return "Jiné středisko";
                 case "H": return "Jiné HOM";
                 }}
                 return ""; }
            }
        }
        public partial class cKartaMajetku
        {
            /// <summary>
            /// Empty constructor. All nested tables below are static-only.
            /// </summary>
            public cKartaMajetku()
            {
            }
            /// <summary>
            /// Three one-letter codes.
            /// </summary>
            public struct Statistika
            {
                public static string Novy_CR { get { return "N"; } }
                public static string Pouzity_CR { get { return "P"; } }
                public static string Dovoz { get { return "D"; } }
                /// <summary>
                /// "N" maps to "Nový ČR", "P" to "Použitý ČR" and "D" to "Dovoz". Anything else
                /// maps to "".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "N": return "Nový ČR";
                 case "P": return "Použitý ČR";
                 case "D": return "Dovoz";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Seven one-letter state codes. Several letters differ from the start of the property
            /// name: Prebytecny is "R", Zapujceny is "P" and Neupotrebitelny is "B".
            /// </summary>
            public struct StavMajetkuF
            {
                public static string Zarazeny { get { return "Z"; } }
                public static string Vyrazeny { get { return "V"; } }
                public static string Prebytecny { get { return "R"; } }
                public static string Zapujceny { get { return "P"; } }
                public static string V_oprave { get { return "O"; } }
                public static string Nezarazeny { get { return "N"; } }
                public static string Neupotrebitelny { get { return "B"; } }
                /// <summary>
                /// No null guard. Null and unlisted codes fall to default and return "". For
                /// example, VratNazev("B") returns "Neupotřebitelný".
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "Z": return "Zařazený";
                 case "V": return "Vyřazený";
                 case "R": return "Přebytečný";
                 case "P": return "Zapůjčený";
                 case "O": return "V opravě";
                 case "N": return "Nezařazený";
                 case "B": return "Neupotřebitelný";
                 default: return "";
                 } }
            }
            /// <summary>
            /// "Z" here gives the same name as StavMajetkuF.Zarazeny. "A" (Aktivni) appears only in
            /// this table.
            /// </summary>
            public struct StavProSestavu13
            {
                public static string Aktivni { get { return "A"; } }
                public static string Zarazeny { get { return "Z"; } }
                public static string VratNazev(string zkratka) { string value = zkratka; if (value != null) { switch (value) {
                 case "A": return "Aktivní";
                 case "Z": return "Zařazený";
                 }}
                 return ""; }
            }
            /// <summary>
            /// Seven codes. Six are single letters, and one is the two-letter "SE".
            /// </summary>
            public struct TypExternihoDokladu
            {
                public static string Dodaci_list { get { return "D"; } }
                public static string Externi_faktura { get { return "E"; } }
                public static string Interni_faktura { get { return "I"; } }
                public static string Objednavka { get { return "O"; } }
                public static string Pokladni_doklad { get { return "P"; } }
                public static string Smlouva { get { return "S"; } }
                public static string Externi_faktura__dlouhy_format { get { return "SE"; } }
                /// <summary>
                /// "S" and "SE" are distinct codes. VratNazev("SE") returns "Externí faktura -
                /// dlouhý formát" and never falls back to "S" (Smlouva).
                /// </summary>
                public static string VratNazev(string zkratka) { string value = zkratka; switch (value) {
                 case "D": return "Dodací list";
                 case "E": return "Externí faktura";
                 case "I": return "Interní faktura";
                 case "O": return "Objednávka";
                 case "P": return "Pokladní doklad";
                 case "S": return "Smlouva";
                 case "SE": return "Externí faktura - dlouhý formát";
                 default: return "";
                 } }
            }
            public partial struct TypMajetku
            {
                /// <summary>
                /// Four one-letter codes, read as properties like the other tables. "C" and "P"
                /// here are unrelated to the same letters in StavMajetkuF.
                /// </summary>
                public static string Majetek { get { return "M"; } }
                public static string FKSP { get { return "F"; } }
                public static string Cizi { get { return "C"; } }
                public static string K_privatizaci { get { return "P"; } }
            }
        }
    }
}
