/*
 * Builds Crystal Reports grid output from a DataSet and a report definition, exports the same grid
 * to an Excel XML spreadsheet, and checks that the Crystal Reports runtime is present or starts
 * its installer. PrepareGeneralReport drives the grid report. setVisibilityGridColumns builds the
 * GridColumnsDefinition matrix, and the width, digit and row helpers fill GeneralReport arrays
 * sized from it. calculateNumOfColumns decides how many columns fit the page, and activateColumns
 * writes formula text and positions into the template's numbered objects. ExportReportToExcel
 * reuses the filter, sort and yes/no rules, fetches its template through TransferFileFromServer
 * and hands a flattened table to ExportToExcel, which fills placeholders in the template text. The
 * GeneralReport held by the DefiniceSestavy is the state that carries results from one step to the
 * next.
 */
namespace CYVETO.CYVETOFramework
{
	using System;
	using CYVETO.Sestavy;
	using System.Collections;
	using System.Data;
	using System.IO;
	using System.Reflection;
	using System.Diagnostics;
	using System.Text.RegularExpressions;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using Excel = Microsoft.Office.Interop.Excel;


	public class ReportUtility
	{
		/// <summary>
		/// Private so that nothing outside can create an instance; every other member is static.
		/// </summary>
		private ReportUtility()
		{
		}

	  /// <summary>
	  /// Zjistí verzi Crystal Reports, na kterou odkazuje aplikace, a případně spustí instalaci
	  /// </summary>
	  /// <param name="fullStartUpFilePath">cesta ke spouštěnému souboru aplikace</param>
	  /// <returns>true, pokud se má aplikace zavřít</returns>
		public static bool ZjistiVerziCrystaluANainstalujVyssi(string fullStartUpFilePath)
		{
			// Stays false unless the startup file references the Crystal engine in a version that
			// differs from the installed one; true tells the caller to close so the installer can
			// run.
			bool zavriAplikaci = false;
			bool jeCRInstalr = false;

			if (System.IO.File.Exists(fullStartUpFilePath))
			{
				// The startup assembly is loaded only to read its reference list; a missing file
				// skips the whole check and returns false.
				AssemblyName[] refAss = Assembly.LoadFile(fullStartUpFilePath).GetReferencedAssemblies();

				// Stays in place when no reference matches, which keeps the install branch below
				// from running.
				string crVersion = "Neni potreba";
				AssemblyName aName = null;

				// If several references match, the last one wins.
				foreach (AssemblyName asn in refAss)
				{
					if (asn.FullName.IndexOf("CrystalDecisions.CrystalReports.Engine") > -1)
					{
						aName = asn;
						crVersion = asn.Version.ToString();
					}
				}

				if (aName != null)
				{
					// Kept when the loaded assembly has no SatelliteContractVersionAttribute; it
					// never equals a real version string, so the install branch is taken.
					string instalVersion = "A";

					try
					{
						// Loads the installed engine by the referenced full name and takes its
						// SatelliteContractVersionAttribute as the installed version.
						Assembly a = Assembly.LoadWithPartialName(aName.FullName);
						object[] o = a.GetCustomAttributes(true);

						foreach (object op in o)
						{
							if (op is
							System.Resources.SatelliteContractVersionAttribute)
							{
								instalVersion = ((System.Resources.SatelliteContractVersionAttribute)op).Version.ToString();

								break;
							}
						}

						// Creating a document proves the runtime actually works; a throw here or
						// in the loading above sets a value that never matches.
						vytvorCRReportDokument();
					}
					catch
					{
						instalVersion = "chybka";
					}

					// Only an exact match of the two version strings counts as installed, e.g.
					// a.b.c.d against a.b.c.d.
					jeCRInstalr = instalVersion == crVersion;

					if (!jeCRInstalr && crVersion != "Neni potreba")
					{
						zavriAplikaci = true;
						// The batch is expected in a CrystalReports folder beside the startup
						// file; the call blocks until the batch ends.
						nainstalujCR(System.IO.Path.Combine(Path.GetDirectoryName(fullStartUpFilePath), @"CrystalReports\install.bat"));
					}
				}
			}




			return zavriAplikaci;
		}

		/// <summary>
		/// Runs the batch hidden and waits for it. The process-wide current directory is switched
		/// to the batch's folder only around Start, because a child started without the shell
		/// inherits the parent's working directory; it is restored right after, so the rest of the
		/// application keeps its directory during the install.
		/// </summary>
		private static void nainstalujCR(string file)
		{
			ProcessStartInfo si = new ProcessStartInfo(file);

			string currDir = System.Environment.CurrentDirectory;

			System.Environment.CurrentDirectory = Path.GetDirectoryName(file);


			// Shell execution is off so that CreateNoWindow and output redirection take effect.
			si.UseShellExecute = false;
			si.RedirectStandardOutput = true;
			si.RedirectStandardError = true;
			si.ErrorDialog = true;
			si.CreateNoWindow = true;

			Process pr = new Process();
			pr.StartInfo = si;
			pr.Start();

			System.Environment.CurrentDirectory = currDir;

			// Waiting happens after the directory is restored, so the change is not held for the
			// whole install.
			pr.WaitForExit();
		}

		/// <summary>
		/// Ověří zda jsou crystal dll na komp instalovány
		/// </summary>
		/// <returns></returns>
		public static bool IsCrystalReports()
		{
			bool crOk = false;

			// Any exception from creating a document counts as not installed; user and machine
			// name are logged and false is returned instead of throwing.
			try
			{
				vytvorCRReportDokument();
				crOk = true;
			}
			catch (Exception)
			{
				// The user field is the user name, an underscore and the machine name.
				String exMessage = String.Format("INFO:CrystalNotFound\nUživatel={0}", System.Environment.UserName + "_" + System.Environment.MachineName);
				CYVETOError.UserErrors(new Exceptions.OnlyErrorLogException(exMessage));
			}

			return crOk;
		}

		/// <summary>
		/// Vytvoří a uvolní dokument sestavy - ověření dostupnosti CrystalReports
		/// </summary>
		private static void vytvorCRReportDokument()
		{
			// Only construction matters: the document is disposed at once, and a missing or broken
			// runtime shows up as an exception to the caller.
			CrystalDecisions.CrystalReports.Engine.ReportDocument report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			report.Dispose();
			report = null;
		}

