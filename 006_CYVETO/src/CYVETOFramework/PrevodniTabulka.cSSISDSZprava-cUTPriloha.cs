/*
 * Provides fixed lookup tables that pair short code strings with human-readable Czech labels for
 * many kinds of records. Each nested class groups one or more structs. Each struct exposes static
 * read-only properties that return a code literal, and most also have a VratNazev method that
 * turns a code back into its label. Callers store or compare the codes through the properties and
 * call the same struct's VratNazev to display them. Nothing is stored or shared between calls, so
 * members can be used in any order without creating an instance.
 */
namespace CYVETO.CYVETOFramework
{
	public partial class PrevodniTabulka
	{
		public partial class cSSISDSZprava
		{
			public partial struct StatusZpravy
			{
				/// <summary>
				/// Returns "7", which VratNazev below maps to "Přečtená".
				/// </summary>
				public static string Prectena
				{
					get
					{
						return "7";
					}
				}

				public static string Nedorucitelna
				{
					get
					{
						return "8";
					}
				}

				public static string Smazana
				{
					get
					{
						return "9";
					}
				}

				/// <summary>
				/// Matches the code exactly and case-sensitively against the digit strings "1" to
				/// "9" and returns the matching label. For example, "5" gives "Doručená fikcí". Any
				/// other input, including "10", " 7" or null, reaches the default branch, because a
				/// C# string switch on null matches no case and does not throw.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "Podaná";
						case "2":
							return "Dostala razítko";
						case "3":
							return "Neprošla antivirem";
						case "4":
							return "Dodaná";
						case "5":
							return "Doručená fikcí";
						case "6":
							return "Doručená přihlášením";
						case "7":
							return "Přečtená";
						case "8":
							return "Nedoručitelná";
						case "9":
							return "Smazaná";
						// The empty string stands for an unknown code, so a caller cannot tell an
						// unmapped code apart from null input.
						default:
							return "";
					}
				}
			}

			/// <summary>
			/// Letter codes for message state. The same meaning can have a different code in the
			/// sibling struct: "Přečtená" is "P" here but "7" in StatusZpravy.
			/// </summary>
			public struct StavZpravy
			{
				public static string Storno_odeslani
				{
					get
					{
						return "S";
					}
				}

				public static string Prectena
				{
					get
					{
						return "P";
					}
				}

				public static string Odeslana
				{
					get
					{
						return "O";
					}
				}

				public static string Ceka_na_odeslani
				{
					get
					{
						return "C";
					}
				}

				public static string Neprectena
				{
					get
					{
						return "N";
					}
				}

				public static string Chyba_odeslani
				{
					get
					{
						return "X";
					}
				}

