/*
 * Server-side benchmarks that report elapsed time as text or as a table. Two pure CPU tests, a
 * Fibonacci loop and a prime sieve, can also be run together in a loop by provedNarocnouAkci. A
 * separate test times repeated empty database queries and state-server calls, each with its own
 * stopwatch.
 */
namespace CYVETO.Servis
{
    using System;
    using System.Data;
    using System.Diagnostics;

    using CYVETO.CYVETOFramework.Attribute;
    using CYVETOFramework;

    /// <summary>
    /// Testy výkonu serveru (procesor, databáze, state server); výsledkem je doba trvání.
    /// </summary>
    [ServerSide(ServerMode.ServerSingl)]
    public class cTestProcesoruSingl : cBaseForSingl
    {
        #region Procesor
        /// <summary>
        /// Výpočet Fibonacciho čísel (1. až 90.) opakovaně; vrací dobu trvání.
        /// </summary>
        [MethodSingl]
        public string provedCyvetoFibonacci()
        {
            Stopwatch sw = Stopwatch.StartNew();
            long posledni = 0;
            // 100000 repetitions make the short computation long enough to measure in
            // milliseconds.
            for (int opakovani = 0; opakovani < 100000; opakovani++)
            {
                long a = 0, b = 1;
                // After n passes a holds F(n), with F(0)=0: after one pass a=1, b=1; after two,
                // a=1, b=2. After 90 passes a=F(90)=2880067194370816120 and b=F(91). Both still
                // fit in a long.
                for (int i = 0; i < 90; i++)
                {
                    long c = a + b;
                    a = b;
                    b = c;
                }
                // The result is kept so it can be reported in the returned text.
                posledni = a;
            }
            sw.Stop();
            return String.Format("Fibonacci: F(90) = {0}, {1} ms", posledni, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Hledání prvočísel do 2 000 000; vrací jejich počet a dobu trvání.
        /// </summary>
        [MethodSingl]
        public string provedCyvetoPrimes()
        {
            Stopwatch sw = Stopwatch.StartNew();
            int max = 2000000;
            // The array has max+1 entries so that index max itself is valid.
            bool[] slozene = new bool[max + 1];
            int pocet = 0;
            for (int i = 2; i <= max; i++)
            {
                if (slozene[i]) continue;
                pocet++;
                // Marking starts at i*i, because smaller multiples already carry a smaller factor;
                // for i=3, 6 was marked by 2 and marking starts at 9. The product is taken as long
                // because i*i overflows int once i exceeds 46340.
                for (long j = (long)i * i; j <= max; j += i) slozene[j] = true;
            }
            sw.Stop();
            return String.Format("Prvočísla do {0}: {1}, {2} ms", max, pocet, sw.ElapsedMilliseconds);
        }

        /// <summary>
        /// Náročná akce: výpočty procesoru opakované pocetOpakovaniSQL krát; vrací dobu trvání.
        /// </summary>
        [MethodSingl]
        public string provedNarocnouAkci(int pocetOpakovaniSQL)
        {
            Stopwatch sw = Stopwatch.StartNew();
            for (int i = 0; i < pocetOpakovaniSQL; i++)
            {
                // Each call times itself, but its returned text is discarded; only the outer
                // stopwatch counts. A count of zero or less skips the loop and reports about 0 ms.
                provedCyvetoFibonacci();
                provedCyvetoPrimes();
            }
            sw.Stop();
            return String.Format("Náročná akce ({0}x): {1} ms", pocetOpakovaniSQL, sw.ElapsedMilliseconds);
        }
        #endregion

        #region Spojení
        /// <summary>
        /// Měří dotazy do databáze (pocetOpakovaniSQL) a do state serveru (pocetOpakovaniSS).
        /// Vrací tabulku test | pocet | ms.
        /// </summary>
        [MethodSingl]
        public DataTable TestSpojeniDoDatabaze(DBGuid sId, int pocetOpakovaniSQL, int pocetOpakovaniSS)
        {
            DataTable vysledek = new DataTable("TestSpojeni");
            vysledek.Columns.Add("test", typeof(string));
            vysledek.Columns.Add("pocet", typeof(int));
            vysledek.Columns.Add("ms", typeof(long));

            Stopwatch sw = Stopwatch.StartNew();
            for (int i = 0; i < pocetOpakovaniSQL; i++)
            {
                // The condition 1=2 matches no rows, so the time is mostly round trips, not data
                // transfer.
                cBaseDataCommunication.VratDataSetZSQL("cModul", sId, "1=2");
            }
            sw.Stop();
            vysledek.Rows.Add("SQL", pocetOpakovaniSQL, sw.ElapsedMilliseconds);

            // A fresh stopwatch is started so the second row times only the state-server calls.
            sw = Stopwatch.StartNew();
            for (int i = 0; i < pocetOpakovaniSS; i++)
            {
                innerStateServerSingl_Proxy.TestRychlosti(i.ToString());
            }
            sw.Stop();
            vysledek.Rows.Add("StateServer", pocetOpakovaniSS, sw.ElapsedMilliseconds);

            return vysledek;
        }
        #endregion
    }
}
