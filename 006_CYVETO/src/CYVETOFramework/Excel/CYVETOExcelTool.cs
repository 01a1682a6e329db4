/*
 * Converts between spreadsheet cell addresses such as "AB12" and numeric row and column indexes,
 * finds key and column extremes in cell-collection dictionaries, and releases COM objects. Address
 * parsing strips the digits to get the letters, then strips those letters to get the row. Column
 * letters are read as a base-26 number with A=1 and no zero digit.
 */
using System;

namespace CYVETO.CYVETOFramework.Excel
{
    public class CYVETOExcelTool
    {
        /// <summary>
        /// Returns the largest ColumnCount over the values of collection.Rows, or 0 when there are
        /// no rows; each value must be a CYVETORow.
        /// </summary>
        internal static int MaxColumnInCellcollection(CYVETOCellCollection collection)
        {
            int max = 0;
            System.Collections.IDictionaryEnumerator rowListEnumerator = (System.Collections.IDictionaryEnumerator)collection.Rows.GetEnumerator();
            while (rowListEnumerator.MoveNext())
            {
                max = Math.Max(max, (rowListEnumerator.Value as CYVETORow).ColumnCount);
            }
            return max;
        }


        /// <summary>
        /// Uses up the given enumerator, so pass a fresh one. Returns -1 for an empty dictionary
        /// and throws if a key is not an int.
        /// </summary>
        internal static int MaxDictionaryKey(System.Collections.IDictionaryEnumerator dictionaryEnumerator)
        {
            int max = -1;
            while (dictionaryEnumerator.MoveNext())
            {
                max = Math.Max(max, (int)dictionaryEnumerator.Key);
            }
            return max;
        }


        /// <summary>
        /// Returns int.MaxValue when the dictionary is empty, which lets callers tell "no keys"
        /// apart from a real minimum.
        /// </summary>
        internal static int MinDictionaryKey(System.Collections.IDictionaryEnumerator dictionaryEnumerator)
        {
            int min = int.MaxValue;
            while (dictionaryEnumerator.MoveNext())
            {
                min = Math.Min(min, (int)dictionaryEnumerator.Key);
            }
            return min;
        }


        /// <summary>
        /// Removes the letter part of the address and parses what remains, so "AB12" gives 12; an
        /// address with no digits makes int.Parse throw.
        /// </summary>
        public static int GetRowFromExcelPosition(string excelPosition)
        {
            string exl = excelPosition.Replace(GetAphaColumnFromExcelPosition(excelPosition), "");
            return int.Parse(exl);
        }

        /// <summary>
        /// Deletes every digit, so "AB12" gives "AB".
        /// </summary>
        public static string GetAphaColumnFromExcelPosition(string excelPosition)
        {
            string pattern = @"\d";
            return CYVETOExcelTool.regular(excelPosition, pattern);
        }

        private static string regular(string input, string pattern)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            return regex.Replace(input, "");
        }

        /// <summary>
        /// Bijective base 26, traced for 28: (28-1)%26=1 gives 'B', and (28-2)/26 leaves 1. Then
        /// (1-1)%26=0 gives 'A', so the result is "AB". Zero or negative input returns an empty
        /// string.
        /// </summary>
        public static string ExcelColumnFromNumber(int column)
        {
            string columnString = "";
            decimal columnNumber = column;
            while (columnNumber > 0)
            {
                decimal currentLetterNumber = (columnNumber - 1) % 26;
                char currentLetter = (char)(currentLetterNumber + 65);
                columnString = currentLetter + columnString;
                columnNumber = (columnNumber - (currentLetterNumber + 1)) / 26;
            }
            return columnString;
        }

        /// <summary>
        /// zpatky z radku a sloupce na EXCELSKOU adresu
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string ExcelPositionFromRowAndColumn(int row, int column)
        {
            return ExcelColumnFromNumber(column) + row.ToString();
        }


        public static int NumberColumnFromExcelPosition(string excelPosition)
        {
            return NumberFromExcelColumn(GetAphaColumnFromExcelPosition(excelPosition));
        }

        /// <summary>
        /// Upper-cases the letters, then sums each letter value times a power of 26 counted from
        /// the right: "ab" gives 2*1 + 1*26 = 28. This is the inverse of ExcelColumnFromNumber.
        /// </summary>
        public static int NumberFromExcelColumn(string column)
        {
            int retVal = 0;
            string col = column.ToUpper();
            for (int iChar = col.Length - 1; iChar >= 0; iChar--)
            {
                char colPiece = col[iChar]; int colNum = colPiece - 64;
                retVal = retVal + colNum * (int)Math.Pow(26, col.Length - (iChar + 1));
            }
            return retVal;
        }

        /// <summary>
        /// Releases the runtime wrapper only for COM objects. Any failure is rethrown as a plain
        /// Exception carrying the original exception text, and a full garbage collection runs
        /// either way.
        /// </summary>
        internal static void ReleaseObject(Object obj)
        {
            try
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(obj)) System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
                throw new Exception("Nelze uvolnit objekt " + ex.ToString());
            }
            finally
            {
                GC.Collect();
            }
        }
    }
}