				/// <summary>
				/// Exact, case-sensitive match on the six letters. "p" or "PX" falls to default and
				/// yields "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Storno odeslání";
						case "P":
							return "Přečtená";
						case "O":
							return "Odeslaná";
						case "C":
							return "Čeká na odeslání";
						case "N":
							return "Nepřečtená";
						case "X":
							return "Chyba odeslání";
						default:
							return "";
					}
				}
			}

		}


		/// <summary>
		/// Node-type table with three single-letter codes.
		/// </summary>
		public class cTypUzlu
		{
			public struct Polozka
			{
				public static string Reditelstvi
				{
					get
					{
						return "R";
					}
				}

				public static string Urad
				{
					get
					{
						return "U";
					}
				}

                /// <summary>
                /// The returned letter "M" does not come from the property name. VratNazev maps it
                /// to the label "ÚFDŘ, GŘC", which is one label string even though it contains a
                /// comma.
                /// </summary>
                public static string UFDR_GRC
                {
                    get
                    {
                        return "M";
                    }
                }
    

				/// <summary>
				/// Has no default branch. Any unmatched code, null included, leaves the switch and
				/// reaches the final return of "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "R":
							return "Ředitelství";
						case "U":
							return "Úřad";
                        case "M":
                            return "ÚFDŘ, GŘC";
					}

					return "";
				}
			}
		}


		/// <summary>
		/// Document states kept as digit strings, with "-1" as a two-character string rather than a
		/// number.
		/// </summary>
		public class cUcDoklad
		{
			public struct Stav
			{
				/// <summary>
				/// Returns the string "-1", so any comparison must be a string comparison; the
				/// integer -1 never equals it.
				/// </summary>
				public static string Nerozepsana
				{
					get
					{
						return "-1";
					}
				}

				public static string Nepotvrzeny_preddoklad
				{
					get
					{
						return "0";
					}
				}

				public static string Nehotovy_preddoklad
				{
					get
					{
						return "1";
					}
				}

				public static string Potvrzeny_preddoklad
				{
					get
					{
						return "2";
					}
				}

				public static string Externi_importovane
				{
					get
					{
						return "4";
					}
				}

				public static string Nehotovy_doklad
				{
					get
					{
						return "5";
					}
				}

				public static string Hotovy_doklad
				{
					get
					{
						return "6";
					}
				}

				public static string Schvaleny_doklad
				{
					get
					{
						return "7";
					}
				}

				public static string Zauctovany_doklad
				{
					get
					{
						return "9";
					}
				}

				/// <summary>
				/// Maps "-1", "0", "1", "2", "4", "5", "6", "7" and "9" to labels. There are no
				/// cases for "3" or "8", so those codes, like any other unlisted value, return "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "-1":
							return "Nerozepsaná";
						case "0":
							return "Nepotvrzený předdoklad";
						case "1":
							return "Nehotový předdoklad";
						case "2":
							return "Potvrzený předdoklad";
						case "4":
							return "Externí importované";
						case "5":
							return "Nehotový doklad";
						case "6":
							return "Hotový doklad";
						case "7":
							return "Schválený doklad";
						case "9":
							return "Zaúčtovaný doklad";
						default:
							return "";
					}
				}

			}

			/// <summary>
			/// Reversal flags: "X" marks the reversing document and "S" the reversed one. Any other
			/// value, including null, gets an empty label.
			/// </summary>
			public struct StavStorno
			{
				public static string Stornovaci_doklad
				{
					get
					{
						return "X";
					}
				}

				public static string Stornovany_doklad
				{
					get
					{
						return "S";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "X":
							return "Stornovací doklad";
						case "S":
							return "Stornovaný doklad";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// Account character codes, mostly single letters that match the first letter of the label.
		/// </summary>
		public class cUcet
		{
			public struct Charakter
			{
				public static string Aktivni
				{
					get
					{
						return "A";
					}
				}

				public static string Nakladovy
				{
					get
					{
						return "N";
					}
				}

				/// <summary>
				/// Ostatni uses "X" rather than its initial, and "O" belongs to Podrozvahovy, so
				/// codes cannot be derived from the names.
				/// </summary>
				public static string Ostatni
				{
					get
					{
						return "X";
					}
				}

				public static string Pasivni
				{
					get
					{
						return "P";
					}
				}

				public static string Podrozvahovy
				{
					get
					{
						return "O";
					}
				}

				public static string Vynosovy
				{
					get
					{
						return "V";
					}
				}

				/// <summary>
				/// Exact match on A, N, X, P, O and V; for example, "O" gives "Podrozvahový".
				/// Everything else returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Aktivní";
						case "N":
							return "Nákladový";
						case "X":
							return "Ostatní";
						case "P":
							return "Pasivní";
						case "O":
							return "Podrozvahový";
						case "V":
							return "Výnosový";
						default:
							return "";
					}
				}
			}

			/// <summary>
			/// Yes/no flag stored as "A" and "N". VratNazev("A") gives "Ano", and any other value
			/// gives "".
			/// </summary>
			public struct SaldoA
			{
				public static string Ano
				{
					get
					{
						return "A";
					}
				}

				public static string Ne
				{
					get
					{
						return "N";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Ano";
						case "N":
							return "Ne";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// Accounting-year states. Archivni is "S", not "A", because "A" already belongs to
		/// Aktualni.
		/// </summary>
		public class cUcetniRok
		{
			public struct Stav
			{
				public static string Aktualni
				{
					get
					{
						return "A";
					}
				}

				public static string Archivni
				{
					get
					{
						return "S";
					}
				}

				public static string Novy
				{
					get
					{
						return "N";
					}
				}

				/// <summary>
				/// Labels here start with a lowercase letter, unlike most other tables in this
				/// file.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "aktuální";
						case "S":
							return "archivní";
						case "N":
							return "nový";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// File-type codes whose labels are identical to the codes. VratNazev therefore returns its
		/// input only when it is exactly "XML" or "CSV"; "xml" returns "".
		/// </summary>
		public class cUcKnihaImportOrganizace
		{
			public struct TypSouboru
			{
				public static string XML
				{
					get
					{
						return "XML";
					}
				}

				public static string CSV
				{
					get
					{
						return "CSV";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "XML":
							return "XML";
						case "CSV":
							return "CSV";
					}

					return "";
				}

			}

		}


		/// <summary>
		/// Same two codes and identity mapping as TypSouboru above, kept in a separate nested
		/// class.
		/// </summary>
		public class cUcKnihaImportSchedule
		{
			public struct KodImportu
			{
				public static string XML
				{
					get
					{
						return "XML";
					}
				}

				public static string CSV
				{
					get
					{
						return "CSV";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "XML":
							return "XML";
						case "CSV":
							return "CSV";
					}

					return "";
				}

			}

		}


		/// <summary>
		/// Import state flag: "A" maps to "Naimportován" and "N" to "Nenaimportován".
		/// </summary>
		public class cUcKnihaImportSoucet
		{
			public struct StavImportu
			{
				public static string Naimportovan
				{
					get
					{
						return "A";
					}
				}

				public static string Nenaimportovan
				{
					get
					{
						return "N";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Naimportován";
						case "N":
							return "Nenaimportován";
					}

					return "";
				}
			}
		}


		/// <summary>
		/// Closing flag stored as the digit strings "0" and "1".
		/// </summary>
		public class cUcModulZaverka
		{
			public struct Uzavreno
			{
				public static string Neuzavreno
				{
					get
					{
						return "0";
					}
				}

				/// <summary>
				/// The suffix is needed because C# does not allow a member to share the name of its
				/// enclosing type, which is Uzavreno.
				/// </summary>
				public static string Uzavreno_1
				{
					get
					{
						return "1";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0":
							return "neuzavřeno";
						case "1":
							return "uzavřeno";
					}

					return "";
				}
			}
		}


		/// <summary>
		/// Direction codes: "0" maps to "Příjem" and "1" to "Výdaj"; any other value maps to "".
		/// </summary>
		public class cUcPrijemVydaj
		{
			public struct Typ
			{
				public static string Prijem
				{
					get
					{
						return "0";
					}
				}

				public static string Vydaj
				{
					get
					{
						return "1";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0":
							return "Příjem";
						case "1":
							return "Výdaj";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// Comparison-condition codes whose stored values are the SQL operator keywords themselves.
		/// </summary>
		public class cUcVazba
		{
			public struct Podminka1
			{
				/// <summary>
				/// Returns the keyword "LIKE", while VratNazev shows it to the user as "=".
				/// </summary>
				public static string Rovno
				{
					get
					{
						return "LIKE";
					}
				}

				public static string Ruzne
				{
					get
					{
						return "NOT LIKE";
					}
				}

				/// <summary>
				/// Converts the stored keyword to a short symbol: "LIKE" becomes "=" and "NOT LIKE"
				/// becomes "&lt;&gt;". The match is exact, so "like" or "NOT  LIKE" with two spaces
				/// returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "LIKE":
							return "=";
						case "NOT LIKE":
							return "<>";
					}

					return "";
				}
			}

		}


		public class cUdalostAkceParametry
		{
			/// <summary>
			/// Placeholder keywords, each a word wrapped in percent signs.
			/// </summary>
			public struct KlicovaSlova
			{
				/// <summary>
				/// Property names swap the surrounding percent signs for underscores because % is
				/// not valid in a C# identifier.
				/// </summary>
				public static string _masterhodnota_
				{
					get
					{
						return "%masterhodnota%";
					}
				}

				public static string _starahodnota_
				{
					get
					{
						return "%starahodnota%";
					}
				}

				public static string _novahodnota_
				{
					get
					{
						return "%novahodnota%";
					}
				}

				public static string _internicas_
				{
					get
					{
						return "%internicas%";
					}
				}

				public static string _property_
				{
					get
					{
						return "%property%";
					}
				}

				public static string _uzivatel_
				{
					get
					{
						return "%uzivatel%";
					}
				}

				public static string _tabulkahistorie_
				{
					get
					{
						return "%tabulkahistorie%";
					}
				}

				public static string _tabulkamaster_
				{
					get
					{
						return "%tabulkamaster%";
					}
				}

				/// <summary>
				/// The sys_ group of keywords follows the same pattern: the property name with
				/// underscores returns the same word between percent signs.
				/// </summary>
				public static string _sys_history_
				{
					get
					{
						return "%sys_history%";
					}
				}

				public static string _sys_master_
				{
					get
					{
						return "%sys_master%";
					}
				}

				public static string _sys_typ_
				{
					get
					{
						return "%sys_typ%";
					}
				}

				public static string _sys_akce_
				{
					get
					{
						return "%sys_akce%";
					}
				}

				public static string _sys_sqlquery_
				{
					get
					{
						return "%sys_sqlquery%";
					}
				}

				public static string _sys_mailprofile_
				{
					get
					{
						return "%sys_mailprofile%";
					}
				}

				public static string _sys_mailrecipients_
				{
					get
					{
						return "%sys_mailrecipients%";
					}
				}

				public static string _sys_mailsubject_
				{
					get
					{
						return "%sys_mailsubject%";
					}
				}

				public static string _sys_mailheader_
				{
					get
					{
						return "%sys_mailheader%";
					}
				}

				public static string _sys_mailfooter_
				{
					get
					{
						return "%sys_mailfooter%";
					}
				}

				public static string _sys_mailbody_
				{
					get
					{
						return "%sys_mailbody%";
					}
				}

				public static string _sys_debug_
				{
					get
					{
						return "%sys_debug%";
					}
				}

				/// <summary>
				/// Every case returns its own input, so this works as a membership test: a
				/// recognised keyword comes back unchanged and anything else, including a keyword
				/// without its percent signs, comes back as "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "%masterhodnota%":
							return "%masterhodnota%";
						case "%starahodnota%":
							return "%starahodnota%";
						case "%novahodnota%":
							return "%novahodnota%";
						case "%internicas%":
							return "%internicas%";
						case "%property%":
							return "%property%";
						case "%uzivatel%":
							return "%uzivatel%";
						case "%tabulkahistorie%":
							return "%tabulkahistorie%";
						case "%tabulkamaster%":
							return "%tabulkamaster%";
						case "%sys_history%":
							return "%sys_history%";
						case "%sys_master%":
							return "%sys_master%";
						case "%sys_typ%":
							return "%sys_typ%";
						case "%sys_akce%":
							return "%sys_akce%";
						case "%sys_sqlquery%":
							return "%sys_sqlquery%";
						case "%sys_mailprofile%":
							return "%sys_mailprofile%";
						case "%sys_mailrecipients%":
							return "%sys_mailrecipients%";
						case "%sys_mailsubject%":
							return "%sys_mailsubject%";
						case "%sys_mailheader%":
							return "%sys_mailheader%";
						case "%sys_mailfooter%":
							return "%sys_mailfooter%";
						case "%sys_mailbody%":
							return "%sys_mailbody%";
						case "%sys_debug%":
							return "%sys_debug%";
						default:
							return "";
					}
				}
			}

		}


		/// <summary>
		/// Warehouse settings split into several code sets. The same letter can mean different
		/// things in different structs, so always decode a value with the VratNazev of the struct
		/// it belongs to.
		/// </summary>
		public class cUsSklad
		{
			/// <summary>
			/// Valuation method: "F" maps to "Metoda FIFO" and "P" to "Metoda oceňování váženým
			/// průměrem".
			/// </summary>
			public struct Ocenovani
			{
				public static string Metoda_FIFO
				{
					get
					{
						return "F";
					}
				}

				public static string Metoda_ocenovani_vazenym_prumerem
				{
					get
					{
						return "P";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "F":
							return "Metoda FIFO";
						case "P":
							return "Metoda oceňování váženým průměrem";
					}

					return "";
				}
			}

			/// <summary>
			/// Two-state table, "S" and "V". StavPrevodky below reuses both codes with the same
			/// labels and adds "O" and "P".
			/// </summary>
			public struct Stav
			{
				public static string Stornovana
				{
					get
					{
						return "S";
					}
				}

				public static string Vytvorena
				{
					get
					{
						return "V";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Stornovaná";
						case "V":
							return "Vytvořená";
					}

					return "";
				}
			}

			public struct StavPrevodky
			{
				public static string Odmitnuta
				{
					get
					{
						return "O";
					}
				}

				public static string Prijata
				{
					get
					{
						return "P";
					}
				}

				public static string Stornovana
				{
					get
					{
						return "S";
					}
				}

				public static string Vytvorena
				{
					get
					{
						return "V";
					}
				}

				/// <summary>
				/// Exact match on O, P, S and V. Here "P" gives "Přijatá", while in Ocenovani "P"
				/// means the weighted-average method.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "O":
							return "Odmítnutá";
						case "P":
							return "Přijatá";
						case "S":
							return "Stornovaná";
						case "V":
							return "Vytvořená";
					}

					return "";
				}
			}

			/// <summary>
			/// Summarisation codes "0" and "2". There is no case for "1", so VratNazev("1") returns
			/// "".
			/// </summary>
			public struct Sumarizace
			{
				public static string Jeden_radek
				{
					get
					{
						return "0";
					}
				}

				public static string Jeden_radek_za_skladovou_polozku
				{
					get
					{
						return "2";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0":
							return "Jeden řádek";
						case "2":
							return "Jeden řádek za skladovou položku";
					}

					return "";
				}
			}

			/// <summary>
			/// Has only one code, "P". Every other input returns "".
			/// </summary>
			public struct Ucetnictvi
			{
				public static string Podvojne
				{
					get
					{
						return "P";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Podvojné";
					}

					return "";
				}
			}

			public struct Uctovani
			{
				public static string Zpusob_A
				{
					get
					{
						return "A";
					}
				}

				public static string Zpusob_B
				{
					get
					{
						return "B";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Způsob A";
						case "B":
							return "Způsob B";
					}

					return "";
				}
			}

			/// <summary>
			/// Document rounding modes. The upward modes use "Y" and "H" because "K" and "D"
			/// already belong to the normal modes.
			/// </summary>
			public struct Zaokrouhleni_dokladu
			{
				public static string Nezaokrouhlovat
				{
					get
					{
						return "N";
					}
				}

				public static string Normalnim_zpusobem_na_koruny
				{
					get
					{
						return "K";
					}
				}

				public static string Normalnim_zpusobem_na_desetihalere
				{
					get
					{
						return "D";
					}
				}

				public static string Nahoru_na_koruny
				{
					get
					{
						return "Y";
					}
				}

				public static string Nahoru_na_desetihalere
				{
					get
					{
						return "H";
					}
				}

				/// <summary>
				/// Maps N, K, D, Y and H to labels; for example, "Y" gives "Nahoru na koruny".
				/// Unknown codes return "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nezaokrouhlovat";
						case "K":
							return "Normálním způsobem na koruny";
						case "D":
							return "Normálním způsobem na desetihaléře";
						case "Y":
							return "Nahoru na koruny";
						case "H":
							return "Nahoru na desetihaléře";
					}

					return "";
				}
			}

			/// <summary>
			/// VAT rounding modes. "D" here means "Zaokrouhlovat na celý doklad", which differs
			/// from the meaning of "D" in Zaokrouhleni_dokladu.
			/// </summary>
			public struct Zaokrouhleni_DPH
			{
				public static string Nezaokrouhlovat
				{
					get
					{
						return "N";
					}
				}

				public static string Zaokrouhlovat_kazdou_polozku_zvlast
				{
					get
					{
						return "Z";
					}
				}

				public static string Zaokrouhlovat_na_cely_doklad
				{
					get
					{
						return "D";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nezaokrouhlovat";
						case "Z":
							return "Zaokrouhlovat každou položku zvlášť";
						case "D":
							return "Zaokrouhlovat na celý doklad";
					}

					return "";
				}
			}

		}



		/// <summary>
		/// Uses the same digit codes and gaps as cUcDoklad.Stav. The only label difference is for
		/// "4", which reads "Importovaný externí doklad" here.
		/// </summary>
		public class cUTDoklad
		{
			public struct Stav
			{
				public static string Nerozepsana
				{
					get
					{
						return "-1";
					}
				}

				public static string Nepotvrzeny_preddoklad
				{
					get
					{
						return "0";
					}
				}

				public static string Nehotovy_preddoklad
				{
					get
					{
						return "1";
					}
				}

				public static string Potvrzeny_preddoklad
				{
					get
					{
						return "2";
					}
				}

				public static string Importovany_externi_doklad
				{
					get
					{
						return "4";
					}
				}

				public static string Nehotovy_doklad
				{
					get
					{
						return "5";
					}
				}

				public static string Hotovy_doklad
				{
					get
					{
						return "6";
					}
				}

				public static string Schvaleny_doklad
				{
					get
					{
						return "7";
					}
				}

				public static string Zauctovany_doklad
				{
					get
					{
						return "9";
					}
				}

				/// <summary>
				/// Exact match on "-1" to "9" without "3" or "8". Unlisted codes and null fall to
				/// default and return "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "-1":
							return "Nerozepsaná";
						case "0":
							return "Nepotvrzený předdoklad";
						case "1":
							return "Nehotový předdoklad";
						case "2":
							return "Potvrzený předdoklad";
						case "4":
							return "Importovaný externí doklad";
						case "5":
							return "Nehotový doklad";
						case "6":
							return "Hotový doklad";
						case "7":
							return "Schválený doklad";
						case "9":
							return "Zaúčtovaný doklad";
						default:
							return "";
					}
				}
			}

			/// <summary>
			/// Correction flags: "O" marks the corrected document and "Y" the correcting one.
			/// </summary>
			public struct StavOprava
			{
				public static string Opravovany_doklad
				{
					get
					{
						return "O";
					}
				}

				public static string Opravny_doklad
				{
					get
					{
						return "Y";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "O":
							return "Opravovaný doklad";
						case "Y":
							return "Opravný doklad";
					}

					return "";
				}
			}
	
			/// <summary>
			/// Same codes and labels as cUcDoklad.StavStorno, with the properties declared in the
			/// other order; the order does not affect the lookup.
			/// </summary>
			public struct StavStorno
			{
				public static string Stornovany_doklad
				{
					get
					{
						return "S";
					}
				}

				public static string Stornovaci_doklad
				{
					get
					{
						return "X";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Stornovaný doklad";
						case "X":
							return "Stornovací doklad";
					}

					return "";
				}
			}
		}

		/// <summary>
		/// File-character codes made of two letters. The match is exact, so "EZ " with a trailing
		/// space returns "".
		/// </summary>
		public class cUTImportEkolZavazaZaruk
		{

			public struct CharakterSouboru
			{
				public static string Aktualni_ceny_EP
				{
					get
					{
						return "EZ";
					}
				}

				public static string Garancni_zaruky
				{
					get
					{
						return "GZ";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "EZ":
							return "Aktuální ceny EP";
						case "GZ":
							return "Garanční záruky";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// Batch state: OK is stored as "O" and Chyba as "E".
		/// </summary>
		public class cUTInboxDavka
		{
			public struct StavDavka
			{
				public static string OK
				{
					get
					{
						return "O";
					}
				}

				public static string Chyba
				{
					get
					{
						return "E";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "O":
							return "OK";
						case "E":
							return "Chyba";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// "D" maps to "Daňový doklad" and "N" to "Nedaňový doklad".
		/// </summary>
		public class cUTInterniDoklad
		{
			public struct ZaznamniPovinnost
			{
				public static string Danovy_doklad
				{
					get
					{
						return "D";
					}
				}

				public static string Nedanovy_doklad
				{
					get
					{
						return "N";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "D":
							return "Daňový doklad";
						case "N":
							return "Nedaňový doklad";
					}

					return "";
				}
			}
		}


		/// <summary>
		/// Identity mapping for "XML" and "CSV", matching the cUcKnihaImportOrganizace table.
		/// </summary>
		public class cUTKnihaImportOrganizace
		{
			public struct TypSouboru
			{
				public static string XML
				{
					get
					{
						return "XML";
					}
				}

				public static string CSV
				{
					get
					{
						return "CSV";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "XML":
							return "XML";
						case "CSV":
							return "CSV";
					}
					return "";
				}

			}

		}

		/// <summary>
		/// Same "A" and "N" import flags and labels as cUcKnihaImportSoucet.
		/// </summary>
		public class cUTKnihaImportSoucet
		{
			public struct StavImportu
			{
				public static string Naimportovan
				{
					get
					{
						return "A";
					}
				}

				public static string Nenaimportovan
				{
					get
					{
						return "N";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Naimportován";
						case "N":
							return "Nenaimportován";
					}

					return "";
				}
			}

		}

		/// <summary>
		/// Two code sets: Pouziti ("K" or "P") and Typ ("Z" for a gain, "T" for a loss).
		/// </summary>
		public class cUTKurzovyRozdil
		{
			public struct Pouziti
			{
				public static string Kurzovy_rozdil
				{
					get
					{
						return "K";
					}
				}

				public static string Preceneni
				{
					get
					{
						return "P";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "K":
							return "Kurzový rozdíl";
						case "P":
							return "Přecenění";
					}

					return "";
				}
			}

			public struct Typ
			{
				public static string Zisk
				{
					get
					{
						return "Z";
					}
				}

				public static string Ztrata
				{
					get
					{
						return "T";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "Z":
							return "Zisk";
						case "T":
							return "Ztráta";
					}

					return "";
				}
			}

		}

		/// <summary>
		/// A separate class from cUTKurzovyRozdil above. C# identifiers are case-sensitive, so the
		/// lowercase r makes these two distinct types.
		/// </summary>
		public class cUTKurzovyrozdil
		{
			public struct Termin
			{
				/// <summary>
				/// The name starts with an underscore because a C# identifier cannot begin with a
				/// digit. It returns "1Q", which VratNazev shows as "31.3.".
				/// </summary>
				public static string _313
				{
					get
					{
						return "1Q";
					}
				}

				public static string _306
				{
					get
					{
						return "2Q";
					}
				}

				public static string _309
				{
					get
					{
						return "3Q";
					}
				}

				public static string _3112
				{
					get
					{
						return "4Q";
					}
				}

				/// <summary>
				/// Maps quarter codes to day-month labels with no spaces, for example "4Q" to
				/// "31.12.". Any other value returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1Q":
							return "31.3.";
						case "2Q":
							return "30.6.";
						case "3Q":
							return "30.9.";
						case "4Q":
							return "31.12.";
					}

					return "";
				}
			}

		}


		/// <summary>
		/// Repeats the Pouziti and Typ codes and labels of cUTKurzovyRozdil exactly.
		/// </summary>
		public class cUTKurzovyRozdilDefinice
		{
			public struct Pouziti
			{
				public static string Kurzovy_rozdil
				{
					get
					{
						return "K";
					}
				}

				public static string Preceneni
				{
					get
					{
						return "P";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "K":
							return "Kurzový rozdíl";
						case "P":
							return "Přecenění";
					}

					return "";
				}
			}

			public struct Typ
			{
				public static string Zisk
				{
					get
					{
						return "Z";
					}
				}

				public static string Ztrata
				{
					get
					{
						return "T";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "Z":
							return "Zisk";
						case "T":
							return "Ztráta";
					}

					return "";
				}
			}
		}


		public class cUTOperativniUcZaznamXmlArchiv
		{
			/// <summary>
			/// Activity codes: "1" maps to "Hlavní činnost" and "2" to "Hospodářská činnost".
			/// </summary>
			public struct Cinnost
			{
				public static string Hlavni_cinnost
				{
					get
					{
						return "1";
					}
				}

				public static string Hospodarska_cinnost
				{
					get
					{
						return "2";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "Hlavní činnost";
						case "2":
							return "Hospodářská činnost";
					}

					return "";
				}
			}

			/// <summary>
			/// Report codes of two or three letters. The switch matches whole strings, so "SP" and
			/// "SPP" resolve to different labels and a prefix never matches.
			/// </summary>
			public struct Sestava
			{
				public static string Soupis_pohledavek
				{
					get
					{
						return "SP";
					}
				}

				public static string Soupis_zavazku
				{
					get
					{
						return "SZ";
					}
				}

				public static string Disponibilni_majetek
				{
					get
					{
						return "DM";
					}
				}

				public static string Penezni_prostredky
				{
					get
					{
						return "PP";
					}
				}

				public static string Soupis_podminenych_pohledavek
				{
					get
					{
						return "SPP";
					}
				}

				public static string Soupis_podminenych_zavazku
				{
					get
					{
						return "SPZ";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "SP":
							return "Soupis pohledávek";
						case "SZ":
							return "Soupis závazků";
						case "DM":
							return "Disponibilní majetek";
						case "PP":
							return "Peněžní prostředky";
						case "SPP":
							return "Soupis podmíněných pohledávek";
						case "SPZ":
							return "Soupis podmíněných závazků";
					}

					return "";
				}
			}
			/// <summary>
			/// Two digit codes, "1" and "2". The label for "2" is "Ostatní".
			/// </summary>
			public struct VecnyTitul
			{
				public static string Dlouhodoby_majetek
				{
					get
					{
						return "1";
					}
				}

				public static string Ostatni
				{
					get
					{
						return "2";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "Dlouhodobý majetek";
						case "2":
							return "Ostatní";
					}
					return "";
				}

			}

		}


		/// <summary>
		/// Document-kind codes of two or three letters, such as "SML" for "Smlouva".
		/// </summary>
		public class cUTOpravnePolozky
		{
			public struct KodDokladu
			{
				public static string Ostatni_prijem
				{
					get
					{
						return "OR";
					}
				}

				public static string Vydana_faktura
				{
					get
					{
						return "VF";
					}
				}

				public static string Prijaty_dobropis
				{
					get
					{
						return "PD";
					}
				}

				public static string Smlouva
				{
					get
					{
						return "SML";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "OR":
							return "Ostatní příjem";
						case "VF":
							return "Vydaná faktura";
						case "PD":
							return "Přijatý dobropis";
						case "SML":
							return "Smlouva";
					}

					return "";
				}
			}

			/// <summary>
			/// Uses the same "1Q" to "4Q" codes as cUTKurzovyrozdil.Termin, but the labels contain
			/// a space, for example "31. 3.", so the two tables produce different text for the same
			/// code.
			/// </summary>
			public struct Termin
			{
				public static string _31_3
				{
					get
					{
						return "1Q";
					}
				}

				public static string _30_6
				{
					get
					{
						return "2Q";
					}
				}

				public static string _30_9
				{
					get
					{
						return "3Q";
					}
				}

				public static string _31_12
				{
					get
					{
						return "4Q";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1Q":
							return "31. 3.";
						case "2Q":
							return "30. 6.";
						case "3Q":
							return "30. 9.";
						case "4Q":
							return "31. 12.";
					}

					return "";
				}
			}

		}


		public class cUTOpravnePolozkyN
		{
			/// <summary>
			/// Archive flag: "0" maps to "Ne" and "1" to "Ano". Any other digit returns "".
			/// </summary>
			public struct Archivovano
			{
				public static string Ne
				{
					get
					{
						return "0";
					}
				}

				public static string Ano
				{
					get
					{
						return "1";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0":
							return "Ne";
						case "1":
							return "Ano";
					}

					return "";
				}
			}
		}


		public class cUTPenezniTok
		{
			/// <summary>
			/// Report selector: "P" maps to "Peněžní tok" and "V" to "Vlastní kapitál".
			/// </summary>
			public struct Sestava
			{
				public static string Penezni_tok
				{
					get
					{
						return "P";
					}
				}

				public static string Vlastni_kapital
				{
					get
					{
						return "V";
					}
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Peněžní tok";
						case "V":
							return "Vlastní kapitál";
					}

					return "";
				}
			}
		}


		public partial class cUTPriloha
		{
			public partial struct CastPrilohy
			{
				/// <summary>
				/// Partial struct in which each property returns a string equal to its own name:
				/// the letters A to H, then A1 to A10, B1 to B4 and C1 to C2.
				/// </summary>
				public static string A
				{
					get
					{
						return "A";
					}
				}

				public static string B
				{
					get
					{
						return "B";
					}
				}

				public static string C
				{
					get
					{
						return "C";
					}
				}

				public static string D
				{
					get
					{
						return "D";
					}
				}

				public static string E
				{
					get
					{
						return "E";
					}
				}

				public static string F
				{
					get
					{
						return "F";
					}
				}

				public static string G
				{
					get
					{
						return "G";
					}
				}

				public static string H
				{
					get
					{
						return "H";
					}
				}

				/// <summary>
				/// The numbered codes are separate strings rather than combinations of letter and
				/// number, so "A1" is not equal to A followed by "1" unless the caller concatenates
				/// the two.
				/// </summary>
				public static string A1
				{
					get
					{
						return "A1";
					}
				}

				public static string A2
				{
					get
					{
						return "A2";
					}
				}

				public static string A3
				{
					get
					{
						return "A3";
					}
				}

				public static string A4
				{
					get
					{
						return "A4";
					}
				}

				public static string A5
				{
					get
					{
						return "A5";
					}
				}

				public static string A6
				{
					get
					{
						return "A6";
					}
				}

				public static string A7
				{
					get
					{
						return "A7";
					}
				}

				public static string A8
				{
					get
					{
						return "A8";
					}
				}

				public static string A9
				{
					get
					{
						return "A9";
					}
				}

				/// <summary>
				/// "A10" starts with "A1", so a caller that matches codes by prefix instead of
				/// whole-string equality would confuse these two values.
				/// </summary>
				public static string A10
				{
					get
					{
						return "A10";
					}
				}

				public static string B1
				{
					get
					{
						return "B1";
					}
				}

				public static string B2
				{
					get
					{
						return "B2";
					}
				}

				public static string B3
				{
					get
					{
						return "B3";
					}
				}

				public static string B4
				{
					get
					{
						return "B4";
					}
				}

				public static string C1
				{
					get
					{
						return "C1";
					}
				}

				public static string C2
				{
					get
					{
						return "C2";
					}
				}
			}
		}
	}
}
