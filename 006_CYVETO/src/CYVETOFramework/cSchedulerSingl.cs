/*
 * Runs the scheduler's fixed list of jobs and lists the scheduler keys found in assemblies on
 * disk. SpustScheduler calls each protected virtual job method in turn; every job only names an
 * assembly, a type and a method, and SpustMedotuZAssembly loads that assembly and hands the type
 * and method to CallProcedure.Invoke. Each job has its own try/catch, so a failing job is traced
 * and its message appended to a shared error string while the later jobs still run; one Exception
 * carrying all collected messages is thrown only after the whole list has finished.
 * VratAttributyScheduleru scans the DLLs of a folder by reflection and collects the key of every
 * SchedulerMethodAttribute it finds on non-public instance methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Exceptions;


namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Slouží pro scheduler. Scheduler by měl přes Client volat metodu tohoto singletonu kvůli licenci.
    /// Přes instanci singletonu pak metoda scheduleru volá metodu dané instance v serververové nebo dll assembly.
    /// </summary>
    public class cSchedulerSingl
    {
        /// <summary>
        /// Slouží pro scheduler. Scheduler by měl přes Client volat metodu tohoto singletonu kvůli licenci.
        /// Přes instanci singletonu pak metoda scheduleru volá metodu dané instance v serververové nebo dll assembly.
        /// </summary>
        public cSchedulerSingl() { }




        /// <summary>
        /// Přes tuto proceduru se spouští jíjednotlivé úlohy schedulleru přes metodu CallProcedure.Invoke
        /// </summary>
        [MethodSinglAttribute]
        public virtual void SpustScheduler()
        {
            // Stays null while no job has failed; the final check uses this to decide whether to
            // throw at all.
            string errMsg = null;

            try
            {
                // Every trace write goes through writeToTraceNoError, so a broken trace can never
                // abort a job or skip the remaining ones.
                writeToTraceNoError("BEGIN: base.cSchedulerSingl.SpustScheduler()");

                try
                {
                    // The jobs run in exactly this order, each inside its own try/catch; moving a
                    // job changes only when it runs, not whether it runs, because an earlier
                    // failure never stops a later job.
                    spustImportyZamestnancu();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyZamestnancu()");
                }
                catch (Exception ex)
                {
                    // Only the newline append depends on the if; the message append runs every
                    // time. After two failures errMsg is, for example, "spustImportyZamestnancu():
                    // A\r\nspustExportImport(): B", with no leading line break before the first
                    // entry.
                    if(errMsg!=null)errMsg+="\r\n";errMsg+="spustImportyZamestnancu(): "+ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyZamestnancu(): "+ex.Message);
                }

                try
                {
                    spustExportImport();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustExportImport()");
                }
                catch (Exception ex)
                {
                    if (errMsg != null) errMsg += "\r\n"; errMsg += "spustExportImport(): " + ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustExportImport(): " + ex.Message);
                }

                try
                {
                    spustImportyHlavniKnihyUT();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihyUT()");
                }
                catch (Exception ex)
                {
                    if (errMsg != null) errMsg += "\r\n"; errMsg += "spustImportyHlavniKnihyUT(): " + ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihyUT(): " + ex.Message);
                }

                try
                {
                    spustImportyHlavniKnihy();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihy()");
                }
                catch (Exception ex)
                {
                    if (errMsg != null) errMsg += "\r\n"; errMsg += "spustImportyHlavniKnihy(): " + ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportyHlavniKnihy(): " + ex.Message);
                }

                try
                {
                    spustKontroluDoruceniVypravenychMailu();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustKontroluDoruceniVypravenychMailu()");
                }
                catch (Exception ex)
                {
                    if (errMsg != null) errMsg += "\r\n"; errMsg += "spustKontroluDoruceniVypravenychMailu(): " + ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustKontroluDoruceniVypravenychMailu(): " + ex.Message);
                }

                try
                {
                    // This job and the ones after it report failures through
                    // writeExceptionToTrace, which builds the same text and trace line as the
                    // inline pattern used by the jobs above.
                    spustEdsOdlozenePrenosy();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustEdsOdlozenePrenosy()");
                }
                catch(Exception ex)
                {
                    // The helper returns the extended string, so its result must be assigned back
                    // to errMsg; otherwise the message would be lost, because strings are
                    // immutable.
                    errMsg = writeExceptionToTrace(errMsg, "spustEdsOdlozenePrenosy", ex.Message);
                }

               try
                {
                    spustIISSPImport();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustIISSPImport()");
                }
                catch (Exception ex)
                {
                    errMsg = writeExceptionToTrace(errMsg, "spustIISSPImport", ex.Message);
                }

                try
                {
                    spustVSPridaniNaroku();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustVSPridaniNaroku()");
                }
                catch (Exception ex)
                {
                    errMsg = writeExceptionToTrace(errMsg, "spustVSPridaniNaroku", ex.Message);
                }

                try
                {
                    // This job loads the same assembly as spustEdsOdlozenePrenosy but calls a
                    // different type and method.
                    spustEdsAutomatickePrenosyBanky();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustEdsAutomatickePrenosyBanky()");
                }
                catch(Exception ex)
                {
                    errMsg = writeExceptionToTrace(errMsg, "spustEdsAutomatickePrenosyBanky", ex.Message);
                }

                try
                {
                    spustImportKurzovnichListku();
                    writeToTraceNoError("SUCCEEDED: base.cSchedulerSingl.SpustScheduler().spustImportKurzovnichListku()");
                }
                catch (Exception ex)
                {
                    if (errMsg != null) errMsg += "\r\n"; errMsg += "spustImportKurzovnichListku(): " + ex.Message;
                    writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler().spustImportKurzovnichListku(): " + ex.Message);
                }
                
                // The END line is written only when control gets here without leaving the outer
                // try; exceptions thrown inside the per-job blocks never reach the outer catch.
                writeToTraceNoError("END: base.cSchedulerSingl.SpustScheduler()");
            }
            catch(Exception ex)
            {
                // The outer catch handles anything raised outside the per-job blocks and appends
                // it in the same "name(): message" format.
                if(errMsg!=null) errMsg+="\r\n";errMsg+="base.SpustScheduler(): "+ex.Message;
                writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler(): " + ex.Message);
            }

            // Throwing only after all jobs have run reports every failure at once; the caller gets
            // a plain Exception whose message holds the joined texts, not the original exception
            // objects.
            if(errMsg!=null) throw new Exception(errMsg);
        }


        /// <summary>
        /// Zapisuje informace o chybách do zprávy s chybama v scheduleru.
        /// </summary>
        /// <param name="errMsg">Chybová zpráva scheduleru, kde nejsou obsaženy chyby metod.</param>
        /// <param name="procName">Název volané procedury, kde došlo k chybě.</param>
        /// <param name="exceptionMessage">Text chyby, která vznikla.</param>
        /// <returns></returns>
        private string writeExceptionToTrace(string errMsg, string procName, string exceptionMessage)
        {
            // Same separator rule as in SpustScheduler: a "\r\n" is added only when earlier text
            // exists, so the result never begins with a line break.
            if (errMsg != null) errMsg += "\r\n"; 
            errMsg += procName + "(): " + exceptionMessage;

            // The trace line has the form "ERROR:
            // base.cSchedulerSingl.SpustScheduler().<procName>(): <message>", matching the lines
            // written inline for the other jobs.
            writeToTraceNoError("ERROR: base.cSchedulerSingl.SpustScheduler()." +procName+"(): " + exceptionMessage);
            return errMsg;
        }


        /// <summary>
        /// Píše do trace, aniž by hodil exeption.
        /// </summary>
        /// <param name="text">Text který se má zapsat.</param>
        protected void writeToTraceNoError(string text)
        {
            try
            {
                // Any exception from the trace call is swallowed by the empty catch, so logging
                // cannot change the outcome of the scheduler run.
                AvTrace.WriteToTrace(text, this);
            }
            catch { }
        }



        #region konfig schedulleru

        /// <summary>
        /// Spuštění exportu/importu dat.
        /// </summary>
        [SchedulerMethodAttribute("ExportImportSynchroDat", "Synchronizace dat přes alikační server")]
        protected virtual void spustExportImport()
        {
            // Each job passes an assembly name, a full type name and a method name, with null as
            // the parameter array; a subclass can override the virtual method to change or drop
            // the job.
            SpustMedotuZAssembly("Framework",
                "CYVETO.Sys.SynchroDat.cSynchronizaceDatZdrojSingl", "SpustExportImportFromScheduler", null);
        }

        /// <summary>
        /// Spouští automatickou aktualizaci z kadrového systému.
        /// </summary>
        [SchedulerMethodAttribute("AutomatickyImportRZ", "Importy zamestnanců")]
        protected virtual void spustImportyZamestnancu()
        {
            SpustMedotuZAssembly("baRegistrZamestnancu", 
                "CYVETO.LanbeVan.RegistrZamestnancu.cImport", "SpustAutomatickeImporty", null);
        }

        /// <summary>
        /// Spouští importy HKPU.
        /// </summary>
        [SchedulerMethodAttribute("ImportPU_HK", "Importy hlavní knihy")]
        protected virtual void spustImportyHlavniKnihy()
        {
            SpustMedotuZAssembly("baPodvojneUcetnictvi",
                    "CYVETO.LanbeVan.PodvojneUcetnictvi.cUcKnihaImportSingl", "SpustAutomatickyImport", null);
        }

        /// <summary>
        /// Spouští importy HKPU.
        /// </summary>
        [SchedulerMethodAttribute("ImportUT_HK", "Importy hlavní knihy (UT)")]
        protected virtual void spustImportyHlavniKnihyUT()
        {
            SpustMedotuZAssembly("baUTPodvojneUcetnictvi",
                    "CYVETO.LanbeVan.UTPodvojneUcetnictvi.cUTKnihaImportSingl", "SpustAutomatickyImportUT", null);
       }

        /// <summary>
        /// Spouští kontrolu doručení vypravených mailů.
        /// </summary>
        [SchedulerMethodAttribute("kontrolaDoruceniVypravenychMailu", "Kontrola doručení vypravených mailů")]
        protected virtual void spustKontroluDoruceniVypravenychMailu()
        {
            SpustMedotuZAssembly("baSpisovaSluzba",
                    "CYVETO.LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl", "ZkontrolujDoruceniVypravenychMailu", null);
        }



        /// <summary>
        /// Spustí odložené přenosy EDS.
        /// </summary>
        [SchedulerMethodAttribute("spustEdsOdlozenePrenosy", "Spustí odložené přenosy EDS.")]
        protected virtual void spustEdsOdlozenePrenosy()
        {
            // The EDS jobs call SpustMedotuZAssembly in the same way; any load or invoke failure
            // propagates to the job's catch block in SpustScheduler.
            SpustMedotuZAssembly("baEDS", "CYVETO.EDS.Nastroje.Prenos.cPrenosSingle", "ExecuteNightBatch", null);
        }



        /// <summary>
        /// Importy z IISSP.
        /// </summary>
        [SchedulerMethodAttribute("IISSPImport", "Spustí importy z IISSP do EDS.")]
        protected virtual void spustIISSPImport()
        {
            SpustMedotuZAssembly("baRSPRozhrani",
                "CYVETO.LanbeVan.RSPRozhrani.cRSPPrenosImportSingl", "AutoImport", null);  
        }



        /// <summary>
        /// Spustí měsíční přidání nároku na skladové položky.
        /// </summary>
        [SchedulerMethodAttribute("VSPridaniNaroku", "Spustí měsíční přidání nároku na skladové položky.")]
        protected virtual void spustVSPridaniNaroku()
        {
            SpustMedotuZAssembly("baVystrojniSklad",
                "CYVETO.LanbeVan.VystrojniSklad.cVSSazbaVSPolozkaNarokSingl", "SchedulerPridaniNaroku", null);
        }


        /// <summary>
        /// Spustí automatické přenos dat do banky.
        /// </summary>
        [SchedulerMethodAttribute("spustEdsAutomatickePrenosyBanky", "Spustí automatické přenosy dat EDS do banky.")]
        protected virtual void spustEdsAutomatickePrenosyBanky()
        {
            SpustMedotuZAssembly("baEDS", "CYVETO.EDS.Akce.cBankaPrenosAutomatSingle", "Prenes", null);
        }



        /// <summary>
        /// Spouští import kurzovních lístků.
        /// </summary>
        [SchedulerMethodAttribute("AutomatickyImportKurzovnichListku", "Import kurzovních lístků")]
        protected virtual void spustImportKurzovnichListku()
        {
            SpustMedotuZAssembly("baGlobalniCiselniky",
                "CYVETO.LanbeVan.GlobalniCiselniky.cGCImportKurzScheduleSingl", "SpustAutomatickyImport", null);
        }

        #endregion



        #region Help Methods


        /// <summary>
        /// Spouští metodu v jiném asembly. Metoda je public, not instance, parms must be correct the same type and count as in routine (for example cSynchronizaceDatJednotlivePublish).
        /// </summary>
        /// <param name="assembly">Name of assembly</param>
        /// <param name="trida">Name of class in asemnly, for example CYVETO.Sys.SynchroDat.cSynchronizaceDatJednotlivePublish</param>
        /// <param name="metoda">Name of method in class.</param>
        /// <param name="parms">Parameters for method.</param>
        public static void SpustMedotuZAssembly(string assembly, string trida, string metoda, object[] parms)
        {
            // Assembly.Load takes the assembly's display name, not a file path, so the runtime's
            // normal probing decides which file is loaded; failures surface as exceptions to the
            // caller.
            Assembly ass = Assembly.Load(assembly);
            CallProcedure.Invoke(ass.GetType(trida), metoda, parms);
        }

        /// <summary>
        /// Provádí čtení úloh uvnitř tříd a jejich vracení.
        /// </summary>
        /// <param name="cesta">From where to read.</param>
        /// <param name="chyba">In pad of the taskts missing description give Exception.Message here.</param>
        /// <returns>Atributes.</returns>
        public static List<string> VratAttributyScheduleru(string cesta,ref string chyba)
        {
            // Stays null unless at least one attribute is found, so a folder with no scheduler
            // methods returns null rather than an empty list.
            List<String> ret = null;


            // Directory.GetFiles with only a path lists the top folder only; subfolders are not
            // scanned.
            foreach (string f in System.IO.Directory.GetFiles(cesta))
            {
                // These file names are skipped by exact, case-sensitive comparison with
                // FileInfo.Name, while the extension check below is lower-cased, so "MSEXCEL.DLL"
                // would still be loaded.
                List<String> ij = new List<string>(
                    new String[]{
                        "caCYVETOInterni.dll", "caCYVETOInterni2008.dll"
                        , "SSWSQLAddin.dll", "InstallUtilLib.dll"
                        , "MSExcel.dll"
                    }
                );

                FileInfo fi = new FileInfo(f);
                if (fi.Extension.ToLower() == ".dll" && !ij.Contains(fi.Name))
                {
                    try
                    {
                        // LoadFile loads the file into the current process; an error here or in
                        // GetTypes is caught below for this file alone, and the scan continues
                        // with the next file.
                        Assembly ass = Assembly.LoadFile(f);
                        Type[] types = ass.GetTypes();

                        foreach (Type type in types)
                        {
                            // NonPublic | Instance | DeclaredOnly finds protected or private
                            // instance methods declared on the type itself, such as the protected
                            // virtual job methods above; public and static methods are not
                            // examined.
                            foreach (MethodInfo met in type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                            {
                                foreach (System.Attribute attr in met.GetCustomAttributes(true))
                                {
                                    SchedulerMethodAttribute schdAtr = attr as SchedulerMethodAttribute;
                                    if (schdAtr != null)
                                    {
                                        // The list is created lazily on the first match, which is
                                        // why ret can still be null at the end.
                                        if (ret == null) { ret = new List<string>(); }
                                        ret.Add(schdAtr.Klic);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // chyba is passed by ref and only appended to, so text already in it on
                        // entry is kept; each new entry is separated by a newline only when
                        // earlier text exists.
                        if (!String.IsNullOrEmpty(chyba)) { chyba += Environment.NewLine; }

                        // Each entry names the file and the exception message, for example
                        // "FileName X.dll chyba: message.".
                        chyba += String.Format("FileName {0} chyba: {1}.", fi.Name, ex.Message);
                    }
                }
            }

            return ret;
        }

        #endregion




    }
}
