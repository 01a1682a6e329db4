/*
 * Runs timed report templates. A System.Timers timer is re-armed on every tick to fire near the
 * next half-hour boundary. Each tick rounds the server time to the nearest half hour and, when
 * that rounded time is new, queries cGsCasovanaSablona for due rows and launches the matching
 * templates. Inicializuj must run first, since Synchronize and the handler use the static timer it
 * creates. All state (timer, last rounded minute, session id) is static and shared by the process.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.LanbeVan.GeneratorSestav;

namespace CYVETO.CYVETOFramework
{
	public class CasovanaSablona
	{
		/// <summary>
		/// sid is passed to ExecSablonaGS and to the error log. Nothing in this class assigns it,
		/// so it stays null here.
		/// </summary>
		static private DBGuid sid = null;
		static private System.Timers.Timer aTimer;
		/// <summary>
		/// Holds the minute (0 or 30) of the last processed rounded time. The initial 60 can match
		/// neither, so the first tick that reaches the comparison refreshes.
		/// </summary>
		static private int lastMinutes = 60;

		public CasovanaSablona()
		{
		}
		
		public static void Inicializuj()
		{
			aTimer = new System.Timers.Timer();			
			aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);			
			// The timer stays disabled until Synchronize sets its interval. If Synchronize throws,
			// the failure is written to the error log and the trace and swallowed, and the timer
			// may stay disabled.
			aTimer.Enabled = false;			
			try
			{
				Synchronize();
			}
			catch(Exception ex)
			{
				CYVETOError.ErrorLog(ex, null, Enviroment.ServerInfo.Now, "CasovanaSablona", "", "CasSablonaGS", ex.GetType().ToString(), ex.Message,
					DBInt.Null, "-", "-", sid, "LanbeVanServer", "-");
				AvTrace.WriteToTrace("Problem: " + ex.ToString() + " - " + ex.Message, "CasovaniSablon", AvTrace.TraceType.Error);					
			}
		}

		public static void Synchronize()
		{
			DateTime now = Enviroment.ServerInfo.Now;
			// Example: at 10:12:20, toMinutes = 60 - 12 - 1 = 47, reduced by 30 to 17, and toSec =
			// 20. The interval is then 17*60000 + 20*1000 = 1,040,000 ms, so the tick lands at
			// 10:29:40, which zaokrCas rounds to 10:30.
			int toMinutes = 60 - now.Minute - 1;
			int toSec = now.Second;
			if(toMinutes >= 30)
				toMinutes = toMinutes - 30;

			int nextPop = toMinutes * 1000 * 60 + toSec * 1000;
			// The 2 s floor keeps the interval positive. At 10:59:00 the formula gives 0, and
			// Timer.Interval rejects values that are not greater than zero.
			if (nextPop < 2000)
				nextPop = 2000;
			AvTrace.WriteToTrace("Synchronizace:" + now.ToShortTimeString() + " Intreval: " + nextPop + " ms", "CasovaniSablon", AvTrace.TraceType.Info);							
			
			aTimer.Interval = nextPop;										
			// AutoReset is set, but each tick calls Synchronize again, so the interval is
			// recomputed from the clock on every tick.
			aTimer.AutoReset = true;
			aTimer.Enabled = true;											
		}

		private static void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				// The timer is re-armed before the refresh, so the next tick is scheduled from the
				// current time even if RefreshEvents throws.
				Synchronize();
				DateTime zaokrNa30Min = zaokrCas(Enviroment.ServerInfo.Now);

				// Only the rounded minute is compared, which stops two ticks in one half-hour slot
				// from launching twice. A tick at 10:29:40 re-arms for 40 s; the next tick at
				// 10:30:20 also rounds to 10:30 and is skipped.
				if(zaokrNa30Min.Minute != lastMinutes)
				{
					lastMinutes = zaokrNa30Min.Minute;
					RefreshEvents();
				}
			}
			catch(Exception ex)
			{
				// Exceptions whose message contains the session-id text are dropped silently. All
				// other exceptions go to ZalogujExceptionANikdyNespadni, so the timer thread never
				// sees an exception.
				if(ex.Message.IndexOf("Session ID není definováno") == -1)
					CYVETOError.ZalogujExceptionANikdyNespadni(ex); 
			}
		}

		/// <summary>
		/// Rounds to the nearest half hour and drops seconds: minutes 0–15 give :00, 16–44 give
		/// :30, and 45–59 give :00 of the next hour. At 23:50 the hour would be 24, so the offset
		/// becomes -23 (hour 0) and AddDays(1) moves to the next day, which also handles month and
		/// year ends.
		/// </summary>
		private static DateTime zaokrCas(DateTime source)
		{
			string min = "00";
			int hour = 0;
			int zmenDenOD = 0;

			if(source.Minute <= 15)
				min = "00";
			if(source.Minute >= 45)
			{
				hour = 1;
				min = "00";
			}
			if(source.Minute > 15 && source.Minute < 45)
				min = "30";

			if(source.Hour + hour == 24)
			{
				zmenDenOD = 1;
				hour = - 23;
			}

			DateTime cas = new DateTime(source.Year, source.Month, source.Day, source.Hour + hour, int.Parse(min), 0).AddDays(zmenDenOD);
			return cas;
		}


		private static void RefreshEvents()
		{
			DateTime zaokr = zaokrCas(Enviroment.ServerInfo.Now);

			DateTime aaa = Enviroment.ServerInfo.Now;
			Console.WriteLine(aaa.ToLongTimeString() + " - " + zaokr.ToLongTimeString());
			AvTrace.WriteToTrace("Timer event: " + Enviroment.ServerInfo.Now.ToLongTimeString() + " - " + zaokr.ToLongTimeString()
				, "CasovaniSablon", AvTrace.TraceType.Info);			
			
			Hashtable pars = new Hashtable();
			pars.Add("cas", zaokr);

			// The rounded time is passed as the cas parameter. The returned rows are then checked
			// against that same rounded time, not the raw clock.
			DataTable dtab = cBaseDataCommunication.VratTabulkuZSQL(null,  "cGsCasovanaSablona", DBGuid.Null, null, pars);

			if(dtab != null && dtab.Rows != null && dtab.Rows.Count > 0)
			{
				proccesRows(dtab, zaokr);					
			}
		}

		/// <summary>
		/// Errors from ExecSablonaGS are unwrapped to the innermost exception and logged. The
		/// run-counter procedure is called afterwards whether or not the launch succeeded.
		/// </summary>
		static private void launchner(string cGsSablona_id, DateTime launchTime)
		{
			try
			{
				cCasovac.ExecSablonaGS(cGsSablona_id, launchTime, sid);
			}
			catch(Exception ex)
			{
				while(ex.InnerException != null) //hledame true exception, ktera je schovana
					ex = ex.InnerException;
				CYVETOError.ErrorLog(ex, null, launchTime, "cCasovac", "", "ExecSablonaGS", ex.GetType().ToString(), ex.Message,
					DBInt.Null, "-", "-", sid, "LanbeVanServer", "-");
			}

			cBaseDataCommunication.SpustSQLProceduru(cGsSablona_id, "dsp_cGsCasSablonaUpdPocetSpusteni", DBGuid.Null); 
		}

		/// <summary>
		/// den is a seven-character mask, Monday first. The method returns the first weekday marked
		/// '1', and Monday when the length is wrong or no day is marked.
		/// </summary>
		private static DayOfWeek getDayExlusive(string den)
		{
			if(den.Length != 7)
				return DayOfWeek.Monday;

			if(den[0] == '1')
				return DayOfWeek.Monday;
			if(den[1] == '1')
				return DayOfWeek.Tuesday;
			if(den[2] == '1')
				return DayOfWeek.Wednesday;
			if(den[3] == '1')
				return DayOfWeek.Thursday;
			if(den[4] == '1')
				return DayOfWeek.Friday;
			if(den[5] == '1')
				return DayOfWeek.Saturday;
			if(den[6] == '1')
				return DayOfWeek.Sunday;
			return DayOfWeek.Monday;
		}

		/// <summary>
		/// True when at least one character is '1', whatever the mask length.
		/// </summary>
		private static bool isDayExlusive(string den)
		{
			int sum = 0;
			for(int i =0; i < den.Length; i++)
			{
				sum = sum + (den[i] == '1' ? 1 : 0);
			}
			if(sum == 0)
				return false;
			return true;
		}

		private static DayOfWeek getPrevDey(DayOfWeek day)
		{
			switch (day)
			{
				case DayOfWeek.Monday: return DayOfWeek.Sunday;
				case DayOfWeek.Tuesday: return DayOfWeek.Monday;
				case DayOfWeek.Wednesday: return DayOfWeek.Tuesday;
				case DayOfWeek.Thursday: return DayOfWeek.Wednesday;
				case DayOfWeek.Friday: return DayOfWeek.Thursday;
				case DayOfWeek.Saturday: return DayOfWeek.Friday;
				case DayOfWeek.Sunday: return DayOfWeek.Saturday;
				default: return DayOfWeek.Monday;
			}
		}


		/// <summary>
		/// Gives the ordinal of the date's weekday within its month by walking back to the 1st and
		/// counting matching weekdays. For Friday the 15th, matches fall on the 15th, 8th and 1st,
		/// giving 3.
		/// </summary>
		private static int getNthDayInMonth(DateTime dattime)
		{
			int nDay = dattime.Day;
			DayOfWeek originalDay = dattime.DayOfWeek;
			DayOfWeek nowday = dattime.DayOfWeek;
			int weekCounter = 0;
			for(; nDay > 0; nDay--)
			{
				if(nowday == originalDay)
				{
					weekCounter ++;
				}
				nowday = getPrevDey(nowday);
			}
			return weekCounter;
		}
	
		/// <summary>
		/// Each row is one schedule. Null poradi1 and poradi2 become 0, a null den becomes
		/// "0000000" and a null mesic becomes 1. konecPocet, pocetSpusteni, cas and zacatek are
		/// read without null checks. In every launching type, the hour and minute of cas must equal
		/// those of the rounded tick time.
		/// </summary>
		private static void proccesRows(DataTable dtab, DateTime dtime)
		{
			bool DAY_IS_EXLUSIVE  = true;
			string id;
			string cGsSablona_id;
			DateTime cas;
			char typCasovani;
			int poradi1 = 0;
			int poradi2 = 0;
			string den = "0000000";
			int mesic = 1;
			int konecPocet = -1; 
			int pocetSpusteni = 0;
			DateTime zacatek;
			foreach(DataRow dr in dtab.Rows)
			{
				id = dr["id"].ToString();
				cGsSablona_id = dr["cGsSablona_id"].ToString();
				cas = Convert.ToDateTime(dr["cas"]);
				typCasovani = Convert.ToChar(dr["typCasovani"]);
				if(dr["poradi1"] != DBNull.Value)
					poradi1 = Convert.ToInt32(dr["poradi1"]);
				else
					poradi1 = 0;
				if(dr["poradi2"] != DBNull.Value)
					poradi2 = Convert.ToInt32(dr["poradi2"]);
				else
					poradi2 = 0;
				if(dr["den"] != DBNull.Value)
					den = dr["den"].ToString();
				else
					den = "0000000";
				if(dr["mesic"] != DBNull.Value)
					mesic = Convert.ToInt32(dr["mesic"]);
				else
					mesic = 1;
				
				konecPocet = Convert.ToInt32(dr["konecPocet"]);
				pocetSpusteni = Convert.ToInt32(dr["pocetSpusteni"]);
				zacatek = Convert.ToDateTime(dr["zacatek"]);
				// konecPocet -1 means no run limit. Otherwise the row is skipped once
				// pocetSpusteni has reached konecPocet.
				if(konecPocet != -1 && konecPocet <= pocetSpusteni)
					continue;					
				// 'L' and 'S' rows are never launched here. 'K' fires once, on the date of
				// zacatek. Other type letters fall through to the next row.
				switch (typCasovani) {
					case 'L'://"P&#345;i ka&#382;d&#233;m logonu"
						continue;
					case 'S'://"P&#345;i ka&#382;d&#233;m logoffu"
						continue;
					case 'K'://jednorazove
						if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && zacatek.Day == dtime.Day && zacatek.Month == dtime.Month && zacatek.Year == dtime.Year)
						{
							launchner(cGsSablona_id, dtime);	
						}
						continue;
					case 'D':
						switch(poradi1)
					{
						// poradi1 0 means weekdays only. Any other value fires on days of the year
						// divisible by it; for example, 3 fires on days 3, 6, 9 and so on.
						case 0:
							if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.DayOfWeek.ToString() != "Saturday" && dtime.DayOfWeek.ToString() != "Sunday")
							{
								launchner(cGsSablona_id, dtime);
							}
							break;
						default:
							if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.DayOfYear % poradi1 == 0)
							{
								launchner(cGsSablona_id, dtime);
							}
							break;
					}
						continue;
					case 'T':
						string dnyVTydnu = "";
						// The integer division DayOfYear/7 is done before Ceiling, so the week
						// number is already whole: day 20 gives 2, and days 1–6 give 0. The row
						// fires when that number is divisible by poradi1 and today's weekday name
						// appears among the days marked in den.
						int cislotydne = Convert.ToInt32(Math.Ceiling((decimal)Convert.ToInt32(dtime.DayOfYear/7)));

						if(den.Length != 7)
							continue;

						if(den[0] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Monday.ToString();
						if(den[1] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Tuesday.ToString();
						if(den[2] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Wednesday.ToString();
						if(den[3] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Thursday.ToString();
						if(den[4] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Friday.ToString();
						if(den[5] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Saturday.ToString();
						if(den[6] == '1')
							dnyVTydnu = dnyVTydnu + DayOfWeek.Sunday.ToString();
						if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && cislotydne % poradi1 == 0 && dnyVTydnu.IndexOf(dtime.DayOfWeek.ToString()) != -1)
						{
							launchner(cGsSablona_id, dtime);
						}
						continue;
					case 'M': 
						// With no day marked in den, the row fires on days of the month divisible
						// by poradi2 in months divisible by poradi1. With a day marked, it fires
						// on the poradi2-th occurrence of the first marked weekday. For example,
						// poradi2 2 with den "0010000" means the second Wednesday.
						bool resDayExl = isDayExlusive(den);
						if(!resDayExl)
						{
							if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.Day % poradi2 == 0 && dtime.Month % poradi1 == 0)
							{
								launchner(cGsSablona_id, dtime);
							}
						}
						else
						{	
							if(resDayExl == DAY_IS_EXLUSIVE)
							{
								if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.DayOfWeek.ToString() == getDayExlusive(den).ToString() && getNthDayInMonth(dtime) == poradi2 && dtime.Month % poradi1 == 0)
								{
									launchner(cGsSablona_id, dtime);
								}								
							}
						}
						continue;
					case 'R':
						bool resDayExlx = isDayExlusive(den);
						if(!resDayExlx)
						{
							// Yearly: runs on day poradi1 of month mesic, or on the poradi1-th
							// first-set weekday of month mesic.
							if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && poradi1 == dtime.Day && mesic == dtime.Month)
							{
								launchner(cGsSablona_id, dtime);
							}
						}
						else
						{
							if(resDayExlx == DAY_IS_EXLUSIVE)
							{
								// Here poradi1 is the ordinal of the weekday, whereas 'M' uses
								// poradi2 for it.
								if(cas.Hour == dtime.Hour && cas.Minute == dtime.Minute && dtime.DayOfWeek.ToString() == getDayExlusive(den).ToString() && getNthDayInMonth(dtime) == poradi1 && mesic == dtime.Month)
								{
									launchner(cGsSablona_id, dtime);
								}
							}
						}
						continue;
				}
			}
		}
	} //trida
}
