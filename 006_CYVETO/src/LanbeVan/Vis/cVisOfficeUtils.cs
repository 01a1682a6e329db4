/*
 * Static date and time helpers. They count days off from a data store and count weekend days. They
 * validate four-digit HHmm times and combine them with dates, build month and year lists, round to
 * minutes, and shift times within one day. Methods that need the current time read
 * Enviroment.ServerInfo.Now.
 */
using System;
using System.Globalization;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.Vis
{
    public class cVisOfficeUtils
    {
        public static int PocetSvatkuDnu(DateTime datumOd, DateTime datumDo)
        {
            return PocetSvatkuDnu(datumOd, datumDo, Session.Current.ID);
        }
        public static int PocetSvatkuDnu(DateTime datumOd, DateTime datumDo, DBGuid sessionId)
        {
            // Both bounds are inclusive and compared as yyyy-MM-dd text, so time parts are
            // dropped. The result is the number of matching rows, so two rows on one date count
            // twice.
            string xFilter = string.Format(" HL.[datum] <= '{0}' and HL.[datum] >= '{1}' ", datumDo.ToString("yyyy-MM-dd"), datumOd.ToString("yyyy-MM-dd"));
            System.Data.DataTable dt = CYVETO.CYVETOFramework.CYVETODataCommunication.GetDataTableFromDataStore("cVisDnyVolna", sessionId, null, xFilter, null);

            return dt.Rows.Count;
        }

        public static bool AktualniNeboBudouciMesic(DateTime datumOd)
        {
            bool is_ok = false;

            DateTime datum_aktualni = CYVETOFramework.Enviroment.ServerInfo.Now;
            // Only month numbers are compared, so any year matches. When the server month is 12,
            // AddMonths gives month 1, so month 1 of any year passes.
            is_ok = (datum_aktualni.Month == datumOd.Month) || (datum_aktualni.AddMonths(1).Month == datumOd.Month);

            return is_ok;
        }

        /// <summary>
        /// Accepts only four-character HHmm strings with hours up to 23 and minutes up to 59. A
        /// part that fails to parse or is negative is rejected, so "ab30" is not accepted.
        /// </summary>
        public static bool IsValidCas(string cas)
        {
            bool isOK = false;
            if (!string.IsNullOrEmpty(cas))
            {
                isOK = true;
                if (cas.Length == 4)
                {
                    int hodnota = 0;

                    if (!int.TryParse(cas.Substring(0, 2), out hodnota) || hodnota < 0 || hodnota > 23)
                    {
                        isOK = false;
                    }

                    if (!int.TryParse(cas.Substring(2, 2), out hodnota) || hodnota < 0 || hodnota > 59)
                    {
                        isOK = false;
                    }
                }
                else
                {
                    isOK = false;
                }
            }

            return isOK;
        }

        public static bool IsValidDatumOdDo(DateTime datumOd, DateTime datumDo, string casOd, string casDo)
        {
            bool is_ok = false;

            // Times must already be valid HHmm text, because SpojDatumICas parses them with
            // int.Parse and throws otherwise. The end must be strictly later, so equal instants
            // give false.
            datumOd = SpojDatumICas(datumOd, casOd);
            datumDo = SpojDatumICas(datumDo, casDo);

            if (datumDo.CompareTo(datumOd) == 1)
            {
                is_ok = true;
            }

            return is_ok;
        }

        public static DateTime SpojDatumICas(DateTime datum, string cas)
        {
            // Only the date part of datum is kept, and seconds become 0; "0930" gives 09:30:00.
            // Strings shorter than four characters, non-numbers and hours above 23 throw.
            int datumHodina = int.Parse(cas.Substring(0, 2));
            int datumMinuty = int.Parse(cas.Substring(2, 2));

            return new DateTime(datum.Year, datum.Month, datum.Day, datumHodina, datumMinuty, 0);
        }

        public static object[] VratMesice()
        {
            object[] months = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames;
            return months;
        }

        public static int VratCisloMesice(string mesic)
        {
            string[] months = (string[])VratMesice();
            // The result is the 1-based position of an exact, case-sensitive match. A name that is
            // not found gives 14 with the usual 13-entry MonthNames array, whose last entry is
            // empty, so an empty string gives 13.
            int cislo = 1;
            foreach (string month in months)
            {
                if (month.Equals(mesic))
                {
                    break;
                }

                cislo++;
            }

            return cislo;
        }

        public static object[] VratRoky()
        {
            int start_year = 2009;
            // With server year Y the list holds 2009 through Y + 1, because the length is end_year
            // minus start_year.
            int end_year = Enviroment.ServerInfo.Now.Year + 2;

            object[] roky = new object[end_year - start_year];

            for (int i = 0; i < roky.Length; i++)
            {
                roky[i] = start_year + i;
            }

            return roky;
        }

        public static DateTime VratPrvniDenMesice(int cisloMesice, int rok)
        {
            return new DateTime(rok, cisloMesice, 1, 0, 0, 0);
        }

        public static DateTime VratPosledniDenMesice(int cisloMesice, int rok)
        {
            int dnuVMesici = DateTime.DaysInMonth(rok, cisloMesice);
            DateTime datumOd = VratPrvniDenMesice(cisloMesice, rok);

            // DaysInMonth accounts for leap years. For month 2 of a leap year it gives 29, so day
            // 1 plus 28 days is the last day, and then 23:59:59 is added.
            DateTime posledniDen = datumOd.AddDays(dnuVMesici - 1);

            return posledniDen.AddHours(23).AddMinutes(59).AddSeconds(59);
        }

        public static DateTime ZaokrouhliNaMinuty(DateTime datum)
        {
            // Seconds and fractions are dropped, then 30 seconds or more rounds up one minute:
            // 10:15:30 becomes 10:16:00, while 10:15:29 becomes 10:15:00.
            return new DateTime(datum.Year, datum.Month, datum.Day, datum.Hour, datum.Minute, 0).AddMinutes(datum.Second < 30 ? 0 : 1);
        }

        public static int PocetVikendDnu(DateTime datumOd, DateTime datumDo)
        {
            TimeSpan mezidni = datumDo.Subtract(datumOd);
            int count = 0;

            // Both ends count: Friday to Monday gives Days 3, four iterations and a count of 2.
            // Days keeps whole days only, so an end a full day or more before the start gives 0.
            for (int i = 0; i < mezidni.Days + 1; i++)
            {
                if (datumOd.DayOfWeek == DayOfWeek.Saturday || datumOd.DayOfWeek == DayOfWeek.Sunday)
                {
                    count++;
                }

                datumOd = datumOd.AddDays(1);
            }

            return count;
        }

        public static string VratSpravnyTvarDne(int den)
        {
            // Zero and negative counts return an empty string. The value 1, then 2 to 4, then 5
            // and above each get their own form.
            if (den == 1)
            {
                return "den";
            }
            else if (den > 1 && den < 5)
            {
                return "dny";
            }
            else if (den >= 5)
            {
                return "dnů";
            }

            return "";
        }

        public static DateTime ProdluzDatumOCas(DateTime datum, CasPosunu posunoutOCas)
        {
            var novyDatum = new DateTime();
            switch (posunoutOCas)
            {
                case CasPosunu.o8_5h:
                    novyDatum = datum.AddHours(8).AddMinutes(30);
                    break;

                case CasPosunu.o1h:
                    novyDatum = datum.AddHours(1);
                    break;
            }

            // kontrola na prekroceni dne
            if (novyDatum.Day != datum.Day)
            {
                novyDatum = new DateTime(datum.Year, datum.Month, datum.Day, 23, 59, 59);
            }

            return novyDatum;
        }

        public enum CasPosunu
        {
            o8_5h,
            o1h
        }
    }
}
