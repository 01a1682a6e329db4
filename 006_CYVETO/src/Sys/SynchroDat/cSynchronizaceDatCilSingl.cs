/*
 * Exposes three data-synchronisation steps, each wrapped the same way. Each step logs in under a
 * fixed name to get a session id and runs the matching cSynchroDatUtils routine with a fresh
 * StringBuilder log. It then saves that log labelled OK or Error and logs out. Failures are saved
 * with the exception and then rethrown unchanged, and logout runs in finally whether the step
 * succeeds or fails. GetDifferentCallProcedure returns a new CallProcedureSynchronizaceDat object
 * on each call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.Sys.SynchroDat
{
    [ServerSide(ServerMode.Cil)]
    class cSynchronizaceDatCilSingl : cBaseForSingl, IDifferentCallProcedure
    {
        [MethodSingl]
        public Dictionary<string, Dictionary<string, Dictionary<string, object>>> VratDataExport(Dictionary<string, Dictionary<string, string>> kSoucty)
        {
            // Login sits before try, so if it throws, nothing is logged and no logout is
            // attempted.
            DBGuid sessionId = (DBGuid)AutoLogin.Login("cSynchroDatExportImprort");
            StringBuilder log = new StringBuilder();
            try
            {
                var data = cSynchroDatUtils.PripravaDatProExport(sessionId, log, kSoucty);
                // Saving the OK log is inside try, so if that save throws, the catch also saves an
                // Error log for the same call before rethrowing.
                cSynchroDatUtils.UlozLog(sessionId , log, "VratDataExport - cil - OK", null);
                return data;
            }
            catch (Exception ex)
            {
                cSynchroDatUtils.UlozLog(sessionId, log, "VratDataExport - cil - Error", ex);
                throw;
            }
            finally
            {
                AutoLogin.Logout(sessionId.ToString());
            }
        }

        [MethodSingl]
        public Dictionary<string, Dictionary<string, string>> PripravKontrolniSouctyProImport()
        {
            DBGuid sessionId = (DBGuid)AutoLogin.Login("cSynchroDatExportImprort");
            StringBuilder log = new StringBuilder();
            try
            {
                // The result has the same dictionary type that VratDataExport takes as its input.
                var xkSoucty = cSynchroDatUtils.PripravKontrolniSouctyProImport(sessionId, log);
                cSynchroDatUtils.UlozLog(sessionId, log, "PripravKontrolniSouctyProImport - cil - OK", null);
                return xkSoucty;
            }
            catch (Exception ex)
            {
                cSynchroDatUtils.UlozLog(sessionId, log, "PripravKontrolniSouctyProImport - cil - Error", ex);
                throw;
            }
            finally
            {
                AutoLogin.Logout(sessionId.ToString());
            }
        }

        [MethodSingl]
        public void NaimportujDataDoDB(Dictionary<string, Dictionary<string, Dictionary<string, object>>> dataKUlozeni)
        {
            DBGuid sessionId = (DBGuid)AutoLogin.Login("cSynchroDatExportImprort");
            StringBuilder log = new StringBuilder();
            try
            {
                cSynchroDatUtils.NaimportujDataDoDB(sessionId, log, dataKUlozeni);
                cSynchroDatUtils.UlozLog(sessionId, log, "NaimportujDataDoDB - cil - OK", null);
            }
            catch (Exception ex)
            {
                cSynchroDatUtils.UlozLog(sessionId, log, "NaimportujDataDoDB - cil - Error", ex);
                throw;
            }
            finally
            {
                AutoLogin.Logout(sessionId.ToString());
            }
        }

        public CallProcedure GetDifferentCallProcedure()
        {
            return new CallProcedureSynchronizaceDat();
        }
    }
}
