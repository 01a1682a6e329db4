/*
 * Keeps a process-wide set of user ids that have a pending message flag, exposed through a
 * singleton server-side object. PridejNovouZpravuNonStatic sets a flag, JeZpravaNonStatic asks for
 * it, and OdregistrujNonStatic removes it. All instances share the static table.
 */
namespace CYVETO.Servis
{
    using System;
    using System.Collections;

    using CYVETO.CYVETOFramework.Attribute;
    using CYVETOFramework;

    [ServerSideAttribute(ServerMode.Singleton)]
    internal class cMsgHandler : cBaseForSingltOn
    {
        /// <summary>
        /// A Hashtable whose writes lock its SyncRoot; the key is the user id string and the value is true.
        /// </summary>
        private static Hashtable MsgTable = new Hashtable();

        public cMsgHandler()
        {
        }

        [MethodSinglAttribute]
        public bool JeZpravaNonStatic(string cUzivatel_id)
        {
            bool var = false;
            // The read takes no lock. A user counts as flagged only if the id is present and its
            // value converts to true.
            if (MsgTable.ContainsKey(cUzivatel_id) && Convert.ToBoolean(MsgTable[cUzivatel_id]))
            {
                var = true;
            }
            return var;
        }

        [MethodSinglAttribute]
        public void OdregistrujNonStatic(string cUzivatel_id)
        {
            lock (MsgTable.SyncRoot)
            {
                if (MsgTable.ContainsKey(cUzivatel_id))
                {
                    MsgTable.Remove(cUzivatel_id);
                }
            }
        }

        [MethodSinglAttribute]
        public void PridejNovouZpravuNonStatic(string cUzivatel_id)
        {
            lock (MsgTable.SyncRoot)
            {
                // Adding a user that is already present is ignored, so repeated notifications
                // leave a single entry.
                if (!MsgTable.ContainsKey(cUzivatel_id))
                {
                    MsgTable.Add(cUzivatel_id, true);
                }
            }
        }
    }
}
