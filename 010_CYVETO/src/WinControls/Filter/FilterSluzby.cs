/*
 * Converts filter expressions between three forms: the grid RowFilter syntax, an SQL WHERE clause
 * for SQL Server, and a readable Czech sentence for users. ConvertGridSyntaxToSQLWhere rewrites
 * decimal and date conditions and swaps grid column names for SQL column names. The readable form
 * goes the other way: the column-aware VratCSSynataxi overloads put in display names, then the
 * single-argument overload translates keywords and VratCSZDateDiff turns datediff comparisons back
 * into plain date comparisons. Other members keep per-list limits in AvClientAppConfigSingl, and
 * two helper classes build alias strings from an SQL object name and its parameters and ask the
 * database for a list's syntax.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Seznamy;
using CYVETO.WinControls.ReportTemp;
using Utility = CYVETO.WinControls.ReportTemp.Utility;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// Metody pro převod mezi syntaxemi filtrů.
	/// </summary>
	public class FilterSluzby
	{
		#region reformátování syntaxe, její ošetření pro export atp.

		/// <summary>
		/// Vrací český sql syntax z dlouhé anglického syntaxe
		/// </summary>
		/// <param name="syntaxe"></param>
		/// <returns></returns>
		public static string VratCSSynataxi(string syntaxe)
		{
			// A null input is returned unchanged.
			if (syntaxe != null)
			{
				// Keywords match in any letter case but only with a space on each side, so a
				// column name that merely contains "and" or "or" is left alone. For example, "a =
				// 1 AND b LIKE '%x%'" becomes "a = 1 a zároveň b obsahuje 'x'".
				string csSyntax = System.Text.RegularExpressions.Regex.Replace(syntaxe, " [Aa][Nn][Dd] ", " a zároveň ");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Oo][Rr] ", " nebo ");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Ll][Ii][Kk][Ee] ", " obsahuje ");
				// Every % is removed, including any inside literal values, so LIKE wildcards
				// vanish from the readable text.
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, "%", "");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Ii][Ss] [Nn][Uu][Ll][Ll]", " je prázdný");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Ii][Ss] [Nn][Oo][Tt] [Nn][Uu][Ll][Ll]", " není prázdný");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Tt][Rr][Uu][Ee]", " Ano");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Ff][Aa][Ll][Ss][Ee]", " Ne");
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " [Ii][Nn] ", " výčet ");
				// Drops the midnight time that date literals carry, leaving only the date.
				csSyntax = System.Text.RegularExpressions.Regex.Replace(csSyntax, " 0:00:00", "");

				// A subquery on dbo.cTemp keyed by session id is shown as " v dočasné tabulce ".
				string textZLRozpoznani = "(select distinct IDselected from dbo.cTemp where SessionID=";
				int indexZacatku = csSyntax.IndexOf(textZLRozpoznani);
				if (indexZacatku != -1)
				{
					// The cut length is the prefix plus the 36 characters of a GUID in default
					// format plus four more characters after it. Replace then removes every
					// identical copy of that span.
					string puvodniText = csSyntax.Substring(indexZacatku, textZLRozpoznani.Length + Guid.NewGuid().ToString().Length + 4);
					csSyntax = csSyntax.Replace(puvodniText, " v dočasné tabulce ");
				}
				textZLRozpoznani = "(select distinct IDselectedString from dbo.cTemp where SessionID=";
				indexZacatku = csSyntax.IndexOf(textZLRozpoznani);
				if (indexZacatku != -1)
				{
					string puvodniText = csSyntax.Substring(indexZacatku, textZLRozpoznani.Length + Guid.NewGuid().ToString().Length + 4);
					csSyntax = csSyntax.Replace(puvodniText, " v dočasné tabulce ");
				}
				// This block needs the LIKE-to-"obsahuje" step above to have run first, because
				// the third marker already contains "obsahuje". Only when all three markers are
				// found is the span from "'|" through "' obsahuje ''+cast(" deleted and the cast
				// tail replaced with " zadaný výběr ".
				string textZLRozpoznaniUseku1 = "as varchar(36))+''";
				int indexZacatkuUseku1 = csSyntax.IndexOf(textZLRozpoznaniUseku1);
				int indexZacatkuUseku2 = csSyntax.IndexOf("'|");
				int indexZacatkuUseku3 = csSyntax.IndexOf("' obsahuje ''+cast(");
				if (indexZacatkuUseku1 != -1 && indexZacatkuUseku2 != -1 && indexZacatkuUseku3 != -1)
				{
					csSyntax = csSyntax.Replace(csSyntax.Substring(indexZacatkuUseku2, indexZacatkuUseku3 - indexZacatkuUseku2 + "' obsahuje ''+cast(".Length), "");

					csSyntax = csSyntax.Replace(textZLRozpoznaniUseku1, " zadaný výběr ");
				}
				// Date comparisons are converted last, after the keywords have been translated.
				csSyntax = VratCSZDateDiff(csSyntax);
				return csSyntax;
			}
			return syntaxe;
		}

		/// <summary>
		/// Vrací české syntaxe
		/// </summary>
		/// <param name="syntaxe"></param>
		/// <param name="sloupce">Pole ve tvaru (nazev v DB, nazev v Gridu)</param>
		/// <returns></returns>
		public static string VratCSSynataxi(string syntaxe, string[,] sloupce)
		{
			if (syntaxe != null)
			{
				string syntaxeString = VratCSSynataxi(syntaxe);
				// Each row of sloupce pairs a DB column name (index 0) with a grid name (index 1).
				// Rows with a null or empty DB name are skipped.
				for (int i = 0; i < sloupce.GetLength(0); i++)
				{
					string od = "";
					string doo = "";
					if (sloupce[i, 0] != null && sloupce[i, 0].Length > 0)
					{
						// The "_do" test runs on the untranslated syntaxe. When it matches, the
						// range pair gets "(od)"/"(do)" labels, so "datum_od" becomes "Datum(od)".
						// Without a match both suffixes simply map to the bare grid name.
						if (syntaxe.IndexOf(sloupce[i, 0] + "_do") > -1)
						{
							od = "(od)";
							doo = "(do)";
						}

						// Suffixed names are replaced before the bare name; otherwise "datum_od"
						// would first turn into "Datum_od" and never be matched again.
						syntaxeString = syntaxeString.Replace(sloupce[i, 0] + "_od", sloupce[i, 1] + od);
						syntaxeString = syntaxeString.Replace(sloupce[i, 0] + "_do", sloupce[i, 1] + doo);
						syntaxeString = syntaxeString.Replace(sloupce[i, 0], sloupce[i, 1]);
					}
				}
				return syntaxeString;
			}
			else
			{
				return syntaxe;
			}
		}

		/// <summary>
		/// Převede syntaxi pro sql where na syntaxi pro české čtení syntaxe pro agendu.
		/// </summary>
		/// <param name="syntaxe">syntaxe pro where</param>
		/// <param name="sloupceDB">názvy sloupců sql query</param>
		/// <param name="sloupceNazev">čitelný název sloupců</param>
		/// <param name="typySloupcu">	Type.ToString();
        ///	System.Boolean -> Bool;
        ///	System.String  -> Text;
        ///	System.Int32   -> Cislo;
		///	System.Decimal -> Castka;
        ///	System.DateTime-> Datum;
        ///	Null</param>
		/// <returns></returns>
		public static string VratCSSynataxi(string syntaxe, string[] sloupceDB, string[] sloupceNazev, string[] typySloupcu)
		{
			if (syntaxe != null)
			{
				string syntaxeString = syntaxe;
				int index = 0;
				int indexKoncaTextu = 0;
				int indexZacatkuTextu = 0;

				// sloupceDB, sloupceNazev and typySloupcu are read by the same index and must be
				// at least as long as sloupceDB. Only the first occurrence of each DateTime column
				// gets its time trimmed.
				for (int i = 0; i < sloupceDB.Length; i++)
				{
					if (typySloupcu[i] == "System.DateTime")
					{
						index = syntaxeString.IndexOf(sloupceDB[i] + " ");
						if (index > -1)
						{
							// Skips "is null" and "is not null" conditions, which have no quoted
							// value.
							if ((syntaxeString.Substring(index + sloupceDB[i].Length, 4) != " is "))
							{
								// Cuts from the first space inside the quoted literal up to its
								// closing quote. For example, "datum >= '1.2.2005 0:00:00'"
								// becomes "datum >= '1.2.2005'".
								indexZacatkuTextu = syntaxeString.IndexOf(" ", syntaxeString.IndexOf("'", index));
								indexKoncaTextu = -1;
								if (indexZacatkuTextu != -1)
								{
									indexKoncaTextu = syntaxeString.IndexOf("'", indexZacatkuTextu);
								}
								if (indexZacatkuTextu != -1 && indexKoncaTextu != -1)
								{
									syntaxeString = syntaxeString.Substring(0, indexZacatkuTextu) + syntaxeString.Substring(indexKoncaTextu);
									// An upper bound " AND datum <= " that follows is trimmed the
									// same way, so both ends of a range lose their time.
									if (syntaxeString.IndexOf(" AND " + sloupceDB[i] + " <= ", index) > -1)
									{
										index = syntaxeString.IndexOf(" AND " + sloupceDB[i] + " <= ", index);
										indexZacatkuTextu = syntaxeString.IndexOf(" ", syntaxeString.IndexOf("'", index));
										if (indexZacatkuTextu > -1)
										{
											indexKoncaTextu = syntaxeString.IndexOf("'", indexZacatkuTextu);
											syntaxeString = syntaxeString.Substring(0, indexZacatkuTextu) + syntaxeString.Substring(indexKoncaTextu);
										}
									}
								}
							}
						}
					}

					// The temporary leading space lets a column at the very start match the
					// space-bounded patterns below. It is removed again at the end of each pass.
					syntaxeString = " " + syntaxeString;
					// convert(varchar(10),col,104) is collapsed to just the display name.
					syntaxeString = syntaxeString.Replace("convert(varchar(10)," + sloupceDB[i] + ",104)", sloupceNazev[i]);

					// Names are matched only between boundary characters (space, comma,
					// parenthesis), so a column whose name is part of a longer name is not
					// replaced inside it.
					syntaxeString = syntaxeString.Replace(" " + sloupceDB[i] + " ", " " + sloupceNazev[i] + " ");
					syntaxeString = syntaxeString.Replace(" " + sloupceDB[i] + ",", " " + sloupceNazev[i] + ",");
					syntaxeString = syntaxeString.Replace("(" + sloupceDB[i] + " ", "(" + sloupceNazev[i] + " ");
					syntaxeString = syntaxeString.Replace("(" + sloupceDB[i] + ",", "(" + sloupceNazev[i] + ",");
					syntaxeString = syntaxeString.Replace(" " + sloupceDB[i] + ")", "(" + sloupceNazev[i] + " ");
					syntaxeString = syntaxeString.Replace("(" + sloupceDB[i] + ")", "(" + sloupceNazev[i] + ",");
					syntaxeString = syntaxeString.Substring(1, syntaxeString.Length - 1);
				}

				// Keyword translation runs after the names have been substituted.
				syntaxeString = VratCSSynataxi(syntaxeString);

				return syntaxeString;
			}
			else
			{
				return syntaxe;
			}
		}

		public static string VratCSZDateDiff(string sCZfilter)
		{
			// Null gives an empty string, not null, unlike the VratCSSynataxi overloads.
			if (sCZfilter == null)
			{
				return "";
			}

			// Character 17 is used as a one-character split marker. After the first piece, each
			// piece starts with "column, Cast('date' as datetime)) op 0".
			sCZfilter = sCZfilter.Replace("datediff(day, ", Convert.ToChar(17).ToString());
			string[] fil = sCZfilter.Split(Convert.ToChar(17));

			sCZfilter = "";
			string filterSeDtm = null;

			bool vlozeno = false;

			// Trace for "datediff(day, datum, Cast('2.1.2005' as datetime)) < 0": the piece yields
			// "datum" + " > " + "'2.1.2005'", which is then passed to UpravDatumFiltru.
			foreach (string filt in fil)
			{
				vlozeno = false;
				if (filt.IndexOf(" as datetime)) = 0") > -1)
				{
					filterSeDtm = filt.Substring(0, filt.IndexOf(",")) + " = ";
					filterSeDtm += filt.Substring(filt.IndexOf(",")).Replace(" as datetime)) = 0", "").Replace(", Cast(", "");
					filterSeDtm = Utility.UpravDatumFiltru(filterSeDtm);

					sCZfilter += filterSeDtm;
					vlozeno = true;
				}
				if (filt.IndexOf(" as datetime)) <> 0") > -1)
				{
					filterSeDtm = filterSeDtm + filt.Substring(0, filt.IndexOf(",")) + " <> ";
					filterSeDtm += filt.Substring(filt.IndexOf(",")).Replace(" as datetime)) <> 0", "").Replace(", Cast(", "");
					filterSeDtm = Utility.UpravDatumFiltru(filterSeDtm);

					sCZfilter += filterSeDtm;
					vlozeno = true;
				}
				// Operators are reversed on purpose. datediff(day, column, value) is the value
				// minus the column in days, so "< 0" means the column is later (>) and "> 0" means
				// it is earlier (<).
				if (filt.IndexOf(" as datetime)) < 0") > -1)
				{
					filterSeDtm = filterSeDtm + filt.Substring(0, filt.IndexOf(",")) + " > ";
					filterSeDtm += filt.Substring(filt.IndexOf(",")).Replace(" as datetime)) < 0", "").Replace(", Cast(", "");
					filterSeDtm = Utility.UpravDatumFiltru(filterSeDtm);

					sCZfilter += filterSeDtm;
					vlozeno = true;
				}
				if (filt.IndexOf(" as datetime)) > 0") > -1)
				{
					filterSeDtm = filterSeDtm + filt.Substring(0, filt.IndexOf(",")) + " < ";
					filterSeDtm += filt.Substring(filt.IndexOf(",")).Replace(" as datetime)) > 0", "").Replace(", Cast(", "");
					filterSeDtm = Utility.UpravDatumFiltru(filterSeDtm);

					sCZfilter += filterSeDtm;
					vlozeno = true;
				}
				// Pieces with no recognised comparison, including any text before the first
				// datediff, are appended with ", Cast(" turned into " = ".
				if (!vlozeno)
				{
					sCZfilter += filt.Replace(", Cast(", " = ");
				}
			}
			sCZfilter = sCZfilter.Replace(" 00:00:00", "");
			sCZfilter = sCZfilter.Replace(" 0:00:00", "");
			// This database function call is shown to the user as "Datum úhrady".
			sCZfilter = sCZfilter.Replace("dbo.fnc_DatumUhradyPrvDokladu(f.id)", "Datum úhrady");
			return sCZfilter;
		}


		/// <summary>
		/// Převede syntaxi pro sql where na syntaxi pro české čtení syntaxe pro agendu přihlédnutím i k objektům se seznamy želek
		/// </summary>
		/// <param name="syntaxe">syntaxe pro where</param>
		/// <param name="sloupceDB">názvy sloupců sql query</param>
		/// <param name="sloupceNazev">čitelný název sloupců</param>
		/// <param name="typySloupcu">	Type.ToString();
		///	System.Boolean -> Bool;
		///	System.String  -> Text;
		///	System.Int32   -> Cislo;
		///	System.Decimal -> Castka;
		///	System.DateTime-> Datum;
		///	Null</param>
		/// <param name="seznamySCudly"></param>
		/// <returns></returns>
		public static string VratCSSynataxi(string syntaxe, string[] sloupceDB, string[] sloupceNazev, string[] typySloupcu, AvSeznamSCudlyWhere[] seznamySCudly, string logicOperator)
		{
			string syntaxeZakladni = VratCSSynataxi(syntaxe, sloupceDB, sloupceNazev, typySloupcu);
			if (syntaxeZakladni == null)
			{
				syntaxeZakladni = "";
			}
			// Each list's part ends with the translated operator, which joins it to whatever
			// follows.
			string syntaxeSeznamSCudly = vratCSSyntaxiProSeznamySCudly(seznamySCudly, logicOperator);
			string logickyOperator = VratCSSynataxi(logicOperator);
			// When there is no base syntax, the trailing operator is cut off using the length of
			// its translated form. For example, " AND " translates to " a zároveň ".
			if (syntaxeSeznamSCudly.Length > 0 && syntaxeZakladni.Length < 1)
			{
				syntaxeSeznamSCudly = syntaxeSeznamSCudly.Substring(0, syntaxeSeznamSCudly.Length - logickyOperator.Length);
			}


			syntaxeZakladni = syntaxeSeznamSCudly + syntaxeZakladni;

			return syntaxeZakladni;
		}

		private static string vratCSSyntaxiProSeznamySCudly(AvSeznamSCudlyWhere[] seznamySCudlyWhere, string logicOperator)
		{
			string syntaxe = "";
			if (seznamySCudlyWhere == null)
			{
				return syntaxe;
			}
			// The operator is translated once, using the same keyword rules as the rest of the
			// text.
			string logickyOperator = VratCSSynataxi(logicOperator);

			foreach (AvSeznamSCudlyWhere avsc in seznamySCudlyWhere)
			{
				//kontrola jestli je syntax..... provedena v prvním ifu
				if (avsc != null && avsc.Syntax != null && avsc.Syntax.Length > 0)
				{
					// The list control's Text serves as the label. Entries that are null or have
					// an empty Syntax add nothing.
					syntaxe += ((Control)avsc.SeznamSCudlyObject.SeznamSCudly).Text + " splňuje podmínku (" + avsc.GetCZSyntax() + ")" + logickyOperator;
				}
			}

			return syntaxe;
		}
		#endregion reformátování syntaxe, její ošetření pro export atp.

		#region metody pro uložení a vrácení nastavení simple percárek

		/// <summary>
		/// Settings are stored per uid under a backslash-separated path in the client
		/// configuration.
		/// </summary>
		public static void SimpleFilterSettingSaveToXML(string simple, string uid)
		{
			string uidCesta = "AvSeznamSimpleFilterSettings\\SimpleControls\\" + uid;
			AvClientAppConfigSingl.SetProperty(uidCesta, simple);
		}

		public static string SimpleFilterSettingReadFromXML(string uid)
		{
			string uidCesta = "AvSeznamSimpleFilterSettings\\SimpleControls\\" + uid;
			// The literal "houby" is the default when nothing is stored, and it marks "not set" in
			// the two methods below.
			string value = AvClientAppConfigSingl.GetProperty(uidCesta, "houby");
			return value;
		}

		public static int FormMaxRecordCount()
		{
			string uidCesta = "AvSeznam\\FormMaxCount";
			string value = AvClientAppConfigSingl.GetProperty(uidCesta, "houby");
			// A missing or empty value writes "1000" into the configuration and returns 1000. An
			// unparsable value shows an error and returns 1000 without overwriting the stored
			// value.
			if (value != "houby" && value != null && value.Length > 0)
			{
				int number;
				try
				{
					number = Convert.ToInt32(value);
				}
				catch (Exception ve)
				{
                    AvMessageBox.Show("Chyba", "Number XML readfrom: " + uidCesta + " value: " + value + " chyba: " + ve, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return 1000;
				}
				return number;
			}
			else
			{
				AvClientAppConfigSingl.SetProperty(uidCesta, "1000");
				return 1000;
			}
		}

		public static int ThisFormMaxRecordCount(string uid, int count)
		{
			// Sysdba users get an effectively unlimited count, and the configuration is never read
			// for them.
			if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.Sysdba)
			{
				return int.MaxValue - 10;
			}
			string uidCesta = "AvSeznamThisFormMaxCount\\" + uid;
			string value = AvClientAppConfigSingl.GetProperty(uidCesta, "houby");
			if (value != "houby" && value != null && value.Length > 0)
			{
				int number;
				try
				{
					number = Convert.ToInt32(value);
				}
				catch (Exception ve)
				{
                    AvMessageBox.Show("Chyba", "Number XML readfrom: " + uidCesta + " value: " + value + " chyba: " + ve, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return count;
				}
				return number;
			}
			else
			{
				// On first use the caller's count is stored as this uid's value, and later calls
				// read that stored value instead of count.
				AvClientAppConfigSingl.SetProperty(uidCesta, count.ToString());
				return count;
			}
		}

		#endregion

		/// <summary>
		/// Převede string získaný z DataGridView.RowFilter na string, který je úplný a lze spustit v SQL serveru
		/// </summary>
		/// <param name="vyraz"></param>
		/// <param name="sloupceDB">Názvy sloupců, kde lze použít where</param>
		/// <param name="typySloupcu">Typ sloupce</param>
		/// <param name="sqlColumnNames">Sloupce, které lze dosadit do where</param>
		/// <returns>Složený where</returns>
		public static string ConvertGridSyntaxToSQLWhere(string vyraz, string[] sloupceDB, string[] typySloupcu, string[] sqlColumnNames)
		{
			// Day/month swapping of "in" date lists is on by default.
			return ConvertGridSyntaxToSQLWhere(vyraz, sloupceDB, typySloupcu, sqlColumnNames, true);
		}

		/// <summary>
		/// Převede string získaný z DataGridView.RowFilter na string, který je úplný a lze spustit v SQL serveru
		/// </summary>
		/// <param name="vyraz"></param>
		/// <param name="sloupceDB">Názvy sloupců, kde lze použít where</param>
		/// <param name="typySloupcu">Typ sloupce</param>
		/// <param name="sqlColumnNames">Sloupce, které lze dosadit do where</param>
		/// <returns>Složený where</returns>
		/// <param name="prohodMesicDen">Prohodit den a měsíc u výčtu datumů</param>
		public static string ConvertGridSyntaxToSQLWhere(string vyraz, string[] sloupceDB, string[] typySloupcu, string[] sqlColumnNames, bool prohodMesicDen)
		{
			if (vyraz == null || vyraz.Length < 1)
			{
				// An empty filter becomes a condition that matches every row.
				return " 1 = 1 ";
			}
			// The four padding spaces let the four-character look-ahead after a value
			// (Substring(..., 4)) work at the end of the text. They are removed after the loop.
			vyraz = vyraz + "    ";

			int indexZacLoop;
			int indexZacatkuPodminky;
			int indexKonecPodminky;
			int indexZacatkuHodnoty;
			int indexKonceHodnoty;
			string filterTextPodminky;

			int indexDatumZ;
			string denTextZ;
			string mesicTextZ;
			string rokTextZ;

			string vyrazText = "";
			string textZFiltru = "";
			int indexKonec;

			// Only Decimal and DateTime columns are rewritten, and each only from the first "name
			// " occurrence of that column.
			for (int i = 0; i < sloupceDB.Length; i++)
			{
				indexZacLoop = vyraz.IndexOf(sloupceDB[i] + " ");
				if (indexZacLoop > -1)
				{
					if ((typySloupcu[i] == "System.Decimal") || (typySloupcu[i] == "System.DateTime"))
					{
						// The operator is the token between the first and second space after the
						// column. For "cena >= '12,5'" it is ">=".
						indexZacatkuPodminky = vyraz.IndexOf(" ", indexZacLoop);
						indexKonecPodminky = vyraz.IndexOf(" ", indexZacatkuPodminky + 1);
						string podm = vyraz.Substring(indexZacatkuPodminky + 1, indexKonecPodminky - indexZacatkuPodminky - 1);
						if ((vyraz.Substring(indexZacatkuPodminky + 1, indexKonecPodminky - indexZacatkuPodminky - 1) != "is"))
						{
							indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonecPodminky);
							indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
							if (indexZacatkuHodnoty >= 0 && indexKonceHodnoty >= 0)
							{
								filterTextPodminky = vyraz.Substring(indexZacatkuHodnoty + 1, indexKonceHodnoty - indexZacatkuHodnoty - 1);

								if (typySloupcu[i] == "System.Decimal")
								{
									// For "in" on a decimal column, the whole bracket list is
									// converted. A ';' placeholder keeps list separators while
									// decimal commas become dots: "1,5, 2" becomes "1,5;2", then
									// "1.5;2", then "1.5, 2".
									if (podm == "in")
									{
										int startbr = vyraz.IndexOf("(", indexKonecPodminky);
										int endbr = vyraz.IndexOf(")", startbr + 1);
										filterTextPodminky = vyraz.Substring(startbr + 1, endbr - startbr - 1);

										vyrazText = vyraz.Substring(endbr);
										textZFiltru = vyraz.Substring(endbr + 1, 4);
										vyraz = vyraz.Substring(0, startbr + 1) + filterTextPodminky.Replace(", ", ";").Replace(",", ".").Replace(";", ", ") + vyrazText;
									}
									else
									{
										// A single decimal value loses its quotes and gets a dot:
										// "cena >= '12,5'" becomes "cena >= 12.5".
										filterTextPodminky = filterTextPodminky.Replace(", ", ";").Replace(",", ".").Replace(";", ", ");
										vyrazText = vyraz.Substring(indexKonceHodnoty + 1);
										textZFiltru = vyraz.Substring(indexKonceHodnoty + 1, 4);

										vyraz = vyraz.Substring(0, indexZacatkuHodnoty) + filterTextPodminky.Replace(",", ".") + vyrazText;
										// If " AND" follows the value, the next occurrence of the
										// same column, usually the range's upper bound, is
										// unquoted and converted in the same way.
										if (vyraz.Length > (indexKonceHodnoty + 5) && textZFiltru == " AND")
										{
											indexZacLoop = vyraz.IndexOf(sloupceDB[i], indexZacLoop + 1);
											indexZacatkuPodminky = vyraz.IndexOf(" ", indexZacLoop);
											indexKonecPodminky = vyraz.IndexOf(" ", indexZacatkuPodminky + 1);
											indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonecPodminky);
											indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
											filterTextPodminky = vyraz.Substring(indexZacatkuHodnoty + 1, indexKonceHodnoty - indexZacatkuHodnoty - 1);
											vyraz = vyraz.Substring(0, indexZacatkuHodnoty) + filterTextPodminky.Replace(",", ".") + vyraz.Substring(indexKonceHodnoty + 1);
										}
									}
								}

								if (typySloupcu[i] == "System.DateTime")
								{
									if (podm == "in")
									{
										int startbr = vyraz.IndexOf("(", indexKonecPodminky);
										int endbr = vyraz.IndexOf(")", startbr + 1);
										filterTextPodminky = vyraz.Substring(startbr + 1, endbr - startbr - 1);

										vyrazText = vyraz.Substring(endbr);
										textZFiltru = vyraz.Substring(endbr + 1, 4);
										// An "in" list of dates is passed through PrehodDenAMesic
										// only when prohodMesicDen is true.
										vyraz = vyraz.Substring(0, startbr + 1) + (prohodMesicDen ? PrehodDenAMesic(filterTextPodminky) : filterTextPodminky) + vyrazText;
									}
									else
									{
										indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonecPodminky);
										indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
										filterTextPodminky = vyraz.Substring(indexZacatkuHodnoty + 1, indexKonceHodnoty - indexZacatkuHodnoty - 1);

										// Under Czech culture the value is read as d.m.y and
										// reordered to m.d.y ("2.1.2005" becomes "1.2.2005"). Any
										// time part stays attached to the year. Other cultures
										// parse the value with DateTime.Parse and rebuild it in
										// m.d.y order.
										if (System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "cs")
										{
											indexDatumZ = filterTextPodminky.IndexOf(".");
											denTextZ = filterTextPodminky.Substring(0, indexDatumZ);
											indexKonec = filterTextPodminky.IndexOf(".", indexDatumZ + 1);
											mesicTextZ = filterTextPodminky.Substring(indexDatumZ + 1, indexKonec - indexDatumZ - 1);
											rokTextZ = filterTextPodminky.Substring(indexKonec + 1);
											filterTextPodminky = mesicTextZ + "." + denTextZ + "." + rokTextZ;

										}
										else
										{
											denTextZ = DateTime.Parse(filterTextPodminky).Day.ToString();
											mesicTextZ = DateTime.Parse(filterTextPodminky).Month.ToString();
											rokTextZ = DateTime.Parse(filterTextPodminky).Year.ToString();
											filterTextPodminky = mesicTextZ + "." + denTextZ + "." + rokTextZ;
										}

										switch (podm)
										{
											// = and <> become datediff(day, ...) compared with 0,
											// so the comparison covers whole days and ignores the
											// time of day.
											case "<>":
											case "=":
												vyraz = vyraz.Substring(0, indexZacLoop) + "datediff(day, " + sloupceDB[i] + ", Cast('" + filterTextPodminky.Replace(",", ".") + "' as datetime)) " + podm + " 0" + vyraz.Substring(indexKonceHodnoty + 1);
												break;
											case ">":
												vyraz = vyraz.Substring(0, indexZacLoop) + "datediff(day, " + sloupceDB[i] + ", Cast('" + filterTextPodminky.Replace(",", ".") + "' as datetime)) < 0" + vyraz.Substring(indexKonceHodnoty + 1);
												break;
											case "<":
												vyraz = vyraz.Substring(0, indexZacLoop) + "datediff(day, " + sloupceDB[i] + ", Cast('" + filterTextPodminky.Replace(",", ".") + "' as datetime)) > 0" + vyraz.Substring(indexKonceHodnoty + 1);
												break;
											// Other operators such as >= and <= are left untouched
											// once the expression already contains "cast(" from an
											// earlier rewrite. Otherwise the value is wrapped in
											// cast(... as datetime).
											default:
												if (vyraz.Contains("cast("))
												{
													break;
												}
												else
												{
													vyraz = vyraz.Substring(0, indexZacLoop) + sloupceDB[i] + " " + podm + " cast('" + filterTextPodminky + "' as datetime)" + vyraz.Substring(indexKonceHodnoty + 1);
													if (vyraz.Length > (indexKonceHodnoty + 5))
													{
														// When an " AND column" upper bound follows, it is
														// rewritten below.
														if (vyraz.IndexOf(" AND " + sloupceDB[i], indexZacLoop) > -1)
														{
															indexZacLoop = vyraz.IndexOf(sloupceDB[i], indexZacLoop + 1);
															if (sloupceDB[i] == "cas")
															{
																indexZacLoop = vyraz.IndexOf(sloupceDB[i], indexZacLoop + 1);
															}
															indexZacatkuPodminky = vyraz.IndexOf(" ", indexZacLoop);
															indexKonecPodminky = vyraz.IndexOf(" ", indexZacatkuPodminky + 1);
															indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonecPodminky);
															indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
															filterTextPodminky = vyraz.Substring(indexZacatkuHodnoty + 1, indexKonceHodnoty - indexZacatkuHodnoty - 1);

															indexDatumZ = filterTextPodminky.IndexOf(".");
															denTextZ = filterTextPodminky.Substring(0, indexDatumZ);
															indexKonec = filterTextPodminky.IndexOf(".", indexDatumZ + 1);
															mesicTextZ = filterTextPodminky.Substring(indexDatumZ + 1, indexKonec - indexDatumZ - 1);
															rokTextZ = filterTextPodminky.Substring(indexKonec + 1);
															filterTextPodminky = mesicTextZ + "." + denTextZ + "." + rokTextZ;

															// Keeps only the date before the first space of the
															// upper bound and appends 23:59:59, so the whole end
															// day is included.
															vyraz = vyraz.Substring(0, indexZacLoop) + sloupceDB[i] + " <= cast('" + filterTextPodminky.Substring(0, filterTextPodminky.IndexOf(" ")) + " " + "23:59:59' as datetime)" + vyraz.Substring(indexKonceHodnoty + 1);
														}
													}
												}
												break;
										}
									}
								}
							}
						}
					}
				}
			}
			// Removes the four padding spaces. The leading space added next gives the column-name
			// patterns a boundary at the start.
			vyraz = vyraz.Substring(0, vyraz.Length - 4);
			vyraz = " " + vyraz;

			// sqlColumnNames is read by the same index as sloupceDB. A null entry leaves that grid
			// name unchanged.
			for (int i = 0; i < sqlColumnNames.Length; i++)
			{
				if (sqlColumnNames[i] != null)
				{
					vyraz = vyraz.Replace(" " + sloupceDB[i] + " ", " " + sqlColumnNames[i] + " ");
					vyraz = vyraz.Replace("(" + sloupceDB[i] + " ", "(" + sqlColumnNames[i] + " ");
					vyraz = vyraz.Replace(" " + sloupceDB[i] + ",", " " + sqlColumnNames[i] + ",");
					vyraz = vyraz.Replace("(" + sloupceDB[i] + ",", "(" + sqlColumnNames[i] + ",");
					vyraz = vyraz.Replace("," + sloupceDB[i] + ",", "," + sqlColumnNames[i] + ",");
				}
			}

			vyraz = vyraz.Substring(1, vyraz.Length - 1);

			// úprava agregačních funkcí
			vyraz = vyraz.Replace(" convert(varchar(10).", " convert(varchar(10),").Replace(".104) ", ",104) ");

			// "$" becomes ".", and boolean words become the bit values 1 and 0. The result is
			// always wrapped in parentheses.
			return "(" + vyraz.Replace("$", ".").Replace(" True", " 1").Replace(" False", " 0") + ")";
		}

		public static string PrehodDenAMesic(string hodnota)
		{
			string prevedeno = "";
			string text = "";
			string den = "";
			string mesic = "";
			string rok = "";
			int prvniZapDatum = 0;
			int druhaZapDatum = 0;
			// The input is a comma-separated list of quoted dates such as "'2.1.2005',
			// '3.1.2005'". A comma inside a value would split it.
			string[] datumy = hodnota.Replace(", ", ",").Split(",".ToCharArray());
			for (int i = 0; i < datumy.Length; i++)
			{
				prvniZapDatum = datumy[i].IndexOf(".");
				druhaZapDatum = datumy[i].IndexOf(".", prvniZapDatum + 1);

				// For "'2.1.2005'": den = "2." and mesic = "1." (each keeps its dot), rok =
				// "2005'" (keeps the closing quote). The rebuilt text is "'1.2.2005'".
				den = datumy[i].Substring(1, prvniZapDatum);
				mesic = datumy[i].Substring(prvniZapDatum + 1, druhaZapDatum - prvniZapDatum);
				rok = datumy[i].Substring(druhaZapDatum + 1);

				text = "'" + mesic + den + rok;


				prevedeno = prevedeno + text + ", ";
			}

			// Removes the final ", " separator.
			return prevedeno.Substring(0, prevedeno.Length - 2);
		}

		/// <summary>
		/// Metoda slouží k převodu datumů "datum = 2.1.2005" na tvar "(datum >= 2.1.2005 and datum < = 2.1.2005 23:59:59)".
		/// Protože via SQL server je mu jedno jestli datum posílám s časem nebo bez. Takže: datum = 2.1.2005 00:00:00 se mu nelíbí a hledá záznamy když čas je 00:00:00. Proto tento převod.
		/// 
		/// Není to ale dokonalá metoda, je to takový work around, ale v Crystal reportech používám takové filtry znova a znova, tak se mi to sem hodí.
		/// </summary>
		/// <param name="vyraz">Výraz, jehož datové rozsahy se mají upravit</param>
		/// <param name="sloupceDB">Seznam sloupců, které jsou pro datum použity</param>
		/// <param name="typySloupcu">Datové rozsahy sloupaců: System.DateTime</param>
		public static string ConvertToDateTimeGridSyntax(string vyraz, string[] sloupceDB, string[] typySloupcu)
		{
			if (vyraz == null)
			{
				return null;
			}

			int indexZacLoop;
			int indexZacatkuPodminky;
			int indexKonecPodminky;
			int indexZacatkuHodnoty;
			int indexKonceHodnoty;
			string analyzovaniSloupce;

			int indexDatumZ;
			string datumZ;
			string denTextZ;
			string mesicTextZ;
			string rokTextZ;

			int indexDatumK;
			string datumK;

			for (int i = 0; i < sloupceDB.Length; i++)
			{
				// Only the first occurrence of each DateTime column is widened, and "is null"
				// conditions are skipped.
				if (typySloupcu[i] == "System.DateTime")
				{
					indexZacLoop = vyraz.IndexOf(sloupceDB[i] + " ");
					if (indexZacLoop > -1)
					{
						if ((vyraz.Substring(indexZacLoop + sloupceDB[i].Length, 4) != " is "))
						{
							indexZacatkuPodminky = vyraz.IndexOf(" ", indexZacLoop);
							indexKonecPodminky = vyraz.IndexOf(" ", indexZacatkuPodminky + 1);
							indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonecPodminky);
							indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
							datumZ = vyraz.Substring(indexZacatkuHodnoty + 1, indexKonceHodnoty - indexZacatkuHodnoty - 1);
							analyzovaniSloupce = vyraz.Substring(indexZacatkuPodminky + 1, indexKonecPodminky - indexZacatkuPodminky - 1);

							indexDatumZ = datumZ.IndexOf(".");
							denTextZ = datumZ.Substring(0, indexDatumZ);
							indexDatumK = datumZ.IndexOf(".", indexDatumZ + 1);
							mesicTextZ = datumZ.Substring(indexDatumZ + 1, indexDatumK - indexDatumZ - 1);
							// The year is taken as the next four characters, so datumK is a date
							// without any time part.
							rokTextZ = datumZ.Substring(indexDatumK + 1, 4);
							datumK = denTextZ + "." + mesicTextZ + "." + rokTextZ;

							switch (analyzovaniSloupce)
							{
								// "datum = '2.1.2005'" becomes "datum >= '2.1.2005' AnD datum <=
								// '2.1.2005 23:59:59'". The mixed-case "AnD" is not matched by the
								// case-sensitive " AND " searches in this class.
								case "=":
									vyraz = vyraz.Substring(0, indexZacLoop) + sloupceDB[i] + " >= '" + datumZ + "' AnD " + sloupceDB[i] + " <= '" + datumK + " 23:59:59'" + vyraz.Substring(indexKonceHodnoty + 1);
									break;
								case "<>":
									// <> becomes "before the day or after its last second",
									// wrapped in parentheses so it stays one condition.
									vyraz = vyraz.Substring(0, indexZacLoop) + "(" + sloupceDB[i] + " < '" + datumZ + "' Or " + sloupceDB[i] + " > '" + datumK + " 23:59:59')" + vyraz.Substring(indexKonceHodnoty + 1);
									break;
								case ">=":
									// For >= followed by an upper " AND col <= " bound, the
									// bound's value from the first space after its opening quote
									// onward becomes " 23:59:59".
									if (vyraz.IndexOf(" AND " + sloupceDB[i] + " <= ", indexZacLoop) > (indexZacLoop))
									{
										indexZacatkuHodnoty = vyraz.IndexOf("'", indexKonceHodnoty + 1);
										indexKonceHodnoty = vyraz.IndexOf("'", indexZacatkuHodnoty + 1);
										vyraz = vyraz.Substring(0, vyraz.IndexOf(" ", indexZacatkuHodnoty)) + " 23:59:59" + vyraz.Substring(indexKonceHodnoty);
									}
									break;
								default:
									break;
							}
						}
					}
				}
			}

			return vyraz;
		}
	}

	public class VratSeznamSCudlyProPodseznamParams
	{
		public string UID;
	}

	//pomocna trida, ktera ulehcuje praci se Seznamy, ktere maji "jen" filter.
	public class AvSeznamSCudlyProFilterDefOnly
	{
		/// <summary>
		/// The list grid and its index are set together through NastavIndexAGridAgendy. The index
		/// is exposed read-only as IndexProVytvoreniObjektu.
		/// </summary>
		private ISeznamSCudlySeVsemaVlastnostmaWin seznamSCudlyAgendy;
		private string uidProPodseznam;
		public VratSeznamSCudlyProPodseznam MetodaProZiskaniSezSCudlyProPodseznam;
		public VratSeznamSCudlyProPodseznamParamDelegate MetodaProZiskaniSezSCudlyProPodseznamParam;
		private string nazev;
		private string sqlObjectName;
		private Hashtable addParams;
		private int index;

		public AvSeznamSCudlyProFilterDefOnly(string sqlObjectName)
		{
			// addParams starts as null and must be assigned before GetAlias is called, because
			// GetAlias enumerates it.
			this.sqlObjectName = sqlObjectName;
		}

		public ISeznamSCudlySeVsemaVlastnostmaWin SeznamSCudlyAgendy
		{
			get { return seznamSCudlyAgendy; }
			set { seznamSCudlyAgendy = value; }
		}

		public string UidProPodseznam
		{
			get { return uidProPodseznam; }
			set { uidProPodseznam = value; }
		}

		public VratSeznamSCudlyProPodseznamParams MetodaProZiskaniSezSCudlyProPodseznamParams { get; set; }

		/// <summary>
		/// Název seznamu pro zobrazení ve stromu a v Často hledané
		/// </summary>
		public string Nazev
		{
			get { return nazev; }
			set { nazev = value; }
		}

		public string SqlObjectName
		{
			get { return sqlObjectName; }
			set { sqlObjectName = value; }
		}

		public Hashtable AddParams
		{
			get { return addParams; }
			set { addParams = value; }
		}

		public void NastavIndexAGridAgendy(int index, ISeznamSCudlySeVsemaVlastnostmaWin grid)
		{
			this.index = index;
			seznamSCudlyAgendy = grid;
		}

		public int IndexProVytvoreniObjektu
		{
			get { return index; }
		}

		public string GetAlias()
		{
			// Produces "name$key#value$...$returnSyntax#1". For example, "x" with {a: 1} gives
			// "x$a#1$returnSyntax#1". Keys follow the Hashtable's enumeration order. The layout
			// matches AvSeznamSCudlyProFilterObject.GetAlias.
			string returnValue = sqlObjectName + "$";

			foreach (object key in addParams.Keys)
			{
				returnValue += key.ToString() + "#" + addParams[key].ToString() + "$";
			}

			returnValue += "returnSyntax#1";

			return returnValue;
		}
	}

	/// <summary>
	/// Třída poslouží jako předek všech normálních objektů pro filtry jako jsou
	/// aktuální agendy apod.
	/// </summary>
	public class AvSeznamSCudlyProFilterObject
	{
		private ISeznamSCudlySeVsemaVlastnostmaWin seznamSCudly;
		private IDataSource objektProLoad;

		public AvSeznamSCudlyProFilterObject(ISeznamSCudlySeVsemaVlastnostmaWin seznam)
		{
			// Goes through the property setter so that the load object is prepared from the list.
			SeznamSCudly = seznam;
		}

		public void OdstranSiObjekty()
		{
			// Clears the references and recursively removes the list's controls. Failures are only
			// reported to the developer error handler.
			try
			{
				objektProLoad = null;
				if (seznamSCudly != null)
				{
					KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)seznamSCudly);
					seznamSCudly = null;
				}
			}
			catch (Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(e);
			}
		}

		#region geter and seter

		public ISeznamSCudlySeVsemaVlastnostmaWin SeznamSCudly
		{
			get
			{
				return seznamSCudly;
			}
			set
			{
				seznamSCudly = value;
				// Only a DataProSeznam load object is taken over, as a Clone() result. Any other
				// kind leaves ObjektProLoad unchanged.
				if (seznamSCudly.ObjektProLoad != null && seznamSCudly.ObjektProLoad is DataProSeznam)
				{
					ObjektProLoad = ((DataProSeznam)seznamSCudly.ObjektProLoad).Clone();
					// Removes the header id parameter, so this filter does not carry the list's
					// current header id.
					if (seznamSCudly.HlavickaIdParamertName != null && seznamSCudly.HlavickaIdParamertName.Length > 0)
					{
						((DataProSeznam)ObjektProLoad).RemoveKeyFromHashTable(seznamSCudly.HlavickaIdParamertName);
					}

					Hashtable tab = objektProLoad.AdditionalParms;

					// returnSyntax=1 is added when missing. GetSQLSyntax reads the result column
					// of the same name, and both aliases include this parameter.
					if (!tab.Contains("returnSyntax"))
					{
						tab.Add("returnSyntax", "1");
					}
				}
			}
		}



		public IDataSource ObjektProLoad
		{
			get
			{
				return objektProLoad;
			}
			set
			{
				objektProLoad = value;
			}
		}

		#endregion geter and seter

		public string GetSQLSyntax(string where)
		{
			// A non-null where replaces the load object's Where. A null where reuses the existing
			// one.
			if (where != null)
			{
				objektProLoad.Where = where;
			}
			string cmd = null;

			try
			{
				// The query runs with the current session id. Its first row's "returnSyntax" value
				// is the result. Any failure is reported to the user and null is returned.
				DataTable data = cBaseDataCommunication.VratTabulkuZSQL(null, objektProLoad.SQLObjectName, Session.Current.ID, objektProLoad.Where, objektProLoad.AdditionalParms);
				cmd = data.Rows[0]["returnSyntax"].ToString();
			}
			catch (Exception e)
			{
				CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
			}

			return cmd;
		}

		public override string ToString()
		{
			if (objektProLoad == null)
			{
				return null;
			}

			string uid = objektProLoad.SQLObjectName;

			Hashtable tab = objektProLoad.AdditionalParms;

			// Keys and Values of one unmodified Hashtable enumerate in the same order, so keys[i]
			// and values[i] belong together. The result is "SQLObjectName;key=value;...".
			string[] keys = new string[tab.Keys.Count];
			tab.Keys.CopyTo(keys, 0);
			string[] values = new string[tab.Keys.Count];
			tab.Values.CopyTo(values, 0);
			for (int i = 0; i < keys.Length; i++)
			{
				uid += ";" + keys[i] + "=" + values[i];
			}

			return uid;
		}

		/// <summary>
		/// Vytvori alias pro add value hashtabulku
		/// </summary>
		/// <returns></returns>
		public string GetAlias()
		{
			string returnValue = null;

			returnValue = ToString();

			// Every ";" and "=" is replaced, including any inside names or values, which gives the
			// same $/# layout as AvSeznamSCudlyProFilterDefOnly.GetAlias.
			returnValue = returnValue.Replace(";", "$").Replace("=", "#");

			return returnValue;
		}
	}
}
