/*
 * Runs the source side of a two-way data synchronization. SpustExportImportFromScheduler opens a
 * session through AutoLogin and calls ExportImport, which takes a shared semaphore first.
 * ExportImport then pulls data: it computes checksums here, sends them to the target through a
 * proxy and imports the differing data it gets back. Next it pushes data: the target supplies its
 * checksums, this side prepares the differing data and the target imports it. One log buffer
 * collects both phases and is saved with an OK or Error outcome.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;

using System.Text;
using System.Collections.Generic;

namespace CYVETO.Sys.SynchroDat
{
    [ServerSide(ServerMode.Sys)]

    class cSynchronizaceDatZdrojSingl : cBaseForSingl, IDifferentCallProcedure
    {
        #region Procedure zone

        public void SpustExportImportFromScheduler()
        {
            //
            //-- Nejdříve se musí připravit propojení na SYS účet
            //
            DBGuid sessionId = (DBGuid)(string)null;
            // sessionId starts as a null DBGuid, so the finally block can call Logout even when
            // Login itself throws.
            try
            {
                sessionId =
                (DBGuid)AutoLogin.Login(
                    "cSynchroDatExportImprort"
                    );

                ExportImport(sessionId);
            }
            finally
            {
                AutoLogin.Logout(sessionId.ToString());
            }
        }

        //-------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Na zdroji provede kalkulaci kontrolních součtů a odešle je na cíl.
        /// Následně získá z cíle data k expotru a exportuje je.
        /// </summary>
        [MethodSingl]
        public void ExportImport(DBGuid sId)
        {
            #region Entent
            {
                // The semaphore is requested as Locked from Unlocked, with a span of 60 hours. A
                // result of Locked ends the method at once, before the try, so the unlocking
                // finally block below is not reached.
                StateServer.SemaforState lockResult = StateServer.NastavSemaforVizPuvodni(StateServer.SemaforKey.SynchroDat, StateServer.SemaforState.Locked, StateServer.SemaforState.Unlocked, new TimeSpan(0, 60, 0, 0));
                if (lockResult == StateServer.SemaforState.Locked)
                {
                    return;
                }
            }
            #endregion

            StringBuilder logSB = new StringBuilder();
            // The import phase runs before the export phase. An exception from either phase is
            // caught and written to the log with the Error outcome instead of being passed to the
            // caller.
            try
            {
                #region PripravKontrolniSoucty
                {
                    #region Spocitej kontrolni soucty

                    //
                    // Na zdroji provede kalkulaci kontrolních součtů a odešle je na cíl.
                    //
                    Dictionary<string, Dictionary<string, string>> g_kSoucty = cSynchroDatUtils.PripravKontrolniSouctyProImport(sId, logSB);

                    //
                    // Na cíli se spočítají kontolni součty
                    //
                    Dictionary<string, Dictionary<string, Dictionary<string, object>>> g_diffData = cSynchronizaceDatCilSingl_Proxy.VratDataExport(g_kSoucty);

                    #endregion

                    #region NaimportujDataDoDB

                    //
                    // Naimportuj databat na zdroji
                    //
                    cSynchroDatUtils.NaimportujDataDoDB(sId, logSB, g_diffData);

                    #endregion

                }
                #endregion

                #region PripravDataNaExport
                {
                    #region Spocitej kontrolni soucty

                    //
                    // Na zdroji provede kalkulaci kontrolních součtů a odešle je na cíl.
                    //
                    Dictionary<string, Dictionary<string, string>> kSoucty = cSynchronizaceDatCilSingl_Proxy.PripravKontrolniSouctyProImport();

                    //
                    // Na cíli se spočítají kontolni součty
                    //
                    Dictionary<string, Dictionary<string, Dictionary<string, object>>> diffData = vratDataExport(sId, logSB, kSoucty);

                    #endregion

                    #region NaimportujDataDoDB

                    //
                    // Naimportuj databat na zdroji
                    //
                    cSynchronizaceDatCilSingl_Proxy.NaimportujDataDoDB(diffData);

                    #endregion

                }
                #endregion

                cSynchroDatUtils.UlozLog(sId, logSB, "ExportImport - zdroj OK", null);
            }
            catch (Exception ex)
            {
                cSynchroDatUtils.UlozLog(sId, logSB, "ExportImport - zdroj Error", ex);
            }
            finally
            {
                #region Unregister
                {
                    // The semaphore is set back to Unlocked from Locked after success or failure,
                    // so a later run can take it.
                    StateServer.NastavSemafor(StateServer.SemaforKey.SynchroDat, StateServer.SemaforState.Unlocked, StateServer.SemaforState.Locked, new TimeSpan(0, 60, 0, 0));
                }
                #endregion
            }
        }

        private Dictionary<string, Dictionary<string, Dictionary<string, object>>> vratDataExport(DBGuid sId, StringBuilder logSB, Dictionary<string, Dictionary<string, string>> kSoucty)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, object>>> r_diffData;
            // The differing data for the target is prepared from the target's checksums, logged
            // into the same buffer under the same session.
            r_diffData = cSynchroDatUtils.PripravaDatProExport(sId, logSB, kSoucty);

            return r_diffData;
        }

        //-------------------------------------------------------------------------------------------------------
        #endregion



        #region IDifferentCallProcedure Members

        public CallProcedure GetDifferentCallProcedure()
        {
            // A new CallProcedureSynchronizaceDat is returned on each call.
            return (CallProcedure)new CallProcedureSynchronizaceDat();
        }

        #endregion
    }
}
