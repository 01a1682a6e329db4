/*
 * Creates or deletes cKapitolyUzivatel records in bulk, one record per Hashtable entry, using a
 * single instance that is reset before each entry. PriradKapitolyUzivateli saves a new record for
 * each key under one cUzivatel_id, and OdeberKapitolyUzivateli loads each key as a record id and
 * deletes that record. Both handle errors the same way. When a collection is supplied, each
 * failure is wrapped with the entry's value and the loop goes on. Without a collection, the first
 * failure is rethrown and the entries already processed stay as they are.
 */
using System;
using System.Collections;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{
    [ServerSideAttribute(ServerMode.Singl)]
    internal class cKapitolyUzivatelSingl : cBaseForSingl
    {
        public cKapitolyUzivatelSingl()
        { }

        #region PriradKapitolyUzivateli
        [MethodSinglAttribute]
        public ExceptionCollection PriradKapitolyUzivateli(Hashtable kids, DBGuid cUzivatel_id, DBGuid sId, ExceptionCollection exCollection)
        {

            // A null or empty table skips all work and returns exCollection unchanged, which may
            // itself be null.
            if (kids != null && kids.Count > 0)
            {
                HromadnaZmenaException hromZmEx;

                cKapitolyUzivatel kapUzivatel = new cKapitolyUzivatel(sId);
                // Hashtable enumeration order is not defined, so records are saved, and failures
                // recorded, in no fixed order.
                foreach (DictionaryEntry item in kids)
                {
                    try
                    {
                        // One instance serves every entry, so it is reset before each key is
                        // applied to it.
                        kapUzivatel.Reset();
                        kapUzivatel.Kodyka_id = item.Key.ToString();
                        kapUzivatel.CUzivatel_id = cUzivatel_id;

                        kapUzivatel.ServerSave();

                    }
                    catch (Exception ex)
                    {
                        if (exCollection != null)
                        {
                            // The entry's value, not its key, becomes the text of the wrapped
                            // error, so callers can pass a readable label for each key.
                            hromZmEx = new HromadnaZmenaException(item.Value.ToString(), ex, sId);
                            exCollection.Add(hromZmEx);
                        }
                        else
                        { throw; }
                    }
                }

            }
            return exCollection;
        }
        #endregion PriradKapitolyUzivateli

        #region OdeberKapitolyUzivateli
        [MethodSinglAttribute]
        public ExceptionCollection OdeberKapitolyUzivateli(Hashtable kuids, DBGuid sId, ExceptionCollection exCollection)
        {
            if (kuids != null && kuids.Count > 0)
            {
                HromadnaZmenaException hromZmEx;
                cKapitolyUzivatel kapUzivatel = new cKapitolyUzivatel(sId);
                foreach (DictionaryEntry item in kuids)
                {
                    try
                    {
                        kapUzivatel.Reset();
                        // Each key is a record id; the record is loaded first so ServerDelete
                        // receives the ID that the loaded record carries.
                        kapUzivatel.ServerLoad(item.Key.ToString());
                        kapUzivatel.ServerDelete(kapUzivatel.ID);
                    }
                    catch (Exception ex)
                    {
                        if (exCollection != null)
                        {
                            hromZmEx = new HromadnaZmenaException(item.Value.ToString(), ex, sId);
                            exCollection.Add(hromZmEx);
                        }
                        else
                        { throw; }
                    }

                }
            }
            return exCollection;

        }
        #endregion OdeberKapitolyUzivateli


        
    }





}
