using System;
using System.Collections.Generic;

namespace CYVETO.CYVETOFramework.Attribute
{
    /// <summary>
    /// Výsledky volání CallProcedure podle id akce, aby opakovaný pokus (po chybě spojení)
    /// nevolal metodu na serveru znovu.
    /// </summary>
    public class RetKolekce
    {
        #region Instance
        private static readonly RetKolekce instance = new RetKolekce();

        /// <summary>
        /// Jediná instance kolekce v procesu.
        /// </summary>
        public static RetKolekce Instance
        {
            get { return instance; }
        }
        #endregion

        /// <summary>
        /// Počet posledních akcí, jejichž výsledek se drží.
        /// </summary>
        private const int MaxPocetAkci = 1000;

        private readonly Dictionary<string, object> vysledky = new Dictionary<string, object>();
        private readonly Queue<string> poradiAkci = new Queue<string>();

        private RetKolekce()
        {
        }

        /// <summary>
        /// Výsledek akce; null, když akce není známa.
        /// </summary>
        public object this[string idAkce]
        {
            get
            {
                lock (vysledky)
                {
                    object vysledek;
                    vysledky.TryGetValue(idAkce, out vysledek);
                    return vysledek;
                }
            }
            set
            {
                lock (vysledky)
                {
                    if (!vysledky.ContainsKey(idAkce))
                    {
                        poradiAkci.Enqueue(idAkce);
                        if (poradiAkci.Count > MaxPocetAkci)
                        {
                            vysledky.Remove(poradiAkci.Dequeue());
                        }
                    }
                    vysledky[idAkce] = value;
                }
            }
        }
    }
}
