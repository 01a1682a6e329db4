using System;
using System.Diagnostics;
		
namespace CYVETO.CYVETOFramework {

	/// <summary>
	/// V panelu performance counter je tento countr zobrazen ve dvou kategoriích:
	///   CYVETO_AplikacniServerApplication Server Performance Counters
	///										(CYVETO_AplikacniServer)
	///   CYVETO_AplikacniServerGlobal Performance Counters
	///										(_total)
	/// První je seskupení všech instancí AvPerformanceCounterCategory, druhá je seskupení přes
	/// všechny instance.
	/// </summary>
	public class AvPerformanceCounterCategory {

		/// <summary>
		/// Counters in this category are looked up by this name; changing it leaves the old
		/// category registered in Windows.
		/// </summary>
		internal const string PerformanceCounterCategoryName = "CYVETO_AplikacniServer";
		// Standardni rezim normálního vlákna pracuje s poctem exclusive databazovych spojeni kazdych 10 min
		// debugger stava na vlaktnu s poctem 5 sekund
		internal const int NonActivityResetTime = 30*60*1000; // v milisekundách = 30 min

		public static AvPerformanceCounter Pc_prihlasehiUzivatele;
		public static AvPerformanceCounter Pc_pocetDotazu;
		public static AvPerformanceCounter Pc_casDotazu;
		public static AvPerformanceCounter Pc_pocetTransakci;
		public static AvPerformanceCounter Pc_casTransakci;
		public static AvPerformanceCounter Pc_pocetVracenychRadku;
		public static AvPerformanceCounter Pc_pocetUlozenychRadku;
		public static AvPerformanceCounter Pc_pocetSestav;
		public static AvPerformanceCounter Pc_pocetInvoke;
		public static AvPerformanceCounter Pc_pocetZahajenychTransakci;
		public static AvPerformanceCounter Pc_pocetCommit;
		public static AvPerformanceCounter Pc_pocetRollback;

		/// <summary>
		/// Length must match the twelve counters created below; the delete check in
		/// OdstranKategoriiServerovychCitacu compares against it.
		/// </summary>
		private static AvPerformanceCounter[]  avPerformanceCounters = new AvPerformanceCounter[12]; // srv:trzi tolik pocet jako v metode InicializujKategoriiServerovychCitacu

		// constructors
		public AvPerformanceCounterCategory() {
		}

		// methods

		public static AvPerformanceCounter GetAvPerformanceCounter(int index) 
		{
			// An index outside 0..11 throws; slots stay null until initialization succeeds.
			return avPerformanceCounters[index];
		}

		public static int GetAvPerformanceCounterLength() 
		{
			return avPerformanceCounters.Length;
		}

