/*
 * Holds lookup tables that pair short stored codes with Czech display labels, grouped under outer
 * classes named after the records they describe. Each nested struct exposes its codes as static
 * get-only string properties and offers a static VratNazev that turns a code back into its label
 * through an exact-match switch. No state is kept and no call order is needed, since every lookup
 * member is static and returns a literal. An unknown or null code yields an empty string rather
 * than an exception, so an empty result is the only sign that a code was not recognised.
 */
namespace CYVETO.CYVETOFramework
{
	using System;
	
	public partial class PrevodniTabulka
	{
		#region cUTPriloha

		 
		public partial class cUTPriloha
		{
 

			#region CastPrilohy

			public partial struct CastPrilohy
			{
				#region hodnoty

				/// <summary>
				/// Codes are get-only properties, not const fields, so they cannot serve as case
				/// labels. The switch below repeats each literal, and changing a code means editing
				/// both the property and its case.
				/// </summary>
				public static string C3 { get{return  "C3";}} 
				public static string C4 { get{return  "C4";}} 
				public static string C5 { get{return  "C5";}} 
				public static string C6 { get{return  "C6";}} 
				public static string D1 { get{return  "D1";}} 
				public static string D2 { get{return  "D2";}} 
				public static string D3 { get{return  "D3";}} 
				public static string D4 { get{return  "D4";}} 
				public static string D5 { get{return  "D5";}} 
				public static string D6 { get{return  "D6";}} 
				public static string D7 { get{return  "D7";}} 
				public static string D8 { get{return  "D8";}} 
				public static string E1 { get{return  "E1";}} 
				public static string E2 { get{return  "E2";}} 
				public static string E3 { get{return  "E3";}} 
				public static string E4 { get{return  "E4";}} 
				/// <summary>
				/// Paragraf46 is the longest code in this table; VratNazev maps it to itself like
				/// the rest.
				/// </summary>
				public static string Paragraf46 { get{return  "Paragraf46";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Every recognised code maps to itself, from single letters A to H through A10,
				/// C6, D8, E4 and Paragraf46, so the call acts as a membership check. For example,
				/// VratNazev("D5") gives "D5", while "d5" or "D9" give an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					// C# string switches compare with ordinal, case-sensitive equality, and a null
					// argument matches no case constant, so null also reaches the default branch.
					switch (zkratka)
					{
						case "A":
							return "A"; 
							break;
						case "B":
							return "B"; 
							break;
						case "C":
							return "C"; 
							break;
						case "D":
							return "D"; 
							break;
						case "E":
							return "E"; 
							break;
						case "F":
							return "F"; 
							break;
						case "G":
							return "G"; 
							break;
						case "H":
							return "H"; 
							break;
						case "A1":
							return "A1"; 
							break;
						case "A2":
							return "A2"; 
							break;
						case "A3":
							return "A3"; 
							break;
						case "A4":
							return "A4"; 
							break;
						case "A5":
							return "A5"; 
							break;
						case "A6":
							return "A6"; 
							break;
						case "A7":
							return "A7"; 
							break;
						case "A8":
							return "A8"; 
							break;
						case "A9":
							return "A9"; 
							break;
						case "A10":
							return "A10"; 
							break;
						case "B1":
							return "B1"; 
							break;
						case "B2":
							return "B2"; 
							break;
						case "B3":
							return "B3"; 
							break;
						case "B4":
							return "B4"; 
							break;
						case "C1":
							return "C1"; 
							break;
						case "C2":
							return "C2"; 
							break;
						case "C3":
							return "C3"; 
							break;
						case "C4":
							return "C4"; 
							break;
						case "C5":
							return "C5"; 
							break;
						case "C6":
							return "C6"; 
							break;
						case "D1":
							return "D1"; 
							break;
						case "D2":
							return "D2"; 
							break;
						case "D3":
							return "D3"; 
							break;
						case "D4":
							return "D4"; 
							break;
						case "D5":
							return "D5"; 
							break;
						case "D6":
							return "D6"; 
							break;
						case "D7":
							return "D7"; 
							break;
						case "D8":
							return "D8"; 
							break;
						case "E1":
							return "E1"; 
							break;
						case "E2":
							return "E2"; 
							break;
						case "E3":
							return "E3"; 
							break;
						case "E4":
							return "E4"; 
							break;
						case "Paragraf46":
							return "Paragraf46"; 
							break;
						// Any code outside the list, including empty text, ends here and returns
						// an empty string instead of throwing.
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region HladinaPolozky

			/// <summary>
			/// Item levels for the attachment table. BCD is its own three-letter code, not
			/// something the switch builds from B, C and D.
			/// </summary>
			public struct HladinaPolozky
			{
				#region hodnoty

				public static string A { get{return  "A";}} 
				public static string B { get{return  "B";}} 
				public static string C { get{return  "C";}} 
				public static string D { get{return  "D";}} 
				public static string BCD { get{return  "BCD";}} 
				public static string E { get{return  "E";}} 
				public static string G { get{return  "G";}} 
				public static string H { get{return  "H";}} 
				public static string P { get{return  "P";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Identity mapping: a recognised level returns the same text and anything else
				/// returns an empty string. For example, "BCD" returns "BCD", but "BC" returns "".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "A"; 
							break;
						case "B":
							return "B"; 
							break;
						case "C":
							return "C"; 
							break;
						case "D":
							return "D"; 
							break;
						case "BCD":
							return "BCD"; 
							break;
						case "E":
							return "E"; 
							break;
						case "G":
							return "G"; 
							break;
						case "H":
							return "H"; 
							break;
						case "P":
							return "P"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region SkupinaPolozky

			public struct SkupinaPolozky
			{
				#region hodnoty

				public static string I { get{return  "I";}} 
				public static string II { get{return  "II";}} 
				public static string III { get{return  "III";}} 
				public static string IV { get{return  "IV";}} 
				public static string V { get{return  "V";}} 
				public static string VI { get{return  "VI";}} 
				public static string VII { get{return  "VII";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Matches the whole numeral exactly, so "IV" is not confused with "I" or "V".
				/// Arabic digits such as "4" are not recognised and return an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "I":
							return "I"; 
							break;
						case "II":
							return "II"; 
							break;
						case "III":
							return "III"; 
							break;
						case "IV":
							return "IV"; 
							break;
						case "V":
							return "V"; 
							break;
						case "VI":
							return "VI"; 
							break;
						case "VII":
							return "VII"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Sloupec

			/// <summary>
			/// Column codes are two-letter abbreviations whose property names differ from the
			/// stored values, so callers should take codes from the properties rather than from the
			/// names.
			/// </summary>
			public struct Sloupec
			{
				#region hodnoty

				/// <summary>
				/// Each stored code is the first two letters of its property name: BEZNE yields
				/// "BE", MINULE yields "MI", KOREKCE yields "KO".
				/// </summary>
				public static string BEZNE { get{return  "BE";}} 
				public static string MINULE { get{return  "MI";}} 
				public static string BRUTTO { get{return  "BR";}} 
				public static string KOREKCE { get{return  "KO";}} 
				public static string NETTO { get{return  "NE";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Turns a column code into an upper-case label with Czech diacritics:
				/// Sloupec.BEZNE gives "BE", and VratNazev("BE") gives "BEŽNÉ". The full word
				/// "BEZNE" is not a code and returns an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "BE":
							return "BEŽNÉ"; 
							break;
						case "MI":
							return "MINULÉ"; 
							break;
						case "BR":
							return "BRUTTO"; 
							break;
						case "KO":
							return "KOREKCE"; 
							break;
						case "NE":
							return "NETTO"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUTPrivPohledavky
		
		/// <summary>
		/// Groups codes for cUTPrivPohledavky files. The constructor does nothing, and all lookups
		/// go through static members of the nested struct.
		/// </summary>
		public class cUTPrivPohledavky
		{
			public cUTPrivPohledavky()
			{}

			#region Soubor

			/// <summary>
			/// File codes are stored in upper case, while the labels VratNazev returns use mixed
			/// case.
			/// </summary>
			public struct Soubor
			{
				#region hodnoty

				public static string Dluhy { get{return  "DLUHY";}} 
				/// <summary>
				/// One code, KUS, stands for two names at once, and its label joins both with "a".
				/// </summary>
				public static string Kusdobi_a_Kusehrdo { get{return  "KUS";}} 
				public static string Kusurdo { get{return  "KUSURDO";}} 
				public static string Predpisd { get{return  "PREDPISD";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("KUS") gives "Kusdobi a Kusehrdo", while the lower-case "dluhy" gives
				/// an empty string because matching is case-sensitive.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "DLUHY":
							return "Dluhy"; 
							break;
						case "KUS":
							return "Kusdobi a Kusehrdo"; 
							break;
						case "KUSURDO":
							return "Kusurdo"; 
							break;
						case "PREDPISD":
							return "Predpisd"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUTRozvaha
		
		public class cUTRozvaha
		{
			public cUTRozvaha()
			{}

			#region HladinaPolozky

			/// <summary>
			/// Two of the levels are totals whose codes contain a space, so values must be passed
			/// with that space intact.
			/// </summary>
			public struct HladinaPolozky
			{
				#region hodnoty

				public static string A { get{return  "A";}} 
				public static string B { get{return  "B";}} 
				public static string C { get{return  "C";}} 
				public static string D { get{return  "D";}} 
				public static string AKTIVA_CELKEM { get{return  "AKTIVA CELKEM";}} 
				public static string PASIVA_CELKEM { get{return  "PASIVA CELKEM";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Returns the level text unchanged when it is one of the six codes.
				/// "AKTIVA_CELKEM", spelled with an underscore as in the property name, does not
				/// match and gives an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "A"; 
							break;
						case "B":
							return "B"; 
							break;
						case "C":
							return "C"; 
							break;
						case "D":
							return "D"; 
							break;
						case "AKTIVA CELKEM":
							return "AKTIVA CELKEM"; 
							break;
						case "PASIVA CELKEM":
							return "PASIVA CELKEM"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region SkupinaPolozky

			public struct SkupinaPolozky
			{
				#region hodnoty

				public static string I { get{return  "I";}} 
				public static string II { get{return  "II";}} 
				public static string III { get{return  "III";}} 
				public static string IV { get{return  "IV";}} 
				#endregion

				#region chyby

				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "I":
							return "I"; 
							break;
						case "II":
							return "II"; 
							break;
						case "III":
							return "III"; 
							break;
						case "IV":
							return "IV"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Typ

			/// <summary>
			/// Single-letter type codes. The property names spell out the label, using a double
			/// underscore where the label has a dash.
			/// </summary>
			public struct Typ
			{
				#region hodnoty

				public static string Brutto { get{return  "B";}} 
				public static string Korekce__opravky { get{return  "O";}} 
				public static string Korekce__opravne_polozky { get{return  "P";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Maps B, O and P to labels. The two correction types share the prefix "Korekce -
				/// " and differ only after the dash; for example, "O" gives "Korekce - oprávky".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "B":
							return "Brutto"; 
							break;
						case "O":
							return "Korekce - oprávky"; 
							break;
						case "P":
							return "Korekce - opravné položky"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUTSaldokonto
		
		public class cUTSaldokonto
		{
			public cUTSaldokonto()
			{}

			#region StavKR

			/// <summary>
			/// State codes N, V and C. The same letters mean other things in other tables here, for
			/// example "C" is "Čerpaná" in cVisDovolenaEvidence.Stav, so the struct used decides
			/// what a code means.
			/// </summary>
			public struct StavKR
			{
				#region hodnoty

				public static string Nevyporadan { get{return  "N";}} 
				public static string Vyporadan { get{return  "V";}} 
				public static string Castecne_vyporadan { get{return  "C";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("C") gives "Částečně vypořádán". Any other letter, including
				/// lower-case "c", gives an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nevypořádán"; 
							break;
						case "V":
							return "Vypořádán"; 
							break;
						case "C":
							return "Částečně vypořádán"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUtUcet
		
		public class cUtUcet
		{
			public cUtUcet()
			{}

			#region Charakter

			/// <summary>
			/// Account character codes, one letter each. The letters are not always initials: K and
			/// S mark the two Podrozvahový kinds, while P belongs to Pasivni.
			/// </summary>
			public struct Charakter
			{
				#region hodnoty

				public static string Aktivni { get{return  "A";}} 
				public static string Nakladovy { get{return  "N";}} 
				public static string Podrozvahovy_aktivni { get{return  "K";}} 
				public static string Podrozvahovy_pasivni { get{return  "S";}} 
				public static string Pasivni { get{return  "P";}} 
				public static string Vynosovy { get{return  "V";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Six-way lookup from letter to label. For example, "K" gives "Podrozvahový
				/// aktivní" and "S" gives "Podrozvahový pasivní".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Aktivní"; 
							break;
						case "N":
							return "Nákladový"; 
							break;
						case "K":
							return "Podrozvahový aktivní"; 
							break;
						case "S":
							return "Podrozvahový pasivní"; 
							break;
						case "P":
							return "Pasivní"; 
							break;
						case "V":
							return "Výnosový"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUTVykazHlavickaXmlArchiv
		
		public class cUTVykazHlavickaXmlArchiv
		{
			public cUTVykazHlavickaXmlArchiv()
			{}

			#region Podepsan

			/// <summary>
			/// Signed-state flag with the codes N and P.
			/// </summary>
			public struct Podepsan
			{
				#region hodnoty

				public static string Nepodepsan { get{return  "N";}} 
				/// <summary>
				/// C# forbids a member with the same name as its enclosing type, so the property
				/// for "P" is called Podepsan_P.
				/// </summary>
				public static string Podepsan_P { get{return  "P";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Returns "Podepsán" or "Nepodepsán". Any other value, including an empty or null
				/// flag, yields an empty string, not the unsigned label.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nepodepsán"; 
							break;
						case "P":
							return "Podepsán"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cUTVykazZiskuZtraty
		
		public class cUTVykazZiskuZtraty
		{
			public cUTVykazZiskuZtraty()
			{}

			#region HladinaPolozky

			/// <summary>
			/// Only levels A and B exist in this table, so "C" returns an empty string here even
			/// though it is valid in the other HladinaPolozky tables.
			/// </summary>
			public struct HladinaPolozky
			{
				#region hodnoty

				public static string A { get{return  "A";}} 
				public static string B { get{return  "B";}} 
				#endregion

				#region chyby

				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "A"; 
							break;
						case "B":
							return "B"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region SkupinaPolozky

			public struct SkupinaPolozky
			{
				#region hodnoty

				public static string I { get{return  "I";}} 
				public static string II { get{return  "II";}} 
				public static string III { get{return  "III";}} 
				public static string IV { get{return  "IV";}} 
				public static string V { get{return  "V";}} 
				public static string VI { get{return  "VI";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Identity lookup. "VII", which the attachment table accepts, is not listed here
				/// and yields an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "I":
							return "I"; 
							break;
						case "II":
							return "II"; 
							break;
						case "III":
							return "III"; 
							break;
						case "IV":
							return "IV"; 
							break;
						case "V":
							return "V"; 
							break;
						case "VI":
							return "VI"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Typ

			/// <summary>
			/// Two-letter activity codes HL and HO.
			/// </summary>
			public struct Typ
			{
				#region hodnoty

				public static string Hlavni_cinnost { get{return  "HL";}} 
				public static string Hospodarska_cinnost { get{return  "HO";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("HO") gives "Hospodářská činnost". Both codes start with H, so both
				/// letters must be present to match.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "HL":
							return "Hlavní činnost"; 
							break;
						case "HO":
							return "Hospodářská činnost"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisBodySmluvnihoVztahu
		
		public class cVisBodySmluvnihoVztahu
		{
			public cVisBodySmluvnihoVztahu()
			{}

			#region Priorita

			/// <summary>
			/// Priority codes are the digit strings 1 to 6, compared as text, not as numbers.
			/// </summary>
			public struct Priorita
			{
				#region hodnoty

				public static string Okamzite { get{return  "1";}} 
				public static string Do_uvedeneho_terminu { get{return  "2";}} 
				public static string V_nejblizsi_verzi { get{return  "3";}} 
				public static string V_uvedene_verzi { get{return  "4";}} 
				public static string V_nejblizsi_vyzve { get{return  "5";}} 
				public static string Nema_prioritu { get{return  "6";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Because the switch compares strings, "01" or " 1" are not matched and return an
				/// empty string. An integer priority must be given as plain decimal text; for
				/// example, 3 becomes "3" and gives "v nejbližší verzi".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "okamžitě"; 
							break;
						case "2":
							return "do uvedeného termínu"; 
							break;
						case "3":
							return "v nejbližší verzi"; 
							break;
						case "4":
							return "v uvedené verzi"; 
							break;
						case "5":
							return "v nejbližší výzvě"; 
							break;
						case "6":
							return "nemá prioritu"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Stav

			/// <summary>
			/// Six state letters. V_jednani is stored as "J", not under the first letter of its
			/// property name.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Nepotvrzeno { get{return  "N";}} 
				public static string V_jednani { get{return  "J";}} 
				public static string Potvrzeno { get{return  "P";}} 
				public static string Realizovano { get{return  "R";}} 
				public static string Uhrazeno { get{return  "U";}} 
				public static string Stornovano { get{return  "S";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Maps a state letter to its label, for example "S" to "Stornováno". Codes are
				/// upper case, so lower-case input falls to the empty default.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nepotvrzeno"; 
							break;
						case "J":
							return "V jednání"; 
							break;
						case "P":
							return "Potvrzeno"; 
							break;
						case "R":
							return "Realizováno"; 
							break;
						case "U":
							return "Uhrazeno"; 
							break;
						case "S":
							return "Stornováno"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region TypPozadavku

			public struct TypPozadavku
			{
				#region hodnoty

				public static string Legislativni_zmena { get{return  "L";}} 
				public static string Uzivatelsky_pozadavek { get{return  "U";}} 
				public static string Interni_navrh_na_vylepseni { get{return  "I";}} 
				public static string Jine { get{return  "J";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("J") gives "Jiné" here, while the same letter means "V jednání" in
				/// Stav above, so the struct chosen decides the meaning.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "L":
							return "Legislativní změna"; 
							break;
						case "U":
							return "Uživatelský požadavek"; 
							break;
						case "I":
							return "Interní návrh na vylepšení"; 
							break;
						case "J":
							return "Jiné"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisBodySmluvnihoVztahuUkoly
		
		public class cVisBodySmluvnihoVztahuUkoly
		{
			public cVisBodySmluvnihoVztahuUkoly()
			{}

			#region Zarazeni

			/// <summary>
			/// Three two-letter classification codes, PV, DA and DV, that serve as their own
			/// labels.
			/// </summary>
			public struct Zarazeni
			{
				#region hodnoty

				public static string PV { get{return  "PV";}} 
				public static string DA { get{return  "DA";}} 
				public static string DV { get{return  "DV";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Identity lookup: each of the three codes comes back unchanged, and anything else
				/// returns an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "PV":
							return "PV"; 
							break;
						case "DA":
							return "DA"; 
							break;
						case "DV":
							return "DV"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisDovolenaEvidence
		
		public class cVisDovolenaEvidence
		{
			public cVisDovolenaEvidence()
			{}

			#region Stav

			/// <summary>
			/// Single-letter states P, O, C and U. cVisOfficeDovolenka.Stav stores "Plánovaná" as
			/// "PL" rather than "P", so codes from the two tables cannot be swapped.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Planovana { get{return  "P";}} 
				public static string Odsouhlasena { get{return  "O";}} 
				public static string Cerpana { get{return  "C";}} 
				public static string Uzavrena { get{return  "U";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("C") gives "Čerpaná". The input must be the exact upper-case letter.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Plánovaná"; 
							break;
						case "O":
							return "Odsouhlasená"; 
							break;
						case "C":
							return "Čerpaná"; 
							break;
						case "U":
							return "Uzavřená"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisEvidencePrace
		
		public class cVisEvidencePrace
		{
			public cVisEvidencePrace()
			{}

			#region DruhPracnosti

			/// <summary>
			/// Work kind codes V and T.
			/// </summary>
			public struct DruhPracnosti
			{
				#region hodnoty

				public static string Vyvoj { get{return  "V";}} 
				public static string Test { get{return  "T";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Two-entry lookup: "V" gives "Vývoj", "T" gives "Test", and everything else gives
				/// an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "V":
							return "Vývoj"; 
							break;
						case "T":
							return "Test"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisFAQ
		
		public class cVisFAQ
		{
			public cVisFAQ()
			{}

			#region Stav

			/// <summary>
			/// States N, R and U.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Nahlaseny { get{return  "N";}} 
				public static string V_reseni { get{return  "R";}} 
				public static string Uzavreny { get{return  "U";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("R") gives "V řešení". The label differs from the property name
				/// V_reseni by its diacritics and by a space in place of the underscore.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nahlášený"; 
							break;
						case "R":
							return "V řešení"; 
							break;
						case "U":
							return "Uzavřený"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisHfPozadavek
		
		public class cVisHfPozadavek
		{
			public cVisHfPozadavek()
			{}

			#region HfSchvaleni

			/// <summary>
			/// Approval codes S, Z and N.
			/// </summary>
			public struct HfSchvaleni
			{
				#region hodnoty

				public static string Schvalen { get{return  "S";}} 
				public static string Zamitnut { get{return  "Z";}} 
				/// <summary>
				/// The property name ends in an underscore, and the label for its code "N" ends in
				/// a space. Both carry through to any text built from them.
				/// </summary>
				public static string Neni_ { get{return  "N";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Looks up an approval label. The "N" result is "Není " with a trailing space, so
				/// comparing it with other text may need a trim.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Schválen"; 
							break;
						case "Z":
							return "Zamítnut"; 
							break;
						case "N":
							return "Není "; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region TypHlaseni

			/// <summary>
			/// Report type codes of two or three characters.
			/// </summary>
			public struct TypHlaseni
			{
				#region hodnoty

				public static string Havarie { get{return  "HA";}} 
				public static string Chyba_1 { get{return  "CH1";}} 
				public static string Chyba_2 { get{return  "CH2";}} 
				public static string Pozadavek { get{return  "PO";}} 
				public static string Doplneni { get{return  "DO";}} 
				public static string Informace { get{return  "IN";}} 
				/// <summary>
				/// INT and IN differ only by the final letter. The switch matches whole strings, so
				/// "INT" is never read as "IN".
				/// </summary>
				public static string Interni { get{return  "INT";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("CH2") gives "Chyba 2" and VratNazev("INT") gives "Interní". A partial
				/// code such as "CH" returns an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "HA":
							return "Havárie"; 
							break;
						case "CH1":
							return "Chyba 1"; 
							break;
						case "CH2":
							return "Chyba 2"; 
							break;
						case "PO":
							return "Požadavek"; 
							break;
						case "DO":
							return "Doplnění"; 
							break;
						case "IN":
							return "Informace"; 
							break;
						case "INT":
							return "Interní"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisOfficeDochazkaCinnost
		
		/// <summary>
		/// Attendance activity flags. Three of the four tables below use the same A/N pair.
		/// </summary>
		public class cVisOfficeDochazkaCinnost
		{
			public cVisOfficeDochazkaCinnost()
			{}

			#region Dovolenka

			/// <summary>
			/// A/N flag mapped to "Ano" or "Ne". Schvalovani and Zastupovani each keep their own
			/// copy of this mapping, so changing one leaves the others as they are.
			/// </summary>
			public struct Dovolenka
			{
				#region hodnoty

				public static string Ano { get{return  "A";}} 
				public static string Ne { get{return  "N";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Returns "Ano" for "A" and "Ne" for "N". A null or empty flag returns an empty
				/// string, not "Ne".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Ano"; 
							break;
						case "N":
							return "Ne"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Schvalovani

			public struct Schvalovani
			{
				#region hodnoty

				public static string Ano { get{return  "A";}} 
				public static string Ne { get{return  "N";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Same mapping as Dovolenka.VratNazev, kept as a separate copy.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Ano"; 
							break;
						case "N":
							return "Ne"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Typ

			/// <summary>
			/// Activity type P or N. Here "N" reads "Nepracovní" rather than "Ne".
			/// </summary>
			public struct Typ
			{
				#region hodnoty

				public static string Pracovni { get{return  "P";}} 
				public static string Nepracovni { get{return  "N";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("P") gives "Pracovní". Anything other than P or N gives an empty
				/// string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Pracovní"; 
							break;
						case "N":
							return "Nepracovní"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Zastupovani

			public struct Zastupovani
			{
				#region hodnoty

				public static string Ano { get{return  "A";}} 
				public static string Ne { get{return  "N";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Same A/N mapping as the other yes/no tables in this class.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Ano"; 
							break;
						case "N":
							return "Ne"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisOfficeDovolenka
		
		public class cVisOfficeDovolenka
		{
			public cVisOfficeDovolenka()
			{}

			#region Stav

			/// <summary>
			/// Leave states mix one- and two-letter codes: S, U and Z stand alone, while PL, PV,
			/// PN, PZ, ZN and ZZ carry a second letter.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Planovana { get{return  "PL";}} 
				public static string Potvrzena_vsemi { get{return  "PV";}} 
				public static string Potvrzena_nadrizenym { get{return  "PN";}} 
				public static string Potvrzena_zastupcem { get{return  "PZ";}} 
				public static string Stornovana { get{return  "S";}} 
				public static string Uzavrena { get{return  "U";}} 
				public static string Zamitnuta_nadrizenym { get{return  "ZN";}} 
				public static string Zamitnuta_zastupcem { get{return  "ZZ";}} 
				/// <summary>
				/// Zadana is "Z", which is also the first letter of ZN and ZZ. Because matching is
				/// on the whole string, "Z" gives only "Žádaná".
				/// </summary>
				public static string Zadana { get{return  "Z";}} 
				#endregion

				#region chyby

				/// <summary>
				/// For example, "PN" gives "Potvrzená nadřízeným" and "ZZ" gives "Zamítnutá
				/// zástupcem". "P" alone is not a code here and returns an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "PL":
							return "Plánovaná"; 
							break;
						case "PV":
							return "Potvrzená (všemi)"; 
							break;
						case "PN":
							return "Potvrzená nadřízeným"; 
							break;
						case "PZ":
							return "Potvrzená zástupcem"; 
							break;
						case "S":
							return "Stornovaná"; 
							break;
						case "U":
							return "Uzavřená"; 
							break;
						case "ZN":
							return "Zamítnutá nadřízeným"; 
							break;
						case "ZZ":
							return "Zamítnutá zástupcem"; 
							break;
						case "Z":
							return "Žádaná"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisOfficeZamestnanec
		
		public class cVisOfficeZamestnanec
		{
			public cVisOfficeZamestnanec()
			{}

			#region Schvalovatel

			/// <summary>
			/// Approver kinds K and S.
			/// </summary>
			public struct Schvalovatel
			{
				#region hodnoty

				public static string Koncovy { get{return  "K";}} 
				public static string Samoschvalovatel { get{return  "S";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Returns "Koncový" or "Samoschvalovatel". Any other code gives an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "K":
							return "Koncový"; 
							break;
						case "S":
							return "Samoschvalovatel"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisProjektHodnoceni
		
		public class cVisProjektHodnoceni
		{
			public cVisProjektHodnoceni()
			{}

			#region Hodnoceni

			/// <summary>
			/// Ratings from -2 to 2 are kept as text, with the minus sign part of the code.
			/// </summary>
			public struct Hodnoceni
			{
				#region hodnoty

				public static string Hruba_nespokojenost { get{return  "-2";}} 
				public static string Nespokojenost { get{return  "-1";}} 
				public static string Standardni_vykon { get{return  "0";}} 
				public static string Naprosta_spokojenost { get{return  "1";}} 
				public static string Vyjimecny_vykon { get{return  "2";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Compares the rating text exactly: "-1" gives "Nespokojenost", while "+1" or
				/// "1.0" give an empty string, so a rating must be written in plain integer form.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "-2":
							return "Hrubá nespokojenost"; 
							break;
						case "-1":
							return "Nespokojenost"; 
							break;
						case "0":
							return "Standardní výkon"; 
							break;
						case "1":
							return "Naprostá spokojenost"; 
							break;
						case "2":
							return "Výjimečný výkon"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region HodnocenyMesic

			/// <summary>
			/// Month numbers 1 to 12 as text, without leading zeros.
			/// </summary>
			public struct HodnocenyMesic
			{
				#region hodnoty

				public static string Leden { get{return  "1";}} 
				public static string Unor { get{return  "2";}} 
				public static string Brezen { get{return  "3";}} 
				public static string Duben { get{return  "4";}} 
				public static string Kveten { get{return  "5";}} 
				public static string Cerven { get{return  "6";}} 
				public static string Cervenec { get{return  "7";}} 
				public static string Srpen { get{return  "8";}} 
				public static string Zari { get{return  "9";}} 
				public static string Rijen { get{return  "10";}} 
				public static string Listopad { get{return  "11";}} 
				public static string Prosinec { get{return  "12";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Maps a month number to its Czech name: "10" gives "Říjen", while "01" or "0"
				/// fall to the default and return an empty string. An int month from 1 to 12 turned
				/// into text with ToString() matches directly.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "Leden"; 
							break;
						case "2":
							return "Únor"; 
							break;
						case "3":
							return "Březen"; 
							break;
						case "4":
							return "Duben"; 
							break;
						case "5":
							return "Květen"; 
							break;
						case "6":
							return "Červen"; 
							break;
						case "7":
							return "Červenec"; 
							break;
						case "8":
							return "Srpen"; 
							break;
						case "9":
							return "Září"; 
							break;
						case "10":
							return "Říjen"; 
							break;
						case "11":
							return "Listopad"; 
							break;
						case "12":
							return "Prosinec"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisSkoleni
		
		public class cVisSkoleni
		{
			public cVisSkoleni()
			{}

			#region Stav

			/// <summary>
			/// Training states. cVisSkoleniCYVETO.Stav shares "P" and "S" but uses "U" where this
			/// one has "O" and "A".
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Planovane { get{return  "P";}} 
				public static string Schvalene { get{return  "S";}} 
				public static string Objednane { get{return  "O";}} 
				public static string Absolvovane { get{return  "A";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Four-way lookup: VratNazev("A") gives "Absolvované". "U", which
				/// cVisSkoleniCYVETO.Stav accepts, returns an empty string here.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Plánované"; 
							break;
						case "S":
							return "Schválené"; 
							break;
						case "O":
							return "Objednané"; 
							break;
						case "A":
							return "Absolvované"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}
			#endregion
		}

		#endregion

		#region cVisSkoleniCYVETO
		
		public class cVisSkoleniCYVETO
		{
			public cVisSkoleniCYVETO()
			{}

			#region Stav

			/// <summary>
			/// States P, S and U, with the same labels for P and S as cVisSkoleni.Stav.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string Planovane { get{return  "P";}} 
				public static string Schvalene { get{return  "S";}} 
				public static string Uzavrene { get{return  "U";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("U") gives "Uzavřené". "O" and "A" are not codes here and return an
				/// empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Plánované"; 
							break;
						case "S":
							return "Schválené"; 
							break;
						case "U":
							return "Uzavřené"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisSmluvniVztah
		
		public class cVisSmluvniVztah
		{
			public cVisSmluvniVztah()
			{}

			#region Stav

			/// <summary>
			/// Contract states J, V, P, U and S.
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string V_jednani { get{return  "J";}} 
				public static string Vyzva { get{return  "V";}} 
				public static string Podepsana { get{return  "P";}} 
				public static string Ukoncena { get{return  "U";}} 
				public static string Storno { get{return  "S";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("V") gives "Výzva" and VratNazev("S") gives "Storno". Other values
				/// return an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "J":
							return "V jednání"; 
							break;
						case "V":
							return "Výzva"; 
							break;
						case "P":
							return "Podepsaná"; 
							break;
						case "U":
							return "Ukončená"; 
							break;
						case "S":
							return "Storno"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion

		#region cVisUkol
		
		public partial class cVisUkol
		{
			/// <summary>
			/// Empty constructor. The class holds no instance state, and its nested tables are used
			/// through their static members.
			/// </summary>
			public cVisUkol()
			{}

			#region Akce

			/// <summary>
			/// Task action codes, each two upper-case letters.
			/// </summary>
			public struct Akce
			{
				#region hodnoty

				public static string Implementace { get{return  "IM";}} 
				public static string Rezie { get{return  "RE";}} 
				public static string Reklamace { get{return  "RK";}} 
				public static string System_jakosti { get{return  "SJ";}} 
				public static string Servisni_smlouva { get{return  "SS";}} 
				public static string Technicka_podpora { get{return  "TP";}} 
				public static string Zakladni_smlouva { get{return  "ZS";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Maps an action code to its label, for example "SS" to "Servisní smlouva". SJ and
				/// SS share a first letter and are told apart only by the second.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "IM":
							return "Implementace"; 
							break;
						case "RE":
							return "Režie"; 
							break;
						case "RK":
							return "Reklamace"; 
							break;
						case "SJ":
							return "Systém jakosti"; 
							break;
						case "SS":
							return "Servisní smlouva"; 
							break;
						case "TP":
							return "Technická podpora"; 
							break;
						case "ZS":
							return "Základní smlouva"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region NovyStav

			/// <summary>
			/// Task state codes Z, R, T, U, S and O.
			/// </summary>
			public struct NovyStav
			{
				#region hodnoty

				public static string Zadano { get{return  "Z";}} 
				public static string Rozpracovano { get{return  "R";}} 
				/// <summary>
				/// K_Testu is stored as "T", not under its initial K.
				/// </summary>
				public static string K_Testu { get{return  "T";}} 
				public static string Uzavreno { get{return  "U";}} 
				public static string Storno { get{return  "S";}} 
				public static string Odlozeno_Nezadano { get{return  "O";}} 
				#endregion

				#region chyby

				/// <summary>
				/// VratNazev("O") gives "Odloženo/Nezadáno", a single label naming two states, and
				/// "T" gives "K Testu".
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "Z":
							return "Zadáno"; 
							break;
						case "R":
							return "Rozpracováno"; 
							break;
						case "T":
							return "K Testu"; 
							break;
						case "U":
							return "Uzavřeno"; 
							break;
						case "S":
							return "Storno"; 
							break;
						case "O":
							return "Odloženo/Nezadáno"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Priorita

			/// <summary>
			/// Priority codes 1 to 5 and 9. Codes 6 to 8 are not listed, so VratNazev returns an
			/// empty string for them.
			/// </summary>
			public struct Priorita
			{
				#region hodnoty

				/// <summary>
				/// Property names start with an underscore because C# identifiers cannot begin with
				/// a digit.
				/// </summary>
				public static string _9_Interni_napad_ke_zlepseni { get{return  "9";}} 
				public static string _5_Drobnost { get{return  "5";}} 
				public static string _4_Chyba__lze_obejit_ { get{return  "4";}} 
				public static string _3_Velka_chyba { get{return  "3";}} 
				public static string _2_Znemoznuje_predani_verze { get{return  "2";}} 
				public static string _1_Havarie__okamzite_HF { get{return  "1";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Each label repeats its code as a numbered prefix, so "3" gives "3. Velká chyba".
				/// The label for "4" ends with a space.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "9":
							return "9. Interni nápad ke zlepšení"; 
							break;
						case "5":
							return "5. Drobnost"; 
							break;
						case "4":
							return "4. Chyba – lze obejít "; 
							break;
						case "3":
							return "3. Velká chyba"; 
							break;
						case "2":
							return "2. Znemožňuje předaní verze"; 
							break;
						case "1":
							return "1. Havárie – okamžitě HF"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Stav

			/// <summary>
			/// Three state codes. C returns the Czech letter "č", not a Latin "C".
			/// </summary>
			public struct Stav
			{
				#region hodnoty

				public static string N { get{return  "N";}} 
				/// <summary>
				/// The value is the lower-case letter č, so an upper-case "Č" or a plain "c" will
				/// not match it in VratNazev.
				/// </summary>
				public static string C { get{return  "č";}} 
				public static string A { get{return  "A";}} 
				#endregion

				#region chyby

				/// <summary>
				/// Identity lookup over N, č and A. Matching is ordinal, so only the same character
				/// sequence as the literal matches, and anything else returns an empty string.
				/// </summary>
				static public String  VratNazev(String zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "N"; 
							break;
						case "č":
							return "č"; 
							break;
						case "A":
							return "A"; 
							break;
						default:
							return ""; 								
							break;
					}
				}

				#endregion
			}

			#endregion

			#region Typ

			public partial struct Typ
			{
				#region hodnoty

				/// <summary>
				/// Novy yields the code "N".
				/// </summary>
				public static string Novy { get{return  "N";}} 
				#endregion
			}

			#endregion
		}

		#endregion
	}
}
