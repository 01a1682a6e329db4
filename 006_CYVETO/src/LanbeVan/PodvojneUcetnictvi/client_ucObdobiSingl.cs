/*
 * Serves the name of the open accounting period for an accounting year and caches it in process
 * memory. cUcObdobiSingletOnSingl exposes the server-side methods and forwards each of them to the
 * single cUcObdobiSingletOn instance. That instance holds a Hashtable keyed by database server,
 * database name and year id. The first request for a key reads the period through the
 * cUcObdobiOpenFromRok data store, and later requests are served from the table until
 * RefreshObdobi empties it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    [ServerSide(ServerMode.Server)]
    internal class cUcObdobiSingletOnSingl : cBaseForSingl
    {
        public cUcObdobiSingletOnSingl()
        {
        }

        /// <summary>
        /// Dostane nazev uctovaciho obdobi aktualniho uctovaciho roku 
        /// </summary>
        /// <param name="cUcetniRok_id"></param>
        /// <param name="sId"></param>
        /// <returns></returns>
        [MethodSingl]
        public string GetObdobi(DBGuid cUcetniRok_id, DBGuid sId)
        {
            // Returns only the period name; the server time from the three-argument form is
            // dropped.
            return cUcObdobiSingletOn.Instance.GetObdobi(cUcetniRok_id, sId);

        }

        /// <summary>
        /// The casServeru argument is not used as input; the result carries the server's current
        /// time in DataDateTime.
        /// </summary>
        [MethodSingl]
        public NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, DateTime casServeru)
        {
            return cUcObdobiSingletOn.Instance.GetObdobi(cUcetniRok_id, sId, casServeru);
        }

        /// <summary>
        /// vymaze data v singletu. Je nutne provest v aplikaci v pripade, kdy se zmeni ucetni obdobi u vybraneho roku (pokud se v té dobe zobrazuji nactena data)
        /// </summary>
        [MethodSingl]
        public void RefreshObdobi()
        {
            // Clears the cached periods for every server, database and year at once, not just for
            // one year.
            cUcObdobiSingletOn.Instance.RefreshObdobi();
        }

    }

    internal class cUcObdobiSingletOn : cBaseForSingltOn
    {
        /// <summary>
        /// Created lazily by Instance, and the private constructor leaves that property as the only
        /// way to obtain it.
        /// </summary>
        private static cUcObdobiSingletOn instance;
        /// <summary>
        /// Keys look like server|database|year id, and values are period names. Empty strings are
        /// stored too when no row was found, and a cached empty string stays until RefreshObdobi.
        /// </summary>
        private Hashtable tabObdobiRok = new Hashtable();

        private cUcObdobiSingletOn()
        {
        }


        public static cUcObdobiSingletOn Instance
        {
            get
            {
                // Double-checked: the outer null test avoids the lock once the instance exists,
                // and the inner test stops two threads that both saw null from creating two
                // instances.
                if (instance == null)
                {
                    lock (typeof(cUcObdobiSingletOn))
                    {
                        if (instance == null)
                        {
                            instance = new cUcObdobiSingletOn();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// vrati server a databazi podle Id session (Guid spojeni)
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="dbServerName"></param>
        /// <param name="dbName"></param>
        private void getConnectionInfo(string sId, ref string dbServerName, ref string dbName)
        {
            // Resolves the session to its database server and name, so cached periods of different
            // databases served by this process stay apart.
            CYVETO.CYVETOFramework.CYVETODataProviders.Utils.SessionConnectPublicInfo sessionPublicInfo = CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderServerOnly.GetSessionConnectInfo(new Guid(sId));
            dbServerName = sessionPublicInfo.DBServerName;
            dbName = sessionPublicInfo.DBName;
        }

        public string GetObdobi(DBGuid cUcetniRok_id, DBGuid sId)
        {
            // The time passed here is ignored by the overload, which returns DateTime.Now.
            DateTime casD = DateTime.MinValue;
            return GetObdobi(cUcetniRok_id, sId, casD).DataString;
        }


        public NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, DateTime casServeru)
        {
            Hashtable temp = Instance.tabObdobiRok;
            string out_t2_3 = "";
            // A null year skips both the session lookup and the cache and yields an empty name.
            if (!cUcetniRok_id.IsNull)
            {
                string dbServerName = null;
                string dbName = null;
                getConnectionInfo(sId.ToString(), ref dbServerName, ref dbName);
                // Example key: SRV1|Ucto| followed by the year GUID. The same year id on another
                // database gets its own entry.
                string klic = dbServerName + "|" + dbName + "|" + cUcetniRok_id.ToString();

                object hodnota = temp[klic];
                if (hodnota == null)
                {
                    // The unlocked read is repeated under the lock so that two callers missing the
                    // same key at once do not both call Add, which Hashtable rejects for an
                    // existing key; the second caller finds the first one's value.
                    lock (typeof(cUcObdobiSingletOn))
                    {
                        hodnota = temp[klic];
                        if (hodnota == null)
                        {
                            out_t2_3 = nactiObdobiDB(cUcetniRok_id.ToString(), sId);
                            temp.Add(klic, out_t2_3);
                            hodnota = out_t2_3;
                        }
                    }
                }

                out_t2_3 = hodnota.ToString();

            }

            // Taken after any database read, so it reflects when the answer was produced.
            casServeru = DateTime.Now;
            return new NH_String_DateTime() { DataString = out_t2_3, DataDateTime = casServeru };
        }

        public void RefreshObdobi()
        {
            lock (typeof(cUcObdobiSingletOn))
            {
                // Uses the same lock as the cache fill, so a clear cannot interleave with an Add.
                Instance.tabObdobiRok.Clear();
            }
        }

        private string nactiObdobiDB(string cUcetniRok_id, DBGuid sId)
        {
            var kry = new CYVETODataCommunication.CYVETODataProviderParameters();
            kry.Add("cUcetniRok_id", cUcetniRok_id);
            DataTable dt = CYVETODataCommunication.GetDataTableFromDataStore("cUcObdobiOpenFromRok", sId, kry);
            // Only the first row's obdobi is used. With no rows the result is an empty string,
            // which GetObdobi caches like a real name.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["obdobi"].ToString();
            }
            else
            {
                return "";
            }
        }




    }
}
