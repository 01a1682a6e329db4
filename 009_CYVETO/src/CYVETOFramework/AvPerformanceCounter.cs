using System;
using System.Diagnostics;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// V panelu performance counter je tento countr zobrazen ve dvou kategoriích:
	///   CYVETO_AplikacniServerApplication Server Performance Counters
	///										(CYVETO_AplikacniServer)
	///   CYVETO_AplikacniServerGlobal Performance Counters
	///										(_total)
	/// První je seskupení všech instancí AvPerformanceCounterCategory, druhá je seskupení přes
	/// všechny instance.
	/// </summary>
	[Serializable()] 
	public class AvPerformanceCounter
	{
		private PerformanceCounter performanceCounter;

		// public
		public readonly int NonActivityResetTime;
		public AvPerformanceCounter(string counterName,string nazevInstance) : this(counterName, nazevInstance, 0) // nonActivityResetTime je vypnut
		{
		}
		
		/// <summary>
		/// Starts at construction time, so the first timeout is measured from when the counter was
		/// created.
		/// </summary>
		private DateTime lastActivity = DateTime.Now;

		/// <param name="nonActivityResetTime">Pokud je 0, tak vypnut, jinak je to milisekundy</param>
		public AvPerformanceCounter(string counterName, string nazevInstance, int nonActivityResetTime) 
		{
			// A null or blank instance name falls back to "default", so all such callers share one
			// instance.
			if (nazevInstance == null || nazevInstance.Trim().Length == 0) 
			{
				nazevInstance = "default";
			}

			// The last argument false opens the counter writable; the category must already exist
			// or this throws.
			performanceCounter = new PerformanceCounter(AvPerformanceCounterCategory.PerformanceCounterCategoryName, counterName, nazevInstance, false);
			// Each new wrapper zeroes the shared instance value, wiping counts left by a previous
			// run.
			performanceCounter.RawValue = 0; // po inicializaci se vynuluji vsechny county
			NonActivityResetTime = nonActivityResetTime;
		}

		// private
		private void checkLastActivityForResetCounter() 
		{
			DateTime now = DateTime.Now;

			// kdyz byl reset counteru vypnut
			if (NonActivityResetTime == 0) 
			{
				return;
			}

			// If more than NonActivityResetTime ms passed since the last write, the value is
			// zeroed before this write, e.g. with 1800000 a write 31 minutes after the previous
			// one starts from 0.
			if(now.CompareTo(lastActivity.AddMilliseconds(NonActivityResetTime))>0)
			{
				performanceCounter.RawValue = 0;
			}
			// Every write, reset or not, restarts the inactivity window.
			lastActivity = now;
		}

		// properties
		public long RawValue 
		{
			get 
			{
				return performanceCounter.RawValue;
			}
			set 
			{
				// The reset check runs first so a stale value is cleared before the new one is
				// stored.
				checkLastActivityForResetCounter();
				performanceCounter.RawValue = value;
			}
		}

		public string CounterName 
		{
			get 
			{
				return performanceCounter.CounterName;
			}
		}

		// metody
		public long Increment() 
		{
			checkLastActivityForResetCounter();
			return performanceCounter.Increment();
		}

		public long IncrementBy(long val) 
		{
			checkLastActivityForResetCounter();
			return performanceCounter.IncrementBy(val);
		}

		public long Decrement() 
		{
			checkLastActivityForResetCounter();
			return performanceCounter.Decrement();
		}

		// Toto neni uplne dobre remove instance! Instance se nemuze ani vratit pokud znovu spusti
		// a pak existuji v panelu dve instance pod stejnym jmenem. AppServerControl
		// lze restartovat pouze pri uzavreni zavreni aplikace.
		public void RemoveInstance() 
		{
			performanceCounter.RemoveInstance();
		}
	}
}
