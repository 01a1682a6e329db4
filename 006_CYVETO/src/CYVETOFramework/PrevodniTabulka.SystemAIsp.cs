/*
 * Holds fixed code tables as nested classes of the partial PrevodniTabulka class, each class
 * holding one or more structs. Most structs pair static read-only string properties with a static
 * VratNazev method. The properties give the short codes that callers compare or store instead of
 * writing literals. VratNazev turns a code back into its display text with a case-sensitive
 * switch. Within this file, passing a struct's own property value to that struct's VratNazev
 * returns the matching label; any other input, null included, falls to the default branch and
 * yields an empty string. No member keeps state, so calls need no particular order.
 */
namespace CYVETO.CYVETOFramework
{
	using System.Data.SqlClient;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for PrevodniTabulka.
	/// </summary>
	public partial class PrevodniTabulka
	{
		#region System prevodni tabulky

		/// <summary>
		/// Code tables for drop-down choices; the constructor is empty and every member shown is
		/// static, so callers never need an instance.
		/// </summary>
		public class DropDown
		{
			public DropDown()
			{
			}

			#region Ano, Ne

			/// <summary>
			/// Two-value table; the property getters build no new state and return the same
			/// one-letter literal on every call.
			/// </summary>
			public struct SeznamAnoNe
			{
				public static string Ano {
					get { return "A"; }
				}
				public static string Ne {
					get { return "N"; }
				}

				/// <summary>
				/// Maps "A" and "N" to their labels; the switch compares ordinally, so "a" or "A "
				/// return "" rather than "Ano", and a null argument matches no case and also gets
				/// "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{ 
						case "A":
							return "Ano";
						case "N":
							return "Ne";
						default:
							return "";
					}
				}
			}

			/// <summary>
			/// Extends the two-value table with a third code "M"; "A" and "N" keep the same meaning
			/// as in SeznamAnoNe, so a stored value can be read through either struct for those two
			/// codes.
			/// </summary>
			public struct SeznamAnoNeMozno
			{
				public static string Ano {
					get { return "A"; }
				}
				public static string Ne {
					get { return "N"; }
				}
				public static string Mozno {
					get { return "M"; }
				}


