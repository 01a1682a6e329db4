/*
 * Saves a limit order with its line rows in one transaction, hard-deletes the rows whose IDs the
 * caller lists, and bumps the cached version of the _eKodyRaLimityDD code list. The header is
 * saved first because its ID becomes the parent key of every row. Deletions follow, and the commit
 * happens only if each step succeeds.
 */
using System;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;
using System.Collections;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Akce
{
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Singl)]
    internal class cLimitPrikazSingl : cIsprofinCommunicationSingle
    {
        public cLimitPrikazSingl()
            : base()
        {
        }

        [MethodSingl]
        public string UlozLimitPrikaz(cLimitPrikaz _cLimitPrikaz, cLimitPrikazRadek[] pole_Bilance, ArrayList array_smazaneRadky)
        {
            string ret = "";

            // Each listed ID is loaded into a row object before the transaction starts. An empty
            // list gives an empty array and no deletions.
            cLimitPrikazRadek[] poleBm = new cLimitPrikazRadek[array_smazaneRadky.Count];
            for (int i = 0; i < array_smazaneRadky.Count; i++)
            {
                poleBm[i] = new cLimitPrikazRadek(_cLimitPrikaz.SessionId);
                poleBm[i].ServerLoad(array_smazaneRadky[i].ToString());
            }

            // The cache version is bumped before the transaction begins, so it changes even when
            // the save later rolls back.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");

            _cLimitPrikaz.BeginTransaction();

            try
            {
                try
                {
                    _cLimitPrikaz.ServerSave();
                }
                catch (System.Data.SqlClient.SqlException eSQL)
                {
                    // A hit on either column order of the unique index for EDS number and
                    // reference number is shown to the user as a duplicate reference number. Any
                    // other SQL error is rethrown unchanged.
                    if (eSQL.Message.Contains("IX_UNQ_isp_eLimitPrikaz$cisloEDS$cisloJednaci") || eSQL.Message.Contains("IX_UNQ_isp_eLimitPrikaz$cisloJednaci$cisloEDS"))
                    {
                        throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Zadaný kód čísla jednacího již existuje.");
                    }
                    else
                    {
                        throw;
                    }
                }
                

                ret = _cLimitPrikaz.ID;

                // Null entries are skipped. Every other row is tied to the header ID that was just
                // saved.
                foreach (CYVETO.EDS.Akce.cLimitPrikazRadek _cLP_Bilance in pole_Bilance)
                {
                    if (_cLP_Bilance != null)
                    {
                        _cLP_Bilance.ELimitPrikaz_id = _cLimitPrikaz.ID;
                        _cLP_Bilance.ServerSave();
                    }
                }

                foreach (cLimitPrikazRadek pomocny in poleBm)
                {
                    pomocny.ServerHardDelete(pomocny.ID);
                }

                _cLimitPrikaz.CommitTransaction();
            }
            catch (Exception)
            {
                _cLimitPrikaz.RollbackTransaction();
                throw;
            }

            return ret;
        }

        [MethodSingl]
        public void ZmenCacheCiselniku_eKodyRaLimityDD()
        {
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
    }
}
