/*
 * Converts a workbook opened through Excel interop into the framework's own workbook model. Decode
 * walks every worksheet and reads the used range's raw values to learn its size. It then reads
 * each cell again, one at a time, for formula, value, colours, number format and font. Every
 * worksheet is added by name even when it is empty. Only sheets with used values get a cell
 * collection, which holds rows and cells keyed from zero.
 */
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace CYVETO.CYVETOFramework.Excel
{
    using System;


    public class CYVETODecodeXls
    {
        public static CYVETOWorkbook Decode(CYVETOWorkbook w)
        {
            // A new model is returned. Decode assigns nothing on the input; it only reads its
            // interop workbook and its LoadCells, RowRange and ColumnRange settings.
            CYVETOWorkbook cyveto = new CYVETOWorkbook();

            foreach (Worksheet worksheet in w.XlsWorkBook.Worksheets)
            {
                CYVETOWorksheet ssws = new CYVETOWorksheet(worksheet.Name);

                // Value2 is null for an empty sheet, which then gets no cell collection. A single
                // used cell returns its value, not an array: one row of one column.
                object value2 = worksheet.UsedRange.Value2;
                object[,] valueArray = value2 as object[,] ?? (value2 == null ? null : new object[,] { { value2 } });
                Range usedRange = worksheet.UsedRange;

                if (valueArray != null)
                {
                    CYVETOCellCollection cells;

                    cells = new CYVETOCellCollection();

                    // Without LoadCells both limits stay 1, so only the top-left cell of the used
                    // range is read.
                    int rowBegin = 1, columnBegin = 1;

                    if (w.LoadCells)
                    {
                        // A null RowRange reads every used row, and ColumnRange below follows the
                        // same rule for columns.
                        if (w.RowRange == null)
                        {
                            rowBegin = valueArray.GetLength(0);
                        }
                        else
                        {
                            // A RowRange below the row count reads that many rows, for example 5
                            // reads 5 rows. Otherwise every used row is read.
                            rowBegin = w.RowRange < valueArray.GetLength(0) ? w.RowRange.Value : valueArray.GetLength(0);
                        }
                    

                        if (w.ColumnRange == null)
                        {
                            columnBegin = valueArray.GetLength(1);
                        }
                        else
                        {
                            columnBegin = w.ColumnRange < valueArray.GetLength(1) ? w.ColumnRange.Value : valueArray.GetLength(1);
                        }

                    }

                    // Counters are 1-based positions inside the used range, not sheet coordinates,
                    // because Range on usedRange resolves addresses relative to its top-left cell.
                    // For a used range starting at C3, position 1,1 maps to C3.
                    for (int rowCounter = 1; rowCounter <= rowBegin; rowCounter++)
                    {
                        CYVETORow r = new CYVETORow();

                        for (int columnCounter = 1; columnCounter <= columnBegin; columnCounter++)
                        {
                            Range oneCell = usedRange.Range[CYVETOExcelTool.ExcelPositionFromRowAndColumn(rowCounter, columnCounter), CYVETOWorkbook.MisValue];
                            CYVETOCell c = new CYVETOCell();
                            c.Formula = (string)oneCell.Formula ?? (string)c.Value;
                            c.Value = oneCell.Value2;

                            // ColorIndex is turned into text and parsed back, so Enum.Parse
                            // matches the palette member by its numeric value. A number with no
                            // named member still parses, to an unnamed value.
                            c.BackgroundColor = (CYVETOColor.ColorPallete)Enum.Parse(typeof(CYVETOColor.ColorPallete), oneCell.Interior.ColorIndex.ToString());

                            string numType = (string)oneCell.NumberFormat;

                            c.Format.NumberFormat = CYVETOFormat.GetNumberFormat(numType);

                            // Only patterns that GetNumberFormat does not recognise keep their raw
                            // text, so the exact custom pattern is kept.
                            if (c.Format.NumberFormat == CYVETOFormat.NumberFormats.Vlastni)
                            {
                                c.Format.FormatString = numType;
                            }


                            // font
                            c.Font.FontFamily = (string)oneCell.Font.Name;
                            c.Font.Bold = (bool)oneCell.Font.Bold;
                            c.Font.Italic = (bool)oneCell.Font.Italic;
                            c.Font.Size = (double)oneCell.Font.Size;
                            c.Font.Color = (CYVETOColor.ColorPallete)Enum.Parse(typeof(CYVETOColor.ColorPallete), oneCell.Font.ColorIndex.ToString());

                            // Cells and rows are stored under zero-based keys, one less than the
                            // counters, so position 1,1 lands at row 0, cell 0.
                            r.Cells.Add(columnCounter - 1, c);
                        }
                        cells.Rows.Add(rowCounter - 1, r);
                    }

                    ssws.CellCollection = cells;
                }

                // Sheets are added in the order of the interop Worksheets collection.
                cyveto.Worksheets.Add(ssws);
            }
            return cyveto;
        }
    }
}