		/// <summary>
		/// Inicialializuje a vytvori v panelu counteru novou kategorii s countery serveru.
		/// Tato metoda se bude volat ze vstupniho boda Tcp remoting kanalu na socketu
		/// Poznámka1: Toto by mlo být static, aby se pouzilo uvnit servand TcpChannelChat, kter pouziva aplikani server.
		///           takto kdyz je odstraneny panel z exe souboru, tak se automaticky smazou i countery, kdyby se
		///           pridal panel do serveru a spustil se, tak se na nej vaze.
		/// Poznámka2: Takto staticky lze v jen pouzit jedna instance nonActivityResetTime, coz je v projektu velmi
		/// vyhodne.
		/// </summary>
		/// <param name="nazevInstance">Nazev instance counteru, pokud je prazdny, pouzije se "default"</param>
		public static void InicializujKategoriiServerovychCitacu(string nazevInstance) 
		{
			// Any failure, e.g. missing rights to create categories, is swallowed and leaves the
			// static counters null or partly set.
			try {
				CounterCreationDataCollection counterData = new CounterCreationDataCollection();
				int nonActivityResetTime = NonActivityResetTime;
				// A stale category with fewer counters is removed first so Create below can
				// register the full set.
				OdstranKategoriiServerovychCitacu();

				// The counter names here are the keys later passed to AvPerformanceCounter;
				// renaming one requires recreating the category.
				CounterCreationData d1 = new CounterCreationData("PrihlaseniUzivatele", "Počet přihlášených uživatelů",  PerformanceCounterType.NumberOfItems64);
				counterData.Add(d1);

				CounterCreationData d2 = new CounterCreationData("PocetDotazu", "Počet dotazů na SQLServer", PerformanceCounterType.NumberOfItems64); // delta exec per second
				counterData.Add(d2);

				CounterCreationData d3 = new CounterCreationData("CasDotazu", "Celkový čas dotazů na SQLServer v milisekundách", PerformanceCounterType.NumberOfItems64); // milliseconds/Exec
				counterData.Add(d3);

				CounterCreationData d4 = new CounterCreationData("PocetUkoncenychTransakci", "Celkový počet ukončených transakcí na SQLServeru", PerformanceCounterType.NumberOfItems64); // delta exec per second
				counterData.Add(d4);

				CounterCreationData d5 = new CounterCreationData("CasTransakci", "Celkový čas transakcí na SQLServeru", PerformanceCounterType.NumberOfItems64);
				counterData.Add(d5);

				CounterCreationData d6 = new CounterCreationData("PocetVracenychRadku","Celkový počet vrácených řádků z SQLServeru", PerformanceCounterType.NumberOfItems64);
				counterData.Add(d6);

				CounterCreationData d7 = new CounterCreationData("PocetUlozenychRadku","Celkový počet uložených řádků na SQLServeru",PerformanceCounterType.NumberOfItems64);
				counterData.Add(d7);

				CounterCreationData d8 = new CounterCreationData("PocetSestav", "Celkový počet sestav", PerformanceCounterType.NumberOfItems64); // delta exec per seconds
				counterData.Add(d8);

				CounterCreationData d9 = new CounterCreationData("RemoteCall", "Celkový počet vzdálených volání", PerformanceCounterType.NumberOfItems64);
				counterData.Add(d9);

				CounterCreationData d10 = new CounterCreationData("PocetZahajenychTransakci", "Celkový počet zahajených transakcí na SQLServeru", PerformanceCounterType.NumberOfItems64); // delta exec per second
				counterData.Add(d10);

				CounterCreationData d11 = new CounterCreationData("PocetCommit", "Celkový počet transakcí na SQLServeru ukončených výsledekem commit", PerformanceCounterType.NumberOfItems64); 
				counterData.Add(d11);

				CounterCreationData d12 = new CounterCreationData("PocetRollback", "Celkový počet transakcí na SQLServeru ukončených výsledekem rollback", PerformanceCounterType.NumberOfItems64);
				counterData.Add(d12);

				// An existing category is reused as is; only a missing or just-deleted one gets
				// created.
				if (!System.Diagnostics.PerformanceCounterCategory.Exists(PerformanceCounterCategoryName)) 
				{
					// vytvorit category
					System.Diagnostics.PerformanceCounterCategory.Create(
						PerformanceCounterCategoryName, 
						"Čítače CYVETO Aplikačního serveru", 
						PerformanceCounterCategoryType.MultiInstance,
						counterData);
				}
				// Login, query time and transaction time counters get no inactivity reset, since
				// they are opened without the reset time argument; the rest reset after 30 minutes
				// idle.
				Pc_prihlasehiUzivatele =
					new AvPerformanceCounter(d1.CounterName, nazevInstance);
				avPerformanceCounters[0] = Pc_prihlasehiUzivatele;
				Pc_pocetDotazu =
					new AvPerformanceCounter(d2.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[1] = Pc_pocetDotazu;

				Pc_casDotazu =
					new AvPerformanceCounter(d3.CounterName, nazevInstance);
				avPerformanceCounters[2] = Pc_casDotazu;

				Pc_pocetTransakci =
					new AvPerformanceCounter(d4.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[3] = Pc_pocetTransakci;

				Pc_casTransakci =
					new AvPerformanceCounter(d5.CounterName, nazevInstance);
				avPerformanceCounters[4] = Pc_casTransakci;

				Pc_pocetVracenychRadku =
					new AvPerformanceCounter(d6.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[5] = Pc_pocetVracenychRadku;

				Pc_pocetUlozenychRadku =
					new AvPerformanceCounter(d7.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[6] = Pc_pocetUlozenychRadku;

				Pc_pocetSestav =
					new AvPerformanceCounter(d8.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[7] = Pc_pocetSestav;

				Pc_pocetZahajenychTransakci =
					new AvPerformanceCounter(d10.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[8] = Pc_pocetZahajenychTransakci;

				Pc_pocetCommit = 
					new AvPerformanceCounter(d11.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[9] = Pc_pocetCommit;

				Pc_pocetRollback = 
					new AvPerformanceCounter(d12.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[10] = Pc_pocetRollback;

				// The remote-call counter d9 goes into the last slot, so array order differs from
				// the d1..d12 order.
				Pc_pocetInvoke =
					new AvPerformanceCounter(d9.CounterName, nazevInstance, nonActivityResetTime);
				avPerformanceCounters[11] = Pc_pocetInvoke;
			} catch {}			
		}

		// zjisti zda existuje category pro server
		// pokud obsahuje mene countru, tak ji vymaze
		public static void OdstranKategoriiServerovychCitacu() 
		{
			try 
			{
				// overit zda category existuje
				
				if (System.Diagnostics.PerformanceCounterCategory.Exists(AvPerformanceCounterCategory.PerformanceCounterCategoryName)) 
				{
					System.Diagnostics.PerformanceCounterCategory pc = 
						new System.Diagnostics.PerformanceCounterCategory(AvPerformanceCounterCategory.PerformanceCounterCategoryName);
					
					// overit zda obsahuje spravne counters
					if (pc.GetCounters().Length < avPerformanceCounters.Length) {
						System.Diagnostics.PerformanceCounterCategory.Delete(AvPerformanceCounterCategory.PerformanceCounterCategoryName);
					}
				}					
			} 
			catch (System.Exception e) 
			{
				// Failures are logged to the Application event log as a warning instead of being
				// thrown.
				System.Diagnostics.EventLog.WriteEntry("Application", e.Message, System.Diagnostics.EventLogEntryType.Warning);
			}
		}
	}
}