		/// <summary>
		/// Prevede buffer na fyzicky soubor
		/// </summary>
		/// <param name="sPath">dest</param>
		/// <param name="buffer"></param>
		public static void SaveToDisk(string sPath, ref byte[] buffer)
		{
			//pokud soubour existuje a je ReadOnly tak se změní na tisknutelný,bez readonly nelze do něj zapisovat
			if (System.IO.File.Exists(sPath) && (System.IO.File.GetAttributes(sPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
			{
				// XOR only removes the flag here, because this branch runs just when ReadOnly is
				// set.
				System.IO.File.SetAttributes(sPath, System.IO.File.GetAttributes(sPath) ^ System.IO.FileAttributes.ReadOnly);
			}
			// FileMode.Create truncates an existing file or makes a new one.
			System.IO.FileStream fStream = new System.IO.FileStream(sPath, FileMode.Create, FileAccess.Write);
			System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fStream);
			bw.Write(buffer);
			bw.Close();
			fStream.Close();
			// Clears the caller's variable through ref, so callers must not use their array after
			// this call.
			buffer = null;
		}



		/// <summary>
		/// Vrací dataset pro generickou sestavu - pripravu data ktere se budou evyzivat v sestave
		/// </summary>
		/// <param name="dataOriginal"></param>
		/// <param name="definiceSestavy"></param>
		/// <returns></returns>
		public static DataSet PrepareGeneralReport(DataSet dataOriginal, ref DefiniceSestavy definiceSestavy, ref CrystalDecisions.CrystalReports.Engine.ReportDocument reportDefinition)
		{
			// Builds the data for the generic template and sets up reportDefinition in place.
			// GridColumnsDefinition is built by setVisibilityGridColumns and every later step
			// reads it: the sort label, the arrays sized by its column count, and the new table's
			// columns and rows. The fitting column count can only be computed once widths are
			// known, and activateColumns needs that count. dataOriginal is changed: every table
			// after the first is moved into the returned DataSet.
			GeneralReport generalReport = definiceSestavy.GeneralReport;
			DataSet dsOUT = new DataSet();
			DataTable dtNew = new DataTable(dataOriginal.Tables[0].TableName);
			// The view carries filter and sort, so membership and order of the output rows follow
			// it.
			DataView dv = new DataView(dataOriginal.Tables[0]);

			if (generalReport.GridDataFilter != null && generalReport.GridDataFilter.Length != 0)
			{
				// A new view starts with an empty RowFilter, so the result begins with a space; it
				// is trimmed off before the filter is shown.
				dv.RowFilter = dv.RowFilter + " " + generalReport.GridDataFilter;
			}

			// Sets orientation and moves the fixed header and footer objects; it does not read the
			// column matrix.
			formatSections(ref reportDefinition, definiceSestavy.ReportPaperOrientation, generalReport);
			setVisibilityGridColumns(ref generalReport, ref dv);

			if (definiceSestavy.GeneralReport.GridDataSort != null && definiceSestavy.GeneralReport.GridDataSort.Length > 0)
			{
				// An existing sort key stays first and the grid sort is appended after a comma.
				if (dv.Sort.Length != 0)
				{
					dv.Sort = dv.Sort + "," + definiceSestavy.GeneralReport.GridDataSort;
				}
				else
				{
					dv.Sort += definiceSestavy.GeneralReport.GridDataSort;
				}
			}

			// Edits go into ht, which is assigned back to FormulaFields once the sort and filter
			// labels are set.
			Hashtable ht = definiceSestavy.FormulaFields;
			string orderNamesVisible;

			if (dv.Sort != null)
			{
				if (!dv.Sort.Length.Equals(0))
				{
					// Makes a readable label: ' Desc' and ' Asc' become Czech words, then each
					// column name followed by a space is swapped for its caption. In 'Cena Desc'
					// the name is followed by a space and becomes the caption; a last key with no
					// direction has no trailing space after Trim and keeps its raw name.
					orderNamesVisible = dv.Sort.Trim().Replace(" Desc", " Sestupně").Replace(" Asc", " Vzestupně");

					for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
					{
						orderNamesVisible = orderNamesVisible.Replace(generalReport.GridColumnsDefinition[0, i] + " ", generalReport.GridColumnsDefinition[1, i] + " ");
					}

					if (!ht.ContainsKey("sort"))
					{
						ht.Add("sort", "Třídění sestavy: " + orderNamesVisible);
					}
					else
					{
						ht["sort"] = "Třídění sestavy: " + orderNamesVisible;
					}
				}
			}

			string varAgendaName = null, varFilterName = null, varFilterNameVisible = null;

			if (definiceSestavy.GeneralTemplate && definiceSestavy.GeneralReport.AgendaDataFilter != null && definiceSestavy.GeneralReport.AgendaDataFilter.Trim().Length > 0)
			{
				// Only the text after the first '>>' is shown: 'A>>B' gives 'B', and text without
				// the marker is shown whole.
				varAgendaName = definiceSestavy.GeneralReport.AgendaDataFilter;
				int position = varAgendaName.IndexOf(">>");

				if (position < 0)
				{
					position = 0;
				}
				else
				{
					position += 2;
				}

				varAgendaName = varAgendaName.Substring(position, varAgendaName.Length - position);
			}

			if (definiceSestavy.ShowFilter)
			{
				if (!dv.RowFilter.Length.Equals(0))
				{
					// The trimmed filter expression is turned into readable wording by
					// vratCSSynataxi.
					varFilterName = vratCSSynataxi(dv.RowFilter.Trim());
				}

				string middle = "";

				if (varAgendaName != null && varFilterName != null)
				{
					middle = " a zároveň ";
				}

				// Null parts join as empty text, so with only one part present the label is just
				// that part.
				varFilterNameVisible = varAgendaName + middle + varFilterName;

				if (varAgendaName != null || varFilterName != null)
				{
					if (!ht.ContainsKey("filter"))
					{
						ht.Add("filter", "Filtr sestavy: " + varFilterNameVisible);
					}
					else
					{
						ht["filter"] = "Filtr sestavy: " + varFilterNameVisible;
					}
				}
				else
				{
					if (!ht.ContainsKey("filter"))
					{
						ht.Add("filter", "Filtr sestavy: žádný");
					}
					else
					{
						ht["filter"] = "Filtr sestavy: žádný";
					}
				}
			}
			else
			{
				// With the filter hidden, an existing entry is blanked rather than removed, and no
				// entry is added.
				if (ht.ContainsKey("filter"))
				{
					ht["filter"] = "";
				}
			}

			definiceSestavy.FormulaFields = ht;

			// One slot per visible column, starting at zero; the helpers below grow each slot to
			// the largest value found.
			generalReport.GridColumnsNumberZero = new int[generalReport.GridColumnsDefinition.GetLength(1)];
			generalReport.GridColumnsNumberDigits = new int[generalReport.GridColumnsDefinition.GetLength(1)];
			generalReport.GridColumnsWidth = new int[generalReport.GridColumnsDefinition.GetLength(1)];

			// insertRows fills this per column, overwriting it on every row, so activateColumns
			// applies what the last row left.
			Alignment[] align = new Alignment[generalReport.GridColumnsDefinition.GetLength(1)];

			createColumns(ref dtNew, ref dv, ref generalReport, ref definiceSestavy);
			calculateColumnsWidth(ref dv, ref generalReport, definiceSestavy.ReportPaperOrientation);

			// Rows are copied after widths are measured; both walk the same filtered and sorted
			// view.
			insertRows(ref dtNew, ref dv, ref generalReport, ref align);

			generalReport.GridMaxNumOfColumns = calculateNumOfColumns(ref generalReport, definiceSestavy.ReportPaperOrientation);

			// Capped at 20 because activateColumns addresses template objects by index up to this
			// count.
			if (generalReport.GridMaxNumOfColumns > 20)
			{
				generalReport.GridMaxNumOfColumns = 20;
			}

			activateColumns(ref reportDefinition, ref generalReport, ref dtNew, ref dv, align);
			setReportGrid(ref reportDefinition, definiceSestavy.ReportPaperOrientation, generalReport.ShowReportGrid);
			setReportFrame(ref reportDefinition, definiceSestavy.ReportPaperOrientation, generalReport.ShowReportFrames);

			// Hides the footer sum label and lines when none of the summary fields is among the
			// columns that fit on the page.
			if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
			{
				bool areThere = false;
				foreach (string col in generalReport.SummaryFields)
				{
					for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
					{
						if (col.Equals(generalReport.GridColumnsDefinition[0, i]) && i < generalReport.GridMaxNumOfColumns)
						{
							areThere = true;
							break;
						}

						if (areThere)
						{
							break;
						}
					}
				}

				if (!areThere)
				{
					int idx = returnIndexOfSection("ReportFooter", reportDefinition);

					reportDefinition.ReportDefinition.Sections[idx].ReportObjects["txtSum"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idx].ReportObjects["lnSumh"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idx].ReportObjects["lnSumhL"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idx].ReportObjects["lnSumd"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idx].ReportObjects["lnSumdL"].ObjectFormat.EnableSuppress = true;
				}
			}

			dsOUT.Tables.Add(dtNew);

			// A DataTable can belong to only one DataSet, so each extra table is removed from
			// dataOriginal before being added; index 1 is always taken because each removal shifts
			// the rest down.
			if (dataOriginal.Tables.Count > 1)
			{
				DataTable newInRow = null;

				while (dataOriginal.Tables.Count > 1)
				{
					newInRow = dataOriginal.Tables[1];
					dataOriginal.Tables.Remove(newInRow);
					dsOUT.Tables.Add(newInRow);
				}

				newInRow = null;
			}

			// Stored back so the caller sees the column matrix, widths, digit counts and fitting
			// column count.
			definiceSestavy.GeneralReport = generalReport;

			return dsOUT;
		}

		//CREATE REPORT COLUMNS
		private static void createColumns(ref DataTable dtNew, ref DataView dv, ref GeneralReport generalReport, ref DefiniceSestavy definiceSestavy)
		{
			// Adds one output column per visible column and resets its flags. With GeneralTemplate
			// the columns are strings named by index ('0', '1', ...), matching the {Table.i}
			// references written by activateColumns; otherwise they copy the source name and type.
			// Row 2 marks a summary column with '1', and row 7 set to '-1' asks
			// calculateColumnsWidth to size it from the column sums once.
			for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
			{
				if (definiceSestavy.GeneralTemplate)
				{
					dtNew.Columns.Add(i.ToString(), System.Type.GetType("System.String"));
				}
				else
				{
					dtNew.Columns.Add(dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].ColumnName, dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].DataType);
				}

				generalReport.GridColumnsDefinition[2, i] = "0";
				generalReport.GridColumnsDefinition[7, i] = "0";

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					for (int j = 0; j < generalReport.SummaryFields.Length; j++)
					{
						if (generalReport.SummaryFields[j] == generalReport.GridColumnsDefinition[0, i])
						{
							generalReport.GridColumnsDefinition[2, i] = "1";
							generalReport.GridColumnsDefinition[7, i] = "-1";
							break;
						}
					}
				}

				generalReport.GridColumnsDefinition[3, i] = "0";
				generalReport.GridColumnsDefinition[4, i] = "1";
			}
		}

		/// <summary>
		/// Measures every cell of the view to find, per visible column, the widest content in
		/// report units, the longest text (matrix row 6), the most integer digits and the most
		/// decimals, then widens each column to fit its caption. Page width is 10100 in portrait
		/// and 14800 in landscape; a cell wider than the page sets its column to 10000 or 14800.
		/// </summary>
		private static void calculateColumnsWidth(ref DataView dv, ref GeneralReport generalReport, ReportUtility.ReportPaperOrientations reportPaperOrientation)
		{
			//10100 = PageA4
			int pageWidth = 10100;

			if (reportPaperOrientation.Equals(ReportPaperOrientations.Landscape))
			{
				//14800 = PageA4
				pageWidth = 14800;
			}

			for (int iR = 0; iR < dv.Count; iR++)
			{
				for (int iC = 0; iC < generalReport.GridColumnsDefinition.GetLength(1); iC++)
				{
					int len = 0;

					string sTyp = dv.Table.Columns[generalReport.GridColumnsDefinition[0, iC]].DataType.ToString();

					if (sTyp.Equals("System.DateTime"))
					{
						// Dates get a fixed width of 900 whatever their text.
						len = 900;
					}
					else
					{
						// Row 6 keeps the longest text seen; insertRows later centres text columns
						// whose longest value is at most 3 characters.
						if (Convert.ToInt32(generalReport.GridColumnsDefinition[6, iC]) < Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]]).Length)
						{
							generalReport.GridColumnsDefinition[6, iC] = Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Length);
						}

