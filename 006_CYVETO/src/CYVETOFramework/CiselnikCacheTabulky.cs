/*
 * Keeps a process-wide, in-memory cache of code-list tables on the client. Entries are keyed by
 * object ID plus a suffix built from the where clause and extra parameters. Each entry carries the
 * version it was stored under. Versions come from a server list that synchronizujVerzi refreshes
 * on demand, normally no more than once every ten seconds, and a lookup whose stored version
 * differs from the current one drops the entry. UlozDoCache and VratZCache both resolve the
 * version first, build the same key and go through najdiItemVCache; tables stored by UlozDoCache
 * and returned by VratZCache are copies. VratCelouCache and NastavCache export and restore the
 * whole set of entries, and CiselnikCacheItem can render itself as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using static CYVETO.CYVETOFramework.CYVETODataCommunication;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Cache ciselniku na klientovi
    /// </summary>
    public class CiselnikCacheTabulky
    {
        /// <summary>
        /// Maps the full key (objektID + dalsiID + GetDalsiID suffix) to its entry. It is created
        /// lazily by whichever method runs first and serves as the lock object for adding and
        /// looking up entries.
        /// </summary>
        private static Dictionary<string, CiselnikCacheItem> seznamTabulek;

        /// <summary>
        /// Smaže celou cache
        /// </summary>
        public static void SmazCache()
        {
            if (seznamTabulek != null)
            {
                // Clears in place rather than replacing the dictionary, so the object used for
                // locking stays the same.
                seznamTabulek.Clear();
            }
        }

        /// <summary>
        /// Uloží tabulku do cache
        /// </summary>
        /// <param name="objektID"></param>
        /// <param name="dalsiID">Např. filtr nebo nějaké specifikace</param>
        /// <param name="table"></param>
        /// <param name="where"></param>
        public static void UlozDoCache(string objektID, string dalsiID, DataTable table, string where, CYVETODataProviderParameters addParams)
        {
            if (table != null)
            {
                if (seznamTabulek == null)
                {
                    seznamTabulek = new Dictionary<string, CiselnikCacheItem>();
                }
                lock (seznamTabulek)
                {
                    // musí se zde načítat nová verze, aby se náhodou neuložily staré tabulky do cache
                    int verze = ZjistiVerzi(objektID);
                    // přičtení dalších infromací k ID
                    string dalsiInfo = CiselnikCacheItem.GetDalsiID(addParams, where);
                    // Example: objektID "A", dalsiID "", where "x=1" and non-null addParams give
                    // the key "A_W_ADDP". VratZCache builds the key the same way, so it hits this
                    // entry.
                    dalsiID += dalsiInfo;

                    // A matching entry of the current version is left in place and the new table
                    // is ignored. A stale entry under the same key is removed inside
                    // najdiItemVCache, so the Add below does not meet a duplicate key.
                    CiselnikCacheItem item = najdiItemVCache(objektID + dalsiID, where, addParams, verze);
                    if (item == null)
                    {
                        // Stores a copy, so later edits to the caller's table do not change the
                        // cached one.
                        item = new CiselnikCacheItem(objektID, dalsiID, table.Copy(), where, addParams, verze);
                        seznamTabulek.Add(objektID + dalsiID, item);
                    }

                }
            }
            else
            {
                // A null table is not stored; control goes to Enviroment.JsemNaProseku instead.
                Enviroment.JsemNaProseku();
            }
        }

        /// <summary>
        /// Server list of object IDs and their versions, sorted by objektID so ZjistiVerzi can Find
        /// by ID. It holds no table until the first successful sync.
        /// </summary>
        private static DataView cacheSeznamObjektuZeServeru = null;
        /// <summary>
        /// Negative seconds added to DateTime.Now: a sync runs only when the last load is older
        /// than now minus 10 seconds.
        /// </summary>
        private static int intervalPrenacteni = -10;                // nebude se znovu komunikovat se serverem, když nebude tento interval překročen 
        /// <summary>
        /// Starts one hour in the past, so the first call to synchronizujVerzi queries the server.
        /// </summary>
        private static DateTime posledniNacteni = DateTime.Now.AddHours(-1);

        /// <summary>
        /// Zjistí aktuální verzi pro objekt se ziskovaným ID od serveru
        /// </summary>
        /// <param name="objektID"></param>
        /// <returns></returns>
        public static int ZjistiVerzi(string objektID)
        {
            // Stays 0 when the ID is not in the server list, when the list has no table yet, or
            // when the lookup fails.
            int verze = 0;

            synchronizujVerzi();

            lock (cacheSeznamObjektuZeServeru)
            {
                int index = -1;
                try
                {
                    if (cacheSeznamObjektuZeServeru == null)
                        throw new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException("Objekt CiselnikCacheTabulky.cacheSeznamObjektuZeServeru je null.");

                    if (cacheSeznamObjektuZeServeru.Table != null)
                        index = cacheSeznamObjektuZeServeru.Find(objektID);
                }
                catch (Exception e)
                {
                    // The error is reported to the user and not rethrown; index stays -1 and the
                    // version falls back to 0.
                    CYVETOErrors.UserErrors(e);
                }

                if (index != -1)
                {
                    verze = Convert.ToInt32(cacheSeznamObjektuZeServeru[index]["verze"]);
                }
            }
            return verze;
        }

        /// <summary>
        /// Metoda vynutí na příští přístup k ciselniku, aby cache načetla verze z serveru
        /// </summary>
        public static void VynutPrenacteniCache()
        {
            // Twice the negative interval puts the timestamp 20 seconds back, past the 10-second
            // threshold, so the next synchronizujVerzi call queries the server.
            posledniNacteni = DateTime.Now.AddSeconds(2 * intervalPrenacteni);
        }

        /// <summary>
        /// Refreshes the version list from the server once the last load is older than the
        /// interval. It sends the sum of known versions starting from -1: an empty list sends -1,
        /// and rows with versions 3 and 5 send 7. A null answer keeps the old view and timestamp,
        /// so the next call tries again.
        /// </summary>
        private static void synchronizujVerzi()
        {
            if(cacheSeznamObjektuZeServeru == null)
                cacheSeznamObjektuZeServeru = new DataView();

            lock(cacheSeznamObjektuZeServeru)
            {
                if (posledniNacteni < DateTime.Now.AddSeconds(intervalPrenacteni))
                {
                    int suma = -1;
                    if (cacheSeznamObjektuZeServeru != null && cacheSeznamObjektuZeServeru.Count != 0)
                    {
                        foreach (DataRowView radek in cacheSeznamObjektuZeServeru)
                        {
                            suma += (int)radek["verze"];
                        }
                    }

                    DataTable serverData = CiselnikCacheCislaVerzi_Proxy.GetSeznamObjektu(suma);

                    if (serverData != null)
                    {
                        lock (cacheSeznamObjektuZeServeru)
                        {
                            // A new sorted view replaces the old one, and posledniNacteni moves
                            // forward only when the server returned data.
                            cacheSeznamObjektuZeServeru = new DataView(serverData) { Sort = "objektID" };
                            posledniNacteni = DateTime.Now;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vrací tabulku z cache nebo null pokud nenajde
        /// </summary>
        /// <param name="objektID"></param>
        /// <param name="dalsiID"></param>
        /// <param name="where"></param>
        /// <param name="addParams"></param>
        /// <returns></returns>
        public static DataTable VratZCache(string objektID, string dalsiID, string where, CYVETODataProviderParameters addParams)
        {
            DataTable table = null;

            if (seznamTabulek == null)
            {
                seznamTabulek = new Dictionary<string, CiselnikCacheItem>();
            }

            // najde se verze v číselníku, když se cache nenalezne, bude se načítat znovu
            int verze = ZjistiVerzi(objektID);

            // přičtení dalších infromací k ID
            string dalsiInfo = CiselnikCacheItem.GetDalsiID(addParams, where);
            dalsiID += dalsiInfo;

            // najdiItemVCache removes a stale entry as a side effect, so after a version change on
            // the server this lookup misses and the old table is evicted.
            CiselnikCacheItem item = najdiItemVCache(objektID + dalsiID, where, addParams, verze);
            if (item != null)
            {
                // Returns a copy, so callers cannot alter the cached table.
                table = item.Tabulka.Copy();
            }
            
            return table;
        }

        

        /// <summary>
        /// The parameter named objektID is the full key, not the short ID. An entry matches only if
        /// its ObjektID, Where, serialized AddParams and Verze all equal the request. Otherwise it
        /// is removed and null is returned. Example: cached Verze 4 while the server reports 5
        /// leads to removal and null.
        /// </summary>
        private static CiselnikCacheItem najdiItemVCache(string objektID, string where, CYVETODataProviderParameters addParams, int verze)
        {
            CiselnikCacheItem item = null;

            if (seznamTabulek == null)
            {
                seznamTabulek = new Dictionary<string, CiselnikCacheItem>();
            }
            lock (seznamTabulek)
            {
                if (seznamTabulek.ContainsKey(objektID))
                {
                    CiselnikCacheItem temp = seznamTabulek[objektID];
                    if (temp.ObjektID == objektID && temp.Where == where && temp.AddParams == CiselnikCacheItem.prevedHashNaString(addParams) && temp.Verze == verze)
                    {
                        item = temp;
                    }
                    else
                    {
                        seznamTabulek.Remove(objektID);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// Vrátí celou cache
        /// </summary>
        /// <returns></returns>
        public static CiselnikCacheItem[] VratCelouCache()
        {
            // Returns null, not an empty array, when the cache is empty or was never created.
            CiselnikCacheItem[] resultIP = null;
            if (seznamTabulek != null)
            {
                if (seznamTabulek.Count > 0)
                {
                    resultIP = new CiselnikCacheItem[seznamTabulek.Count];
                    seznamTabulek.Values.CopyTo(resultIP, 0);
                }
            }
            return resultIP;
        }

        /// <summary>
        /// Do cache nastaví hodnoty
        /// </summary>
        /// <param name="items"></param>
        public static void NastavCache(CiselnikCacheItem[] items)
        {
            SmazCache();
            if (items != null)
            {
                if (seznamTabulek == null)
                {
                    seznamTabulek = new Dictionary<string, CiselnikCacheItem>();
                }
                foreach (CiselnikCacheItem temp in items)
                {
                    // Entries are keyed by their ObjektID, which for items from the second
                    // constructor is the full key; two items with the same ObjektID make
                    // Dictionary.Add throw. Restored entries are checked against server versions
                    // only when next looked up.
                    seznamTabulek.Add(temp.ObjektID, temp);
                }
            }
        }

        /// <summary>
        /// Datový objekt, který reprezentuje jeden záznam o ukládaném ciselniku na disku
        /// </summary>
        public class CiselnikCacheItem
        {
            private string objektID;
            private string kratkeID = null;
            private DataTable tabulka;
            private string where;
            private string addParams;
            /// <summary>
            /// Verze ciselniku
            /// </summary>
            private int verze;
            
            /// <summary>
            /// Takes the full ID and an already-serialized parameter string as they are, for
            /// rebuilding an item from stored values. An empty where leaves Where null.
            /// </summary>
            public CiselnikCacheItem(string celeID
                                                , string kratkeID
                                               , DataTable table
                                                , string where
                                               , string saddParams
                                               , int verze
                                                )
            {
                this.ObjektID = celeID;
                this.kratkeID = kratkeID;
                this.Tabulka = table;
                if(where.Length != 0) { this.Where = where; }
                this.AddParams = saddParams;
                this.Verze = verze;
            }

            public CiselnikCacheItem(string objektID, string dalsiID, DataTable table, string where, CYVETODataProviderParameters addParams, int verze)
            {
                this.ObjektID = objektID + dalsiID; // kvuli deserializaci ve WS, se kterým se komunikuje, je tato podminka
                this.kratkeID = objektID;
                this.Tabulka = table;
                this.Where = where;
                // Parameters are kept as the string from prevedHashNaString, which is what
                // najdiItemVCache compares against.
                this.AddParams = prevedHashNaString(addParams);
                this.Verze = verze;
            }

            /// <summary>
            /// ID se kterým je objekt uložen
            /// </summary>
            public string ObjektID
            {
                get { return objektID; }
                set { objektID = value; }
            }

            /// <summary>
            /// Krátké ID pro DataGridView
            /// </summary>
            public string KratkeID
            {
                get { return kratkeID; }
                set { kratkeID = value; }
            }

            /// <summary>
            /// Tabulka reprezentující číselník.
            /// </summary>
            public DataTable Tabulka
            {
                get { return tabulka; }
                set { tabulka = value; }
            }

            /// <summary>
            /// Where, které bylo současně s tabulkou nahráno.
            /// </summary>
            public string Where
            {
                get { return where; }
                set { where = value; }
            }

            /// <summary>
            /// Dalsi ID navazujici na cele ObjektID
            /// </summary>
            public static string GetDalsiID(CYVETODataProviderParameters addp, string where)
            {
                // A null where gives "_nW"; any non-null where, even an empty one, gives "_W".
                // "_ADDP" is appended whenever parameters are given, whatever their contents. So
                // requests differing only in parameter values share one key, and the newer request
                // evicts the older entry in najdiItemVCache.
                string result = "_nW";

                if (where != null)
                {
                    result = "_W";
                }
                if (addp != null)
                {
                    result += "_ADDP";
                }

                return result;
            }

            /// <summary>
            /// Pro porovnání, jestli parametry předané nahráváni jsou stejné jako při nahrávání.
            /// </summary>
            public string AddParams
            {
                get { return addParams; }
                set { addParams = value; }
            }

            /// <summary>
            /// Verze ciselniku
            /// </summary>
            public int Verze
            {
                get { return verze; }
                set { verze = value; }
            }


            /// <summary>
            /// Casts the parameters to Dictionary&lt;string, object&gt; and writes "key|value||"
            /// per entry in enumeration order. For example, {a=1, b="x"} gives "a|1||b|x||". Null
            /// parameters give an empty string; a null value throws.
            /// </summary>
            internal static string prevedHashNaString(CYVETODataProviderParameters addp)
            {
                string addParams = "";
                if (addp != null)
                {
                    foreach (KeyValuePair<string, object> item in ((Dictionary<string, object>)addp))
                    {
                        if (item.Value == null)
                        {
                            throw new Exception("Při převodu parametrů na identifikátor byla nalezena hodnota null. Klíč: " + item.Key);
                        }
                        addParams += item.Key + "|" + item.Value.ToString() + "||";
                    }
                }
                return addParams;
            }

            /// <summary>
            /// Metoda vytvoří XML zprávu, která jde použít pro serializaci tohoto objektu do souboru.
            /// </summary>
            /// <returns></returns>
            public string SerializujSeDoXML()
            {
                StringBuilder sb = new StringBuilder();
                // Attributes are XML-escaped, so IDs, where clauses and parameter strings
                // containing quotes or angle brackets keep the element well-formed.
                sb.Append(string.Format(
                      "<CiselnikCacheItem id=\"{0}\" where=\"{1}\" addParams=\"{2}\" verze=\"{3}\" kratkeID=\"{4}\">\r\n"
                    , System.Security.SecurityElement.Escape(objektID), System.Security.SecurityElement.Escape(where)
                    , System.Security.SecurityElement.Escape(addParams), verze, System.Security.SecurityElement.Escape(kratkeID)));

                //uloží se zvlášt tabulka
                XmlSerializer serializer = new XmlSerializer(typeof(DataSet));
                DataSet ds = new DataSet();
                // A copy is added because a DataTable can belong to only one DataSet; this also
                // leaves the cached table unattached.
                ds.Tables.Add(tabulka.Copy());
                MemoryStream ms = new MemoryStream();
                serializer.Serialize(ms, ds);
                // Removes a declaration of exactly this text so the serialized DataSet can sit
                // inside the CiselnikCacheItem element.
                string serializovanaTabulka = Encoding.UTF8.GetString(ms.ToArray());
                // I odstrani se zbytecna hlavicka
                serializovanaTabulka = serializovanaTabulka.Replace("<?xml version=\"1.0\"?>", "");

                sb.Append(serializovanaTabulka);
                sb.Append("\r\n</CiselnikCacheItem>\r\n");
                

                return sb.ToString();
            }
        }
    }
}
