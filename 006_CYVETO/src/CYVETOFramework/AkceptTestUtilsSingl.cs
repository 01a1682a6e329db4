/*
 * Keeps a process-wide list of test protocol details keyed by session id, with methods to add a
 * running test, find one and remove it when finished. The list is static, so every instance shares
 * it. Additions and removals lock on the typeof(List<cSVTestProtokolDetail>) object, while lookup
 * reads without a lock.
 */
using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.Singl)]
    class AkceptTestUtilsSingl : cBaseForSingl
    {
        /// <summary>
        /// ListTestAgend creates this list lazily with a double-checked null test. The lock object
        /// is the Type object of the list type, so any other code locking on that same type
        /// contends with this class.
        /// </summary>
        static List<cSVTestProtokolDetail> listTestAgend = null;
        private List<cSVTestProtokolDetail> ListTestAgend
        {
            get
            {
                if (listTestAgend == null)
                {
                    lock (typeof(List<cSVTestProtokolDetail>))//pozor nesahat oka
                    {
                        if (listTestAgend == null)
                        {

                            listTestAgend = new List<cSVTestProtokolDetail>();
                        }
                    }
                }
                return listTestAgend;
            }
        }

        [MethodSingl]
        public cSVTestProtokolDetail GetTestAgenda(DBGuid sId)
        {
            // Find returns the first detail whose SessionId equals sId, or null when none matches.
            // If a session was added twice, only its first entry is found here and removed by
            // RemoveFinishedAgendaTest.
            cSVTestProtokolDetail temp = ListTestAgend.Find(delegate(cSVTestProtokolDetail ta) { return (ta.SessionId == sId).ToBoolean(); });
            return temp;
        }

        [MethodSingl]
        public cSVTestProtokolDetail AddRuningAgendaTest(cSVTestProtokolDetail testAgendaProtokolDetail)
        {
            lock (typeof(List<cSVTestProtokolDetail>))//pozor nesahat oka
            {
                ListTestAgend.Add(testAgendaProtokolDetail);
            }
            return testAgendaProtokolDetail;
        }

        [MethodSingl]
        public void RemoveFinishedAgendaTest(DBGuid sId)
        {
            // A DBGuid.Null id, or an id with no matching entry, is reported through
            // CYVETOError.UserErrors and nothing is removed.
            if (sId != DBGuid.Null)
            {
                cSVTestProtokolDetail temp = GetTestAgenda(sId);
                if (temp != null)
                {
                    lock (typeof(List<cSVTestProtokolDetail>))//pozor nesahat oka
                    {
                        ListTestAgend.Remove(temp);
                    }
                }
                else
                {
                    CYVETOError.UserErrors(new Exception("Testovana agenda nebyla nalezena v seznamu testovanych agend."));
                }
            }
            else
            {
                CYVETOError.UserErrors(new Exception("RemoveFinishedAgendaTest musi mit nastaveny oba parametry."));
            }
        }
    }
}