						if (generalReport.GridColumnsDefinition[2, iC] == "1")
						{
							// Summary columns are sized once, on the first row, from the larger
							// text of the positive sum and the negative sum, so the width also
							// fits the footer total; row 7 then becomes '1' and later rows add a
							// length of 0.
							if (generalReport.GridColumnsDefinition[7, iC] == "-1")
							{
								object vMax = dv.Table.Compute(string.Format("sum({0})", generalReport.GridColumnsDefinition[0, iC]), string.Format("{0} > 0", generalReport.GridColumnsDefinition[0, iC]));
								object vMin = dv.Table.Compute(string.Format("sum({0})", generalReport.GridColumnsDefinition[0, iC]), string.Format("{0} < 0", generalReport.GridColumnsDefinition[0, iC]));

								// The longer text wins: 1500 against -20000 keeps -20000.
								if (Convert.ToString(vMax).Length < Convert.ToString(vMin).Length)
								{
									vMax = vMin;
								}

								len = calculateColumnWidth(Convert.ToString(vMax).TrimEnd(), 50, 140, 95, 120);

								generalReport.GridColumnsDefinition[7, iC] = "1";
							}
						}
						else
						{
							len = calculateColumnWidth(Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]]).TrimEnd(), 50, 140, 95, 120);
						}
					}

					if (len > pageWidth)
					{
						if (reportPaperOrientation.Equals(ReportUtility.ReportPaperOrientations.Portrait))
						{
							generalReport.GridColumnsWidth[iC] = 10000;
						}
						else
						{
							generalReport.GridColumnsWidth[iC] = 14800;
						}
					}
					else
					{
						if (generalReport.GridColumnsWidth[iC] < len)
						{
							generalReport.GridColumnsWidth[iC] = len;
						}
					}

					// Integer digits are counted only for non-empty cells.
					if (sTyp.Equals("System.Int16") || sTyp.Equals("System.Int32") || sTyp.Equals("System.Int64") || sTyp.Equals("System.Byte"))
					{
						if (!dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals(""))
						{
							calculateCountOfDigits(iR, iC, "Int", ref dv, ref generalReport);
						}
					}

					// Floating and decimal columns record both integer digits and decimals for
					// each cell.
					if (sTyp.Equals("System.Single") || sTyp.Equals("System.Decimal") || sTyp.Equals("System.Double"))
					{
						calculateCountOfDigits(iR, iC, sTyp, ref dv, ref generalReport);
						calculateCountOfDesDigits(iR, iC, ref dv, ref generalReport);
					}
				}
			}

			setColumnsWidth(ref generalReport);
		}

		/// <summary>
		/// Estimates printed width by adding a per-character amount: iSmall for the narrow signs
		/// and i, l, j; iBig for M and W; iUpper for m, w and every character unchanged by ToUpper,
		/// which includes capitals and digits; iLower for the rest. With 50, 140, 95, 120 the text
		/// 'Ab1' gives 120 + 95 + 120 = 335. Null gives 0.
		/// </summary>
		private static int calculateColumnWidth(string sHodnota, int iSmall, int iBig, int iLower, int iUpper)
		{
			//letter i
			string ziO = "iI .,+-lj!'|:;][{}()*";
			//write M and W
			string ziX = "MW";
			int res = 0;

			if (sHodnota != null)
			{
				for (int i = 0; i < sHodnota.Length; i++)
				{
					if (ziO.IndexOf(sHodnota.Substring(i, 1), 0, ziO.Length) > -1)
					{
						res += iSmall;
					}
					else if (ziX.IndexOf(sHodnota.Substring(i, 1), 0, ziX.Length) > -1)
					{
						res += iBig;
					}
					else if (sHodnota.Substring(i, 1).Equals(sHodnota.Substring(i, 1).ToUpper()) || "mw".IndexOf(sHodnota.Substring(i, 1), 0, 2) > -1)
					{
						res += iUpper;
					}
					else
					{
						res += iLower;
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Keeps the largest count of integer characters for column iC. For floating types only the
		/// part before the decimal separator counts, so in a comma culture '-123,45' gives '-123',
		/// 4 characters; for 'Int' the whole text counts, minus sign included.
		/// </summary>
		private static void calculateCountOfDigits(int iR, int iC, string sTyp, ref DataView dv, ref GeneralReport generalReport)
		{
			int digits = 0;

			switch (sTyp)
			{
				case "System.Single":
					digits = returnFullNumber(dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString()).Length;
					break;
				case "System.Decimal":
					digits = returnFullNumber(dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString()).Length;
					break;
				case "System.Double":
					digits = returnFullNumber(dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString()).Length;
					break;
				case "Int":
					digits = Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]]).ToString().Length;
					break;
			}

			if (generalReport.GridColumnsNumberDigits[iC] < digits)
			{
				generalReport.GridColumnsNumberDigits[iC] = digits;
			}
		}

		/// <summary>
		/// Counts characters after the last decimal separator of the cell text and keeps the
		/// largest per column in GridColumnsNumberZero, which activateColumns uses as decimal
		/// places. 1/3 is formatted only to learn the separator the current culture prints: a comma
		/// in it means comma, otherwise a point. '12,345' in a comma culture gives 3; text without
		/// a separator gives -1, which never raises the stored count.
		/// </summary>
		private static void calculateCountOfDesDigits(int iR, int iC, ref DataView dv, ref GeneralReport generalReport)
		{
			decimal x = 1;
			decimal y = 3;
			decimal v = x / y;

			string pointSign = (v.ToString().LastIndexOf(",") == -1) ? "." : ",";
			string number = dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString();

			int digits = 0;

			digits = number.LastIndexOf(pointSign);

			if (digits != -1)
			{
				digits = number.Substring(digits + 1).Length;
			}

			if (generalReport.GridColumnsNumberZero[iC] < digits)
			{
				generalReport.GridColumnsNumberZero[iC] = digits;
			}
		}

		/// <summary>
		/// Cuts the text at the last decimal separator of the current culture, found the same way
		/// as in calculateCountOfDesDigits; text without one comes back unchanged.
		/// </summary>
		private static string returnFullNumber(string sNumber)
		{
			decimal x = 1;
			decimal y = 3;
			decimal v = x / y;

			string pointSign = (v.ToString().LastIndexOf(",") == -1) ? "." : ",";

			int iPos = 0;

			iPos = sNumber.LastIndexOf(pointSign);

			if (iPos != -1)
			{
				sNumber = sNumber.Substring(0, iPos);
			}

			return sNumber;
		}

		/// <summary>
		/// Widens each column so its caption fits, measured with the larger heading amounts 60,
		/// 160, 120 and 130.
		/// </summary>
		private static void setColumnsWidth(ref GeneralReport generalReport)
		{
			int iWidth = 0;

			for (int i = 0; i < generalReport.GridColumnsWidth.Length; i++)
			{
				iWidth = calculateColumnWidth(generalReport.GridColumnsDefinition[1, i].ToString().Trim(), 60, 160, 120, 130);

				if (iWidth > generalReport.GridColumnsWidth[i])
				{
					generalReport.GridColumnsWidth[i] = iWidth;
				}
			}
		}

		/// <summary>
		/// Copies each view row into dtNew in view order and sets an alignment per column. Each
		/// cell is first copied as is, then rewritten by source type: byte arrays and strings as
		/// text, dates as dd.MM.yyyy, and non-empty integers flagged in row 5, as well as non-empty
		/// booleans, as 'Ano' or 'Ne'.
		/// </summary>
		private static void insertRows(ref DataTable dtNew, ref DataView dv, ref GeneralReport generalReport, ref Alignment[] aAlign)
		{
			for (int iR = 0; iR < dv.Count; iR++)
			{
				DataRow dRow = dtNew.NewRow();

				for (int iC = 0; iC < generalReport.GridColumnsDefinition.GetLength(1); iC++)
				{
					dRow[iC] = dv[iR][generalReport.GridColumnsDefinition[0, iC]];

					#region DataType

					string sType = dv.Table.Columns[generalReport.GridColumnsDefinition[0, iC]].DataType.ToString();

					if (sType.Equals("System.Byte[]"))
					{
						dRow[iC] = Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]]);
						aAlign[iC] = Alignment.LeftAlign;
					}

					if (sType.Equals("System.String"))
					{
						dRow[iC] = Convert.ToString(dv[iR][generalReport.GridColumnsDefinition[0, iC]]);

						// Text columns whose longest value is at most 3 characters are centred,
						// the others left-aligned.
						if (Convert.ToInt16(generalReport.GridColumnsDefinition[6, iC]) <= 3)
						{
							aAlign[iC] = Alignment.HorizontalCenterAlign;
						}
						else
						{
							aAlign[iC] = Alignment.LeftAlign;
						}
					}

					if (sType.Equals("System.Char"))
					{
						dRow[iC] = Convert.ToChar(dv[iR][generalReport.GridColumnsDefinition[0, iC]]);
						aAlign[iC] = Alignment.LeftAlign;
					}

					if (sType.Equals("System.DateTime"))
					{
						if (!dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals(""))
						{
							dRow[iC] = returnFormatedDate(Convert.ToDateTime(dv[iR][generalReport.GridColumnsDefinition[0, iC]]));
						}
						else
						{
							// An empty date stays empty: an empty string in a string column,
							// DBNull in a typed one.
							dRow[iC] = dtNew.Columns[iC].DataType == typeof(string) ? (object)"" : DBNull.Value;
						}

						aAlign[iC] = Alignment.HorizontalCenterAlign;
					}

					// Numbers keep the copied value and are right-aligned; an empty cell leaves
					// the alignment set by an earlier row.
					if (sType.Equals("System.Single") || sType.Equals("System.Decimal") || sType.Equals("System.Double"))
					{
						if (!dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals(""))
						{
							aAlign[iC] = Alignment.RightAlign;
						}
					}

					if (sType.Equals("System.Int16") || sType.Equals("System.Int32") || sType.Equals("System.Int64") || sType.Equals("System.Boolean") || sType.Equals("System.Byte"))
					{
						if (dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals(""))
						{
							// Row 5 set to '1' marks a yes/no column; an empty flagged cell prints
							// 'Ne'.
							if (generalReport.GridColumnsDefinition[5, iC].Equals("1"))
							{
								dRow[iC] = "Ne";
								aAlign[iC] = Alignment.HorizontalCenterAlign;
							}
						}
						else
						{
							if (generalReport.GridColumnsDefinition[5, iC].Equals("1") || sType.Equals("System.Boolean"))
							{
								// '0', 'false' and 'ne' in any letter case mean no; any other
								// non-empty value means yes, so 2 or 'True' give 'Ano'.
								if (dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals("0") || dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().ToLower().Equals("false") || dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().ToLower().Equals("ne"))
								{
									dRow[iC] = "Ne";
								}
								else
								{
									dRow[iC] = "Ano";
								}

								aAlign[iC] = Alignment.HorizontalCenterAlign;
							}
							else
							{
								dRow[iC] = dv[iR][generalReport.GridColumnsDefinition[0, iC]];
								aAlign[iC] = Alignment.RightAlign;
							}
						}
					}

					#endregion
				}

				dtNew.Rows.Add(dRow);
			}
		}

		/// <summary>
		/// Pads day and month to two digits, so day 5 and month 3 give '05.03.' followed by the
		/// full year.
		/// </summary>
		private static string returnFormatedDate(System.DateTime dDatum)
		{
			string den = "";
			string mesic = "";
			string rok = "";

			den = dDatum.Day.ToString().Length == 1 ? "0" + dDatum.Day.ToString() : dDatum.Day.ToString();
			mesic = dDatum.Month.ToString().Length == 1 ? "0" + dDatum.Month.ToString() : dDatum.Month.ToString();
			rok = dDatum.Year.ToString();

			return den + "." + mesic + "." + rok;
		}

		#region  AbleColumns

		/// <summary>
		/// Counts how many leading columns fit across the page. It starts from 10100 (portrait) or
		/// 14800 (landscape) less a 60 margin. Each column then takes its width (85% above 4000,
		/// 90% from 2501 to 3998, otherwise whole) plus a 60 gap. In portrait, widths 3000, 5000,
		/// 2000 and 1000 give 10040 - 2760 = 7280, then 2970, then 910, and 1000 drives the budget
		/// negative, so 3 is returned. If every column fits, the column count is returned.
		/// </summary>
		private static int calculateNumOfColumns(ref GeneralReport generalReport, ReportUtility.ReportPaperOrientations reportPaperOrientation)
		{
			int maxWidth = 10100;

			if (reportPaperOrientation.Equals(ReportPaperOrientations.Landscape))
			{
				maxWidth = 14800;
			}

			int width = maxWidth;

			width -= 60;

			int iC = 0;
			for (iC = 0; iC < generalReport.GridColumnsDefinition.GetLength(1); iC++)
			{
				//kdyz je pole prliz siroke tak ubereme jeste jednou
				if (generalReport.GridColumnsWidth[iC] > 4000)
				{
					width -= Convert.ToInt32(generalReport.GridColumnsWidth[iC] * Convert.ToDouble(0.85));
				}
				else
				{
					if (generalReport.GridColumnsWidth[iC] > 2500 && generalReport.GridColumnsWidth[iC] < 3999)
					{
						width -= Convert.ToInt32(generalReport.GridColumnsWidth[iC] * Convert.ToDouble(0.9));
					}
					else
					{
						width -= generalReport.GridColumnsWidth[iC];
					}
				}

				//odecteme okraj okolo vsech poli - levy i pravy
				width -= 60;

				//kdyz se uz neves tak to zabalime
				if (width < 0)
				{
					break;
				}
			}

			return iC;
		}

		#endregion

		#region ActivateColumns

		/// <summary>
		/// Writes formula text and lays out template objects for the first GridMaxNumOfColumns
		/// columns. Objects are found by names built from the column index: d{i} for values, p{i}
		/// for captions, s{i} and ds{i} for running sums, so the template must hold these for each
		/// index used. Three passes follow: formula text, then alignment and number format, then
		/// horizontal positions.
		/// </summary>
		private static void activateColumns(ref CrystalDecisions.CrystalReports.Engine.ReportDocument reportDefinition, ref GeneralReport generalReport, ref DataTable dtNew, ref DataView dv, Alignment[] aAlign)
		{
			CrystalDecisions.CrystalReports.Engine.FormulaFieldDefinitions FFD = reportDefinition.DataDefinition.FormulaFields;

			string sType;

			for (int i = 0; i < (generalReport.GridColumnsDefinition.GetLength(1) < generalReport.GridMaxNumOfColumns ? generalReport.GridColumnsDefinition.GetLength(1) : generalReport.GridMaxNumOfColumns); i++)
			{
				sType = dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].DataType.ToString();

				if (sType.Equals("System.DateTime"))
				{
					// References the output column by its index name, e.g. {T.0} for the first
					// column of a table named T; dates and plain numbers are wrapped in
					// parentheses.
					FFD["d" + Convert.ToString(i)].Text = "({" + dtNew.TableName + "." + Convert.ToString(i) + "})";
				}
				else
				{
					if (sType.Equals("System.Double") || sType.Equals("System.Single") || sType.Equals("System.Decimal") || sType.Equals("System.Int16") || sType.Equals("System.Boolean") || sType.Equals("System.Int32") || sType.Equals("System.Int64"))
					{
						// Yes/no columns hold 'Ano'/'Ne' text, so they are referenced plainly and
						// never summed; unflagged booleans are also referenced plainly.
						if (generalReport.GridColumnsDefinition[5, i].Equals("1"))
						{
							FFD["d" + Convert.ToString(i)].Text = "{" + dtNew.TableName + "." + Convert.ToString(i) + "}";
						}
						else if (sType != "System.Boolean")
						{
							FFD["d" + Convert.ToString(i)].Text = "({" + dtNew.TableName + "." + Convert.ToString(i) + "})";

							if (generalReport.GridColumnsDefinition[2, i].Equals("1"))
							{
								if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
								{
									// s{i} adds d{i} into a shared number variable as records
									// print, skipping values that are not numeric text; ds{i}
									// reads that variable for the footer total.
									FFD["s" + Convert.ToString(i)].Text = "shared numberVar ds" + Convert.ToString(i) + " ; WhilePrintingRecords ; " +
									"if NumericText ({@d" + Convert.ToString(i) + "}) then ds" + Convert.ToString(i) + " :=  ds" + Convert.ToString(i) + " +ToNumber({@d" + Convert.ToString(i) + "});";

									FFD["ds" + Convert.ToString(i)].Text = "shared numberVar ds" + Convert.ToString(i) + " ; ds" + Convert.ToString(i);
								}
							}
						}
						else
						{
							FFD["d" + Convert.ToString(i)].Text = "{" + dtNew.TableName + "." + Convert.ToString(i) + "}";
						}
					}
					else
					{
						FFD["d" + Convert.ToString(i)].Text = "{" + dtNew.TableName + "." + Convert.ToString(i) + "}";
					}
				}
			}

			for (int i = 0; i < (generalReport.GridColumnsDefinition.GetLength(1) < generalReport.GridMaxNumOfColumns ? generalReport.GridColumnsDefinition.GetLength(1) : generalReport.GridMaxNumOfColumns); i++)
			{
				// Captions become string literals in single quotes.
				FFD["p" + Convert.ToString(i)].Text = " '" + generalReport.GridColumnsDefinition[1, i] + "' ";
			}

			FFD = null;

			// A section name that no section has gives index 0.
			int idxDetail = returnIndexOfSection("Detail", reportDefinition);
			int idxPageHeader = returnIndexOfSection("PageHeader", reportDefinition);
			int idxReportFooter = returnIndexOfSection("ReportFooter", reportDefinition);

			CrystalDecisions.CrystalReports.Engine.FieldObject fo, fo1, fo2;

			// Alignment goes to both the detail and the header object. Without summary fields fo1
			// is the detail object itself, so its formatting is not repeated.
			for (int i = 0; i < (aAlign.Length > generalReport.GridMaxNumOfColumns ? generalReport.GridMaxNumOfColumns : aAlign.Length); i++)
			{
				sType = dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].DataType.ToString();

				fo = reportDefinition.ReportDefinition.Sections[idxDetail].ReportObjects["d" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;
				fo2 = reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["p" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					fo1 = reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["ds" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;
				}
				else
				{
					fo1 = fo;
				}

				fo.ObjectFormat.HorizontalAlignment = aAlign[i];
				fo2.ObjectFormat.HorizontalAlignment = aAlign[i];

				// Integer and floating columns get as many decimal places as the largest count
				// found; errors from the format objects are ignored.
				if (sType.Equals("System.Double") || sType.Equals("System.Single") || sType.Equals("System.Int16") || sType.Equals("System.Int32") || sType.Equals("System.Int64"))
				{
					try
					{
						fo.FieldFormat.NumericFormat.RoundingFormat = CrystalDecisions.Shared.RoundingFormat.RoundToBillionth;
						fo.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(generalReport.GridColumnsNumberZero[i]);

						if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
						{
							fo1.FieldFormat.NumericFormat.RoundingFormat = CrystalDecisions.Shared.RoundingFormat.RoundToBillionth;
							fo1.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(generalReport.GridColumnsNumberZero[i]);
						}
					}
					catch { }
				}
				else
				{
					if (sType.Equals("System.Decimal"))
					{
						try
						{
							fo.FieldFormat.NumericFormat.RoundingFormat = CrystalDecisions.Shared.RoundingFormat.RoundToBillionth;

							// Decimal columns show at least 2 decimal places, so a largest count
							// of 0 or 1 still gives 2.
							if (Convert.ToInt16(generalReport.GridColumnsNumberZero[i]) < 2)
							{
								fo.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(2);
							}
							else
							{
								fo.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(generalReport.GridColumnsNumberZero[i]);
							}

							if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
							{
								fo1.FieldFormat.NumericFormat.RoundingFormat = CrystalDecisions.Shared.RoundingFormat.RoundToBillionth;

								if (Convert.ToInt16(generalReport.GridColumnsNumberZero[i]) < 2)
								{
									fo1.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(2);
								}
								else
								{
									fo1.FieldFormat.NumericFormat.DecimalPlaces = Convert.ToInt16(generalReport.GridColumnsNumberZero[i]);
								}
							}
						}
						catch { }
					}
					else
					{
						// Leading-zero day and month and a four-digit year are set only when the
						// template field really is a date; string columns of the generic template
						// skip this.
						if (sType.Equals("System.DateTime") && fo.DataSource.ValueType.Equals(CrystalDecisions.Shared.FieldValueType.DateField))
						{
							fo.FieldFormat.DateFormat.DayFormat = CrystalDecisions.Shared.DayFormat.LeadingZeroNumericDay;
							fo.FieldFormat.DateFormat.MonthFormat = CrystalDecisions.Shared.MonthFormat.LeadingZeroNumericMonth;
							fo.FieldFormat.DateFormat.YearFormat = CrystalDecisions.Shared.YearFormat.LongYear;
						}
					}
				}
			}

			// Columns are packed left to right starting at 60; each left edge is the previous left
			// plus the header width plus a 60 gap.
			int iLeft = 60;

			for (int i = 0; i < (generalReport.GridColumnsWidth.Length > generalReport.GridMaxNumOfColumns ? generalReport.GridMaxNumOfColumns : generalReport.GridColumnsWidth.Length); i++)
			{
				fo = reportDefinition.ReportDefinition.Sections[idxDetail].ReportObjects["d" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					fo1 = reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["ds" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;
				}
				else
				{
					fo1 = fo;
				}

				fo.Left = iLeft;
				fo1.Left = iLeft;
				fo.Width = generalReport.GridColumnsWidth[i];

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					fo1.Width = generalReport.GridColumnsWidth[i];
				}

				fo2 = reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["p" + Convert.ToString(i + 1 - 1)] as CrystalDecisions.CrystalReports.Engine.FieldObject;
				fo2.Left = iLeft;
				fo2.Color = System.Drawing.Color.Black;

				// Wide columns get a narrower header, and GridColumnsWidth keeps that narrower
				// value: 5000 becomes 4400 (88%) and 3000 becomes 2700 (90%). After a first header
				// of 4400, the next column starts at 60 + 4400 + 60 = 4520.
				if (generalReport.GridColumnsWidth[i] > 4000)
				{
					generalReport.GridColumnsWidth[i] = Convert.ToInt16(generalReport.GridColumnsWidth[i] * Convert.ToDouble(0.88));
					fo2.Width = generalReport.GridColumnsWidth[i];
				}
				else
				{
					if (generalReport.GridColumnsWidth[i] > 2500 && generalReport.GridColumnsWidth[i] < 3999)
					{
						generalReport.GridColumnsWidth[i] = Convert.ToInt16(generalReport.GridColumnsWidth[i] * Convert.ToDouble(0.9));
						fo2.Width = generalReport.GridColumnsWidth[i];
					}
					else
					{
						fo2.Width = generalReport.GridColumnsWidth[i];
					}
				}

				iLeft += fo2.Width + 60;
			}

			fo1 = null;
			fo = null;
		}

		/// <summary>
		/// Returns the position of the first section with the given name, or 0, the first section,
		/// when none matches.
		/// </summary>
		private static int returnIndexOfSection(string sJmenoSekce, ReportDocument reportDefinition)
		{
			int iIndex = 0;

			for (int i = 0; i < reportDefinition.ReportDefinition.Sections.Count; i++)
			{
				if (reportDefinition.ReportDefinition.Sections[i].Name.Equals(sJmenoSekce))
				{
					iIndex = i;
					break;
				}
			}

			return iIndex;
		}

		#endregion

		#region FormatSections

		/// <summary>
		/// Sets paper orientation and switches between the template's portrait and landscape
		/// versions of header lines, sum lines and frame; names ending in 'L' are the landscape
		/// ones. In landscape the title and the closing text are stretched to 14350, the date moves
		/// to 11000, and the page-number objects move by the same offset.
		/// </summary>
		private static void formatSections(ref ReportDocument reportDefinition, ReportUtility.ReportPaperOrientations reportPaperOrientation, GeneralReport generalReport)
		{
			int idxPageHeader = returnIndexOfSection("PageHeader", reportDefinition);
			int idxPageFooter = returnIndexOfSection("PageFooter", reportDefinition);
			int idxReportHeader = returnIndexOfSection("ReportHeader", reportDefinition);
			int idxReportFooter = returnIndexOfSection("ReportFooter", reportDefinition);

			if (reportPaperOrientation.Equals(ReportPaperOrientations.Landscape))
			{
				reportDefinition.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Landscape;

				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["titulek"].Left = 0;
				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["titulek"].Width = 14350;

				int idxReportFooterC = returnIndexOfSection("ReportFooterC", reportDefinition);

				reportDefinition.ReportDefinition.Sections[idxReportFooterC].ReportObjects["pata"].Left = 0;
				reportDefinition.ReportDefinition.Sections[idxReportFooterC].ReportObjects["pata"].Width = 14350;

				int a = 0;
				// Offset of the date move: a date at 7000 gives 4000, which is then added to
				// txtPage and strana.
				a = 11000 - reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["datum"].Left;

				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["datum"].Left = 11000;

				reportDefinition.ReportDefinition.Sections[idxPageFooter].ReportObjects["txtPage"].Left = reportDefinition.ReportDefinition.Sections[idxPageFooter].ReportObjects["txtPage"].Left + a;
				reportDefinition.ReportDefinition.Sections[idxPageFooter].ReportObjects["strana"].Left = reportDefinition.ReportDefinition.Sections[idxPageFooter].ReportObjects["strana"].Left + a;

				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["lnPopish"].ObjectFormat.EnableSuppress = true;
				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["lnPopishL"].ObjectFormat.EnableSuppress = false;

				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["lnPopisd"].ObjectFormat.EnableSuppress = true;
				reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["lnPopisdL"].ObjectFormat.EnableSuppress = false;

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumh"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumhL"].ObjectFormat.EnableSuppress = false;

					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumd"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumdL"].ObjectFormat.EnableSuppress = false;
				}

				// The frame is looked for in the report header first; if accessing it there
				// throws, the page header is used.
				try
				{
					reportDefinition.ReportDefinition.Sections[idxReportHeader].ReportObjects["bx"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idxReportHeader].ReportObjects["bxL"].ObjectFormat.EnableSuppress = false;
				}
				catch
				{
					reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["bx"].ObjectFormat.EnableSuppress = true;
					reportDefinition.ReportDefinition.Sections[idxPageHeader].ReportObjects["bxL"].ObjectFormat.EnableSuppress = false;
				}
			}
			else
			{
				reportDefinition.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Portrait;

				if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
				{
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumh"].ObjectFormat.EnableSuppress = false;
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumhL"].ObjectFormat.EnableSuppress = true;

					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumd"].ObjectFormat.EnableSuppress = false;
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["lnSumdL"].ObjectFormat.EnableSuppress = true;
				}
			}

			// The footer sum label shows only when there are summary fields; without them a
			// template lacking that object is tolerated through the IndexOutOfRangeException.
			if (generalReport.SummaryFields != null && generalReport.SummaryFields.Length > 0)
			{
				reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["txtSum"].ObjectFormat.EnableSuppress = false;
			}
			else
			{
				try
				{
					reportDefinition.ReportDefinition.Sections[idxReportFooter].ReportObjects["txtSum"].ObjectFormat.EnableSuppress = true;
				}
				catch (System.IndexOutOfRangeException)
				{
				}

			}
		}

		#endregion

		#region SetVisibilityGridColumns

		/// <summary>
		/// Builds GridColumnsDefinition, a string matrix of 8 rows by visible column. From
		/// GridDataSetting, row 0 becomes the source column name, row 1 the caption and row 5 the
		/// yes/no flag; row 2 of a setting is its display order, and a negative order hides it. Row
		/// 6 starts at '0' as the running text length. Without settings, every table column is
		/// shown in table order under its own name.
		/// </summary>
		private static void setVisibilityGridColumns(ref GeneralReport generalReport, ref DataView dv)
		{
			if (generalReport.GridDataSetting != null)
			{
				if (generalReport.GridShowAllColumns)
				{
					// Showing all columns gives each hidden setting an order after the current
					// highest: orders 0, 2, -1, 1 give the hidden one 3, so four columns show.
					int nextOrder = 0;

					for (int i = 0; i < generalReport.GridDataSetting.GetLength(1); i++)
					{
						if (short.Parse(generalReport.GridDataSetting[2, i]) >= nextOrder)
						{
							nextOrder = short.Parse(generalReport.GridDataSetting[2, i]);
						}
					}

					nextOrder++;

					for (int i = 0; i < generalReport.GridDataSetting.GetLength(1); i++)
					{
						if (short.Parse(generalReport.GridDataSetting[2, i]) < 0)
						{
							generalReport.GridDataSetting[2, i] = nextOrder.ToString();
							nextOrder++;
						}
					}
				}

				int visibleCount = 0;

				for (int i = 0; i < generalReport.GridDataSetting.GetLength(1); i++)
				{
					if (short.Parse(generalReport.GridDataSetting[2, i]) >= 0)
					{
						visibleCount++;
					}
				}

				generalReport.GridColumnsDefinition = new string[8, visibleCount];

				// Slot iCol takes the setting whose order equals iCol, so orders are expected to
				// run 0, 1, 2 and so on; a slot that no order points to keeps null entries.
				for (int iCol = 0; iCol < visibleCount; iCol++)
				{
					for (int iSet = 0; iSet < generalReport.GridDataSetting.GetLength(1); iSet++)
					{
						if (iCol == short.Parse(generalReport.GridDataSetting[2, iSet]))
						{
							// The name goes through the table's Columns lookup, so the table's own
							// spelling is stored and a missing column fails here.
							generalReport.GridColumnsDefinition[0, iCol] = dv.Table.Columns[generalReport.GridDataSetting[0, iSet]].ColumnName;
							generalReport.GridColumnsDefinition[1, iCol] = generalReport.GridDataSetting[1, iSet];
							generalReport.GridColumnsDefinition[5, iCol] = generalReport.GridDataSetting[5, iSet];
							generalReport.GridColumnsDefinition[6, iCol] = "0";
						}
					}
				}
			}
			else
			{
				generalReport.GridColumnsDefinition = new string[8, dv.Table.Columns.Count];

				for (int i = 0; i < dv.Table.Columns.Count; i++)
				{
					generalReport.GridColumnsDefinition[0, i] = dv.Table.Columns[i].ColumnName;
					generalReport.GridColumnsDefinition[1, i] = dv.Table.Columns[i].ColumnName;
					generalReport.GridColumnsDefinition[5, i] = "0";
					generalReport.GridColumnsDefinition[6, i] = "0";
				}
			}
		}

		#endregion

		#region SetReportGrid

		/// <summary>
		/// Shows or hides the detail grid lines: the set for the current orientation follows
		/// showLines. In portrait the 'L' set is always hidden. In landscape the 'L' set and 'ldl',
		/// 'ldf' and 'ldh' follow showLines, and only 'ldr' is always hidden. A null document is
		/// left alone.
		/// </summary>
		private static void setReportGrid(ref ReportDocument reportDefinition, ReportUtility.ReportPaperOrientations reportPaperOrientation, bool showLines)
		{
			if (reportDefinition == null)
			{
				return;
			}

			int iSection = returnIndexOfSection("Detail", reportDefinition);

			//suppress ano - rucni nastaveni okrajů
			if (reportPaperOrientation.Equals(ReportPaperOrientations.Landscape))
			{
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldfL"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldhL"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldrL"].ObjectFormat.EnableSuppress = !showLines;

				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldl"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldr"].ObjectFormat.EnableSuppress = true;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldf"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldh"].ObjectFormat.EnableSuppress = !showLines;
			}
			else
			{
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldf"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldh"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldr"].ObjectFormat.EnableSuppress = !showLines;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldl"].ObjectFormat.EnableSuppress = !showLines;

				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldfL"].ObjectFormat.EnableSuppress = true;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldhL"].ObjectFormat.EnableSuppress = true;
				reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["ldrL"].ObjectFormat.EnableSuppress = true;
			}
		}

		#endregion

		#region SetReportFrame
		/// <summary>
		/// Shows the frame box for the current orientation according to showFrame and always hides
		/// the other box, looking in the report header first and in the page header if that throws.
		/// </summary>
		private static void setReportFrame(ref ReportDocument reportDefinition, ReportUtility.ReportPaperOrientations reportPaperOrientation, bool showFrame)
		{
			if (reportPaperOrientation.Equals(ReportPaperOrientations.Landscape))
			{
				int iSection = returnIndexOfSection("ReportHeader", reportDefinition);

				try
				{
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bxL"].ObjectFormat.EnableSuppress = !showFrame;
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bx"].ObjectFormat.EnableSuppress = true;
				}
				catch
				{
					iSection = returnIndexOfSection("PageHeader", reportDefinition);
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bxL"].ObjectFormat.EnableSuppress = !showFrame;
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bx"].ObjectFormat.EnableSuppress = true;
				}
			}
			else
			{
				int iSection = returnIndexOfSection("ReportHeader", reportDefinition);

				try
				{
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bx"].ObjectFormat.EnableSuppress = !showFrame;
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bxL"].ObjectFormat.EnableSuppress = true;
				}
				catch
				{
					iSection = returnIndexOfSection("PageHeader", reportDefinition);
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bx"].ObjectFormat.EnableSuppress = !showFrame;
					reportDefinition.ReportDefinition.Sections[iSection].ReportObjects["bxL"].ObjectFormat.EnableSuppress = true;
				}
			}
		}
		#endregion


		#region Synatax 
		/// <summary>
		/// Pokud je syntaxe v c# tvu, převede ji do cs tvaru
		/// </summary>
		/// <param name="syntaxe">syntaxe v csharp tvaru</param>
		/// <returns>udělá čitelně syntaxi pod cs</returns>
		public static string vratCSSynataxi(string syntaxe)
		{
			if (syntaxe != null)
			{
				// Rewrites a DataView filter expression into Czech wording with case-insensitive
				// patterns applied in order. LIKE becomes ' obsahuje ' before '%' signs are
				// dropped, and ' IS NULL' cannot match ' IS NOT NULL' because NOT sits between.
				// 'Cena > 5 AND Nazev LIKE '%ab%'' becomes 'Cena > 5 a zároveň Nazev obsahuje
				// 'ab''. Null comes back as null.
				string csSyntaxe = Regex.Replace(syntaxe, " [Aa][Nn][Dd] ", " a zároveň ");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Oo][Rr] ", " nebo ");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Ll][Ii][Kk][Ee] ", " obsahuje ");
				csSyntaxe = Regex.Replace(csSyntaxe, "%", "");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Ii][Ss] [Nn][Uu][Ll][Ll]", " je prázdný");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Ii][Ss] [Nn][Oo][Tt] [Nn][Uu][Ll][Ll]", " není prázdný");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Tt][Rr][Uu][Ee]", " Ano");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Ff][Aa][Ll][Ss][Ee]", " Ne");
				csSyntaxe = Regex.Replace(csSyntaxe, " [Ii][Nn]", " výčet");

				return csSyntaxe;
			}

			return syntaxe;
		}
		#endregion




		#region SetReport Entities

		/// <summary>
		/// The setting values 'rpt', 'doc', 'pdf' and 'html' read by SetSideProcessingAndFormat
		/// select these members.
		/// </summary>
		public enum ReportFormats
		{
			Rpt,
			Pdf,
			Doc,
			Html,
			/// <summary>Sestava Crystal Reports (totéž jako Rpt).</summary>
			CrystalReports = Rpt
		}

		public enum ReportOutputs
		{
			Preview,
			Printer,
			ExportToPdf,
			/// <summary>Náhled v prohlížeči (totéž jako Preview).</summary>
			ro_Viewer = Preview
		}

		/// <summary>
		/// The setting values 'clientactivated' and 'serveractivated' select these members.
		/// </summary>
		public enum SideProcessings
		{
			ClientActivated,
			ServerActivated
		}

		/// <summary>
		/// The extra names share the values of Portrait and Landscape, so the Equals checks in this
		/// class treat them alike.
		/// </summary>
		public enum ReportPaperOrientations
		{
			Portrait,
			Landscape,
			/// <summary>Na šířku (totéž jako Landscape).</summary>
			Horizontal = Landscape,
			ReportPaperOrientations_Portrait = Portrait,
			ReportPaperOrientations_Landscape = Landscape
		}
		#endregion

		#region SetSide Processing and Format

		/// <summary>
		/// Reads report format and processing side from the per-user, per-machine settings and
		/// stores them on the definition. Values match only in lower case; a missing or unknown
		/// value keeps Rpt and ClientActivated. Both are stored before the Crystal check, so they
		/// stay set even when it throws.
		/// </summary>
		public static void SetSideProcessingAndFormat(ref DefiniceSestavy definiceSestavy)
		{
			string pathName = @"NastaveniAplikace\Sestavy";
			ReportFormats reportFormat = ReportFormats.Rpt;

			string getAppSetting = CYVETO.CYVETOFramework.TransparentProxy.AvCompConfigSingl.GetProperty(definiceSestavy.User_id, definiceSestavy.MachineName, pathName + @"\ReportFormat", null);
			switch (getAppSetting)
			{
				case "rpt": reportFormat = ReportFormats.Rpt; break;
				case "doc": reportFormat = ReportFormats.Doc; break;
				case "pdf": reportFormat = ReportFormats.Pdf; break;
				case "html": reportFormat = ReportFormats.Html; break;
			}

			SideProcessings sideProcessing = SideProcessings.ClientActivated;

			getAppSetting = CYVETO.CYVETOFramework.TransparentProxy.AvCompConfigSingl.GetProperty(definiceSestavy.User_id, definiceSestavy.MachineName, pathName + @"\SideProcessing", null);
			switch (getAppSetting)
			{
				case "clientactivated": sideProcessing = SideProcessings.ClientActivated; break;
				case "serveractivated": sideProcessing = SideProcessings.ServerActivated; break;
			}

			definiceSestavy.ReportFormat = reportFormat;
			definiceSestavy.SideProcessing = sideProcessing;

			// Crystal Reports is needed for the rpt format or for client-side processing; without
			// it a message-box exception stops the caller.
			if (definiceSestavy.ReportFormat.Equals(ReportFormats.Rpt) || definiceSestavy.SideProcessing.Equals(SideProcessings.ClientActivated))
			{
				if (!IsCrystalReports())
				{
					throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Pravděpodobně nemáte nainstalovány [Crystal Reports] pro zpracování sestav.\nPřepněte si prosím nastavení v Parametrech LanbeVan.\nZáložka Sestavy na:\nZpracovávat na straně - Serveru\nFormát sestavy - Adobe Reader.");
				}
			}
		}


		#endregion
		#region export to Excel

		/// <summary>
		/// Writes an Excel XML spreadsheet by filling a text template. Each key of variables is
		/// replaced by its XML-escaped value, 'varDatum' by the current date and time, and
		/// 'varColumnsCaption' by caption cells, while 'varColumnsData' marks where the rows go.
		/// The template is read whole into memory; the rows are streamed straight to fileName.
		/// </summary>
		public static void ExportToExcel(string templateName, DataTable source, string fileName, Hashtable variables, Hashtable columnsNames)
		{
			#region init

			string buffColumns = null;
			int buffOutRowCount = 0;

			StreamReader templateReader = new StreamReader(templateName);
			string buffOutExcel = templateReader.ReadToEnd();
			templateReader.Close();

			foreach (DictionaryEntry de in variables)
			{
				// '&' is escaped first so that the entities added next are not escaped again.
				buffOutExcel = buffOutExcel.Replace(de.Key.ToString(), de.Value.ToString().Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;"));
			}

			buffOutExcel = buffOutExcel.Replace("varDatum", string.Format("{0} ({1})", DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString()));

			#endregion

			#region header and list names

			for (int i = 0; i < source.Columns.Count; i++)
			{
				string buffValue = "<Cell ss:StyleID=\"caption\"><Data ss:Type=\"String\">" + source.Columns[i].ColumnName.Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;") + "</Data></Cell>";
				// columnsNames maps a column name to its caption; a column without an entry shows
				// its own name.
				if (columnsNames != null && columnsNames.ContainsKey(source.Columns[i].ColumnName))
				{
					buffValue = "<Cell ss:StyleID=\"caption\"><Data ss:Type=\"String\">" + columnsNames[source.Columns[i].ColumnName].ToString().Replace("&", "&amp;").Replace(">", "&gt;").Replace("<", "&lt;") + "</Data></Cell>";
				}

				buffColumns += buffValue;
			}

			buffOutExcel = buffOutExcel.Replace("varColumnsCaption", buffColumns);
			#endregion

			// The data placeholder becomes '^' and the text is split there: the part before is
			// written, then the rows, then the part after.
			buffOutExcel = buffOutExcel.Replace("varColumnsData", "^");

			string header = buffOutExcel.Split(Convert.ToChar("^"))[0];
			string foo = buffOutExcel.Split(Convert.ToChar("^"))[1];
			#region made tables 


			StreamWriter sw = new StreamWriter(fileName);

			#region header

			sw.Write(header);

			#endregion

			foreach (DataRow dr in source.Rows)
			{
				buffOutRowCount++;
				sw.Write("<Row>");

				for (int i = 0; i < source.Columns.Count; i++)
				{
					// The cell style follows the runtime type of each value, not the column type,
					// so DBNull cells take their own case and a type not listed throws.
					Type colType = dr[i].GetType();

					switch (colType.ToString())
					{
						case "System.Guid":
						case "System.String":
							string strData = dr[i].ToString();

							strData = strData.Trim();
							strData = strData.Replace("&", "&amp;");
							strData = strData.Replace(">", "&gt;");
							strData = strData.Replace("<", "&lt;");

							sw.Write("<Cell ss:StyleID=\"normLeft\"><Data ss:Type=\"String\">");
							sw.Write(strData);
							sw.Write("</Data></Cell>");
							break;
						case "System.DateTime":
							DateTime tempDate = (DateTime)dr[i];
							// Builds an ISO-style timestamp with zero padding: hour 9, minute 5
							// and second 7 give T09:05:07.000.
							string tempData = tempDate.Year + "-" + ((tempDate.Month < 10) ? "0" + tempDate.Month : (tempDate.Month).ToString()) +
						"-" + ((tempDate.Day < 10) ? "0" + tempDate.Day : (tempDate.Day).ToString()) +
						"T" + ((tempDate.Hour < 10) ? "0" + tempDate.Hour : (tempDate.Hour).ToString()) +
						":" + ((tempDate.Minute < 10) ? "0" + tempDate.Minute : (tempDate.Minute).ToString()) +
						":" + ((tempDate.Second < 10) ? "0" + tempDate.Second : (tempDate.Second).ToString()) +
						".000";
							sw.Write("<Cell ss:StyleID=\"dat\"><Data ss:Type=\"DateTime\">");
							sw.Write(tempData);
							sw.Write("</Data></Cell>");
							break;
						case "System.Boolean":
							sw.Write("<Cell ss:StyleID=\"normLeft\"><Data ss:Type=\"String\">");
							sw.Write(dr[i].ToString());
							sw.Write("</Data></Cell>");
							break;
						case "System.Int16":
						case "System.Int32":
						case "System.Int64":
						case "System.Byte":
							sw.Write("<Cell ss:StyleID=\"int\"><Data ss:Type=\"Number\">");
							sw.Write(dr[i].ToString());
							sw.Write("</Data></Cell>");
							break;
						case "System.Decimal":
						case "System.Double":
							sw.Write("<Cell ss:StyleID=\"dbl2\"><Data ss:Type=\"Number\">");
							// Decimal commas from the current culture become points, the form the
							// Number type expects.
							sw.Write(dr[i].ToString().Replace(",", "."));
							sw.Write("</Data></Cell>");
							break;
						case "System.DBNull":
							sw.Write("<Cell ss:StyleID=\"normLeft\"><Data ss:Type=\"String\">");
							sw.Write("");
							sw.Write("</Data></Cell>");
							break;
						default:
							throw (new Exception(colType.ToString() + " not handled."));

					}
				}
				sw.Write("</Row>");
			}

			#region footer

			sw.Write(foo);

			#endregion

			sw.Close();

			#endregion

		}
		#endregion

		#region export report to Excel

		/// <summary>
		/// Prepares a flattened copy of the report grid and hands it to ExportToExcel; a null
		/// definition, table or file name returns without writing anything. It uses
		/// GridColumnsDefinition as it already stands and does not build it.
		/// </summary>
		public static void ExportReportToExcel(DefiniceSestavy definiceSestavy, DataTable source, string fileName, string templateFile)
		{
			if (definiceSestavy == null)
			{
				return;
			}
			if (source == null)
			{
				return;
			}
			if (fileName == null)
			{
				return;
			}

			GeneralReport generalReport;
			generalReport = definiceSestavy.GeneralReport;

			DataTable dtNew = new DataTable(source.TableName);
			DataView dv = new DataView(source);

			// Gets the template from the server's SablonyRPT folder into TempRPT under the
			// application path.
			string templateName = TransferFileFromServer("SablonyRPT", Enviroment.GetAppPath() + "\\TempRPT", templateFile);

			Hashtable variables = new Hashtable();

			//Vytvoření hlavičky dokumentu
			if (definiceSestavy.FormulaFields.ContainsKey("organizace"))
			{
				variables.Add("varOrganizace", definiceSestavy.FormulaFields["organizace"].ToString());
			}

			if (definiceSestavy.FormulaFields.ContainsKey("ico"))
			{
				variables.Add("varIC", definiceSestavy.FormulaFields["ico"].ToString());
			}

			if (definiceSestavy.Titulek != null)
			{
				variables.Add("varTitle", definiceSestavy.Titulek);
			}

			if (!definiceSestavy.CisloSestavy.IsNull)
			{
				// '/' becomes '_' because Excel sheet names cannot contain '/'.
				variables.Add("varSheetName", definiceSestavy.CisloSestavy.ToString().Replace("/", "_"));
			}
			else if (definiceSestavy.Titulek != null)
			{
				variables.Add("varSheetName", definiceSestavy.Titulek.Replace("/", "_"));
			}
			else
			{
				variables.Add("varSheetName", "Sestava");
			}

			Hashtable columnsNames = new Hashtable();
			for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
			{
				// Hashtable.Add throws on a duplicate key, so each source column may appear only
				// once in the matrix.
				columnsNames.Add(generalReport.GridColumnsDefinition[0, i], generalReport.GridColumnsDefinition[1, i]);
			}
			if (generalReport.GridDataFilter != null && generalReport.GridDataFilter.Length != 0)
			{
				dv.RowFilter = dv.RowFilter + " " + generalReport.GridDataFilter;
			}

			// The row limit is checked after filtering and before any file is written.
			if (dv.Count > 63990)
			{
				throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException(
					string.Format("Příliš mnoho dat pro export ( {0} řádků ).\nMaximálně možno exportovat 64000 řádků.", dv.Count.ToString()));
			}
			variables.Add("varFilter", prepareFilter(definiceSestavy, dv));
			variables.Add("varRowCount", dv.Count.ToString());

			// Sorting the view orders the exported rows, since rows are read from it by index
			// below.
			if (generalReport.GridDataSort != null && generalReport.GridDataSort.Length > 0)
			{
				if (dv.Sort.Length != 0)
				{
					dv.Sort = dv.Sort + "," + generalReport.GridDataSort;
				}
				else
				{
					dv.Sort += generalReport.GridDataSort;
				}
			}

			//Vytvoření sort syntaxe
			string orderNamesVisible = null;
			if (dv.Sort != null)
			{
				if (!dv.Sort.Length.Equals(0))
				{
					orderNamesVisible = dv.Sort.Trim().Replace(" Desc", " Sestupně").Replace(" Asc", " Vzestupně");

					for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
					{
						orderNamesVisible = orderNamesVisible.Replace(generalReport.GridColumnsDefinition[0, i] + " ", generalReport.GridColumnsDefinition[1, i] + " ");
					}
				}
			}
			// An empty sort gives an empty label rather than the prefix alone.
			orderNamesVisible = orderNamesVisible == null || orderNamesVisible == "" ? "" : "Třídění sestavy: " + orderNamesVisible;
			variables.Add("varSort", orderNamesVisible);

			for (int i = 0; i < generalReport.GridColumnsDefinition.GetLength(1); i++)
			{
				string sType = dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].DataType.ToString();
				// Byte and Boolean columns are retyped to string so they can hold "Ano"/"Ne". When
				// column 5 of the definition is not "1", the value is exported as its text.
				if (sType.Equals("System.Byte") || sType.Equals("System.Boolean"))
				{
					dtNew.Columns.Add(dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].ColumnName, System.Type.GetType("System.String"));
				}
				else
				{
					dtNew.Columns.Add(dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].ColumnName, dv.Table.Columns[generalReport.GridColumnsDefinition[0, i]].DataType);
				}
			}
			// Values are copied as they are, except Byte and Boolean, which become 'Ano'/'Ne' when
			// flagged and their text otherwise; an empty unflagged one stays DBNull.
			for (int iR = 0; iR < dv.Count; iR++)
			{
				DataRow dRow = dtNew.NewRow();

				for (int iC = 0; iC < generalReport.GridColumnsDefinition.GetLength(1); iC++)
				{
					#region DataType

					string sType = dv.Table.Columns[generalReport.GridColumnsDefinition[0, iC]].DataType.ToString();

					if (sType.Equals("System.Byte") || sType.Equals("System.Boolean"))
					{
						if (dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals(""))
						{
							if (generalReport.GridColumnsDefinition[5, iC].Equals("1"))
							{
								dRow[iC] = "Ne";
							}
						}
						else
						{
							if (generalReport.GridColumnsDefinition[5, iC].Equals("1"))
							{
								if (dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().Equals("0") || dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().ToLower().Equals("false") || dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString().ToLower().Equals("ne"))
								{
									dRow[iC] = "Ne";
								}
								else
								{
									dRow[iC] = "Ano";
								}
							}
							else
							{
								dRow[iC] = dv[iR][generalReport.GridColumnsDefinition[0, iC]].ToString();
							}
						}
					}
					else
					{
						dRow[iC] = dv[iR][generalReport.GridColumnsDefinition[0, iC]];
					}

					#endregion
				}

				dtNew.Rows.Add(dRow);
			}

			ExportToExcel(templateName, dtNew, fileName, variables, columnsNames);
		}

		#endregion

		#region TransferFileFromServer
		/// <summary>
		/// Načitání potřebného souboru ze serveru na lokální disk
		/// </summary>
		/// <param name="sServerPath">složka souboru na serveru</param>
		/// <param name="fileName">jméno souboru</param>
		/// <param name="sLocalPath">jméno lokallní cesta kde se má soubor hledat</param>
		/// <returns></returns>
		public static string TransferFileFromServer(string sServerPath, string sLocalPath, string fileName)
		{
			// A DirectoryInfo is used here only to normalise the path and split off the file name.
			// The folder is got back by removing the separator of this system and the name from the
			// full path, which also strips that text from any folder in the path that has the same name.
			System.IO.DirectoryInfo downloadedFile = new System.IO.DirectoryInfo(sLocalPath + "\\" + fileName);
			// Returns the local path of fileName under sLocalPath, fetching the file from the
			// server folder sServerPath when needed.
			byte[] returnDataFile = null;
			string containingFolder = downloadedFile.FullName.ToString().Replace(CYVETO.Sys.SharedFramework.CheckSeparatorChars("\\" + downloadedFile.Name), "");

			// Without a local copy, the folder is created if needed and the whole file is read
			// from the server.
			if (!System.IO.File.Exists(containingFolder + "\\" + downloadedFile.Name))
			{
				if (!System.IO.Directory.Exists(containingFolder))
				{
					System.IO.Directory.CreateDirectory(containingFolder);
				}

				returnDataFile = cReadServerFile_Proxy.ReadFile(fileName, sServerPath);
				SaveToDisk(containingFolder + "\\" + downloadedFile.Name, ref returnDataFile);
			}
			else
			{
				byte[] sendDataFile;

				System.IO.FileStream downFile = new System.IO.FileStream(containingFolder + "\\" + downloadedFile.Name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				System.IO.BinaryReader downReader = new System.IO.BinaryReader(downFile);

				sendDataFile = downReader.ReadBytes(Convert.ToInt32(Convert.ToInt32(downReader.BaseStream.Length)));

				downFile.Close();
				downReader.Close();

				// With a local copy, its MD5 hash is sent to the server; a reply longer than 1
				// byte replaces the local file, and a shorter one keeps it.
				byte[] serverMD5 = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(sendDataFile);

				sendDataFile = null;

				returnDataFile = cReadServerFile_Proxy.ReadFile(fileName, serverMD5, sServerPath);

				if (returnDataFile.Length > 1)
				{
					SaveToDisk(containingFolder + "\\" + downloadedFile.Name, ref returnDataFile);
				}
			}

			return containingFolder + "\\" + downloadedFile.Name;
		}

		#endregion

		#region PrepareFilter

		/// <summary>
		/// Builds the same filter label as PrepareGeneralReport but returns it instead of storing
		/// it. The agenda part after '&gt;&gt;' and the readable row filter are joined by ' a
		/// zároveň ' behind 'Filtr sestavy: '. 'Filtr sestavy: žádný' is returned when both parts
		/// are missing, and an empty string when ShowFilter is off.
		/// </summary>
		private static string prepareFilter(DefiniceSestavy definiceSestavy, DataView dv)
		{
			string varAgendaName = null, varFilterName = null, varFilterNameVisible = null;

			if (definiceSestavy.GeneralTemplate && definiceSestavy.GeneralReport.AgendaDataFilter != null && definiceSestavy.GeneralReport.AgendaDataFilter.Trim().Length > 0)
			{
				varAgendaName = definiceSestavy.GeneralReport.AgendaDataFilter;
				int position = varAgendaName.IndexOf(">>");

				if (position < 0)
				{
					position = 0;
				}
				else
				{
					position += 2;
				}

				varAgendaName = varAgendaName.Substring(position, varAgendaName.Length - position);
			}

			if (definiceSestavy.ShowFilter)
			{
				if (!dv.RowFilter.Length.Equals(0))
				{
					varFilterName = vratCSSynataxi(dv.RowFilter.Trim());
				}

				string middle = "";

				if (varAgendaName != null && varFilterName != null)
				{
					middle = " a zároveň ";
				}

				varFilterNameVisible = varAgendaName + middle + varFilterName;

				if (varAgendaName != null || varFilterName != null)
				{
					varFilterNameVisible = "Filtr sestavy: " + varFilterNameVisible;
				}
				else
				{
					varFilterNameVisible = "Filtr sestavy: žádný";
				}
			}
			else
			{
				varFilterNameVisible = "";
			}

			return varFilterNameVisible;
		}

		#endregion
	}
}