				/// <summary>
				/// Returns "Možno" for "M" with the diacritic in the label only; the code itself
				/// stays plain ASCII, so comparisons against Mozno never depend on text encoding.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{ 
						case "A":
							return "Ano";
						case "N":
							return "Ne";
						case "M":
							return "Možno";
						default:
							return "";
					}
				}
			}

			#endregion
		}

		#endregion

		#region Výsledovka

		/// <summary>
		/// Code tables for the Výsledovka area; several of its structs reuse the same letters ("S"
		/// in both PriznakRadku and PriznakTotal), so a code only has meaning together with the
		/// struct it came from.
		/// </summary>
		public class cVysledovka
		{
			public cVysledovka()
			{
			}

			/// <summary>
			/// "A", "M" and "T" are the three accepted codes; VratNazev here and the properties
			/// above must be edited together, otherwise a property value would translate to "".
			/// </summary>
			public struct TypVysledovky
			{
				public static string Ano {
					get { return "A"; }
				}
				public static string Mimo {
					get { return "M"; }
				}
				public static string Toto {
					get { return "T"; }
				}

				/// <summary>
				/// Example: VratNazev(TypVysledovky.Toto) passes "T" and returns "Toto"; an unknown
				/// code such as "X" returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Ano";
						case "M":
							return "Mimo";
						case "T":
							return "Toto";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Row flag codes "K", "S" and "U"; "S" here is not interchangeable with
			/// PriznakTotal.Soucet even though the literal is identical.
			/// </summary>
			public struct PriznakRadku
			{
				public static string Kontrolni_radek {
					get { return "K"; }
				}
				public static string Souctovy_radek {
					get { return "S"; }
				}
				public static string Uctovy_radek {
					get { return "U"; }
				}

				/// <summary>
				/// Labels contain Czech diacritics; the returned strings are exact literals, so
				/// callers comparing a label rather than the code must use the same characters.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "K":
							return "Kontrolní řádek";
						case "S":
							return "Součtový řádek";
						case "U":
							return "Účtový řádek";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Single-code table: only "S" has a label, and everything else, the empty string
			/// included, maps to "".
			/// </summary>
			public struct PriznakTotal
			{
				public static string Soucet {
					get { return "S"; }
				}

				/// <summary>
				/// With one case the switch acts as an equality test: "S" gives "Součet", any other
				/// value "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Součet";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Sign codes are the characters "-" and "+" themselves rather than letters, so they
			/// can be compared directly against text that holds a sign.
			/// </summary>
			public struct Znamenko
			{
				public static string Minus {
					get { return "-"; }
				}
				public static string Plus {
					get { return "+"; }
				}
				/// <summary>
				/// Example: VratNazev("-") returns "minus"; a longer string such as "--" or "+1"
				/// matches no case and returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "-":
							return "minus";
						case "+":
							return "plus";
						default:
							return "";
					}
				}
			}
		}
		#endregion

		#region cVisUkol
		public partial class cVisUkol
		{
			public partial struct Typ
			{
				/// <summary>
				/// Partial struct; the properties here and the switch below list the codes this
				/// part knows about.
				/// </summary>
				public static string Oprava
				{
					get { return "O"; }
				}
				public static string Oprava_vyvoje
				{
					get { return "V"; }
				}
				
				public static string Hotfix {
					get { return "H"; }
				}

				/// <summary>
				/// Translates four codes, one more than the properties above expose: "N" returns
				/// "nový" while "O", "V" and "H" match Oprava, Oprava_vyvoje and Hotfix; anything
				/// else gives "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "nový";
						case "O":
							return "oprava";
						case "V":
							return "oprava vývoje";
						case "H":
							return "Hotfix";
						default:
							return "";
					}
				}
			}

		}
		#endregion

		#region cVsObjednavky
		/// <summary>
		/// Order status codes; Vse ("V") sits beside Nesplnene and Splnene as a third value of the
		/// same table and is translated like them.
		/// </summary>
		public class cVsObjednavky
		{
			public cVsObjednavky()
			{
			}

			public struct Stav
			{
				public static string Nesplnene {
					get { return "N"; }
				}
				public static string Splnene {
					get { return "S"; }
				}
				public static string Vse {
					get { return "V"; }
				}

				/// <summary>
				/// Example: VratNazev(Stav.Nesplnene) returns "Nesplněné"; the same letters in
				/// other tables have unrelated labels, so always call the struct the code was
				/// produced by.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nesplněné";
						case "S":
							return "Splněné";
						case "V":
							return "Vše";
						default:
							return "";
					}
				}
			}
		}
		#endregion

		#region cZadanka
		public class cZadanka
		{
			public cZadanka()
			{
			}

			/// <summary>
			/// Workflow state codes "N", "S" and "W" for the cZadanka area.
			/// </summary>
			public struct StavWF
			{
				public static string Nepredana {
					get { return "N"; }
				}
				public static string Schvalena_ve_WF {
					get { return "S"; }
				}
				public static string Ve_workflow {
					get { return "W"; }
				}

				/// <summary>
				/// Returns "Schválená ve WF" for "S" and "Ve workflow" for "W"; input is not
				/// trimmed or upper-cased, so "w" returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nepředaná";
						case "S":
							return "Schválená ve WF";
						case "W":
							return "Ve workflow";
						default:
							return "";
					}
				}
			}
		}
		#endregion

		#region cWFWorkflow
		public class cWFWorkflow
		{
			public cWFWorkflow()
			{
			}

			/// <summary>
			/// Unlike most tables the codes here are whole identifier-like strings, not single
			/// letters, so a one-letter code passed in always falls to the default.
			/// </summary>
			public struct TypWorkflow
			{
				public static string Schvalovani_objednavky {
					get { return "cObjednavkaSchvaleniWF"; }
				}
				public static string Schvalovani_zadanky {
					get { return "cZadankaSchvaleniWF"; }
				}

				/// <summary>
				/// The case labels must stay character-for-character equal to the property values
				/// above; a change to one side alone makes VratNazev return "" for that workflow
				/// type.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "cObjednavkaSchvaleniWF":
							return "Schvalování objednávky";
						case "cZadankaSchvaleniWF":
							return "Schvalování žádanky";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region IN
		/// <summary>
		/// Code table whose class is named IN; its single struct holds the "P"/"Z" pair.
		/// </summary>
		public class IN
		{
			public IN()
			{	
			}

			public struct PovahaUkazatele
			{
				public static string Potreba {
					get { return "P"; }
				}
				public static string Zdroj {
					get { return "Z"; }
				}

				/// <summary>
				/// "P" returns "Potřeba", "Z" returns "Zdroj"; the same pair and labels appear
				/// again in isp_eKodyRadku.Charakter, but the two switches are separate and must be
				/// changed separately.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Potřeba";
						case "Z":
							return "Zdroj";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVsDruhDokladu
		public class cVsDruhDokladu
		{
			public cVsDruhDokladu()
			{
			}

			/// <summary>
			/// Document kind codes "P", "O" and "V"; "O" and "V" carry different labels from the
			/// same letters in cVisUkol.Typ.
			/// </summary>
			public struct Charakter
			{
				public static string Prijem {
					get { return "P"; }
				}
				public static string Oprava {
					get { return "O"; }
				}
				public static string Vydej {
					get { return "V"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Příjem";
						case "O":
							return "Oprava";
						case "V":
							return "Výdej";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVsPolozka
		/// <summary>
		/// Item type codes; Universalni is the third value beside the two gendered ones and is
		/// translated like them.
		/// </summary>
		public class cVsPolozka
		{
			public cVsPolozka()
			{
			}

			public struct Typ 
			{
				public static string Pansky {
					get { return "P"; }
				}
				public static string Damsky {
					get { return "D"; }
				}
				public static string Universalni {
					get { return "U"; }
				}
				
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Pánský";
						case "D":
							return "Dámský";
						case "U":
							return "Universální";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region Inbox
		public class Inbox
		{
			public Inbox()
			{
			}

			/// <summary>
			/// Message severity codes written out as upper-case words ("INFO", "VAROVANI", "CHYBA")
			/// rather than letters; matching stays case-sensitive, so "Info" returns "".
			/// </summary>
			public struct StavTyp
			{
				public static string Informace {
					get { return "INFO"; }
				}
				public static string Varovani {
					get { return "VAROVANI"; }
				}
				public static string Chyba {
					get { return "CHYBA"; }
				}
				
				/// <summary>
				/// Example: VratNazev(StavTyp.Varovani) passes "VAROVANI" and returns "Varování",
				/// the label being the only place with the diacritic.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "INFO":
							return "Informace";
						case "VAROVANI":
							return "Varování";
						case "CHYBA":
							return "Chyba";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVsSazba
		public class cVsSazba
		{
			public cVsSazba()
			{
			}

			/// <summary>
			/// Rate kind codes "N" and "K"; the labels keep "NVP" exactly as written.
			/// </summary>
			public struct Druh
			{
				public static string Prirustky_NVP {
					get { return "N"; }
				}
				public static string Prirustky_osobnich_kont {
					get { return "K"; }
				}
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Přírůstky NVP";
						case "K":
							return "Přírůstky osobních kont";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region eCil
		public class eCil
		{
			public eCil()
			{
			}

			/// <summary>
			/// Fulfilment codes; the property is named Splnen_A because a member cannot share the
			/// name of its enclosing struct Splnen, while the code stays "A".
			/// </summary>
			public struct Splnen
			{
				public static string Splnen_A {
					get { return "A"; }
				}
				public static string Nesplnen {
					get { return "N"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Splněn";
						case "N":
							return "Nesplněn";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVPSVydaje
		/// <summary>
		/// Expense type codes "V" and "D" with their labels.
		/// </summary>
		public class cVPSVydaje
		{
			public cVPSVydaje()
			{
			}

			public struct Typ
			{
				public static string Vydaj {
					get { return "V"; }
				}
				public static string Dotace {
					get { return "D"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "V":
							return "Výdaj";
						case "D":
							return "Dotace";
						default:
							return "";
					}
				}
			}
		}
		#endregion

		#region cVsVydejka
		/// <summary>
		/// Payment codes "P" and "Z"; the Zdarma getter is separated from its name by a tab, which
		/// has no effect on the value.
		/// </summary>
		public class cVsVydejka
		{
			public cVsVydejka()
			{
			}

			public struct Hrazeno
			{
				public static string Placeno {
					get { return "P"; }
				}
				public static string Zdarma	{
					get { return "Z"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Placeno";
						case "Z":
							return "Zdarma";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVisVerze
		public class cVisVerze
		{
			public cVisVerze()
			{
			}

			/// <summary>
			/// Version state codes are two-letter strings; the Czech line comments above each
			/// property give the same text that VratNazev returns.
			/// </summary>
			public struct StavVerze 
			{
				// planovaná
				public static string Planovana {
					get { return "PL"; }
				}
				// uzavřený plán
				public static string Uzavreny_plan {
					get { return "UP"; }
				}
				// uzavřený vývoj
				public static string Uzavreny_vyvoj  {
					get { return "UV"; }
				}
				// uzavřené opravy
				public static string Uzavrene_opravy {
					get { return "UO"; }
				}
				// uzavřená
				public static string Uzavrena {
					get { return "UZ"; }
				}
				// u zákazníka - podpora
				public static string U_zakaznika__podpora {
					get { return "ZP"; }
				}
				// vyřazená
				public static string Vyrazena {
					get { return "VY"; }
				}

				/// <summary>
				/// Seven cases, one per property; example: VratNazev("ZP") returns "U zákazníka -
				/// podpora", while a single letter such as "U" returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "PL":
							return "Plánovaná";
						case "UP":
							return "Uzavřený plán";
						case "UV":
							return "Uzavřený vývoj";
						case "UO":
							return "Uzavřené opravy";
						case "UZ":
							return "Uzavřená";
						case "ZP":
							return "U zákazníka - podpora";
						case "VY":
							return "Vyřazená";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVisZalohaDB
		public class cVisZalohaDB
		{
			public cVisZalohaDB()
			{
			}

			/// <summary>
			/// Records who created a backup: the property CYVETO returns "S", not a letter taken
			/// from its own name, so code that stores the literal must use "S".
			/// </summary>
			public struct Vytvoreno 
			{
				public static string CYVETO {
					get { return "S"; }
				}
				public static string Zakaznik {
					get { return "Z"; }
				}

				/// <summary>
				/// "S" returns "CYVETO" and "Z" returns "Zákazník"; the label for "S" is the
				/// property name, not a word derived from the code.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "CYVETO";
						case "Z":
							return "Zákazník";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cVisUkolResitel
		public class cVisUkolResitel
		{
			public cVisUkolResitel()
			{
			}

			/// <summary>
			/// Solver group type codes "V" and "T".
			/// </summary>
			public struct TypSkupiny 
			{
				public static string Vyvoj {
					get { return "V"; }
				}
				public static string Test {
					get { return "T"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "V":
							return "Vývoj";
						case "T":
							return "Test";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_Akce
		public class isp_Akce
		{
			public isp_Akce()
			{
			}

			/// <summary>
			/// Ptyp adds the code "A" on top of the three values also found in the Typ struct
			/// below; the two structs use the same letters for "E", "R" and "Z", but "A" is known
			/// only to Ptyp.
			/// </summary>
			public struct Ptyp
			{
				public static string RegEvidovana {
					get { return "A"; }
				}
				public static string Evidovana {
					get { return "E"; }
				}
				public static string Registrovana {
					get { return "R"; }
				}
				public static string Zasobnik {
					get { return "Z"; }
				}

				/// <summary>
				/// "A" returns the combined label "Reg.+Evidovaná"; the other three cases return
				/// exactly what Typ.VratNazev returns for the same letters.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "A":
							return "Reg.+Evidovaná";
						case "E":
							return "Evidovaná";
						case "R":
							return "Registrovaná";
						case "Z":
							return "Zásobník";
						default:
							return "";
					}
				}
			}
			
			/// <summary>
			/// Filter codes are full words rather than letters, and the property names do not match
			/// their values (Zahajovane_v_letosnim_roce returns "LetosZahajene"), so code must go
			/// through the properties instead of guessing the literal.
			/// </summary>
			public struct Rozestavenost {
				public static string Vsechny {
					get { return "Vsechny"; }
				}
				public static string Zahajovane_v_letosnim_roce {
					get { return "LetosZahajene"; }
				}
				public static string Zahajovane_v_pristim_roce_nebo_dalsich {
					get { return "ZahajenePristiRok"; }
				}
				public static string Rozestavene_v_letosnim_roce_bez_nove_zahajovanych {
					get { return "RozestaveneBezNoveZahajenych"; }
				}
				public static string Rozestavene_v_letosnim_roce_vcetne_nove_zahajovanych {
					get { return "LetosRozestavene"; }
				}
				public static string Rozestavene_v_pristim_roce_bez_nove_zahajovanych {
					get { return "PristiRokRozestaveneNezahajene"; }
				}
				public static string Rozestavene_v_pristim_roce_vcetne_nove_zahajovanych {
					get { return "PristiRokRozestavene"; }
				}
				public static string Ukoncene_v_minulem_roce {
					get { return "LoniUkoncene"; }
				}
				public static string Ukoncene_v_letosnim_roce {
					get { return "LetosUkoncene"; }
				}
				public static string Ukoncene_v_pristim_roce {
					get { return "PristiRokUkoncene"; }
				}
				public static string Vsechny_bez_ukoncenych_pred_2_roky {
					get { return "BezUkoncenychPred2Roky"; }
				}

				/// <summary>
				/// Eleven cases mirror the eleven properties; example:
				/// VratNazev(Rozestavenost.Ukoncene_v_minulem_roce) passes "LoniUkoncene" and
				/// returns "Ukončené v minulém roce".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "Vsechny":
							return "Všechny";
						case "LetosZahajene":
							return "Zahajované v letošním roce";
						case "ZahajenePristiRok":
							return "Zahajované v příštím roce nebo dalších";
						case "RozestaveneBezNoveZahajenych":
							return "Rozestavěné v letošním roce bez nově zahajovaných";
						case "LetosRozestavene":
							return "Rozestavěné v letošním roce včetně nově zahajovaných";
						case "PristiRokRozestaveneNezahajene":
							return "Rozestavěné v příštím roce bez nově zahajovaných";
						case "PristiRokRozestavene":
							return "Rozestavěné v příštím roce včetně nově zahajovaných";
						case "LoniUkoncene":
							return "Ukončené v minulém roce";
						case "LetosUkoncene":
							return "Ukončené v letošním roce";
						case "PristiRokUkoncene":
							return "Ukončené v příštím roce";
						case "BezUkoncenychPred2Roky":
							return "Všechny bez ukončených před 2 roky";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Proposal state codes "S" and "N".
			/// </summary>
			public struct StavNavrhu
			{
				public static string Schvalena {
					get { return "S"; }
				}
				public static string Navrh {
					get { return "N"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "Schválená";
						case "N":
							return "Návrh";
						default:
							return "";
					}
				}
			}			
			/// <summary>
			/// Three-value type table; "A" from Ptyp is not listed here, so Typ.VratNazev("A")
			/// returns "".
			/// </summary>
			public struct Typ
			{
				public static string Evidovana {
					get { return "E"; }
				}
				public static string Registrovana {
					get { return "R"; }
				}
				public static string Zasobnik {
					get { return "Z"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "E":
							return "Evidovaná";
						case "R":
							return "Registrovaná";
						case "Z":
							return "Zásobník";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eBankaPrenos
		public class isp_eBankaPrenos
		{
			public isp_eBankaPrenos()
			{
			}

			/// <summary>
			/// Transfer state codes; Probiha uses "R" rather than a letter from its own name, so
			/// the literal must come from the property.
			/// </summary>
			public struct Stav
			{
				public static string Selhal {
					get { return "S"; }
				}
				public static string Probiha {
					get { return "R"; }
				}
				public static string Dokoncen {
					get { return "D"; }
				}

				/// <summary>
				/// Labels are lower-case ("selhal", "probíhá", "dokončen"), unlike most tables in
				/// this file.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "S":
							return "selhal";
						case "R":
							return "probíhá";
						case "D":
							return "dokončen";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eBilance
		public class isp_eBilance
		{
			public isp_eBilance()
			{
			}

			/// <summary>
			/// Three-letter lower-case codes; MAX and MIN return "max" and "min" while their labels
			/// are upper case, so only the lower-case code is accepted by the switch.
			/// </summary>
			public struct Zavaznost
			{
				public static string Interval {
					get { return "int"; }
				}
				public static string MAX {
					get { return "max"; }
				}
				public static string MIN {
					get { return "min"; }
				}
				public static string Orientacni {
					get { return "ori"; }
				}
				public static string Presne {
					get { return "pre"; }
				}

				/// <summary>
				/// Example: VratNazev("ori") returns "Orientační"; VratNazev("MAX") returns ""
				/// because the case differs.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "int":
							return "Interval";
						case "max":
							return "MAX";
						case "min":
							return "MIN";
						case "ori":
							return "Orientační";
						case "pre":
							return "Přesně";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eKodyFunkceStatu
		public class isp_eKodyFunkceStatu
		{
			public isp_eKodyFunkceStatu()
			{
			}

			/// <summary>
			/// Income/expense codes "P" and "V"; the same labels exist in cVsDruhDokladu.Charakter
			/// for "P" and "V" but not for "O".
			/// </summary>
			public struct Charakter
			{
				public static string Prijem {
					get { return "P"; }
				}
				public static string Vydaj {
					get { return "V"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Příjem";
						case "V":
							return "Výdaj";
						default:
							return "";
					}
				}
			}
			
			/// <summary>
			/// Category codes mix forms: "0u", "1u" and "2u" for the three levels, "-" for
			/// Nezarazeno and "P" for Program, so none of them can be parsed as a number.
			/// </summary>
			public struct Kategorie {
				public static string Titul {
					get { return "0u"; }
				}
				public static string Subtitul {
					get { return "1u"; }
				}
				public static string Podmnozina_subtitulu {
					get { return "2u"; }
				}
				public static string Nezarazeno {
					get { return "-"; }
				}
				public static string Program {
					get { return "P"; }
				}

				/// <summary>
				/// Example: VratNazev(Kategorie.Podmnozina_subtitulu) passes "2u" and returns
				/// "Podmnožina subtitulu"; a bare "2" returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0u":
							return "Titul";
						case "1u":
							return "Subtitul";
						case "2u":
							return "Podmnožina subtitulu";
						case "-":
							return "Nezařazeno";
						case "P":
							return "Program";
						default:
							return "";
					}
				}
			}
		}
		#endregion
				
		#region isp_eKodyPravniForma
		public class isp_eKodyPravniForma
		{
			public isp_eKodyPravniForma()
			{
			}

			/// <summary>
			/// Grouping codes are numeric strings "1" and "99"; member names start with an
			/// underscore because a C# identifier cannot start with a digit.
			/// </summary>
			public struct Seskupeni 
			{
				public static string _1__Uzemni_spravni_celek {
					get { return "1"; }
				}
				public static string _99__Nezname_seskupeni_pravnich_forem {
					get { return "99"; }
				}

				/// <summary>
				/// Labels repeat the numeric code in front of the text, as in "99 - Neznámé
				/// seskupení právních forem".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "1":
							return "1 - Územní správní celek";
						case "99":
							return "99 - Neznámé seskupení právních forem";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eKodyCinnost
		public class isp_eKodyCinnost
		{
			public isp_eKodyCinnost()
			{
			}

			/// <summary>
			/// Codes are the words themselves, two of them with diacritics ("Množina",
			/// "Podmnožina"), so a caller that strips accents gets "" from VratNazev.
			/// </summary>
			public struct Kategorie {
				public static string Blok {
					get { return "Blok"; }
				}
				public static string Okruh {
					get { return "Okruh"; }
				}
				public static string Mnozina {
					get { return "Množina"; }
				}
				public static string Podmnozina {
					get { return "Podmnožina"; }
				}
				public static string Nezarazeno {
					get { return "-"; }
				}

				/// <summary>
				/// Returns the code unchanged for the four word codes and translates only "-" into
				/// "Nezařazeno".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "Blok":
							return "Blok";
						case "Okruh":
							return "Okruh";
						case "Množina":
							return "Množina";
						case "Podmnožina":
							return "Podmnožina";
						case "-":
							return "Nezařazeno";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eKodyRadku
		public class isp_eKodyRadku
		{
			public isp_eKodyRadku()
			{
			}

			/// <summary>
			/// Row character codes "P" and "Z", with the same labels as IN.PovahaUkazatele.
			/// </summary>
			public struct Charakter
			{
				public static string Potreba {
					get { return "P"; }
				}
				public static string Zdroj {
					get { return "Z"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Potřeba";
						case "Z":
							return "Zdroj";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eProjekt
		public class isp_eProjekt
		{
			public isp_eProjekt()
			{
			}

			/// <summary>
			/// Display unit codes "K" and "M"; labels are lower-case word forms ("korunách",
			/// "milionech").
			/// </summary>
			public struct DispBilance
			{
				public static string Korunach {
					get { return "K"; }
				}
				public static string Milionech {
					get { return "M"; }
				}
				
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "K":
							return "korunách";
						case "M":
							return "milionech";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eRidiciDokumentace
		public partial class isp_eRidiciDokumentace
		{
			public isp_eRidiciDokumentace()
			{
			}

			public partial struct TypRD
			{
				/// <summary>
				/// Partial struct; in this part it holds only the three-letter code "KPR" and has
				/// no VratNazev.
				/// </summary>
				public static string Kontrola_pri_realizaci {
					get { return "KPR"; }
				}
			}
		}
		#endregion
		
		#region isp_akceParametr14x
		public class isp_akceParametr14x
		{
			public isp_akceParametr14x()
			{
			}

			/// <summary>
			/// Parameter type codes are letters, while the member names carry the numbers 141 to
			/// 144; the numbers appear only in names and labels, never in the stored code.
			/// </summary>
			public struct Typparametru
			{
				public static string _141__Parametry_ICT_HM {
					get { return "H"; }
				}
				public static string _142__Parametry_ICT_NM {
					get { return "N"; }
				}
				public static string _143__Parametry_budovy__stavby {
					get { return "B"; }
				}
				public static string _144__Parametry_stroje__zarizeni {
					get { return "S"; }
				}

				/// <summary>
				/// Example: VratNazev(Typparametru._143__Parametry_budovy__stavby) passes "B" and
				/// returns "143 - Parametry budovy - stavby".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "H":
							return "141 - Parametry ICT HM";
						case "N":
							return "142 - Parametry ICT NM";
						case "B":
							return "143 - Parametry budovy - stavby";
						case "S":
							return "144 - Parametry stroje - zařízení";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eKodyProgramHarmonogram
		public class isp_eKodyProgramHarmonogram
		{
			public isp_eKodyProgramHarmonogram()
			{
			}

			/// <summary>
			/// Category codes are the digit strings "0" to "3", a different scheme from the
			/// "0u"/"1u"/"2u" codes in isp_eKodyFunkceStatu.Kategorie, and "0" means Program here.
			/// </summary>
			public struct Kategorie
			{
				public static string Program {
					get { return "0"; }
				}
				public static string Titul {
					get { return "1"; }
				}
				public static string Subtitul {
					get { return "2"; }
				}
				public static string Podmnozina_subtitulu {
					get { return "3"; }
				}

				/// <summary>
				/// "3" returns "Podmnožina subtitulu"; numeric input must be passed as its string
				/// form, because the switch compares strings, not numbers.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "0":
							return "Program";
						case "1":
							return "Titul";
						case "2":
							return "Subtitul";
						case "3":
							return "Podmnožina subtitulu";
						default:
							return "";
					}
				}
			}
		}
		#endregion

		#region isp_InCerpaniIN
		public class InCerpaniIN
		{
			public InCerpaniIN()
			{
			}

			/// <summary>
			/// Subsidy codes "I" and "S".
			/// </summary>
			public struct Dotace
			{
				public static string Individualni {
					get { return "I"; }
				}
				public static string Systemova {
					get { return "S"; }
				}
				/// <summary>
				/// "I" returns "Individuální", "S" returns "Systémová", anything else "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "I":
							return "Individuální";
						case "S":
							return "Systémová";
						default:
							return "";
					}
				}

			}
		}
		#endregion
		
		#region isp_dataBuXls
		public class isp_dataBuXls
		{
			public isp_dataBuXls()
			{
			}

			/// <summary>
			/// Data type codes: XLS returns "XLS" but NUTSARIS returns the shorter "NUT".
			/// </summary>
			public struct Typ
			{
				public static string XLS {
					get { return "XLS"; }
				}
				public static string NUTSARIS {
					get { return "NUT"; }
				}

				/// <summary>
				/// Maps "NUT" back to the longer label "NUTSARIS"; passing "NUTSARIS" itself
				/// returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "XLS":
							return "XLS";
						case "NUT":
							return "NUTSARIS";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_ePrenos
		public class isp_ePrenos
		{
			public isp_ePrenos()
			{
			}

			/// <summary>
			/// Extends the three states of isp_eBankaPrenos.Stav with Ceka ("O"); the shared
			/// letters keep the same labels in both tables.
			/// </summary>
			public struct Stav
			{
				public static string Dokoncen {
					get { return "D"; }
				}
				public static string Selhal {
					get { return "S"; }
				}
				public static string Probiha {
					get { return "R"; }
				}
				public static string Ceka {
					get { return "O"; }
				}

				/// <summary>
				/// Example: VratNazev(Stav.Ceka) returns "čeká"; labels stay lower-case as in the
				/// other transfer table.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "D":
							return "dokončen";
						case "S":
							return "selhal";
						case "R":
							return "probíhá";
						case "O":
							return "čeká";
						default:
							return "";
					}
				}
			}
			
			/// <summary>
			/// File type codes; the letters do not follow the names ("D" and "Q" for the internal
			/// variants, "L" for the limit command).
			/// </summary>
			public struct TypSouboru {
				public static string Ciselniky_EIS {
					get { return "C"; }
				}
				public static string Projekty_EIS {
					get { return "P"; }
				}
				public static string Ciselniky_interni {
					get { return "D"; }
				}
				public static string Projekty_interni {
					get { return "Q"; }
				}
				public static string EIS_Limit_prikaz {
					get { return "L"; }
				}

				/// <summary>
				/// Five cases matching the five properties; example: VratNazev("Q") returns
				/// "Projekty interní".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "C":
							return "Číselníky EIS";
						case "P":
							return "Projekty EIS";
						case "D":
							return "Číselníky interní";
						case "Q":
							return "Projekty interní";
						case "L":
							return "EIS Limit příkaz";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_eKodyTyp Projektu
		public class isp_eKodyTypuProjektu
		{
			public isp_eKodyTypuProjektu()
			{
			}

			/// <summary>
			/// Subsidy mode codes "P", "A" and "K"; Ex_post is "P" and Ex_ante is "A".
			/// </summary>
			public struct Dotace
			{
				public static string Ex_post {
					get { return "P"; }
				}
				public static string Ex_ante {
					get { return "A"; }
				}
				public static string Kombinovana {
					get { return "K"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "Ex post";
						case "A":
							return "Ex ante";
						case "K":
							return "Kombinovaná";
						default:
							return "";
					}
				}
			}
			
			/// <summary>
			/// Project type codes "E" and "S"; labels keep the names as written ("EDS", "SMVS").
			/// </summary>
			public struct Typ {
				public static string EDS {
					get { return "E"; }
				}
				public static string SMVS {
					get { return "S"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "E":
							return "EDS";
						case "S":
							return "SMVS";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region isp_AkceParametr
		public class isp_AkceParametr
		{
			public isp_AkceParametr()
			{
			}

			/// <summary>
			/// Limit codes use "X" for Maximalni, "M" for Minimalni and the symbol "=" for Presne,
			/// unlike the three-letter codes in isp_eBilance.Zavaznost.
			/// </summary>
			public struct Limit
			{
				public static string Maximalni {
					get { return "X"; }
				}
				public static string Minimalni {
					get { return "M"; }
				}
				public static string Orientacni {
					get { return "O"; }
				}
				public static string Presne {
					get { return "="; }
				}

				/// <summary>
				/// Example: VratNazev("=") returns "Přesně"; VratNazev("pre") returns "" because
				/// that code belongs to the other table.
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "X":
							return "Maximální";
						case "M":
							return "Minimální";
						case "O":
							return "Orientační";
						case "=":
							return "Přesně";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cZadavaciRizeni
		public class cZadavaciRizeni
		{
			public cZadavaciRizeni()
			{
			}

			/// <summary>
			/// Single-code table: only "P" is known and gets "plná".
			/// </summary>
			public struct LhutaNabidkaTyp
			{
				public static string Plna {
					get { return "P"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "plná";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Adds "Z" beside "P"; "P" returns the same "plná" label as LhutaNabidkaTyp.
			/// </summary>
			public struct LhutaZadostTyp
			{
				public static string Plna {
					get { return "P"; }
				}
				public static string Zkracena {
					get { return "Z"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "P":
							return "plná";
						case "Z":
							return "zkrácená";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Evaluation method codes: "B" for Podle_bodu and "P" for Podle_poradi.
			/// </summary>
			public struct ZpusobVyhodnoceni
			{
				public static string Podle_bodu {
					get { return "B"; }
				}
				public static string Podle_poradi {
					get { return "P"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "B":
							return "podle bodů";
						case "P":
							return "podle pořadí";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cZadavaciRizeniDruh
		public class cZadavaciRizeniDruh
		{
			public cZadavaciRizeniDruh()
			{
			}

			/// <summary>
			/// Contract type codes "N", "P" and "M"; the tab after Maleho_rozsahu does not change
			/// the value.
			/// </summary>
			public struct TypZakazky 
			{
				public static string Nadlimitni {
					get { return "N"; }
				}
				public static string Podlimitni {
					get { return "P"; }
				}
				public static string Maleho_rozsahu	 {
					get { return "M"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "N":
							return "Nadlimitní";
						case "P":
							return "Podlimitní";
						case "M":
							return "Malého rozsahu";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cZadavaciRizeniUchazec
		public class cZadavaciRizeniUchazec
		{
			public cZadavaciRizeniUchazec()
			{
			}

			/// <summary>
			/// Objection result codes "V" and "N" with their labels.
			/// </summary>
			public struct Namitky
			{
				public static string Vyhoveno {
					get { return "V"; }
				}
				public static string Nevyhoveno {
					get { return "N"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "V":
							return "Vyhověno";
						case "N":
							return "Nevyhověno";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region cZamestnanec
		public class cZamestnanec
		{
			public cZamestnanec()
			{
			}

			/// <summary>
			/// Sex codes "M" and "Z".
			/// </summary>
			public struct Pohlavi
			{
				public static string Muz {
					get { return "M"; }
				}
				public static string Zena {
					get { return "Z"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "M":
							return "Muž";
						case "Z":
							return "Žena";
						default:
							return "";
					}
				}
			}
			/// <summary>
			/// Records how the employee record was created: "I" for Importem, "R" for Rucne.
			/// </summary>
			public struct Zalozen
			{
				public static string Importem {
					get { return "I"; }
				}
				public static string Rucne {
					get { return "R"; }
				}

				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "I":
							return "Importem";
						case "R":
							return "Ručně";
						default:
							return "";
					}
				}
			}
		}
		#endregion
		
		#region ExportDBF
		public class ExportDBF
		{
			public ExportDBF()
			{
			}

			/// <summary>
			/// Export codes are whole strings, one of them containing "#" ("ExportDB#5"), so they
			/// must be matched exactly, symbol included.
			/// </summary>
			public struct Export
			{
				public static string Tabulka_Vzor {
					get { return "ExportVzor"; }
				}
				public static string Krizkove_soubor {
					get { return "ExportDB#5"; }
				}

				/// <summary>
				/// Example: VratNazev(Export.Krizkove_soubor) passes "ExportDB#5" and returns
				/// "Křížkové soubor"; "ExportDB5" without the "#" returns "".
				/// </summary>
				public static string VratNazev(string zkratka)
				{
					switch (zkratka)
					{
						case "ExportVzor":
							return "Tabulka Vzor";
						case "ExportDB#5":
							return "Křížkové soubor";
						default:
							return "";
					}
				}
			}
		}
		#endregion
	}
}
