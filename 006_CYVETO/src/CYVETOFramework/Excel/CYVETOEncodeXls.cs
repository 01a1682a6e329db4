namespace CYVETO.CYVETOFramework.Excel {
    using System;
    using System.Collections;
    using System.Reflection;
    using excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// CYVETOEncodeXls.
    /// </summary>
    public class CYVETOEncodeXls {
        /// <summary>
        /// Writes the CYVETO workbook through Excel. If fileName is set, that file is opened and
        /// filled. When isVisible is true, Excel is left open and nothing gets saved. Otherwise the
        /// workbook is saved to file and Excel quits.
        /// </summary>
        public static void Encode(CYVETO.CYVETOFramework.Excel.CYVETOWorkbook workbook, string file, bool isVisible) {
            // Start Excel and get Application object.
            excel.Application excelApp = new excel.ApplicationClass();
            if (excelApp == null) {
                throw new Exception("EXCEL nebyl spusten. Zkontrolujte, zda je Vas Office spravne nainstalovan a reference na projekt je v poradku.");
            }

            Object missing = System.Reflection.Missing.Value;

            // "chached" references to workbook, worksheet, range
            excel.Workbook xlWorkbook = null;
            excel.Worksheet xlWorksheet;
            excel.Range xlRange;
            try {

            //pokud je filename nastaveno tak se otevira a ne zakaldni
            string fileName = workbook.fileName;
            if (String.IsNullOrEmpty(fileName)) {
                // Add a new workbook.
                xlWorkbook = (excel.Workbook)excelApp.Workbooks.Add(excel.XlWBATemplate.xlWBATWorksheet);
            } else {
                xlWorkbook = (excel.Workbook)excelApp.Workbooks.Open(fileName,
                            missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
            }


            //projedu si vsechny Worksheets
            for (int workSheetIndex = 0; workSheetIndex < workbook.Worksheets.Count; workSheetIndex++) {

                CYVETOCellCollection cellCollection = workbook.Worksheets[workSheetIndex].CellCollection;

                //using range (efficent way)
                //** ulozeni cells values

                //nactu workshet a kdyz neexistuje tak ho vytvorim
                if (xlWorkbook.Worksheets.Count > workSheetIndex) {
                    // Excel sheets are numbered from 1, so workbook sheet i goes to Sheets[i + 1].
                    // Sheets that are missing are added after the previous sheet.
                    xlWorksheet = (excel.Worksheet)xlWorkbook.Sheets[workSheetIndex + 1];
                } else {
                    xlWorksheet = (excel.Worksheet)xlWorkbook.Sheets.Add(Type.Missing, xlWorkbook.Sheets[workSheetIndex], Type.Missing, Type.Missing);
                }

                xlWorksheet.Name = workbook.Worksheets[workSheetIndex].Name;
                //nastaveni rows a columns ..(toho co je ided v tom workshetu) t.j jen neprazdne

                //okud je datovy worksheet
                if (xlWorksheet != null) {
                    foreach (System.Collections.Generic.KeyValuePair<int, CYVETORow> rows in cellCollection.Rows) {
                        foreach (DictionaryEntry columns in ((CYVETORow)rows.Value)) {
                            CYVETOCell cell = ((CYVETOCell)columns.Value);

                            // Row and column keys start at 0, and Excel cells start at 1. For
                            // example, the key pair (0,2) maps to cell C1.
                            xlRange = (excel.Range)xlWorksheet.Cells[((int)rows.Key + 1), ((int)columns.Key + 1)];
                            #region Nastaveni formatu cisel
                            if (cell.Format.NumberFormat == CYVETOFormat.NumberFormats.Vlastni) {
                                if (!String.IsNullOrEmpty(cell.Format.FormatString)) {
                                    xlRange.NumberFormat = cell.Format.FormatString;
                                }
                            } else if (cell.Format.NumberFormat != CYVETOFormat.NumberFormats.Nenastavovat) {
                                xlRange.NumberFormat = CYVETOFormat.GetStringNumberFormat(cell.Format.NumberFormat);
                            }
                            #endregion

                            #region Formatovani textu
                            if (!String.IsNullOrEmpty(cell.Font.FontFamily)) {
                                xlRange.Font.Name = cell.Font.FontFamily;
                            }
                            if (cell.Font.Bold != null) {
                                xlRange.Font.Bold = cell.Font.Bold;
                            }
                            if (cell.Font.Italic != null) {
                                xlRange.Font.Italic = cell.Font.Italic;
                            }
                            if (cell.Font.Size != null) {
                                xlRange.Font.Size = cell.Font.Size;
                            }
                            if (cell.Font.Color != CYVETOColor.ColorPallete.Default) {
                                xlRange.Font.ColorIndex = (Int32)cell.Font.Color;
                            }
                            #endregion

                            #region Formulare
                            // The formula is written before Value2. When the formula is a real one
                            // (starting with "="), the value is not written, so the formula stays.
                            if (cell.HasFormula) {
                                // vlozim a spocitam
                                xlRange.Formula = (Object)cell.Formula;
                                xlRange.Calculate();
                            }
                            #endregion

                            #region Formátovaní pozadí
                            // Only a set colour writes its palette index; the Default entry is not a
                            // palette index and leaves the cell's background as it is.
                            if (cell.BackgroundColor != CYVETOColor.ColorPallete.Default) {
                                xlRange.Interior.ColorIndex = ((Int32)cell.BackgroundColor);
                            }
                            #endregion

                            if (cell.Value != null && !(cell.HasFormula && cell.Formula.StartsWith("="))) {
                                xlRange.Value2 = cell.Value;
                            }
                        }
                    }
                }
            }

            // krok 4
            if (isVisible) {
                excelApp.Visible = true;
            } else {
                string myDocPath = @file;
                // The workbook is saved in the legacy binary xlWorkbookNormal format with
                // exclusive access, whatever extension the file name has.
                xlWorkbook.SaveAs(myDocPath, excel.XlFileFormat.xlWorkbookNormal, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, excel.XlSaveAsAccessMode.xlExclusive,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                xlWorkbook.Close(true, Type.Missing, Type.Missing);
                excelApp.Quit();
            }

            } catch {
                excelApp.DisplayAlerts = false;
                excelApp.Quit();
                CYVETOExcelTool.ReleaseObject(excelApp);
                if (xlWorkbook != null) {
                    CYVETOExcelTool.ReleaseObject(xlWorkbook);
                }
                throw;
            }

            // krok 5
            CYVETOExcelTool.ReleaseObject(excelApp);
            CYVETOExcelTool.ReleaseObject(xlWorkbook);
        }
    }
}
