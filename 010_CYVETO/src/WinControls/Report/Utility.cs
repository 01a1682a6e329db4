/*
 * Provides static helpers for the reporting controls: TextBox input filters, printer and
 * paper-size queries, parsers that turn bank-statement and payment-order text files into
 * DataTables, temp-file handling for rendered reports, Crystal Reports formula-field setup and
 * export of a report's data set to CSV or XML. The file readers read the whole file as
 * Windows-1250 text, turn each CRLF into '|' and pass the text to a parser. Each parser splits the
 * text on '|' and walks the lines in order, carrying header values in local variables into the
 * rows built from later lines. Parser exceptions are shown in an AvMessageBox, and the parser then
 * returns the rows built so far; a failed account-visibility lookup instead returns a new table
 * with no columns. WriteReportFile and CopyReportFile share a lock on typeof(Utility) and use
 * ReturnUniqueFileName to pick a name that no existing file has.
 */
namespace CYVETO.WinControls.Report
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing.Printing;
	using System.IO;
	using System.Globalization;
	using System.Text;
	using System.Windows.Forms;
    using System.Threading;

	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using System.Management;

	using CYVETO.CYVETOFramework;
	using CYVETO.CYVETOFramework.TransparentProxy;

	using CYVETO.Sestavy;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.BindElements;

	using CrystalDecisions.Shared;
	using CrystalDecisions.CrystalReports.Engine;
	using DevExpress.XtraGrid;
	using WinControls.Custom;
    using WinControls.Prizpusobeni;

	using PaperSize = System.Drawing.Printing.PaperSize;

    /// <summary>
	/// Static třída pro pomocné funkce.
	/// </summary>
	public class Utility
	{
		/// <summary>
		/// Filtr pro dialog výběru souboru s bankovními výpisy.
		/// </summary>
		public const string FiltrProBankovniVypisy = "Formát FV3 a FV5 (*.VYP)|*.VYP|Formát ČNB a KB (*.GPC)|*.GPC|Formát BEST (*.OKM)|*.OKM|Formát ČSOB (*.GPC)|*.GPC";

		/// <summary>
		/// Private constructor.
		/// Zakaž vytvoření instancí.
		/// </summary>
		private Utility()
		{
		}

		/// <summary>
		/// TextChanged handler that rewrites the TextBox text to its digits only and moves the
		/// caret to the end. Every other character is dropped, slashes included, so pasted text
		/// such as "12/ab3" becomes "123". The sender must be a TextBox, or the cast throws.
		/// </summary>
		public static void TextChanged_KeyFilter_Number(object sender, System.EventArgs e)
		{
			string allowedChars = "0123456789";
			string newLine = "";
			string txt = ((TextBox) sender).Text;

			// nastav vice po sobe jdouci lomitka na jedno
			while (txt.IndexOf("//") > -1)
			{
				txt = txt.Replace("//", "/");
			}

			// Builds the result one character at a time; only characters found in allowedChars
			// survive, and they keep their original order.
			for (int i = 0; i < txt.Length; i++)
			{
				if (allowedChars.IndexOf(txt.Substring(i, 1)) != -1)
				{
					newLine = newLine + txt.Substring(i, 1);
				}
			}

			((TextBox) sender).Text = newLine;
			((TextBox) sender).SelectionStart = ((TextBox) sender).Text.Length;
		}
		
		/// <summary>
		/// Obsah TextBoxu filtruje pouze povolene znaky.
		/// </summary>
		/// <param name="sender">Jaky objekt spustil tuto metodu</param>
		/// <param name="e">EventArgs</param>
		public static void TextChanged_TextChanged(object sender, System.EventArgs e)
		{
			// Only digits pass the allowedChars test, so the result never holds anything but
			// digits. The position of the first slash in the collapsed text then limits which
			// digits are kept.
			string allowedChars = "0123456789";
			string newLine = "";
			int countSlash = 0;
			int pos = -3;

			string txt = ((TextBox) sender).Text;

			// nastav vice po sobe jdouci lomitka na jedno
			while (txt.IndexOf("//") > -1)
			{
				txt = txt.Replace("//", "/");
			}

			for (int i = 0; i < txt.Length; i++)
			{
				if (allowedChars.IndexOf(txt.Substring(i, 1)) != -1)
				{
					// pos is the first slash in the whole collapsed text, not in the kept part.
					// With a slash at index 0 nothing is kept, and with no slash every digit is
					// kept. Otherwise digits are kept only up to index pos + 2. Example: "12/345"
					// gives pos 2, so indices 0, 1, 3 and 4 are kept and the result is "1234".
					pos = txt.IndexOf("/");

					if (pos != 0)
					{
						if (txt.Substring(i, 1) == "/")
						{
							countSlash++;

							if (countSlash < 2)
							{
								newLine = newLine + txt.Substring(i, 1);
							}
						}
						else if(pos == -1)
						{
							newLine = newLine + txt.Substring(i, 1);
						}
						else if ((pos + 2) >= i)
						{
							newLine = newLine + txt.Substring(i, 1);
						}
					}
				}
			}

			((TextBox) sender).Text = newLine;
			((TextBox) sender).SelectionStart = ((TextBox) sender).Text.Length;
		}

		/// <summary>
		/// KeyPress filter that lets through '/' and the digits (codes 47 to 57), Ctrl+V, Ctrl+C,
		/// Ctrl+X and Ctrl+A (22, 3, 24, 1), Backspace (8), Enter (13) and Escape (27). Any other
		/// key is marked handled, so the control ignores it.
		/// </summary>
		public static void KeyFilter_Number(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar >= 47 && e.KeyChar < 58)
				return;
			if (e.KeyChar == 22 || e.KeyChar == 3 || e.KeyChar == 24 || e.KeyChar == 1)
				return;
			if (e.KeyChar == 8)
				return;
			if (e.KeyChar == 13)
				return;
			if (e.KeyChar == 27)
				return;

			// Reached only for keys not matched above; setting Handled stops the character from
			// reaching the TextBox.
			e.Handled = true;
		}

		/// <summary>
		/// Do datové tabulky vloží nový řádek.
		/// </summary>
		/// <param name="table"></param>
		public static void FillEmptyRow(ref DataTable table)
		{
			// NewRow fills each column with its default value, which is DBNull unless a default is
			// set, so the added row is blank.
			table.Rows.Add(table.NewRow());
		}

		/// <summary>
		/// Zjistí zda aktuálně instalované tiskárny podporují formát A3.
		/// </summary>
		/// <returns>True pokud je aspoň jedna tiskárna A3 ready</returns>
		public static bool SupportA3Format()
		{
			// A new PrintDocument is bound to the system default printer, so only that printer's
			// paper list is checked.
			PrintDocument testA3format = new PrintDocument();

			foreach (PaperSize psize in testA3format.PrinterSettings.PaperSizes)
			{
				if (psize.Kind == PaperKind.A3)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Vrátí seznam instalovaných tiskáren který podporují tisk A3.
		/// </summary>
		/// <returns>Pole stringů s dostupnými tiskárnami</returns>
		public static string[] ListOfPrintersSupportA3Format()
		{
			// One PrintDocument is reused for every printer; changing PrinterName switches which
			// printer's PaperSizes the inner loop reads.
			PrintDocument testA3format = new PrintDocument();
			ArrayList list = new ArrayList();

			foreach (string printer in PrinterSettings.InstalledPrinters)
			{
				testA3format.PrinterSettings.PrinterName = printer;
				// There is no break after a match, so a printer that lists A3 more than once
				// appears that many times in the result.
				foreach (PaperSize psize in testA3format.PrinterSettings.PaperSizes)
				{
					if (psize.Kind == PaperKind.A3)
					{
						list.Add(printer);
					}
				}				
			}
			// Returns null rather than an empty array when no printer offers A3, so callers must
			// test for null.
			if (list.Count > 0)
			{
				string[] s = new string[list.Count];
				int i = 0;
				// Copies the ArrayList into a string array of the same length, keeping its order.
				foreach (string pName in list.ToArray(typeof(string)))
				{
					s[i] = pName;
					i++;
				}				
				return s;
			} 
			else
			{				
				return null;
			}			
		}


		/// <summary>
		/// Načte data z místní cesty
		/// </summary>
		/// <param name="file">Soubor</param>
		/// <returns></returns>
		public static DataTable vytvorDataTablePruvodka(string file)
		{			
			// Returned with no columns when reading fails, so callers see a table with neither
			// columns nor rows.
			DataTable table = new DataTable();			
			string text;
			// Only the part after the last backslash is kept; it is the file name written into
			// every output row.
			string[] soubory = file.Split('\\');
			string soubor = soubory[soubory.Length - 1];
			try
			{
				FileStream temp = File.OpenRead(file);
				byte[] buffer = new byte[temp.Length];
				temp.Read(buffer, 0, (int)temp.Length);
				temp.Close();
				// Code page 1250 decodes the Windows Central European encoding. CRLF pairs become
				// '|' so that DataTablePruvodka can split the text into lines.
				text = Encoding.GetEncoding(1250).GetString(buffer);
				text = text.Replace("\r\n","|");
				// viditelnost is true here, so the account on every '2 ' line is checked against
				// the visibility query.
				return DataTablePruvodka(soubor,text,true);
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + ex.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}


		/// <summary>
		/// Z textu vrátí DataTable. Vytvoří D-řádek s informacemi z průvodky
		/// </summary>
		/// <param name="text">Vstupní text</param>
		/// <returns>Datová tabulka</returns>
		public static DataTable DataTablePruvodka(string soubor, string text, bool viditelnost)
		{
			DataTable table = new DataTable();
			DataTable table2 = new DataTable();
			string[] vety;
			string[] rad;
			string zkrNaz = "";
			string zakl = "";
			// Tick-based starting date, kept only when no FS5 or UH line supplies a date.
			DateTime datum = new DateTime(112002L);
			string ucSoub = "";
			// poListku counts the item lines of the current batch, zprav counts the lines of the
			// batch and kontrolaCeleCastkyListku sums its '2 ' amounts. All three restart each
			// time a later '1 ' line opens a new batch.
			int poListku = 0;
			int zprav = 0;
			decimal kontrolaCeleCastkyListku = 0;
			// True until the first '1 ' line. That line only opens the first batch; each later '1
			// ' line first closes the previous batch and then opens its own.
			bool druhaUcetni = true;
			string castka;
			Hashtable constantParams = new Hashtable();
			// The session's CStredisko_id is passed as a constant parameter to each visibility
			// query.
			constantParams.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			// Trailing '|' is removed so that Split does not yield an empty last line. An empty
			// line elsewhere would still fail Substring(0, 3) and end parsing through the catch.
			text = text.TrimEnd('|');
			vety = text.Split('|');
			// Each output row describes one batch; the original row and its KOPIE copy use the
			// same columns and values.
			table.Columns.Add("nazevDatSouboru");
			table.Columns.Add("datum", typeof(DateTime));
			table.Columns.Add("zkrNazevOrg");
			table.Columns.Add("zaklCislUctu");
			table.Columns.Add("ucetniSoubor");
			table.Columns.Add("pocetPolozek");
			table.Columns.Add("pocetZprav");
			table.Columns.Add("castka");
			table.Columns.Add("kopie");

			try
			{
				bool daFS5 = false;
				for (int i = 0; i < vety.Length; i++)
				{
					// Every line is counted first. Header lines (FS5, UH) and a '1 ' line that
					// closes a batch take the count back below.
					zprav++;

					// FS5 header: the date sits at characters 9 to 14 as ddMMyy and is read as
					// dd.MM.20yy. The second ';' field decides whether the VP or the SB parameter
					// set supplies the account base and the abbreviation.
					if (vety[i].Substring(0, 3) == "FS5")
					{
						daFS5 = true;
						zprav--;
						// Convert.ToDateTime parses the built string with the current culture; a
						// string it cannot read throws and ends parsing in the catch.
						datum = Convert.ToDateTime(vety[i].Substring(9, 2) + "." + vety[i].Substring(11, 2) + ".20" + vety[i].Substring(13, 2));
						string[] testParms = vety[i].Split(';');
						string testStr = cParametr.DejHodnotu("OO", "VP", "IdKomitenta", Session.Current.ID);
						string typ = "SB";
						// VP is chosen only when the line has more than two ';' fields and field 1
						// equals the IdKomitenta parameter; otherwise SB is used.
						if ((testParms.Length > 2) && (testStr == testParms[1].ToString()))
						{
							typ = "VP";
						}
						zakl = cParametr.DejHodnotu("OO", typ, "ZaklCisloUctu", Session.Current.ID);
						zkrNaz = cParametr.DejHodnotu("OO", typ, "ZkratkaOrganizace", Session.Current.ID);
					}

					// KON footer, used only after an FS5 header. When the line has exactly three
					// fields, it sets ucSoub to "0", takes the item count and total from fields 1
					// and 2, and resets zprav, which this line had already incremented.
					if (vety[i].Substring(0, 3) == "KON")
					{
						if (daFS5)
						{
							string[] testParms = vety[i].Split(';');
							if (testParms.Length == 3)
							{
								ucSoub = "0";
								poListku = int.Parse(testParms[1].ToString());
								zprav = 0;
								// decimal.Parse reads the total with the current culture's decimal
								// separator.
								kontrolaCeleCastkyListku = decimal.Parse(testParms[2].ToString());
							}
						}
					}

					// UH header: ddMMyy at characters 4 to 9 and 20 characters of abbreviation
					// from index 10. The account base is the 10 characters that end 18 characters
					// before the end of the line.
					if (vety[i].Substring(0, 2) == "UH")
					{
						zprav--;
						datum = Convert.ToDateTime(vety[i].Substring(4, 2) + "." + vety[i].Substring(6, 2) + ".20" + vety[i].Substring(8, 2));
						zkrNaz = vety[i].Substring(10, 20);
						zakl = vety[i].Substring(vety[i].Length - 28, 10);
					}
					// '1 ' lines open a batch; ucSoub is taken from the third space-separated
					// token.
					if (vety[i].Substring(0, 2) == "1 ")
					{
						if (druhaUcetni == true)
						{
							rad = vety[i].Split(' ');
							ucSoub = rad[2];
							druhaUcetni = false;
						}
						else
						{
							// This line belongs to the next batch, so it is taken off the count
							// before the finished batch is written. The batch is then written
							// twice, and the second row is marked KOPIE.
							zprav--;
							castka = castkaPruvodka(kontrolaCeleCastkyListku);
							DataRow R;
							R = table.NewRow();
							R["nazevDatSouboru"] = soubor;
							R["datum"] = datum;
							R["zkrNazevOrg"] = zkrNaz;
							R["zaklCislUctu"] = zakl;
							R["ucetniSoubor"] = ucSoub;
							// Counts are zero-padded to three digits, so 7 becomes "007"; values
							// above 999 keep all their digits.
							R["pocetPolozek"] = poListku.ToString().PadLeft(3, '0');
							R["pocetZprav"] = zprav.ToString().PadLeft(3, '0');
							R["castka"] = castka;
							R["kopie"] = "";
							table.Rows.Add(R);

							R = table.NewRow();
							R["nazevDatSouboru"] = soubor;
							R["datum"] = datum;
							R["zkrNazevOrg"] = zkrNaz;
							R["zaklCislUctu"] = zakl;
							R["ucetniSoubor"] = ucSoub;
							R["pocetPolozek"] = poListku.ToString().PadLeft(3, '0');
							R["pocetZprav"] = zprav.ToString().PadLeft(3, '0');
							R["castka"] = castka;
							R["kopie"] = "KOPIE";
							table.Rows.Add(R);

							// Starts the next batch: its ucSoub comes from this line, zprav = 1
							// counts this line, and the item count and total restart from zero.
							rad = vety[i].Split(' ');
							ucSoub = rad[2];
							poListku = 0;
							zprav = 1;

							kontrolaCeleCastkyListku = 0;
							
						}
					}
					// '2 ' lines carry an amount in hundredths as the third token, so "12345" adds
					// 123.45. Trim removes surrounding spaces before the split.
					if (vety[i].Substring(0, 2) == "2 ")
					{
						rad = vety[i].Trim().Split(' ');
						kontrolaCeleCastkyListku += (Convert.ToDecimal(rad[2])/100);
                        if (viditelnost)
                        {
                            // The query must return account rad[1] for the session. If it does
                            // not, parsing stops and a new table with no columns is returned, with
                            // no message shown.
                            table2 = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, rad[1], constantParams);
                            if (table2.Rows.Count == 0)
                            {
                                return new DataTable();
                            }
                        }
					}

					// Any other line that starts with a digit counts as an item of the current
					// batch. Lines starting with '3 ' or '5 ', and lines starting with a letter,
					// are not counted.
					if ((vety[i].Substring(0,2) != "UH") &&
						(vety[i].Substring(0, 2) != "1 ") &&
						(vety[i].Substring(0, 2) != "2 ") &&
						(vety[i].Substring(0, 2) != "3 ") &&
						(vety[i].Substring(0, 2) != "5 "))
					{
						if ((vety[i].Substring(0, 1) == "0") ||
							(vety[i].Substring(0, 1) == "1") ||
							(vety[i].Substring(0, 1) == "2") ||
							(vety[i].Substring(0, 1) == "3") ||
							(vety[i].Substring(0, 1) == "4") ||
							(vety[i].Substring(0, 1) == "5") ||
							(vety[i].Substring(0, 1) == "6") ||
							(vety[i].Substring(0, 1) == "7") ||
							(vety[i].Substring(0, 1) == "8") ||
							(vety[i].Substring(0, 1) == "9"))
						{
							poListku++;
						}
					}
				}
				
				// After the last line, the open batch is written the same way, so a parse that
				// reaches this point ends with an original and a KOPIE row for the final batch.
				castka = castkaPruvodka(kontrolaCeleCastkyListku);
				DataRow R1;
				R1 = table.NewRow();
				R1["nazevDatSouboru"] = soubor;
				R1["datum"] = datum;
				R1["zkrNazevOrg"] = zkrNaz;
				R1["zaklCislUctu"] = zakl;
				R1["ucetniSoubor"] = ucSoub;
				R1["pocetPolozek"] = poListku.ToString().PadLeft(3, '0');
				R1["pocetZprav"] = zprav.ToString().PadLeft(3, '0');
				R1["castka"] = castka;
				R1["kopie"] = "";
				table.Rows.Add(R1);

				R1 = table.NewRow();
				R1["nazevDatSouboru"] = soubor;
				R1["datum"] = datum;
				R1["zkrNazevOrg"] = zkrNaz;
				R1["zaklCislUctu"] = zakl;
				R1["ucetniSoubor"] = ucSoub;
				R1["pocetPolozek"] = poListku.ToString().PadLeft(3, '0');
				R1["pocetZprav"] = zprav.ToString().PadLeft(3, '0');
				R1["castka"] = castka;
				R1["kopie"] = "KOPIE";
				table.Rows.Add(R1);
                
                return table;
			}
			catch (Exception stripEx)
			{
				// On any exception, such as a line shorter than three characters or a date that
				// cannot be read, the message is shown and the rows built so far are returned.
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + stripEx.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}

		/// <summary>
		/// Pomocná metoda pro podmetodu DataTablePruvodka
		/// </summary>
		/// <param name="castka"></param>
		/// <returns></returns>
		public static string castkaPruvodka(decimal castka)
		{
			// decimal.ToString uses the current culture, and only a comma is treated as the
			// decimal separator. With no comma, ",00" is appended; with one digit after the comma,
			// "0" is appended. Example: 1234.5 gives "1234,5", then "1234,50", and twelve leading
			// zeros then bring it to 19 characters.
			string castCast = castka.ToString();
			int carka = castCast.IndexOf(',');
			if (carka == -1)
			{
				castCast = castCast + ",00";
			}
			else if (carka == castCast.Length-2)
			{
				castCast = castCast + "0";
			}

			// PadLeft leaves longer strings unchanged, so the result is at least 19 characters
			// long.
			castCast = castCast.PadLeft(19,'0');

			return castCast;
		}

		/// <summary>
		/// Načte data z místní cesty
		/// </summary>
		/// <param name="file">Soubor</param>
		/// <returns></returns>
		public static DataTable vytvorDataTableTPruh(string file)
		{
			// Returned with no columns when reading or dispatching throws.
			DataTable table = new DataTable();
			string text;
			string[] soubory = file.Split('\\');
			string soubor = soubory[soubory.Length - 1];

			try
			{
				FileStream temp = File.OpenRead(file);
				byte[] buffer = new byte[temp.Length];
				temp.Read(buffer, 0, (int)temp.Length);
				temp.Close();
				text = Encoding.GetEncoding(1250).GetString(buffer);
				text = text.Replace("\r\n","|").TrimEnd('|');

				// The test looks for ".pla" anywhere in the lower-cased path, not only at its end.
				// Such files go to the FS5 parser when the text starts with "FS5" and to the FS2
				// parser otherwise; all other files go to DataTableTPruh.
				if (file.ToLower().IndexOf(".pla") > - 1)
				{
					// Substring(0, 3) throws for text shorter than three characters; the catch
					// turns this into a message and an empty table.
					if (text.Substring(0,3) == "FS5")
					{
						return DataTableTPruhFS5(soubor,text,true);
					}
					else
					{
						return DataTableTPruhFS2(soubor,text,true);
					}
				}
				else
				{
					return DataTableTPruh(soubor,text,true);
				}
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + ex.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}

		/// <summary>
		/// Z textu vrátí DataTable
		/// </summary>
		/// <param name="text">Vstupní text</param>
		/// <returns>Datová tabulka</returns>
		public static DataTable DataTableTPruh(string soubor, string text, bool viditelnost)
		{		
			DataSet ds = new DataSet();
			DataTable table = new DataTable();
			DataTable table2 = new DataTable();
			// Server time is the date used until a UH line supplies one.
			DateTime datum = Enviroment.ServerInfo.Now;
			string nazevSouboru = "";
			string[] vety,rad;
			// ccc gives each output row its position in file order, starting at 0.
			int ccc = 0;
			// pocetPolozek and celkaHromadnaCastka collect the item count and the '2 ' amount
			// total up to the next '5 ' line, which writes them out and resets them.
			int pocetPolozek = 0;
			decimal celkaHromadnaCastka = 0;
			// The SB parameter set supplies the komitent written to UCETNI, HSK and KSK rows; item
			// rows and KSO rows leave that column DBNull.
			string komitent = cParametr.DejHodnotu("OO", "SB", "ZaklCisloUctu", Session.Current.ID); 
			Hashtable constantParams = new Hashtable();
			constantParams.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			table.Columns.Add("dne", typeof(DateTime));
			table.Columns.Add("komitent");
			table.Columns.Add("nazev");
			table.Columns.Add("ccc", typeof(int));
			table.Columns.Add("hlavicka");
			table.Columns.Add("prikazce");
			table.Columns.Add("prijemce");
			table.Columns.Add("castka", typeof(decimal));
			table.Columns.Add("splatnost");
			table.Columns.Add("vsy");
			table.Columns.Add("ksy");
			table.Columns.Add("ssy");

			string temp = text.TrimEnd('|');
			vety = temp.Split('|');
			
			try
			{
				for (int i = 0; i < vety.Length; i++)
				{
					// UH header: the date comes from characters 4 to 9 as ddMMyy and the name from
					// the 20 characters at index 10. Later rows use these values until the next UH
					// line.
					if (vety[i].Substring(0, 2) == "UH")
					{
						datum = Convert.ToDateTime(vety[i].Substring(4, 2) + "." + vety[i].Substring(6, 2) + ".20" + vety[i].Substring(8, 2));
						nazevSouboru = vety[i].Substring(10, 20);
					}
					// '1 ' lines become UCETNI header rows that show the third and the second
					// space-separated tokens.
					if (vety[i].Substring(0, 2) == "1 ")
					{
						rad = vety[i].Split(' ');
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "UCETNI";
						R["prikazce"] = "SSSPPB = " + rad[2];
						R["prijemce"] = "RMOO = " + rad[1];
						R["castka"] = 0;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
					}
					// '2 ' lines become HSK rows: the account is token 1, the amount in hundredths
					// is token 2, and the due date ddMMyy in token 3 is written as the string
					// dd.MM.20yy. ksy is filled only when the line has exactly five tokens.
					if (vety[i].Substring(0, 2) == "2 ")
					{
						rad = vety[i].Split(' ');
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "HSK";
						R["prikazce"] = rad[1];

                        if (viditelnost)
                        {
                            // The visibility query must return the account for the session;
                            // otherwise parsing stops and a new table with no columns is returned,
                            // with no message shown.
                            table2 = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, rad[1], constantParams);
                            if (table2.Rows.Count == 0)
                            {
                                return new DataTable();
                            }
                        }

						R["prijemce"] = "PRIJEMCE";
						// Convert.ToDecimal parses with the current culture, and the value is then
						// divided by 100, so "150000" becomes 1500.
						R["castka"] = Convert.ToDecimal(rad[2])/100;
						celkaHromadnaCastka += Convert.ToDecimal(rad[2])/100;
						R["splatnost"] = rad[3].Substring(0,2) + "." + rad[3].Substring(2,2) + ".20" + rad[3].Substring(4,2);
						R["vsy"] = "";
						R["ksy"] = "";
						if (rad.Length == 5)
						{
							R["ksy"] = rad[4];
						}
						R["ssy"] = "";
						table.Rows.Add(R);
					}
					// '3 ' lines add a KSK row whose amount is 0 and whose text fields are empty.
					if (vety[i].Substring(0, 2) == "3 ")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "KSK";
						R["prikazce"] = "";
						R["prijemce"] = "";
						R["castka"] = 0;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
					}
					// '5 ' lines close a group. The KSO row shows the item count and the summed '2
					// ' amounts since the previous '5 ' line, and both totals then restart at
					// zero.
					if (vety[i].Substring(0, 2) == "5 ")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "KSO";
						R["prikazce"] = "POLOŽEK = " + pocetPolozek.ToString();
						R["prijemce"] = "ČÁSTKA = ";
						R["castka"] = celkaHromadnaCastka;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);

						celkaHromadnaCastka = 0;
						pocetPolozek = 0;
					}
					// Any other line starting with a digit is an item: token 0 is the recipient,
					// token 1 the amount in hundredths and token 2 vsy, followed by optional ksy
					// and ssy.
					if ((vety[i].Substring(0, 2) != "UH") &&
						(vety[i].Substring(0, 2) != "1 ") &&
						(vety[i].Substring(0, 2) != "2 ") &&
						(vety[i].Substring(0, 2) != "3 ") &&
						(vety[i].Substring(0, 2) != "5 "))
					{
						if ((vety[i].Substring(0, 1) == "0") ||
							(vety[i].Substring(0, 1) == "1") ||
							(vety[i].Substring(0, 1) == "2") ||
							(vety[i].Substring(0, 1) == "3") ||
							(vety[i].Substring(0, 1) == "4") ||
							(vety[i].Substring(0, 1) == "5") ||
							(vety[i].Substring(0, 1) == "6") ||
							(vety[i].Substring(0, 1) == "7") ||
							(vety[i].Substring(0, 1) == "8") ||
							(vety[i].Substring(0, 1) == "9"))
						{
							pocetPolozek++;
							rad = vety[i].Split(' ');
							DataRow R = table.NewRow();
							R["dne"] = datum;
							R["nazev"] = nazevSouboru;
							R["ccc"] = ccc++;
							R["hlavicka"] = "";
							R["prikazce"] = "";
							R["prijemce"] = rad[0];
							R["castka"] = Convert.ToDecimal(rad[1])/100;
							R["splatnost"] = "";
							R["vsy"] = rad[2];
							R["ksy"] = "";

							// Optional tokens are read only when present, so shorter item lines
							// leave ksy and ssy as empty strings.
							if (rad.Length > 3)
							{
								R["ksy"] = rad[3];
							}
							R["ssy"] = "";
							if (rad.Length > 4)
							{
								R["ssy"] = rad[4];
							}
							

							table.Rows.Add(R);
						}
					}
				}
				
				return table;

			}
			catch (Exception stripEx)
			{
				// An exception, such as from a line shorter than two characters or a missing
				// token, ends parsing; the message is shown and the rows already added are
				// returned.
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + stripEx.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}

		/// <summary>
		/// Z textu vrátí DataTable
		/// </summary>
		/// <param name="text">Vstupní text</param>
		/// <returns>Datová tabulka</returns>
		public static DataTable DataTableTPruhFS2(string soubor, string text, bool viditelnost)
		{		
			DataSet ds = new DataSet();
			DataTable table = new DataTable();
			DataTable table2 = new DataTable();
			DateTime datum = Enviroment.ServerInfo.Now;
			string nazevSouboru = "";
			string[] vety,rad;
			int ccc = 0;
			// komitent always comes from the SB parameter set for FS2 files.
			string komitent = cParametr.DejHodnotu("OO", "SB", "ZaklCisloUctu", Session.Current.ID); 
			Hashtable constantParams = new Hashtable();
			constantParams.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());

			table.Columns.Add("dne", typeof(DateTime));
			table.Columns.Add("komitent");
			table.Columns.Add("nazev");
			table.Columns.Add("ccc", typeof(int));
			table.Columns.Add("hlavicka");
			table.Columns.Add("prikazce");
			table.Columns.Add("prijemce");
			table.Columns.Add("castka", typeof(decimal));
			table.Columns.Add("splatnost");
			table.Columns.Add("vsy");
			table.Columns.Add("ksy");
			table.Columns.Add("ssy");

			string temp = text.TrimEnd('|');
			vety = temp.Split('|');
			
			try
			{
				for (int i = 0; i < vety.Length; i++)
				{
					// Each line is split on '~' and dispatched on its first field, compared
					// without regard to case; lines with other record codes are skipped.
					rad = vety[i].Split('~');

					if (rad[0].ToUpper() == "FS2")
					{
						// FS2 header: field 2 holds the date as ddMMyy, and the name written into
						// later rows is set to empty.
						datum = Convert.ToDateTime(rad[2].Substring(0,2) + "." + rad[2].Substring(2,2) + ".20" + rad[2].Substring(4,2));
						nazevSouboru = "";
					}
					// HSO rows show field 1, and fields 2 and 3 joined, as header text with a zero
					// amount.
					if (rad[0].ToUpper() == "HSO")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "HSO";
						R["prikazce"] = "SSS = " + rad[1];
						R["prijemce"] = "RO = " + rad[2] + rad[3];
						R["castka"] = 0;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
					}
					// POL lines become item rows: field 1 is the account, checked for visibility;
					// field 2 the recipient; field 4 the amount in hundredths; field 6 the due
					// date as ddMMyy; and fields 7 to 9 are vsy, ksy and ssy when present.
					if (rad[0].ToUpper() == "POL")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "POL";
						R["prikazce"] = rad[1];

                        if (viditelnost)
                        {
                            table2 = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, rad[1], constantParams);
                            if (table2.Rows.Count == 0)
                            {
                                return new DataTable();
                            }
                        }
						R["prijemce"] = rad[2];
						R["castka"] = Convert.ToDecimal(rad[4])/100;
						R["splatnost"] = rad[6].Substring(0,2) + "." + rad[6].Substring(2,2) + ".20" + rad[6].Substring(4,2);

						// Missing trailing fields leave vsy, ksy and ssy as DBNull, whereas
						// DataTableTPruh writes empty strings.
						if (rad.Length > 7)
						{
							R["vsy"] = rad[7];
						}

						if (rad.Length > 8)
						{
							R["ksy"] = rad[8];
						}

						if (rad.Length > 9)
						{
							R["ssy"] = rad[9];
						}
						
						table.Rows.Add(R);
						
					}
					// KSO rows take their count and total from fields 1 and 2 of the line itself;
					// nothing is summed in this parser.
					if (rad[0].ToUpper() == "KSO")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = "KSO";
						R["prikazce"] = "POLOŽEK = " + rad[1];
						R["prijemce"] = "ČÁSTKA = ";
						R["castka"] = Convert.ToDecimal(rad[2])/100;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
					}
				}
				
				return table;			
				
			}
			catch (Exception stripEx)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + stripEx.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}

		/// <summary>
		/// Z textu vrátí DataTable
		/// </summary>
		/// <param name="text">Vstupní text</param>
		/// <returns>Datová tabulka</returns>
		public static DataTable DataTableTPruhFS5(string soubor, string text, bool viditelnost)
		{		
			DataSet ds = new DataSet();
			DataTable table = new DataTable();
			DataTable table2 = new DataTable();
			DateTime datum = Enviroment.ServerInfo.Now;
			string nazevSouboru = "";
			string[] vety, rad;
			int ccc = 0;
			// The whole text, all lines together, is split on ';', so selection[1] is the second
			// field of the first line when that line has at least two fields.
			string[] selection = text.Split(';');
			string komitent = cParametr.DejHodnotu("OO", "VP", "IdKomitenta", Session.Current.ID);
			string typ = "SB";
			// VP is used only when that field matches the IdKomitenta parameter. komitent is then
			// replaced by the ZaklCisloUctu value of the chosen parameter set.
			if ((selection.Length > 2) && (komitent == selection[1].ToString()))
			{
				typ = "VP";
			}
			komitent = cParametr.DejHodnotu("OO", typ, "ZaklCisloUctu", Session.Current.ID); 
			// Only the modul value sent to the visibility query changes; SB is passed unchanged.
			if (typ.Equals("VP"))
			{
				// prioritni alias platnyv je WM alias VPS
				typ = "VPS";
			}
			Hashtable constantParams = new Hashtable();
			constantParams.Add("cStredisko_id", Session.Current.CStredisko_id.ToString());
			// Unlike the other parsers, this one sends modul with every visibility query.
			constantParams.Add("modul", typ);

			table.Columns.Add("dne", typeof(DateTime));
			table.Columns.Add("komitent");
			table.Columns.Add("nazev");
			table.Columns.Add("ccc", typeof(int));
			table.Columns.Add("hlavicka");
			table.Columns.Add("prikazce");
			table.Columns.Add("prijemce");
			table.Columns.Add("castka", typeof(decimal));
			table.Columns.Add("splatnost");
			table.Columns.Add("vsy");
			table.Columns.Add("ksy");
			table.Columns.Add("ssy");

			string temp = text.TrimEnd('|');
			vety = temp.Split('|');
			
			try
			{
				for (int i = 0; i < vety.Length; i++)
				{
					// Each line splits on ';' and is matched on field 0 without regard to case.
					// FS5, PRE, PRT and KON produce rows, and everything else is skipped.
					rad = vety[i].Split(';');

					if (rad[0].ToUpper() == "FS5")
					{
						// Header: the date comes from field 2 as ddMMyy, and an FS5 row with a
						// zero amount is added.
						datum = Convert.ToDateTime(rad[2].Substring(0,2) + "." + rad[2].Substring(2,2) + ".20" + rad[2].Substring(4,2));
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = rad[0].ToUpper();
						R["prikazce"] = "";
						R["prijemce"] = "";
						R["castka"] = 0;
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
					}
					// PRE fields used: 3 is the account, checked for visibility; 5 the recipient;
					// 11 the amount; 12 the due date as ddMMyy; and 13 vsy when present.
					if (rad[0].ToUpper() == "PRE")
					{
						// toto je hlavni zaznam s celkovou castkou

						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = rad[0].ToUpper();
						R["prikazce"] = rad[3];

                        if (viditelnost)
                        {
                            table2 = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcetCisloViditelnost", Session.Current.ID, rad[3], constantParams);
                            if (table2.Rows.Count == 0)
                            {
                                return new DataTable();
                            }
                        }
                        R["prijemce"] = rad[5];
						// The amount is taken as written, with no division by 100 as in the FS2
						// parser, and is parsed with the current culture.
						R["castka"] = Convert.ToDecimal(rad[11]);
						R["splatnost"] = rad[12].Substring(0,2) + "." + rad[12].Substring(2,2) + ".20" + rad[12].Substring(4,2);

						if (rad.Length > 13)
						{
							R["vsy"] = rad[13];
						}
						
						table.Rows.Add(R);
					}
					// PRT items: field 4 is the payer, fields 5 and 6 are joined with '/', field 7
					// is the amount as written and field 9 the due date. vsy, ksy and ssy follow
					// in fields 10 to 12 when present.
					if (rad[0].ToUpper() == "PRT")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["komitent"] = komitent;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = rad[0].ToUpper();

						R["prikazce"] = rad[4];

						R["prijemce"] = rad[5] + "/" + rad[6];

						R["castka"] = Convert.ToDecimal(rad[7]);
						R["splatnost"] = rad[9].Substring(0,2) + "." + rad[9].Substring(2,2) + ".20" + rad[9].Substring(4,2);
						
						if (rad.Length > 10)
						{
							R["vsy"] = rad[10];
							if (rad.Length > 11) R["ksy"] = rad[11];
							if (rad.Length > 12) R["ssy"] = rad[12];
						}

						table.Rows.Add(R);						
					}
					// KON footer: the item count in field 1 and the total in field 2 are copied
					// from the file, and the total is not divided by 100.
					if (rad[0].ToUpper() == "KON")
					{
						DataRow R = table.NewRow();
						R["dne"] = datum;
						R["nazev"] = nazevSouboru;
						R["ccc"] = ccc++;
						R["hlavicka"] = rad[0].ToUpper();
						R["prikazce"] = "POLOŽEK = " + rad[1];
						R["prijemce"] = "ČÁSTKA = ";
						R["castka"] = Convert.ToDecimal(rad[2]);
						R["splatnost"] = "";
						R["vsy"] = "";
						R["ksy"] = "";
						R["ssy"] = "";
						table.Rows.Add(R);
						
					}
				}
				
				return table;			
				
			}
			catch (Exception stripEx)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + stripEx.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}


		/// <summary>
		/// Prevod upraveneho formatu na AV format.
		/// </summary>
		/// <param name="vnitrniFormat">Upraveny format vypisu</param>
		/// <returns>AV format</returns>
		public static string EdicniFormat(string vnitrniFormat)
		{
			// Reorders a 16-character account string: characters 10-15, a dash, 4-8, 3, 9, 1-2,
			// then 0. Example: "ABCDEFGHIJKLMNOP" becomes "KLMNOP-EFGHIDJBCA". Input shorter than
			// 16 characters throws ArgumentOutOfRangeException.
			return vnitrniFormat.Substring(10, 6) + "-" + vnitrniFormat.Substring(4, 5) + vnitrniFormat.Substring(3, 1) + vnitrniFormat.Substring(9, 1) + vnitrniFormat.Substring(1, 2) + vnitrniFormat.Substring(0, 1);
		}

		/// <summary>
		/// Ze souboru s výpisem vrátí DataTable
		/// </summary>
		/// <param name="soubor">Vstupní soubor</param>
		/// <param name="typSouboru">Typ souboru</param>
		/// <returns>Datová tabulka</returns>
		public static DataTable VytvorDataTableOpis(string soubor, int typSouboru)
		{
			// Columns are added before the file is read, so a failed read returns a table with the
			// full column set but no rows.
			DataTable table = new DataTable();

			try
			{
				string temp;
				string[] vety;
				// These hold the most recent statement header and are copied into every movement
				// row that follows it.
				string cisloVypisu = ""; 
				string cisloUctu = "";
				string datumVytvoreni = "";
				string nazev = "";
				string datumStaryZ = "";
				decimal stavStaryZ = 0;
				decimal noZ = 0;
				decimal obraDLF = 0;
				decimal obraKLF = 0;

				#region create table
				table.Columns.Add("soubor");
				table.Columns.Add("cisloVypisu");
				table.Columns.Add("cisloUctuPrijemce");
				table.Columns.Add("datumVytvoreni", typeof (DateTime));
				table.Columns.Add("nazev");
				table.Columns.Add("datumStZustatku", typeof (DateTime));
				table.Columns.Add("stZustatek", typeof (decimal));
				table.Columns.Add("noZustatek", typeof (decimal));
				table.Columns.Add("obratDebet", typeof (decimal));
				table.Columns.Add("obratKredit", typeof (decimal));
				table.Columns.Add("cislouctu");
				table.Columns.Add("nazevPartnera");
				table.Columns.Add("konstantni");
				table.Columns.Add("variabilni");
				table.Columns.Add("specificky");
				table.Columns.Add("castka", typeof (decimal));
				table.Columns.Add("valuta");
				table.Columns.Add("cisloDokladu");
				table.Columns.Add("datumSplatnosti", typeof (DateTime));
				table.Columns.Add("operace");
				table.Columns.Add("poleAV");
				table.Columns.Add("poleDIKI");						
				#endregion

				string[] soubory = soubor.Split('\\');
				string jmeno = soubory[soubory.Length - 1];
				
				FileStream temp2 = File.OpenRead(soubor);
				byte[] buffer = new byte[temp2.Length];
				temp2.Read(buffer, 0, (int) temp2.Length);
				temp2.Close();
				temp = Encoding.GetEncoding(1250).GetString(buffer);
				temp = temp.Replace("\r\n", "|").TrimEnd('|');
				vety = temp.Split('|');

				// The format is chosen by ".gpc", ".vyp" or ".okm" anywhere in the lower-cased
				// path. Any other path throws and ends in the catch with a table that has no rows.
				if (soubor.ToLower().IndexOf(".gpc") > - 1)
				{
					bool pismenaProCislaUctu = false;
					// typSouboru 4 switches account numbers to a plain split into 6 and 10
					// characters instead of the EdicniFormat reordering.
					if (typSouboru == 4)
					{
						//csob je specificky tady
						pismenaProCislaUctu = true;
					}
					
					for (int i = 0; i < vety.Length; i++)
					{
						#region SoD
						// 074 header line, with fixed positions: statement number at 105, creation
						// date ddmmyy at 108, name at 19 and old balance date at 39. Then come
						// four 14-digit amounts in hundredths at 45, 60, 75 and 90, each followed
						// by a sign character that negates it when it is '-'.
						if (vety[i].Substring(0, 3) == "074")
						{
							cisloVypisu = vety[i].Substring(105, 3);
							if (pismenaProCislaUctu == true)
							{
								cisloUctu = vety[i].Substring(3, 6)  + "-" + vety[i].Substring(9, 10);
							}
							else
							{
								cisloUctu = EdicniFormat(vety[i].Substring(3, 16));
							}
							// Dates are kept as dd.mm.yy strings and converted when assigned to
							// the DateTime columns; a string the column cannot convert throws and
							// ends parsing.
							datumVytvoreni = vety[i].Substring(108, 2) + "." + vety[i].Substring(110, 2) + "." + vety[i].Substring(112, 2);
							nazev = vety[i].Substring(19, 20);
							datumStaryZ = vety[i].Substring(39, 2) + "." + vety[i].Substring(41, 2) + "." + vety[i].Substring(43, 2);
							stavStaryZ = Convert.ToDecimal(vety[i].Substring(45, 14)) / 100;
							if (vety[i].Substring(59, 1) == "-")
							{
								stavStaryZ = -1 * stavStaryZ;
							}
							noZ = Convert.ToDecimal(vety[i].Substring(60, 14)) / 100;
							if (vety[i].Substring(74, 1) == "-")
							{
								noZ = -1 * noZ;
							}
							obraDLF = Convert.ToDecimal(vety[i].Substring(75, 14)) / 100;
							if (vety[i].Substring(89, 1) == "-")
							{
								obraDLF = -1 * obraDLF;
							}
							obraKLF = Convert.ToDecimal(vety[i].Substring(90, 14)) / 100;
							if (vety[i].Substring(104, 1) == "-")
							{
								obraKLF = -1 * obraKLF;
							}
						}
                        #endregion
						else if (vety[i].Substring(0, 3) == "075")
						{
							#region Pohyb
							// 075 movement line: one row per line, carrying the values of the last
							// 074 header.
							DataRow R;
							R = table.NewRow();
							R["soubor"] = jmeno;
							R["cisloVypisu"] = cisloVypisu;
							R["cisloUctuPrijemce"] = cisloUctu;
							R["datumVytvoreni"] = datumVytvoreni;
							R["nazev"] = nazev;
							R["datumStZustatku"] = datumStaryZ;
							R["stZustatek"] = stavStaryZ;
							R["noZustatek"] = noZ;
							R["obratDebet"] = obraDLF;
							R["obratKredit"] = obraKLF;


							// The counterpart account is followed by a space and the four
							// characters at 73.
							if (pismenaProCislaUctu == true)
							{
								R["cislouctu"] = vety[i].Substring(19, 6) + "-" + vety[i].Substring(25, 10) + " " + vety[i].Substring(73, 4);
							}
							else
							{
								R["cislouctu"] = EdicniFormat(vety[i].Substring(19, 16)) + " " + vety[i].Substring(73,4);
							}
							R["nazevPartnera"] = vety[i].Substring(97, 20);
							R["konstantni"] = vety[i].Substring(77, 4);
							R["variabilni"] = vety[i].Substring(61, 10);
							R["specificky"] = vety[i].Substring(81, 10);
							// The 12 digits at 48 are in hundredths, and a '1' at position 60
							// makes the amount negative, so "000000012345" with '1' gives -123.45.
							R["castka"] = Convert.ToDecimal(vety[i].Substring(48, 12))/100;
							if (vety[i].Substring(60, 1) == "1")
							{
								R["castka"] = -1*Convert.ToDecimal(R["castka"]);
							}
							R["valuta"] = vety[i].Substring(91, 6);
							// Document number: characters 37-38 and 35-36 in swapped order, then
							// 39-41 and 42-47, separated by spaces.
							R["cisloDokladu"] = vety[i].Substring(37, 2) + vety[i].Substring(35, 2) + " " + vety[i].Substring(39, 3) + " " + vety[i].Substring(42, 6);
							// The due date is the last six characters of the line, read as ddmmyy.
							R["datumSplatnosti"] = vety[i].Substring(vety[i].Length - 6, 2) + "." + vety[i].Substring(vety[i].Length - 4, 2) + "." + vety[i].Substring(vety[i].Length - 2, 2);
							table.Rows.Add(R);
							#endregion
						}
					}
				}
				else if (soubor.ToLower().IndexOf(".vyp") > - 1)
				{                   
                    // Only the first line's code decides between FV3 and FV5. Any other code
                    // matches no case, and the table is returned empty with no message.
                    string codevetyFV5 = vety[0].Substring(0, 3).ToUpper();
                    switch (codevetyFV5)
                    {
                        case "FV3":
                            // FV3 formát akceptuje HVY a PVY vety, 
                            // vs. FV5 formát akceptuje ty stejne vety s tim rozdilem ze jsou DELIMITED a ne FIXED
                            foreach (string iizFV3 in vety)
                            {
                                // FV3 lines split on '~'; only HVY and PVY records produce data.
                                string[] poleFV3 = iizFV3.Split('~');

                                if (poleFV3[0] != "FV3")
                                {
                                    if (poleFV3[0] == "HVY")
                                    {
                                        // HVY header: field 9 is the statement number, 2 the
                                        // account, 10 the creation date ddmmyy and 3 the name.
                                        // Field 4 is the old balance date, used only when it has
                                        // six characters, and fields 5 to 8 are amounts in
                                        // hundredths.
                                        cisloVypisu = poleFV3[9];
                                        cisloUctu = poleFV3[2];
                                        datumVytvoreni = poleFV3[10].Substring(0, 2) + "." + poleFV3[10].Substring(2, 2) + "." + poleFV3[10].Substring(4, 2);
                                        nazev = poleFV3[3];

                                        if (poleFV3[4].Length == 6)
                                        {
                                            datumStaryZ = poleFV3[4].Substring(0, 2) + "." + poleFV3[4].Substring(2, 2) + "." + poleFV3[4].Substring(4, 2);
                                        }
                                        else
                                        {
                                            datumStaryZ = "";
                                        }

                                        // Convert.ToDecimal uses the current culture, and the
                                        // value is then divided by 100, so "123456" gives 1234.56.
                                        stavStaryZ = Convert.ToDecimal(poleFV3[5])/100;
                                        noZ = Convert.ToDecimal(poleFV3[6])/100;
                                        obraDLF = Convert.ToDecimal(poleFV3[7])/100;
                                        obraKLF = Convert.ToDecimal(poleFV3[8])/100;
                                    }
                                    else if (poleFV3[0] == "PVY")
                                    {
                                        // PVY movement: fields 2 and 3 form the account text, 4 is
                                        // the partner name, 5 the operation, 6 the amount in
                                        // hundredths, 7 vs, 8 ks, 9 ss, 10 valuta, 11 the due date
                                        // and 1 the document number.
                                        DataRow R;
                                        R = table.NewRow();
                                        R["soubor"] = jmeno;
                                        R["cisloVypisu"] = cisloVypisu;
                                        R["cisloUctuPrijemce"] = cisloUctu;
                                        R["datumVytvoreni"] = datumVytvoreni;
                                        R["nazev"] = nazev;
                                        
                                        // An empty old-balance date leaves datumStZustatku as
                                        // DBNull instead of assigning an empty string to the
                                        // DateTime column.
                                        if (datumStaryZ.Trim() != "")
                                        {
                                            R["datumStZustatku"] = datumStaryZ;
                                        }
                                        
                                        R["stZustatek"] = stavStaryZ;
                                        R["noZustatek"] = noZ;
                                        R["obratDebet"] = obraDLF;
                                        R["obratKredit"] = obraKLF;
                                        R["cislouctu"] = poleFV3[2] + " " + poleFV3[3];
                                        R["nazevPartnera"] = poleFV3[4];
                                    
                                        // ks is brought to four characters. Longer values keep
                                        // their last four ("000308" becomes "0308"), and shorter
                                        // ones are left-padded with zeros ("8" becomes "0008").
                                        if (poleFV3[8] != null && poleFV3[8].Length > 4)
                                        {
                                            R["konstantni"] = poleFV3[8].Substring(poleFV3[8].Length - 4, 4);
                                        }

                                        if (poleFV3[8] != null && poleFV3[8].Length == 4)
                                        {
                                            R["konstantni"] = poleFV3[8];
                                        }

                                        if (poleFV3[8] != null && poleFV3[8].Length < 4)
                                        {
                                            R["konstantni"] = poleFV3[8].PadLeft(4, '0');
                                        }

                                        R["variabilni"] = poleFV3[7];
                                        R["specificky"] = poleFV3[9];
                                        R["castka"] = Convert.ToDecimal(poleFV3[6])/100;
                                        R["valuta"] = poleFV3[10];
                                        R["cisloDokladu"] = poleFV3[1];
                                        R["datumSplatnosti"] = poleFV3[11].Substring(0, 2) + "." + poleFV3[11].Substring(2, 2) + "." + poleFV3[11].Substring(4, 2);
                                        R["operace"] = poleFV3[5];

                                        // poleAV and poleDIKI are filled only when the line has
                                        // exactly 13 or 14 fields; any other count leaves both
                                        // DBNull.
                                        switch (poleFV3.Length)
                                        {
                                            case 13:
                                                {
                                                    R["poleAV"] = poleFV3[12];
                                                    break;
                                                }
                                            case 14:
                                                {
                                                    R["poleAV"] = poleFV3[12];
                                                    R["poleDIKI"] = poleFV3[13];
                                                    break;
                                                }
                                        }                    
                                    
                                        table.Rows.Add(R);
                                    }
                                }
                            }
                            break;
                        case "FV5":
                            #region FV5 konverze a FV3
                            // FV3 formát akceptuje HVY a PVY vety,
                            // vs. FV5 formát akceptuje ty stejne vety s tim rozdilem ze jsou DELIMITED a ne FIXED  
                            foreach (string iiz in vety)
                            {
                                // FV5 lines use ';' and different field positions; the dispatch on
                                // HVY and PVY is the same as for FV3.
                                string[] pole = iiz.Split(';');

                                if (pole[0] != "FV3")
                                {
                                    if (pole[0] == "HVY")
                                    {
                                        // HVY: field 20 is the statement number and field 2 the
                                        // account, passed through OtrimujUcet. Field 21 is the
                                        // creation date ddMMyy, built as a DateTime in 20yy and
                                        // written with ToShortDateString in the current culture.
                                        // Field 7 is the name and field 11 the old balance date.
                                        cisloVypisu = pole[20];
                                        cisloUctu = OtrimujUcet(pole[2]);
                                        datumVytvoreni = new DateTime(2000 + Convert.ToInt16(pole[21].Substring(4, 2)), Convert.ToInt16(pole[21].Substring(2, 2)), Convert.ToInt16(pole[21].Substring(0, 2))).ToShortDateString();                    

                                        nazev = pole[7];

                                        if (pole[11].Length == 6)
                                        {
                                            datumStaryZ = new DateTime(2000 + Convert.ToInt16(pole[11].Substring(4, 2)), Convert.ToInt16(pole[11].Substring(2, 2)), Convert.ToInt16(pole[11].Substring(0, 2))).ToShortDateString();                    
                                        }
                                        else
                                        {
                                            datumStaryZ = "";
                                        }

                                        // Balances and turnovers in fields 12, 13, 17 and 18 are
                                        // not divided by 100. PrevedStringNaDecimal accepts either
                                        // a comma or a period as the decimal separator.
                                        stavStaryZ = PrevedStringNaDecimal(pole[12]);
                                        noZ = PrevedStringNaDecimal(pole[13]);
                                        obraDLF = PrevedStringNaDecimal(pole[17]);
                                        obraKLF = PrevedStringNaDecimal(pole[18]);
                                    }
                                    else if (pole[0] == "PVY")
                                    {
                                        DataRow R;
                                        R = table.NewRow();
                                        R["soubor"] = jmeno;
                                        R["cisloVypisu"] = cisloVypisu;
                                        R["cisloUctuPrijemce"] = cisloUctu;
                                        R["datumVytvoreni"] = datumVytvoreni;
                                        R["nazev"] = nazev;
                                        
                                        if (datumStaryZ.Trim() != "")
                                        {
                                            R["datumStZustatku"] = datumStaryZ;
                                        }
                                                                                
                                        R["stZustatek"] = stavStaryZ;
                                        R["noZustatek"] = noZ;
                                        R["obratDebet"] = obraDLF;
                                        R["obratKredit"] = obraKLF;
                                        
                                        string Typ = pole[5].ToUpper();
                                        string cislouctu = string.Empty;

                                        if (Typ == "D") 
                                        {
                                            cislouctu = OtrimujUcet(pole[6]) + "/" + pole[7];
                                        }

                                        if (Typ == "Z") 
                                        {
                                            cislouctu = OtrimujUcet(pole[6]);
                                        }

                                        if (Typ == "I") 
                                        {
                                            cislouctu = pole[6];
                                        }

                                        R["cislouctu"] = cislouctu;
                                        R["nazevPartnera"] = pole[8];
                                    
                                        // ks comes from field 13 and is brought to four characters
                                        // as for FV3.
                                        if (pole[13] != null && pole[13].Length > 4)
                                        {
                                            R["konstantni"] = pole[13].Substring(pole[13].Length - 4, 4);
                                        }

                                        if (pole[13] != null && pole[13].Length == 4)
                                        {
                                            R["konstantni"] = pole[13];
                                        }

                                        if (pole[13] != null && pole[13].Length < 4)
                                        {
                                            R["konstantni"] = pole[13].PadLeft(4, '0');
                                        }

                                        // Field 12 is vs and 14 ss. Field 11 is the amount, 16 the
                                        // valuta when present, 15 the due date and 10 the
                                        // operation; fields 19 and 20 are optional extras.
                                        R["variabilni"] = pole[12];
                                        R["specificky"] = pole[14];
                                        R["castka"] = PrevedStringNaDecimal(pole[11]);
                                        
                                        if (pole.Length > 16)
                                        {
                                            R["valuta"] = pole[16];
                                        }
                                        
                                        // The due date must be ddMMyy; a part that is not a number
                                        // makes Convert.ToInt16 throw, which ends parsing.
                                        R["datumSplatnosti"] = new DateTime(2000 + Convert.ToInt16(pole[15].Substring(4, 2)), Convert.ToInt16(pole[15].Substring(2, 2)), Convert.ToInt16(pole[15].Substring(0, 2))).ToShortDateString(); 

                                        R["operace"] = pole[10];

                                        if (pole.Length > 19)
                                        {
                                            R["poleAV"] = pole[19];
                                        }

                                        if (pole.Length > 20)
                                        {
                                            R["poleDIKI"] = pole[20];
                                        }                                     
                                    
                                        table.Rows.Add(R);
                                    }
                                }
                            }
                            #endregion
                            break;
                    }
				}
                #region ABO
                //ABO
                else if (soubor.ToLower().IndexOf(".okm") > -1)
				{
					for (int i = 0; i < vety.Length; i++)
					{
						// Lines are processed only when the file has more than two lines; smaller
						// files give no rows.
						if (vety.Length > 2)
						{
							// 51 header: the date yyyyMMdd at 18 is written as dd.MM.yyyy, the
							// statement number is at 26, the account is split 6-10 from 2, the
							// name is at 106 and the old balance date yyyyMMdd is at 29. Then come
							// four 15-digit amounts in hundredths at 42, 58, 74 and 90, each
							// followed by a sign character.
							if (vety[i].Substring(0, 2) == "51")
							{
								datumVytvoreni = vety[i].Substring(24, 2) + "." + vety[i].Substring(22, 2) + "." + vety[i].Substring(18, 4);
								cisloVypisu = vety[i].Substring(26, 3);
								cisloUctu = vety[i].Substring(2,6) + "-" + vety[i].Substring(8, 10);

								nazev = vety[i].Substring(106, 30);
								datumStaryZ = vety[i].Substring(35, 2) + "." + vety[i].Substring(33, 2) + "." + vety[i].Substring(29, 4);
								stavStaryZ = Convert.ToDecimal(vety[i].Substring(42, 15))/100;

								if (vety[i].Substring(57, 1) == "-")
								{
									stavStaryZ = - 1 * stavStaryZ;
								}
								noZ = Convert.ToDecimal(vety[i].Substring(58, 15))/100;
								if (vety[i].Substring(73, 1) == "-")
								{
									noZ = - 1 * noZ;
								}
								obraDLF = Convert.ToDecimal(vety[i].Substring(74, 15))/100;
								if (vety[i].Substring(89, 1) == "-")
								{
									obraDLF = - 1 * obraDLF;
								}
								obraKLF = Convert.ToDecimal(vety[i].Substring(90, 15))/100;
								if (vety[i].Substring(105, 1) == "-")
								{
									obraKLF = - 1 * obraKLF;
								}
							}
							
							// 52 movement: the account is the 16 characters at 23 plus the 7 at
							// 39. The partner name is at 439, ks at 137, vs at 117, ss at 147, the
							// currency at 47 and the due date yyyyMMdd at 191. A line shorter than
							// 469 characters throws and ends parsing.
							if (vety[i].Substring(0, 2) == "52")
							{
								DataRow R;
								R = table.NewRow();
								R["soubor"] = jmeno;
								R["cisloVypisu"] = cisloVypisu;
								R["cisloUctuPrijemce"] = cisloUctu;
								R["datumVytvoreni"] = datumVytvoreni;
								R["nazev"] = nazev;
								R["datumStZustatku"] = datumStaryZ;
								R["stZustatek"] = stavStaryZ;
								R["noZustatek"] = noZ;
								R["obratDebet"] = obraDLF;
								R["obratKredit"] = obraKLF;
								R["cislouctu"] = vety[i].Substring(23, 16) + " " + vety[i].Substring(39, 7);
								R["nazevPartnera"] = vety[i].Substring(439, 30);
								R["konstantni"] = vety[i].Substring(137,10);
								R["variabilni"] = vety[i].Substring(117,10);
								R["specificky"] = vety[i].Substring(147, 10);
								// The 15-digit amount at 50 is in hundredths. The sign code is the
								// character at 46, or the one at 204 when that is blank.
								decimal castka = Convert.ToDecimal(vety[i].Substring(50, 15))/100;
								string castkaZnaminko = vety[i].Substring(46, 1);
								if (castkaZnaminko.Trim() == "")
								{
									castkaZnaminko = vety[i].Substring(204, 1);
								}
								//specifikace ABO 046
								if ((castkaZnaminko == "0") || (castkaZnaminko == "3"))
								{
									// Codes "0" and "3" make the amount negative; any other code
									// keeps it positive.
									castka = castka * -1;
								}
								R["castka"] = castka;
								R["valuta"] = vety[i].Substring(47, 3);
								R["cisloDokladu"] = "";
								R["datumSplatnosti"] = vety[i].Substring(197, 2) + "." + vety[i].Substring(195, 2) + "." + vety[i].Substring(191, 4);
								table.Rows.Add(R);
							}
						}
					}
				}
                //KONEC ABO
                #endregion
                else
				{
					// The exception is caught below, so the caller gets the message and a table
					// with columns but no rows.
					throw new Exception("Špatný typ souboru.");
				}
				return table;
			}
			catch (Exception stripEx)
			{
				AvMessageBox.Show("Načtení dat se nezdařilo. Chyba:" + "\r\n" + "(" + stripEx.Message + ")", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return table;
			}
		}

		/// <summary>
		/// Vrací cestu pro ukládání sestav do temp adresáře
		/// </summary>
		/// <returns></returns>
		public static string GetTempPathProSestavy()
		{
			// The folder is not created here; ReturnUniqueFileName creates a missing folder that
			// it is given.
			return CYVETO.CYVETOFramework.Enviroment.GetAppPath() + "\\TempRpt\\TemporaryReports";
		}

		/// <summary>
		/// Uvolní prostředky spojené s ReportDocument objektem
		/// </summary>
		/// <param name="reportObject">instance ReportDocument objektu</param>
		public static void DisposeReportDocument (object reportObject)
		{
			if (reportObject != null)
			{
				// Objects of any other type are left untouched.
				if (reportObject is CrystalDecisions.CrystalReports.Engine.ReportDocument)
				{
					((CrystalDecisions.CrystalReports.Engine.ReportDocument)reportObject).Dispose();
				}
				reportObject = null;
			}
		}

		/// <summary>
		/// Vrátí cestu pro uložení souboru, který ještě neexistuje
		/// </summary>
		/// <param name="path">cesta</param>
		/// <param name="fileName">jméno souboru</param>
		/// <returns></returns>
		public static string ReturnUniqueFileName(string path, string fileName)
		{
			// Creates the folder if it is missing, so that the existence checks and the later file
			// creation work.
			DirectoryInfo di = new DirectoryInfo(path);
			if (!di.Exists)
				di.Create();

			string valFile = fileName;

			int i = 0;
			// Tries the plain name, then name_0.ext, name_1.ext and so on. Example: with rpt.pdf
			// and rpt_0.pdf present, the result is path\rpt_1.pdf. The name is free only at the
			// moment of the check, which is why WriteReportFile and CopyReportFile create the file
			// under their lock.
			while (File.Exists(Path.Combine(path, valFile)))
			{
				valFile = Path.GetFileNameWithoutExtension(fileName) + "_" + i + Path.GetExtension(fileName);
				i++;
			}

			return Path.Combine(path, valFile);
		}

		/// <summary>
		/// Smaže dočasně vytvořený soubor s výstupem ze sestavy.
		/// </summary>
		/// <param name="reportFileName">jméno souboru</param>
		public static void DeleteReportFile(string reportFileName)
		{
			// A null name is ignored, and so is a file that does not exist.
			if (reportFileName == null)
				return;

			bool OK = false;

			FileInfo fi = new FileInfo(reportFileName);
			if (fi.Exists)
			{
				// Opatrne na smycku kdyz nema soubor zadne opravneni.
				int pokus = 0;
				// Makes up to 50 delete attempts; the 51st pass breaks out, so the method returns
				// without error even if the file remains.
				while (!OK)
				{
					try
					{
						pokus ++;
						Console.WriteLine("fi.Delete() pokus c." + pokus);
						if (pokus > 50)
							break;
						fi.Delete();
						OK = true;
					}
					catch (Exception ex)
					{
						// Only an IOException, such as from a file still in use, waits 100 ms and
						// pumps UI messages before the retry. Other exceptions, such as missing
						// permission, retry at once and use up the attempts quickly.
						if (ex is IOException)
						{
							Thread.Sleep(100);
                            CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
						}
					}
				}
			}
		}


        /// <summary>
        /// Zapíše dočasný soubor, pojmenuje ho a vrátí plnou cestu k němu.
        /// </summary>
        /// <param name="reportObject"></param>
        /// <param name="path"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string WriteReportFile(MemoryStream reportObject, string path, string fileName)
		{
			FileStream fStream = null;
			string outputFileName = null;
			
			// The lock is shared with CopyReportFile, so within this process picking a unique name
			// and creating the file happen as one step. Creating the file reserves the name before
			// the lock is released.
			lock (typeof(Utility))
			{
				bool OK = false;

				// Opatrne na smycku kdyz dojde ke ztrate portu.
				int pokus = 0;
				while (!OK)
				{
					try
					{
						#region Runtime optimalization
						pokus++;
						// After 100 failed attempts the loop gives up with fStream still null; the
						// Write below then throws, and the catch returns null.
						if (pokus > 100)
							break;
						#endregion
						outputFileName = ReturnUniqueFileName(path, fileName);
						fStream = new FileStream(outputFileName, FileMode.Create, FileAccess.Write);
						fStream.Flush();
						OK = true;
					}
					catch
					{
					}
				}
			}

			try
			{
				// Read starts at the stream's current Position, so the caller must rewind
				// reportObject to 0. Otherwise fewer bytes are copied, and the rest of the buffer
				// is written as zeros.
				byte [] fileBytes = new byte[reportObject.Length];
				reportObject.Read(fileBytes, 0, fileBytes.Length);

				fStream.Write(fileBytes, 0, fileBytes.Length);
			}
			catch(Exception ex)
			{
				// Write errors are logged through CYVETOErrors and reported to the caller as a
				// null path.
				CYVETOErrors.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
				outputFileName = null;
			}
			finally
			{
				// The stream is closed on every path, which leaves a partial file when writing
				// failed.
				if (fStream != null)
					fStream.Close();
			}
			return outputFileName;
		}

		/// <summary>
		/// Kopíruje fyzický soubor. Uloží jeho kopii i s unikátním jménem ve stejném adresáři.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="fileName"></param>
		public static string CopyReportFile(string path, string fileName)
		{
			string outputFileName = null;
			// Uses the same lock as WriteReportFile. Each attempt picks a new unique name and
			// copies without overwriting, so if the name is taken in the meantime the copy fails
			// and is retried, up to 100 times.
			lock(typeof(Utility))
			{
				bool OK = false;
				int count = 0;

				while (!OK)
				{
					try
					{
						#region Runtime optimalization
						count ++;
						if (count > 100)
							break;
						#endregion
						FileInfo reportFile = new FileInfo(Path.Combine(path, fileName));
						outputFileName = ReturnUniqueFileName(path, fileName);

						// Nakopiře soubor. Nepřepisuj.
						reportFile.CopyTo(outputFileName, false);
						OK = true;
					}
					catch
					{
					}
				}
			}
			return outputFileName;
		}

		/// <summary>
		/// Připraví hodnoty pro crystal reporty, které dodává.
		/// </summary>
		/// <param name="frmFilter">the CYVETO.WinControls.frmFilter form</param>
		/// <param name="definiceSestavy">class with crystal report definition</param>
		public static void PrepareFormulaFields(CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma frmFilter, ref DefiniceSestavy definiceSestavy)
		{
			// Same as the three-argument overload with no sort description, so sort_k reports that
			// there is no sorting.
			Utility.PrepareFormulaFields(frmFilter, ref definiceSestavy, null);
		}

		/// <summary>
		/// Připraví hodnoty pro crystal reporty, které dodává.
		/// </summary>
		/// <param name="frmFilter">the CYVETO.WinControls.frmFilter form</param>
		/// <param name="definiceSestavy">class with crystal report definition</param>
		public static void PrepareFormulaFields(CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma frmFilter, ref DefiniceSestavy definiceSestavy, string sortDefinition)
		{
			Hashtable formulaFields = new Hashtable();
			
			// formulaFields now refers to the report's own FormulaFields table, so entries are
			// added to it directly and it is assigned back at the end.
			formulaFields = definiceSestavy.FormulaFields;

			// The text after "Třídění sestavy: " is either the trimmed sort description or the
			// fixed wording for no sorting; filter_k below follows the same rule with
			// FiltrKriteriaCzech.
			if (sortDefinition != null && sortDefinition.Trim().Length > 0) AddFormulaField(ref formulaFields, "sort_k", "Třídění sestavy: " + sortDefinition.Trim());
			else AddFormulaField(ref formulaFields, "sort_k","Třídění sestavy: žádné");

			if ((frmFilter.FiltrKriteriaCzech != null) && (frmFilter.FiltrKriteriaCzech.Trim().Length > 0)) AddFormulaField(ref formulaFields, "filter_k", "Filtr sestavy: " + frmFilter.FiltrKriteriaCzech.Trim());
			else AddFormulaField(ref formulaFields, "filter_k", "Filtr sestavy: žádný");

			AddFormulaField(ref formulaFields, "Vypracoval", frmFilter.Vypracoval);
			AddFormulaField(ref formulaFields, "Schvalil", frmFilter.Schvalil);
			AddFormulaField(ref formulaFields, "Sestavil", frmFilter.Sestavil);
            // ProsekInfo is "1" or "0", taken from Enviroment.JsemNaProseku.
            AddFormulaField(ref formulaFields, "ProsekInfo", CYVETO.CYVETOFramework.Enviroment.JsemNaProseku() ? "1" : "0");
            // When ShowItemCount is on, pocetPolozek receives Crystal formula text built on
            // Count({General.0}); otherwise null is passed to AddFormulaField.
            AddFormulaField(ref formulaFields, "pocetPolozek", Convert.ToString(frmFilter.ShowItemCount ? "\"Počet položek:   \" + toText(Count({General.0}),0)" : null));
            // SporivejTisk is passed as a Crystal number formula, toNumber(1) or toNumber(0).
            AddFormulaField(ref formulaFields, "SporivejTisk", Convert.ToString(frmFilter.SporivejTisk ? "toNumber(1)" : "toNumber(0)"));
			
			
			// Polozky is a 2 × n array: row 0 holds formula-field names and row 1 their values,
			// one pair per column index.
			if(frmFilter.Polozky != null)
			{
				string[,] PolozkyForm = frmFilter.Polozky;

				for(int i = 0; i < PolozkyForm.GetLength(1); i++)
				{
					AddFormulaField(ref formulaFields, PolozkyForm[0,i].ToString(), PolozkyForm[1,i].ToString());
				}
			}
			definiceSestavy.FormulaFields = formulaFields;
		}

		/// <summary>
		/// Přidá danou hodnotu do seznamu formulaFields, které se předávají do sestavy.
		/// </summary>
		/// <param name="formulaFields">seznam formulaFields</param>
		/// <param name="key">název formulaFieldu</param>
		/// <param name="sValue">hodnota, která se má zapsat (pokud=null, tak se hodnota neviře)</param>
		public static void AddFormulaField(ref Hashtable formulaFields, string key, string sValue) 
		{
			// All behaviour comes from UtilsReport.AddFormulaField; this overload only forwards
			// the arguments.
			UtilsReport.AddFormulaField(ref formulaFields, key, sValue);
		}


        public static void SaveOptionToXML(PraAgenda agenda, string uid, string node, string hodnota)
        {
            if (agenda != null && agenda.IDForXML != null)
                uid = uid + "_" + agenda.IDForXML;

            string xmlNode = "AvSestavySettings\\" + uid;
            AvClientUserConfigSingl.SetProperty(xmlNode + "\\" + node, hodnota);
        }

        /// <summary>
        /// Builds the same key as SaveOptionToXML, so a value is found only with the same uid,
        /// agenda and node. The default passed to GetProperty is null, and that is what returns
        /// when the key is absent.
        /// </summary>
        public static string ReadOptionFromXML(PraAgenda agenda,string uid, string node)
        {
            if (agenda != null && agenda.IDForXML != null)
                uid = uid + "_" + agenda.IDForXML;

            string xmlNode = "AvSestavySettings\\" + uid;
            string hod = AvClientUserConfigSingl.GetProperty(xmlNode + "\\" + node, null);
            if (hod != null)
            {
                return hod;
            }
            else
                return null;
        }


		/// <summary>
		/// Vrátí HT ve kterých se nachází tiskárny podporující formát A3.
		/// </summary>
		/// <returns>Key = název tiskárny, Value = název tiskárny</returns>
		private static System.Collections.Hashtable A3supportPrinters()
		{
			// Each printer gets its own PrintDocument, and the inner loop stops at the first A3
			// entry, so each printer is added only once; the Hashtable maps each name to itself.
			System.Collections.Hashtable ht = new Hashtable();
			foreach (string printer in PrinterSettings.InstalledPrinters)
			{
				PrintDocument pd = new PrintDocument();
				pd.PrinterSettings.PrinterName = printer;
				foreach (PaperSize psize in pd.PrinterSettings.PaperSizes)
				{
					if (psize.Kind == PaperKind.A3)
					{
						ht.Add(printer, printer);
						break;
					}
				}				
			}
			return ht;
		}

		/// <summary>
		/// Nastaví výchozí tiskárnu
		/// </summary>
		/// <returns>True pokud operace proběhla v pořádku</returns>
		public static bool SetA3Printers()
		{
			// Returns true only when A3 printers exist, the user answers Yes and the frmA3printers
			// dialog closes with OK. Any exception is logged and false is returned.
			bool ok = false;
			try
			{
				System.Collections.Hashtable printersA3 = A3supportPrinters();

				if (printersA3.Count > 0)
				{
					DialogResult msb = AvMessageBox.Show("Výchozí tiskárna nepodporuje tisk ve formátu A3." + "\n" + "Chcete nastavit jinou výchozí tiskárnu ?", "Tiskárna", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (msb == DialogResult.No)
					{
						return ok;
					}

					frmA3printers win = new frmA3printers();
					win.SetPrinters(printersA3);

					if (win.ShowAsDialog().Equals(DialogResult.OK))
					{
						ok = true;
					}
				}
				else
				{
					AvMessageBox.Show("Sestavu nelze zobrazit neboť žádná z nainstalovaných tiskáren nepodporuje tisk ve formátu A3.", "Tiskárna", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			return ok;
		}

		/// <summary>
		/// Nastaví daný ID tiskárny jako výchozí
		/// </summary>
		/// <param name="PrinterID"></param>
		public static void SetDefaultPrinter(string PrinterID)
		{
			// Uses WMI: the Win32_Printer instance is addressed by its DeviceID, and its
			// SetDefaultPrinter method is invoked with no input parameters.
			ManagementPath path = new System.Management.ManagementPath();
			ManagementBaseObject inParams = null;
			
			// Backslashes are doubled because WMI object paths escape them, so a shared printer
			// name such as \\srv\p becomes \\\\srv\\p inside the key.
			string pom = string.Format("Win32_Printer.DeviceID='{0}'", PrinterID.Replace("\\", "\\\\"));
			path.RelativePath = pom;

			ManagementObject printer = new System.Management.ManagementObject(path);
			printer.InvokeMethod("SetDefaultPrinter", inParams , null);
		}

		/// <summary>
		/// vrací syntaxi filtru pro agendu + filtru z gridu.
		/// </summary>
		/// <param name="SeznamSCudly">PraSeznamSCudly</param>
		/// <returns>string</returns>
		public static string GetAgendaAndGridFilter(CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma SeznamSCudly)
		{
			string filterAgendy = null;
			string filterGridu = null;
			string agendaAGridFilter = null;

			// The agenda part is the text after the first ">>" in SqlPanelText, or the whole text
			// when there is none. For example, "Agenda >> stav = 1" gives " stav = 1", with the
			// leading space kept.
			filterAgendy = SeznamSCudly.SqlPanelText;
			int indexOfLblFilterText;
			if ((filterAgendy != null) && (filterAgendy.Length > 0))
			{
				indexOfLblFilterText = filterAgendy.IndexOf(">>");
				if (indexOfLblFilterText < 0) indexOfLblFilterText = 0;
				else indexOfLblFilterText = indexOfLblFilterText + 2 ;

				filterAgendy = filterAgendy.Substring(indexOfLblFilterText, filterAgendy.Length - indexOfLblFilterText);
			}

			// The grid filter is converted by ReportUtility.vratCSSynataxi, and an empty result
			// counts as no filter.
			filterGridu = ReportUtility.vratCSSynataxi(SeznamSCudly.GetFilter().Trim());
			if ((filterGridu != null) && (filterGridu.Length == 0)) filterGridu = null;

			string spojkaMeziFiltry = "";
			// The connector is inserted only when both parts exist. Null parts join as empty
			// strings, so with neither filter the result is an empty string, not null.
			if ((filterAgendy != null) && (filterGridu != null)) spojkaMeziFiltry = " a zároveň ";

			agendaAGridFilter = filterAgendy + spojkaMeziFiltry  + filterGridu;

			return agendaAGridFilter;
		}

		/// <summary>
		/// Nahradí čas za čas ze zadaného datumu.
		/// </summary>
		/// <param name="replacedTime">časový datový typ</param>
		/// <param name="dateTime">celý datový typ</param>
		/// <returns></returns>
		public static string SetTimeForDateTime(string replacedTime, string dateTime)
		{
			string retValue = dateTime;
			// Only a value with exactly one space, a date followed by a time, gets its time
			// replaced. Anything else, such as a time with an AM/PM suffix that gives three parts,
			// is returned unchanged.
			string[] textPole = dateTime.Split(Convert.ToChar(" "));
            if (textPole.Length.Equals(2))
            {
                retValue = textPole[0] + " " + replacedTime;
            }
			return retValue;
		}

		/// <summary>
		/// Exportuje datový zdroj aktivní sestavy do daného formátu
		/// </summary>
		/// <param name="dsSource"></param>
		public static string ExportReportDataSource(DataSet dsSource)
		{
			// The outcome comes back as the return value: "null" for no data set, "cancel" when
			// the dialog is dismissed, "false" on any exception, and otherwise the written path or
			// paths.
			if (dsSource == null) return "null"; 
			
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.Title = "Export datového zdroje sestavy do zvoleného formátu";
			dlgSave.Filter = "CSV (*.csv)|*csv|Xml Format (*.xml)|*.xml";
			// FilterIndex is 1-based in SaveFileDialog, so the switch below reads 1 as CSV and 2
			// as XML.
			dlgSave.FilterIndex =  0;
			dlgSave.ValidateNames = true;
			dlgSave.AddExtension = true;
			dlgSave.RestoreDirectory = true;

			if (dlgSave.ShowDialog() != DialogResult.OK) return "cancel"; 

			string fileToExport = dlgSave.FileName;
			bool extensionAdded = true;
			// An extension is appended below only when the chosen name has none.
			if ((Path.GetExtension(fileToExport) == null) || (Path.GetExtension(fileToExport).Length == 0)) extensionAdded = false;

			string cekaciOkno = null;
			try
			{

				switch (dlgSave.FilterIndex.ToString())
				{
					case "1":
						if (!extensionAdded) fileToExport = fileToExport + ".csv"; 
						// For CSV, the returned text is WriteToCSV's list of files, one per table,
						// each preceded by a newline.
						fileToExport = WriteToCSV(dsSource, fileToExport);
						break;

					case "2":
						if (!extensionAdded) fileToExport = fileToExport + ".xml"; 
						
						// The waiting window is shown only for the XML export and is closed in
						// finally.
						cekaciOkno = CekaciOkno.NahodOkno(string.Format("Probíhá export datového zdroje sestavy do souboru {0} ...", Path.GetFileName(fileToExport)));

						foreach(DataTable dt in dsSource.Tables)
						{
						    
							// Every column of every table is switched to attribute mapping, so
							// WriteXml writes each row as one element with its values as
							// attributes. The mapping stays changed on the caller's data set
							// afterwards.
							foreach(DataColumn dcol in dt.Columns)
							{
								dcol.ColumnMapping = MappingType.Attribute;
							}
						    
						}
						
						dsSource.WriteXml(fileToExport); 
					
						break;
						
					default:
						break;
				}
			}
			catch
			{
				return "false";
			}
			finally
			{
				if (cekaciOkno != null) CekaciOkno.ShodOkno(cekaciOkno);
			}

			return fileToExport;
		}

		/// <summary>
		/// Writes one semicolon-separated file per table, in the system's default ANSI code page,
		/// with a header of upper-case [COLUMN] names. Returns the written paths joined by
		/// newlines.
		/// </summary>
		private static string WriteToCSV(DataSet dsSource, string fileToExport)
		{
			string separator = ";";

			string returnKeSdileni = null;

			foreach (DataTable dt in dsSource.Tables)
			{
				StringBuilder sb = new StringBuilder();
				string header2 = null;

				foreach (DataColumn col in dt.Columns)
				{
					// The last column is recognised by its name, so no separator is written after
					// it.
					if (!col.ColumnName.Equals(dt.Columns[dt.Columns.Count-1].ColumnName))
					{
						header2 = header2 + "[" + col.ColumnName.ToUpper() + "]" + separator;
					}
					else
					{
						header2 = header2 + "[" + col.ColumnName.ToUpper() + "]";
					}
				}
				sb.Append(header2);
				sb.Append(Environment.NewLine);   

				foreach (DataRow dr in dt.Rows)
				{
					header2 = null;

					foreach (DataColumn col in dt.Columns)
					{
						// 11.3.09 - nutnost obalit řetězce obsahující znak oddělovače uvozovkami a znak uvozovky koridovat (rozdvojit pro uvození)
						string separatorCharInText;
						separatorCharInText = "";
						// Values containing ';' are wrapped in double quotes. In every value,
						// quotes are doubled and CRLF becomes a space, so a;"b" is written as
						// "a;""b""".
						if(!String.IsNullOrEmpty(dr[col].ToString())  &&  dr[col].ToString().IndexOf(';') > -1)
						{
							separatorCharInText = "\"";
						}
						if (!col.ColumnName.Equals(dt.Columns[dt.Columns.Count - 1].ColumnName))
						{
							header2 = header2 + separatorCharInText + dr[col].ToString().Replace("\r\n"," ").Replace("\"", "\"\"") + separatorCharInText + separator;
						}
						else
						{
							header2 = header2 + separatorCharInText + dr[col].ToString().Replace("\r\n"," ").Replace("\"", "\"\"") + separatorCharInText;
						}
                  
					}
              
					sb.Append(header2);
					sb.Append(Environment.NewLine);
				}

				// The unique name is computed twice before the file exists, so both calls give the
				// same path. With export.csv already written for the first table, a second table
				// goes to export_0.csv.
				returnKeSdileni = returnKeSdileni + Environment.NewLine + ReturnUniqueFileName(Path.GetDirectoryName(fileToExport), Path.GetFileName(fileToExport));

				FileStream fStream = new FileStream(ReturnUniqueFileName(Path.GetDirectoryName(fileToExport), Path.GetFileName(fileToExport)), FileMode.Create, FileAccess.Write);
				BinaryWriter bWriter = new BinaryWriter(fStream);
				bWriter.Write(Encoding.GetEncoding(Encoding.Default.CodePage).GetBytes(sb.ToString()));
				bWriter.Close();
				fStream.Close();
				sb = null;
			}

			return returnKeSdileni;
		}

		/// <summary>
		/// Vrátí rozměr papíru pro danou tiskárnu
		/// </summary>
		/// <param name="pd"></param>
		/// <param name="rd"></param>
		/// <returns></returns>
		public static PaperSize ReportPaperSize(PrintDocument pd, ReportDocument rd)
		{
			PaperSize psResult = null;
			int i = 0;
			// Returns the first printer paper that matches the report: A3 for A3; A4 for A4,
			// Letter or the default size; A5 for A5. Returns null when the printer lists no
			// matching size.
			foreach (PaperSize psize in pd.PrinterSettings.PaperSizes)
			{
				if ((rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA3) && (psize.Kind == PaperKind.A3))
				{
					// i follows the foreach position, so PaperSizes[i] is the current psize.
					psResult = pd.PrinterSettings.PaperSizes[i];
					break;
				}

				if (((rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA4) ||
					(rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperLetter) ||
					(rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.DefaultPaperSize)) && (psize.Kind == PaperKind.A4))
				{
					psResult = pd.PrinterSettings.PaperSizes[i];
					break;
				}
				if ((rd.PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperA5) && (psize.Kind == PaperKind.A5))
				{
					psResult = pd.PrinterSettings.PaperSizes[i];
					break;
				}
				i++;
			}

			return psResult;
		}

		/// <summary>
		/// Zkonveruje string, který reprezentuje decimálníı číslo na decimal.
		/// </summary>
		/// <param name="cislo"></param>
		/// <returns></returns>
		public static decimal PrevedStringNaDecimal(string cislo)
		{
			decimal vratneCislo = 0M;
			// Commas become periods and the text is parsed with the invariant culture, so
			// "1234,56" and "1234.56" both give 1234.56. A value with both a thousands separator
			// and a decimal separator, such as "1.234,56", throws FormatException.
			cislo = cislo.Replace(',', '.');
			//zkus parse s American kulturou - kvuli univerzalnimu oddelovaci desetinnych mist, ktere se muze lisit od nastaveni Windowsu - CurrentCulture.
			vratneCislo = decimal.Parse(cislo, CultureInfo.InvariantCulture);

			return vratneCislo;
		}

		/// <summary>
		/// Vrátí první část čísla do pomlčky, tzn. pro číslo 000000-51000044 vrátí 51000044
		/// </summary>
		/// <param name="cisloUctu"></param>
		/// <returns></returns>
		public static string OtrimujUcet(string cisloUctu)
		{
			string retCisloUctu = "";
			// Left-pads to 16 characters, splits into a 6-character prefix and the rest, and
			// strips leading zeros from both. Example: "190000000123" becomes "0000190000000123"
			// and then "19-123"; "51000044" has an all-zero prefix and returns "51000044".
			cisloUctu = cisloUctu.PadLeft(16, '0');
			string Cast1 = cisloUctu.Substring(0, 6).TrimStart('0');
			string Cast2 = cisloUctu.Substring(6).TrimStart('0');

			// An all-zero prefix gives only the number part, and an all-zero input yields an empty
			// string.
			if (Cast1 == string.Empty)
			{
				retCisloUctu = Cast2;
			}
			else
			{
				retCisloUctu = Cast1 + "-" + Cast2;
			}
			return retCisloUctu;
		}
	}
}
