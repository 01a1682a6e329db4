/*
 * Reads an Excel file into an in-memory CYVETOWorkbook through Excel COM interop and writes one
 * back through an encoder. Load starts a new Excel application and opens the file. It stores the
 * decoding options on the object and hands it to CYVETODecodeXls.Decode, then records the file
 * name. It then closes the workbook without saving, quits Excel and releases both COM objects.
 * SaveAs, Save and Show all go through CYVETOEncodeXls.Encode, and Save depends on the file name
 * that Load recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace CYVETO.CYVETOFramework.Excel
{
   using Excel = Microsoft.Office.Interop.Excel;

   [Serializable]
   public class CYVETOWorkbook
   {
      #region Variables and Properties
      /// <summary>
      /// Interop handle of the opened workbook; it is set before decoding and closed right after,
      /// so it is usable only while Decode runs.
      /// </summary>
      internal Excel.Workbook XlsWorkBook;
      private List<CYVETOWorksheet> worksheets = new List<CYVETOWorksheet>();
      
      public List<CYVETOWorksheet> Worksheets
      {
         get { return worksheets; }
         set { worksheets = value; }
      }
      /// <summary>
      /// Decoding options copied from the Load arguments onto the object passed to Decode; the
      /// public overloads pass true and null ranges when the caller omits them.
      /// </summary>
      internal bool LoadCells { get; set; }
      internal int? RowRange { get; set; }
      internal int? ColumnRange { get; set; }
      /// <summary>
      /// Path set only by Load, so a workbook made with the public constructor has none and must be
      /// written with SaveAs.
      /// </summary>
      internal string fileName;
      #endregion

      public CYVETOWorkbook()
      {
      }

      /// <summary>
      /// Missing.Value fills every optional interop parameter the calls leave at Excel's defaults.
      /// </summary>
      internal static object MisValue
      {
         get { return Missing.Value; }
      }

      private static CYVETOWorkbook Load(string filename, bool loadCells, int? rowRange, int? columnRange)
      {
         CYVETOWorkbook workbook = new CYVETOWorkbook();
         workbook.RowRange = rowRange;
         workbook.ColumnRange = columnRange;
         workbook.LoadCells = loadCells;

         Excel.Application excel = new Excel.Application();

         Excel.Workbook xlsWorkBook = null;
         if (File.Exists(filename))
         {
            workbook.XlsWorkBook = excel.Workbooks.Open(filename, MisValue,
            MisValue, MisValue, MisValue, MisValue,
            MisValue, MisValue, MisValue, MisValue, MisValue,
            MisValue, MisValue, MisValue, MisValue);
         }
         else
         {
            // A missing path raises FileNotFoundException carrying the path.
            throw new FileNotFoundException("Soubor pro excel nebyl nalezen.", filename);
         }

         xlsWorkBook = workbook.XlsWorkBook;

         // Decode returns the workbook to keep, so the file name is set on the returned object.
         workbook = CYVETODecodeXls.Decode(workbook);
         workbook.fileName = filename;

         // Closes with SaveChanges set to false, as this is only a load.
         xlsWorkBook.Close(false, MisValue, MisValue);
         // Quit and the releases free the COM references so the Excel process can end.
         excel.Quit();
         CYVETOExcelTool.ReleaseObject(excel);
         CYVETOExcelTool.ReleaseObject(xlsWorkBook);

         return workbook;

      }

      public static CYVETOWorkbook Load(string filename)
      {
         return Load(filename, true, null, null);
      }

      public static CYVETOWorkbook Load(string filename, bool loadCells)
      {
         return Load(filename, loadCells, null, null);
      }

      public static CYVETOWorkbook Load(string filename, int? rowRange, int? columnRange)
      {
         return Load(filename, true, rowRange, columnRange);
      }

      public void SaveAs(string filename)
      {
         CYVETOEncodeXls.Encode(this, filename, false);
      }

      public void Save()
      {
         // Null or empty fileName means nothing was loaded, so there is no target to overwrite.
         if (string.IsNullOrEmpty(fileName))
            throw new Exception("Tuto metodu nelze využít. Není zadát soubor. Patrně se pokoušíte uložit nová data.");

         CYVETOEncodeXls.Encode(this, fileName, false);
      }

      public void Show()
      {
         // An empty file name with the true flag asks the encoder to display rather than write.
         CYVETOEncodeXls.Encode(this, "", true);
      }
   }
}
