/*
 * Helpers for report filters: formats dates as dd.MM.yyyy, turns an SQL filter into Czech wording
 * through a mapping of field names, and reorders the first two dot-separated parts of quoted
 * values in a filter text.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using CYVETO.WinControls;

namespace CYVETO.WinControls.ReportTemp
{
    public class Utility
    {
        private Utility() { }

        #region Formátování dat do sml, nastavení sql
        public static string FormatujDatum(DateTime dDatum)
        {
            // formát dd.MM.rrrr
            string sDen, sMesic, sRok;
            // Day and month are padded to two digits and the year is left as is. For example, day
            // 5 and month 3 give "05" and "03".
            sDen = dDatum.Day.ToString().Length != 1 ? dDatum.Day.ToString() : "0" + dDatum.Day.ToString();
            sMesic = dDatum.Month.ToString().Length != 1 ? dDatum.Month.ToString() : "0" + dDatum.Month.ToString();

            sRok = dDatum.Year.ToString();
            return sDen + "." + sMesic + "." + sRok;

        } //konec public static string FormatujDatum(DateTime dDatum)

        /// <summary>
        /// Pairs the two ';'-separated lists by position. For example, "a;b" and "A;B" give
        /// {{a,A},{b,B}}. The row count comes from the SQL list, so the Czech list needs at least
        /// as many entries.
        /// </summary>
        private static string[,] filterMapping(string SFieldNameSql, string SFieldNameCZ)
        {
            string[] sqlNazvy = SFieldNameSql.Split(Convert.ToChar(";"));
            string[] nazvyCZ = SFieldNameCZ.Split(Convert.ToChar(";"));
            string[,] retSfields = new string[sqlNazvy.Length, 2];
            for (int i = 0; i < retSfields.GetLength(0); i++)
            {
                retSfields[i, 0] = sqlNazvy[i];
                retSfields[i, 1] = nazvyCZ[i];
            }
            return retSfields;
        }

        /// <summary>
        /// Returns the text produced by VratCSSynataxi from the Where clause and the field-name
        /// mapping.
        /// </summary>
        public static string VratCeskyFiltr(string Where, string SFieldNameSql, string SFieldNameCZ)
        {
            string SWhereCeskySynt = CYVETO.WinControls.Filter.FilterSluzby.VratCSSynataxi(Where, filterMapping(SFieldNameSql, SFieldNameCZ));
            CYVETO.WinControls.Filter.FilterSluzby.VratCSZDateDiff(SWhereCeskySynt);
            return SWhereCeskySynt;
        }


        /// <summary>
        /// Null or empty input is returned unchanged. Text containing "a zároveň" after its first
        /// character has two quoted values reordered. Text containing "prázdný" is cut to its
        /// trimmed length. Any other text has one quoted value reordered.
        /// </summary>
        public static string UpravDatumFiltru(string vyraz)
        {
            string lastVyraz = vyraz;
            if (vyraz != null && vyraz != "")
            {
                vyraz = vyraz.Replace("23:59:59", "");
                vyraz = vyraz.Replace("- datumy jsou ve formátu (MM.DD.RRRR)", "");
                // kon is measured on the trimmed text but used as a position in the untrimmed one.
                int kon = vyraz.Trim().Length;
                if (vyraz.IndexOf("a zároveň", 1) >= 0)
                {
                    int end1 = vyraz.IndexOf("'", 0);
                    int p1 = vyraz.IndexOf(".", end1 + 1);
                    string t1 = vyraz.Substring(end1 + 1, p1 - end1);
                    int p2 = vyraz.IndexOf(".", p1 + 1);
                    string t2 = vyraz.Substring(p1 + 1, p2 - p1);
                    // The second quoted value is found by skipping past the closing quote of the
                    // first. The search starts 5 characters after the second dot.
                    int end2 = vyraz.IndexOf("'", p2 + 5);
                    int end3 = vyraz.IndexOf("'", end2 + 1);
                    int p3 = vyraz.IndexOf(".", end3 + 1);
                    string t3 = vyraz.Substring(end3 + 1, p3 - end3);
                    int p4 = vyraz.IndexOf(".", p3 + 1);
                    string t4 = vyraz.Substring(p3 + 1, p4 - p3);

                    lastVyraz = vyraz.Substring(0, end1) + t2 + t1 + vyraz.Substring(p2 + 1, end2 - p2)
                        + vyraz.Substring(end2 + 1, end3 - (end2 + 1)) + t4 + t3 + vyraz.Substring(p4 + 1, kon - p4 - 1);
                    lastVyraz = lastVyraz.Replace("'", "");
                }
                else if (vyraz.IndexOf("prázdný", 1) >= 0)
                {
                    lastVyraz = vyraz.Substring(0, kon);
                }
                else
                {
                    // Example: "X = 'AA.BB.CCCC'" gives end1=4, p1=7, t1="AA.", p2=10 and
                    // t2="BB.". The result is "X = " + "BB." + "AA." + "CCCC'", and removing the
                    // quotes gives "X = BB.AA.CCCC".
                    int end1 = vyraz.IndexOf("'", 0);
                    int p1 = vyraz.IndexOf(".", end1 + 1);
                    string t1 = vyraz.Substring(end1 + 1, p1 - end1);
                    int p2 = vyraz.IndexOf(".", p1 + 1);
                    string t2 = vyraz.Substring(p1 + 1, p2 - p1);
                    lastVyraz = vyraz.Substring(0, end1) + t2 + t1 + vyraz.Substring(p2 + 1, kon - p2 - 1);
                    lastVyraz = lastVyraz.Replace("'", "");
                }
            }
            return lastVyraz;
        }//konec upravDatumFiltru
        #endregion

    }
}
