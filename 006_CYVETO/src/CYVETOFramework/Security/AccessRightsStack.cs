/*
 * Keeps a process-wide static table of AccessRights objects keyed "sessionid:objectid", together
 * with optional per-session access logging. GetRights builds an "Object" rights set under a lock
 * on first request and refreshes its last-use time on each hit. ReloadRights drops one entry and
 * builds it again. RemoveAccessRights for a session removes that session's entries, its log
 * records and its logging flag, then evicts any entry unused for more than two hours. Logging
 * records an entry only for sessions registered with StartLogging, and GetLog returns their
 * distinct object ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.CYVETOFramework.Security
{
    public sealed class AccessRightsStack
    {

        // hashtabulka obsahující veškerá načtená práva z pohledu cAllRightsForCurrentUser
        // uchovávaná v paměti
        private static Hashtable accessRights = new Hashtable();
        /// <summary>
        /// AccessLog records in request order. The same object may appear many times.
        /// </summary>
        private static ArrayList accessLogs = new ArrayList();
        /// <summary>
        /// Stays null while no session is logging. StopLogging sets it back to null when the last
        /// session leaves, so every reader checks for null first.
        /// </summary>
        private static List<string> accessLoging=null;

        /// <summary>
        /// One record per GetRights call made while its session was being logged.
        /// </summary>
        internal class AccessLog
        {
            private string sessionId;
            private string objectId;
            public string SessionId
            {
                get { return this.sessionId; }
            }

            public string ObjectId
            {
                get { return this.objectId; }
            }

            public AccessLog(string sessionid,string objectid)
            {
                this.sessionId = sessionid;
                this.objectId = objectid;
            }
        }

        public AccessRightsStack()
        {
        }

        ~AccessRightsStack()
        {
        }

        /// <summary>
        /// Adds the session once. Repeated calls do not create duplicates.
        /// </summary>
        public static void StartLogging(string sessionid)
        {
            if (accessLoging == null || !accessLoging.Contains(sessionid))
            {
                if (accessLoging == null) accessLoging = new List<string>();
                accessLoging.Add(sessionid);
            }
        }
        public static void StopLogging(string sessionid)
        {
            if (accessLoging != null)
            {
                if (accessLoging.Contains(sessionid))
                {
                    accessLoging.Remove(sessionid);
                }
                if (accessLoging.Count == 0)
                {
                    accessLoging = null;
                }
            }
                
        }

        /// <summary>
        /// Records nothing unless the session was registered by StartLogging.
        /// </summary>
        public static void AddAccessTolog(string sessionid,string objectid)
        {
            if (accessLoging != null)
            {
                if (accessLoging.Contains(sessionid))
                {
                    AccessRightsStack.AccessLog newlog = new AccessLog(sessionid, objectid);
                    accessLogs.Add(newlog);
                }
            }
        }
        public static bool Logging(string sessionid)
        {
            if (accessLoging != null)
            {
                return accessLoging.Contains(sessionid);
            }
            return false;
        }
        /// <summary>
        /// Returns the distinct object ids in order of first appearance. For example, records (s,
        /// A), (s, B), (s, A) give [A, B].
        /// </summary>
        public static ArrayList GetLog(string sessionid)
        {
            ArrayList returns = new ArrayList();
            string objectid = "";
            System.Collections.IEnumerator e = accessLogs.GetEnumerator();
            while (e.MoveNext())
            {
                
                AccessLog accesslog = (AccessLog)e.Current;
                objectid = "";
                if (accesslog.SessionId == sessionid)
                {
                    objectid = accesslog.ObjectId;
                    if(!returns.Contains(objectid))
                        returns.Add(objectid);
                }
            };
            return returns;
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries that are still to be visited.
        /// </summary>
        public static void RemoveAccessFromlog(string sessionid)
        {
            int index = accessLogs.Count - 1;
            for (int i = index; i >= 0; i--)
            {
                if (((AccessLog) accessLogs[i]).SessionId==sessionid)
                {
                    accessLogs.RemoveAt(i);
                }
            }
            ;
        }

        // vrátí právě uložené práva pro zadané session a objektovou vazbu
        public static AccessRights GetRights(string sessionid, string objectid)
        {
            AccessRights rights = null;
            // A null session returns null, and nothing is cached or logged.
            if (sessionid == null) return rights;
            // For example, session "abc" and object "x1" give the key "abc:x1". A null object
            // gives "abc:".
            string objectKey = sessionid + ":" + objectid;
            Sys.AvTrace.WriteToTrace("Begin Return Rights From Stack - Session: " + sessionid + ", Object: " + objectid, null, sessionid.ToString());
            // pokud není zatím v hashtabulce uloženo pro jakékoliv sessionid a objektovou vazbu žádné právo, pak je zde uložíme dle klíče
            if (!accessRights.Contains(objectKey))
            {
               
                lock (accessRights)
                {
                    // Checked again inside the lock because another thread may have added the key
                    // between the first check and taking the lock.
                    if (!accessRights.Contains(objectKey))
                        {
                            Sys.AvTrace.WriteToTrace("Add Rights to Stack - Session: " + sessionid + ", Object: " + objectid, null, sessionid.ToString());
                            // "Object" makes the new instance load through cUserRightsForObject
                            // with this object guid.
                            rights = new AccessRights("Object", sessionid, objectid);
                            accessRights.Add(objectKey, rights);
                        }
                }
            }
            if (accessRights.Contains(objectKey))
            {
                rights = (AccessRights) accessRights[objectKey];
                // Each hit pushes eviction in removeStuffy back by another two hours.
                rights.UpdateLastUse();
            }
            // Every request is logged, whether the rights were cached or newly loaded.
            AddAccessTolog(sessionid, objectid);
            Sys.AvTrace.WriteToTrace("End Return Rights From Stack - Session: " + sessionid + ", Object: " + objectid, null, sessionid.ToString());
            return rights;
        }

        // znovunačte práva z databáze pro db data
        public static AccessRights ReloadRights(string sessionid, string objectid)
        {
            AccessRights rights = null;

            if (sessionid == null) return rights;
            string objectKey = sessionid + ":" + objectid;
            // Makes sure an entry exists first. The entry is then removed and GetRights builds a
            // fresh instance from the data store under the same lock.
            rights = GetRights(sessionid, objectid);
            if (rights != null)
            {
                lock (accessRights)
                {

                    accessRights.Remove(objectKey);
                    rights = GetRights(sessionid, objectid);
                }
            }


            return rights;
        }

        // vymaže práva pro session
        public static void RemoveAccessRights()
        {
            lock (accessRights)
            {
                accessRights = new Hashtable();
                accessLogs = new ArrayList();
                accessLoging = null;
            }
        }

        public static void RemoveAccessRights(string sessionid)
        {
            int size = 0;
            string objectid=null;
            // Sized before the lock is taken, from the count at that moment.
            string[] sessions = new string[accessRights.Count];
            if (sessionid != null)
            {
                lock (accessRights)
                {
                    // najde všechna práva v Stacku pro zadanou session
                    System.Collections.IDictionaryEnumerator HashtableEnumerator = accessRights.GetEnumerator();
                    while (HashtableEnumerator.MoveNext())
                    {
                        // Selects every key beginning with the session id string.
                        if (HashtableEnumerator.Key.ToString().StartsWith(sessionid))
                        {
                            objectid = HashtableEnumerator.Key.ToString();
                            sessions[size] = objectid;
                            size++;
                        }
                    }
                    // a pak je smaže
                    for (int i = 0; i < size; i++)
                    {
                        accessRights.Remove(sessions[i]);
                    }
                }
            }
            // Runs even when sessionid is null. It clears that session's log and logging flag and
            // then sweeps stale entries.
            RemoveAccessFromlog(sessionid);
            StopLogging(sessionid);
            removeStuffy();
        }

        /// <summary>
        /// Removes every entry whose last use plus two hours is earlier than now. For example, an
        /// entry last used at 10:00 is removed by a sweep at 12:01, while a sweep at exactly 12:00
        /// compares equal and keeps it.
        /// </summary>
        private static void removeStuffy()
        {
            AccessRights rights = null;
            string objectid = null;


            int size = 0;
            string[] remove = new string[accessRights.Count];
            lock (accessRights)
            {
                foreach (System.Collections.DictionaryEntry pair in accessRights)
                {
                    rights = (AccessRights)pair.Value;
                    DateTime now = DateTime.Now;
                    DateTime lastuse = rights.LastUse.AddHours(2);
                    int results = DateTime.Compare(now, lastuse);
                    // práva nepoužitá déle než dvě hodiny pak smaže
                    if (results > 0)
                    {
                        rights = null ;
                        objectid = pair.Key.ToString();
                        remove[size] = objectid;
                        size++;
                    }
                }
                for (int i = 0; i < size; i++)
                {
                    accessRights.Remove(remove[i]);
                }
            }
        }
    }
}
