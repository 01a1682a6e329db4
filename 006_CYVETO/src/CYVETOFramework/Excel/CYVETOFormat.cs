/*
 * Holds a cell's number-format choice and maps it to and from Excel format strings.
 * GetStringNumberFormat and GetNumberFormat are near inverses: each named format has one fixed
 * pattern. However, Obecny, Vlastni and Nenastavovat all map to "General", and "General" maps back
 * only to Obecny. A custom pattern therefore survives only in FormatString, which is kept apart
 * from the enum value.
 */
using System;

namespace CYVETO.CYVETOFramework.Excel
{
    [Serializable]
    public class CYVETOFormat
    {
        public enum NumberFormats { Obecny, Cislo, Mena, Ucetnicky, Datum, Cas, Procenta, Vlastni, Nenastavovat };

        /// <summary>
        /// A new instance starts at Nenastavovat, not Obecny.
        /// </summary>
        private NumberFormats numberFormat = NumberFormats.Nenastavovat;
        public NumberFormats NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public string FormatString { get; set; }

        public static string GetStringNumberFormat(NumberFormats format)
        {
            switch (format)
            {
                case NumberFormats.Cislo:
                    return "#,##0.00";

                case NumberFormats.Mena:
                    return "#,##0.00 $";

                case NumberFormats.Ucetnicky:
                    return "_($* #,##0.00_);_($* (#,##0.00);_($* \"-\"??_);_(@_)";

                case NumberFormats.Datum:
                    return "m/d/yyyy";

                case NumberFormats.Cas:
                    return @"[$-F400]h:mm:ss AM/PM";

                case NumberFormats.Procenta:
                    return "0.00%";

                default:
                    return "General";
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive on the whole string. Any pattern not listed,
        /// including null, falls to Vlastni.
        /// </summary>
        internal static NumberFormats GetNumberFormat(string format)
        {
            switch (format)
            {
                case "General":
                    return NumberFormats.Obecny;

                case "#,##0.00":
                    return NumberFormats.Cislo;

                case "#,##0.00 $":
                    return NumberFormats.Mena;

                case "_($* #,##0.00_);_($* (#,##0.00);_($* \"-\"??_);_(@_)":
                    return NumberFormats.Ucetnicky;

                case "m/d/yyyy":
                    return NumberFormats.Datum;

                case @"[$-F400]h:mm:ss AM/PM":
                    return NumberFormats.Cas;

                case "0.00%":
                    return NumberFormats.Procenta;

                default:
                    return NumberFormats.Vlastni;
            }
        }
    }
}
