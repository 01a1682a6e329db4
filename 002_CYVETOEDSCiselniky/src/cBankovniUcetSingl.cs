/*
 * Saves a bank account and, when the account is being made the main one, clears the main flag of
 * the bank's previous main account in the same save. UlozBankovniUcet first queries _eBankovniUcet
 * for that previous account. It then saves both objects between BeginTransaction and
 * CommitTransaction on the edited account. ExistHlavniUcet answers whether a bank already has a
 * main account.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
    [CYVETO.CYVETOFramework.Attribute.ServerSide(CYVETO.CYVETOFramework.Attribute.ServerMode.Server)]
    public class cBankovniUcetSingl : cBaseForSingl
    {
        public cBankovniUcetSingl()
        {

        }

        /// <summary>
        /// Uloží bankovni účet nebo aktualizuje
        /// </summary>
        [MethodSingl()]
        public string UlozBankovniUcet(cBankovniUcet cBankovniUcet, DBBool hlavniUcet)
        {
            string result = "";
            cBankovniUcet cBankovniUcetZruseniHlavni = null;

            // The lookup runs only when the account's HlavniUcet differs from the hlavniUcet
            // argument and is true, so a save that keeps or clears the flag demotes nothing.
            if (cBankovniUcet.HlavniUcet != hlavniUcet)
            {
                if (cBankovniUcet.HlavniUcet.IsTrue)
                {
                    // jedná se o nastavení účtu jako hlavního - je nutné najít ten, který je stávající hlavním účtem
                    string where = $" B.[hlavniUcet] = 1 and B.[eKodyBanky_ID] = '{cBankovniUcet.EKodyBanky_ID.ToString().Replace("'", "''")}' ";
                    // A new account has no ID yet, so the self-exclusion is added only when one
                    // exists; quotes are doubled because the values are spliced into the SQL text.
                    if (cBankovniUcet.ID != null) where += $" and B.[id] <> '{cBankovniUcet.ID.Replace("'", "''")}' ";

                    DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("_eBankovniUcet", cBankovniUcet.SessionId, where);

                    if (dt.Rows.Count > 0)
                    {
                        cBankovniUcetZruseniHlavni = new cBankovniUcet(cBankovniUcet.SessionId);
                        // Only the first matching row is demoted, even if the query returns
                        // several.
                        cBankovniUcetZruseniHlavni.ServerLoad(dt.Rows[0]["id"].ToString());
                        cBankovniUcetZruseniHlavni.HlavniUcet = DBBool.False;
                    }
                }
            }

            cBankovniUcet.BeginTransaction();

            try
            {
                // nyní uložím aktuální účet
                cBankovniUcet.ServerSave();
                result = cBankovniUcet.ID;

                // Saved after the edited account inside the same try block, so a failure on either
                // save rolls back and rethrows.
                if (cBankovniUcetZruseniHlavni != null) cBankovniUcetZruseniHlavni.ServerSave();

                cBankovniUcet.CommitTransaction();
            }
            catch (Exception)
            {
                cBankovniUcet.RollbackTransaction();
                throw;
            }

            return result;
        }

        /// <summary>
        /// Zjístí zda již existuje hlavni účet u banky
        /// </summary>
        public static bool ExistHlavniUcet(string eKodyBanky_ID, DBGuid session)
        {
            bool result = false;

            if (eKodyBanky_ID != null)
            {
                // Returns false without querying when the bank ID is null.
                result = CYVETODataCommunication.GetResultRowCountFromDataStore("_eBankovniUcet", session, $" B.[hlavniUcet] = 1 and B.[eKodyBanky_ID] = '{eKodyBanky_ID.Replace("'", "''")}' ", null) > 0;
            }

            return result;
        }



    }

}
