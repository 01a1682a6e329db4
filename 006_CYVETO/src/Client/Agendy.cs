/*
 * Static, per-session bookkeeping for the client's running agendas. SpustAgendu checks rights,
 * folds an ID ending in "_NODEL" onto its base ID, and either switches to an already running
 * instance or builds a new PraAgenda (the definition itself, by type name, or from a loaded
 * assembly). zapojAgenduDoObehu then registers it in SpusteneAgendy and AktualniAgenda, both kept
 * in Session.Current.StaticStack. ZavriAgendu refuses while dependent windows or subagendas exist,
 * otherwise saves options, tears down and picks the next current agenda. The agenda list XML is
 * cached in one static field tagged with the last session ID.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Threading;
using System.Reflection;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.Client {
    public class Agendy {
        public Agendy() {}

        /// <summary>
        /// Only reset to zero in the shown code; SpustAgendu subtracts it from the measured launch
        /// time and uses the "[bez filtru]" report wording when it is greater than zero.
        /// </summary>
        public static TimeSpan DobaZobrazeniFiltru;
        /// <summary>
        /// When true, each successful launch reads the record count and shows the timing report
        /// through InfoWindow.
        /// </summary>
        public static bool ZobrazovatCasSpusteniAgendy = false;

        /// <summary>
        /// Looks up the exact ID, without the "_NODEL" folding that SpustAgendu applies.
        /// </summary>
        public static bool JeSpustenaAgenda(IDefiniceAgendy agenda)
        {
            bool ret = false;
            if (SpusteneAgendy[agenda.ID] != null)
                ret = true;
            return ret;
        }

        /// <summary>
        /// Passes null parameters, so the agenda constructor receives only the definition.
        /// </summary>
        public static void SpustAgendu(
            IDefiniceAgendy agenda,
            IFormProAgendu thisform)
        {
            SpustAgendu(agenda, thisform, null);
        }

        /// <summary>
        /// Spustí agendu
        /// </summary>
        /// <param name="agenda">Referece na definiční objekt agendy.</param>
        /// <param name="thisform">Forma pro agendu</param>
        public static void SpustAgendu(
            IDefiniceAgendy agenda,
            IFormProAgendu thisform,
            DefiniceParametruProAgendu parametryProAgendu)
        {
            // The rights check runs first; a denied agenda shows the message and returns before
            // any wait window or instance is created.
            if (Session.Current.Rights.IsAccessDeny(agenda.ID))
            {
                CYVETOAplication.MessageBox.Show("Na spuštění této agendy nemáte přidělena dostatečná práva.", "Error", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
                return;
            }

            
            // A "_NODEL" ID is reduced to its base ID, e.g. "ABC_NODEL" (length 9) becomes
            // Remove(3, 6) = "ABC", so both variants are detected below.
            string realAgendaID = agenda.ID;
            // -1 means the record count is unknown and is left out of the timing report.
            int pocetZaznamuPoFiltraci = -1;

            if (realAgendaID.EndsWith("_NODEL"))
                realAgendaID = realAgendaID.Remove(realAgendaID.Length-6,6);
            // 0 means neither variant is running, 1 the base ID, 2 the "_NODEL" variant; the
            // second test overrides the first, so when both are open case 2 wins.
            byte spustit = 0;
            if (SpusteneAgendy[realAgendaID]!=null)
                spustit = 1;
            if (SpusteneAgendy[realAgendaID+"_NODEL"]!=null)
                spustit = 2;

            switch (spustit)
            {
                case 0:
                    // The returned guid identifies the wait window; every exit path below closes
                    // it with ShodOkno, and the finally closes it again.
                    string guidProWork = CYVETOAplication.CekaciOkno.NahodOkno("Otevírá se agenda " + agenda.Label + ".");
                    // The filter time is reset and the start time taken so the finally block can
                    // compute the launch duration of this call alone.
                    DobaZobrazeniFiltru = TimeSpan.Zero;
                    DateTime cas = DateTime.Now;
                    PraAgenda agendaSpustena = null;
                    try
                    {
                        if (agenda != null) agenda.GuidProFrmWorking = guidProWork;
                        // A definition that is already a PraAgenda becomes the running instance
                        // itself, and is added as a subagenda of NadAgenda when it has a parent
                        // ID.
                        if (agenda is PraAgenda)
                        {
                            agendaSpustena = (PraAgenda)agenda;
                            if (agenda.IDNadrizenaAgenda != null)
                            {
                                agendaSpustena.NadAgenda.AddPodAgendu(agendaSpustena);
                            }
                        }
                        else
                        {
                            // Under WCF the type is resolved from "ClassName, AssemblyName"; if
                            // Type.GetType returns null, Activator throws and the general catch
                            // below reports the error.
                            if (CYVETOAplication.Instance.CYVETORozhrani == CYVETOAplication.CYVETOTypRozhrani.WCF)
                            {
                                // The constructor must accept either (agenda) or (agenda,
                                // parametryProAgendu), depending on whether parameters were given.
                                string classname = agenda.ClassName + ", " + agenda.AssemblyName;

                                Type newType = Type.GetType(classname);

                                if (parametryProAgendu != null)
                                {
                                    agendaSpustena = (PraAgenda)Activator.CreateInstance(
                                        newType,
                                        new object[] { agenda, parametryProAgendu });
                                }
                                else 
                                {
                                    agendaSpustena = (PraAgenda)Activator.CreateInstance(
                                        newType, new object[] { agenda });
                                }
                            }
                            else
                            {
                                // Otherwise the assembly is loaded from the file
                                // "<AssemblyName>.dll" and the class created by case-sensitive
                                // name; CreateInstance returns null for an unknown class, and the
                                // null check below then skips registration.
                                if (parametryProAgendu != null)
                                {
                                    agendaSpustena = (PraAgenda)Assembly.LoadFrom(
                                        agenda.AssemblyName + ".dll").CreateInstance(agenda.ClassName,
                                        false,
                                        BindingFlags.CreateInstance,
                                        null,
                                        new object[] { agenda, parametryProAgendu },
                                        null,
                                        null);
                                }
                                else
                                {
                                    agendaSpustena = (PraAgenda)Assembly.LoadFrom(
                                        agenda.AssemblyName + ".dll").CreateInstance(agenda.ClassName, false,
                                        BindingFlags.CreateInstance, null, new object[] { agenda }, null, null);
                                }
                            }
                        }
                        if (agendaSpustena != null)
                        {
                            // Synchronization events of the grid are suppressed while the agenda
                            // is assembled; the first synchronization is triggered at the end of
                            // zapojAgenduDoObehu.
                            if (agendaSpustena.Seznam != null && agendaSpustena.Seznam is IDataGridProAgendu)
                                ((IDataGridProAgendu)agendaSpustena.Seznam).NevyvolavejSynchroEventy = true;

                            // Set on the instance as well, because in the constructed branches it
                            // is a different object from the definition.
                            agendaSpustena.GuidProFrmWorking = guidProWork;

                            zapojAgenduDoObehu(agendaSpustena, thisform);

                            // The count is read only for the timing report and only if the agenda
                            // was not torn down during wiring.
                            if (ZobrazovatCasSpusteniAgendy && !agendaSpustena.OdstranSiObjektyVolano)
                            {
                                try
                                {
                                    // A failing Count leaves the value at -1; the error is
                                    // reported only when Enviroment.JsemNaProseku() is true,
                                    // otherwise it is ignored.
                                    if(agendaSpustena.Seznam is ICount)
                                        pocetZaznamuPoFiltraci = ((ICount)agendaSpustena.Seznam).Count;
                                }
                                catch (Exception ex)
                                {
                                    if (Enviroment.JsemNaProseku()) CYVETOAplication.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                                }
                            }                                
                        }
                    }
                    catch (ExModulUzBezi) 
                    {                        
                        // When creation signals that the module already runs, the existing
                        // instance under agenda.ID becomes current and the form switches to it
                        // instead of showing an error.
                        CYVETOAplication.CekaciOkno.ShodOkno(guidProWork);
                        AktualniAgenda = SpusteneAgendy[agenda.ID];
                        if (thisform != null) thisform.SwitchTo(agenda.ID);//Umožnit v obráceném pořadí zobrazit formu v mainmdicontaineru
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is shown to the user, and the launch ends without a
                        // timing report when no instance was assigned.
                        CYVETOAplication.CekaciOkno.ShodOkno(guidProWork);
                        CYVETOAplication.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                    }
                    finally
                    {
                        // E.g. 3.50 s total with 1.20 s of filter gives 2.30 s without the filter;
                        // values are printed with two decimals.
                        TimeSpan casSpusteni = DateTime.Now - cas;
                        TimeSpan casSpusteniBezFiltru = casSpusteni - DobaZobrazeniFiltru;
                        CYVETOAplication.CekaciOkno.ShodOkno(guidProWork);

                        if (ZobrazovatCasSpusteniAgendy && agendaSpustena != null && !agendaSpustena.OdstranSiObjektyVolano)
                        {
                            string stavebPravePora = "";
                            string detailsPora = "";

                            // When a filter time was recorded the report lists launch without
                            // filter, filter time and total; otherwise only the launch time.
                            if (DobaZobrazeniFiltru > TimeSpan.Zero)
                            {
                                stavebPravePora = "Spuštění agendy " + agenda.Label + " [bez filtru]: " + casSpusteniBezFiltru.TotalSeconds.ToString("F2") + " [s].";
                                detailsPora = "\r\n Agenda: " + agenda.Label;
                                if(pocetZaznamuPoFiltraci != -1)
                                {
                                    detailsPora += "\r\n\r\n Počet záznamů: " + pocetZaznamuPoFiltraci.ToString();
                                }
                                detailsPora += "\r\n\r\n Spuštění agendy [bez filtru]: " + casSpusteniBezFiltru.TotalSeconds.ToString("F2");
                                detailsPora += " [s]" + "\r\n\r\n Filter zobrazen: " + DobaZobrazeniFiltru.TotalSeconds.ToString("F2");
                                detailsPora += " [s]" + "\r\n\r\n Celková doba spuštění: " + casSpusteni.TotalSeconds.ToString("F2");
                                detailsPora += " [s]";
                            }
                            else
                            {
                                stavebPravePora = "Spuštění agendy " + agenda.Label + ": " + casSpusteniBezFiltru.TotalSeconds.ToString("F2") + " [s].";
                                detailsPora = "\r\n Agenda: " + agenda.Label;
                                if(pocetZaznamuPoFiltraci != -1)
                                {
                                    detailsPora += "\r\n\r\n Počet záznamů: " + pocetZaznamuPoFiltraci.ToString();
                                }
                                detailsPora += "\r\n\r\n Spuštění agendy: " + casSpusteniBezFiltru.TotalSeconds.ToString("F2") + " [s].";
                            }
                            CYVETOAplication.InfoWindow.UserInfo(stavebPravePora, detailsPora, Session.Current.ID);
                        }
                    }
                    break;
                case 1: 
                    // An already running base agenda is only made current and brought forward; no
                    // instance is built and no timing is reported.
                    AktualniAgenda = SpusteneAgendy[realAgendaID];
                    if (thisform != null) thisform.SwitchTo(realAgendaID);//Umožnit v obráceném pořadí zobrazit formu v mainmdicontaineru
                    break;
                // Only the form is switched to the "_NODEL" variant; AktualniAgenda is left as it
                // was.
                case 2:
                    // Pokud jsou již otevřeny obě, zobrazí jenom druhou
                    if (thisform != null) thisform.SwitchTo(realAgendaID+"_NODEL");
                    break;
            }
        }


        /// <summary>
        /// Expects the agenda to be registered in SpusteneAgendy and to be a PraAgenda; otherwise
        /// the resulting exception is caught and reported, and the agenda stays open.
        /// </summary>
        public static void ZavriAgendu(IDefiniceAgendy agenda, IFormProAgendu thisform)
        {
            string guidProWork = CYVETOAplication.CekaciOkno.NahodOkno("Ukládám nastavení agendy: " + agenda.Label);
            try
            {
                Control active = SpusteneAgendy[agenda.ID].ExistDependency();
                PraAgenda subUkoly = SpusteneAgendy[agenda.ID].ExistPodAgendy();
                // Closing proceeds only when no dependent control and no running subagenda is
                // found.
                if(active == null && subUkoly == null)
                {
                    // When the pre-close checks return false nothing happens and the agenda stays
                    // registered.
                    if (((PraAgenda)agenda).SpustKontrolyPredUkoncenim())
                    {
                        if (agenda.IDNadrizenaAgenda != null)
                        {
                            PraAgenda tmp = (PraAgenda)agenda;
                            tmp.NadAgenda.RemovePodAgendu(tmp);
                        }
                        // Options are saved, agenda first and then form, before OdstranSiObjekty
                        // tears the objects down; the form view is closed and then the entry is
                        // removed by assigning null, which deletes the key.
                        SpusteneAgendy[agenda.ID].SaveOptionToXML();
                        if (thisform != null) thisform.SaveOptionToXML(agenda.ID);
                        SpusteneAgendy[agenda.ID].OdstranSiObjekty();
                        if (thisform != null)thisform.ZavriAgendu(agenda.ID);
                        SpusteneAgendy[agenda.ID] = null;
                        if (SpusteneAgendy.Count > 0)
                        {
                            // The parent becomes current when the ID is non-empty; otherwise the
                            // entry at index 0, which follows Hashtable enumeration order rather
                            // than launch order.
                            if (agenda.IDNadrizenaAgenda != null && agenda.IDNadrizenaAgenda.Length>0 )
                            {
                                AktualniAgenda = SpusteneAgendy[agenda.IDNadrizenaAgenda];
                                // The form is switched only when it is an IMainMdiContainer;
                                // otherwise only AktualniAgenda changes.
                                if (thisform != null && thisform is IMainMdiContainer ) thisform.SwitchTo(agenda.IDNadrizenaAgenda);//Umožnit v obráceném pořadí zobrazit formu v mainmdicontaineru
                            }
                            else
                            {
                                // SpusteneAgendy[SpusteneAgendy[0].ID] yields the same object as
                                // SpusteneAgendy[0].
                                AktualniAgenda = SpusteneAgendy[SpusteneAgendy[0].ID];
                                if (thisform != null && thisform is IMainMdiContainer ) thisform.SwitchTo(SpusteneAgendy[0].ID);//Umožnit v obráceném pořadí zobrazit formu v mainmdicontaineru
                            }
                        }
                        else
                        {
                            AktualniAgenda = null;
                        }
                    }
                }
                else
                {
                    string pridejText = "";
                    // When both a subagenda and a dependent window exist, the window text replaces
                    // the subagenda text.
                    if (subUkoly != null) pridejText = "\r\n(spuštěné podagendy " + subUkoly.NadpisNadAgendou + ")";
                    if (active != null && active is IFormBasedOnUserControl)
                        pridejText = "\r\n(spuštěná okna " + ((IFormBasedOnUserControl)active).NadpisNadForm + ")";
                    // In ServerMessageInformation mode no message box is shown; the dependent
                    // window is brought forward and told to end through UkonciSeZAutomat instead.
                    if (AvTrace.UserType != AvTrace.UserTypeEnum.ServerMessageInformation)
                    {
                        CYVETOAplication.MessageBox.Show(
                            "Agendu " + agenda.Label + " nelze ukončit, " +
                            "protože nebyly dokončeny všechny závislé akce." + pridejText,
                            "Upozornění",
                            CYVETOMessageBoxButtons.OK,
                            CYVETOMessageBoxIcon.Warning);
                    }

                   
                    if (active != null)
                    {
                        if (active is IFormBasedOnUserControl)
                        {
                            ((IFormBasedOnUserControl) active).HodSeDoPopredi();
                            if (AvTrace.UserType == AvTrace.UserTypeEnum.ServerMessageInformation)
                            {
                                ((IFormBasedOnUserControl) active).UkonciSeZAutomat();
                            }
                        }
                        else
                        {
                            // A dependent control that is not an IFormBasedOnUserControl only
                            // receives focus.
                            active.Focus();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                CYVETOAplication.CYVETOErrors.UserErrors(ex);
            }
            finally
            {
                // The wait window is closed in every outcome, and the header refresh below also
                // runs after a refusal or an error.
                CYVETOAplication.CekaciOkno.ShodOkno(guidProWork);
            }
            if (thisform != null) thisform.RefreshniZahlaviAplikacePriZavPoslAg();
        }

        /// <summary>
        /// Loads synchronously on the calling thread, like NactiXMLSeznamAgendBezVlakna.
        /// </summary>
        public static void NactiSeznamAgend(DBGuid sId)
        {
            NactiXMLSeznamAgendBezVlakna(sId);
        }

        /// <summary>
        /// A cached document is returned without comparing sId; a reload for another session
        /// happens only through the load methods.
        /// </summary>
        public static XmlDocument GetAgendyXMLFileZCache(DBGuid sId)
        {
            if(nactenySeznamAgend == null) 
                NactiXMLSeznamAgendBezVlakna(sId);
            return nactenySeznamAgend;
        }


        public static void NactiXMLSeznamAgendBezVlakna(DBGuid sId)
        {
            nactiSeznamAgendVeVlakne(sId);
        }

        /// <summary>
        /// Empties the cache so the next load or cache read fetches the list again.
        /// </summary>
        public static void ClearSeznamAgend()
        {
            nactenySeznamAgend = null;
        }
        /// <summary>
        /// Static and therefore shared by every session of the process, unlike the running agendas
        /// kept in the session StaticStack.
        /// </summary>
        private static XmlDocument nactenySeznamAgend = null;
        /// <summary>
        /// True only while nactiSeznamAgendVeVlakne is fetching.
        /// </summary>
        private static bool probihaNacitani = false;
        /// <summary>
        /// Session for which the cache was last requested; a different sId forces a reload.
        /// </summary>
        private static DBGuid lastSessionId = Guid.Empty;

        private static void nactiSeznamAgendVeVlakne(DBGuid sId)
        {
            // Reloads when nothing is cached or the session differs; otherwise the call does
            // nothing.
            if (nactenySeznamAgend == null || lastSessionId != sId)
            {
                try
                {
                    lastSessionId = sId;
                    probihaNacitani = true;
                    
                    XmlDocument xd_ret = new XmlDocument();
                    // The root element is named by CYVETOAplication.xmlModules and filled with the
                    // XML returned by the proxy; malformed XML throws while setting InnerXml.
                    xd_ret.AppendChild(xd_ret.CreateElement(CYVETOAplication.xmlModules));
                    xd_ret.DocumentElement.InnerXml = AgendyXMLFile_Proxy.SeznamAgend(
                        CYVETOAplication.Instance.ApplicationIdentifier.ToString(), Session.Current.ID, CYVETOAplication.Instance.CYVETORozhrani);
                    // The cache is replaced only after a successful fetch and parse, so a failure
                    // leaves the previous document in place.
                    nactenySeznamAgend = xd_ret;
                }
                catch (ThreadAbortException) 
                {
                    // A thread abort during loading is caught and passed to
                    // SharedFramework.ResetAbort.
                    SharedFramework.ResetAbort();
                }
                catch (Exception e)
                {
                    // Load errors are not reported once application shutdown has started.
                    if(!Enviroment.ZaviraniAplikaceZahajenoB)
                        CYVETOAplication.CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName);
                }
                finally
                {
                    probihaNacitani = false;
                }
            }
        }

        /// <summary>
        /// Running agendas keyed by agenda ID in a Hashtable.
        /// </summary>
        public class SpusteneAgendyCollection
        {
            public PraAgenda this[string id]
            {
                get
                {
                    return (PraAgenda)table[id];
                }
                set
                {
                    // Assigning replaces any entry under the same ID, and assigning null removes
                    // it, which is how ZavriAgendu unregisters.
                    if (table.ContainsKey(id)) table.Remove(id);
                    if (value != null) table.Add(id, value); 
                }
            }

            /// <summary>
            /// Walks the Hashtable enumeration up to the given position, so the order is not launch
            /// order; an index outside 0..Count-1 yields null.
            /// </summary>
            public PraAgenda this[int index]
            {
                get
                {
                    int i = 0;
                    PraAgenda ret = null;
                    foreach (DictionaryEntry de in table)
                    {
                        if (i == index)
                        {
                            ret = (PraAgenda)de.Value;
                            break;
                        }
                        i++;
                    }
                    return ret;
                }
            }

            public int Count { get { return table.Count; } }
            private Hashtable table = new Hashtable();
        }

        /// <summary>
        /// Created lazily on first access under a fixed StaticStack key, so each session keeps its
        /// own collection.
        /// </summary>
        public static SpusteneAgendyCollection SpusteneAgendy
        {
            get
            {
                SpusteneAgendyCollection ret = null;
                if (Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"] == null)
                {
                    Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"] = new SpusteneAgendyCollection();
                }
                ret = (SpusteneAgendyCollection)Session.Current.StaticStack["CYVETO.Client.SpusteneAgendy"];
                return ret;
            }
        }


        /// <summary>
        /// Stored in the session StaticStack as well; null until an agenda has been made current.
        /// </summary>
        public static PraAgenda AktualniAgenda
        {
            get
            {
                PraAgenda ret = null;
                if (Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"] != null)
                {
                    ret = (PraAgenda)Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"];
                }
                return ret;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.Client.AktualniAgenda"] = value;
            }
        }

        /// <summary>
        /// OdstranSiObjektyVolano is rechecked before each step, so once the agenda has been torn
        /// down the remaining steps are skipped.
        /// </summary>
        private static void zapojAgenduDoObehu(PraAgenda pra, IFormProAgendu thisform)
        {
            try
            {
                if (!pra.OdstranSiObjektyVolano)
                {
                    pra.ReadOptionFromXML();
                    // The agenda is registered and made current before the form wires it, so form
                    // code can already find it in SpusteneAgendy.
                    SpusteneAgendy[pra.ID] = pra;
                    AktualniAgenda = pra;
                    if (thisform != null)
                    {

                        if (!pra.OdstranSiObjektyVolano) thisform.ZapojAgenduDoObehu(pra);
                        if (!pra.OdstranSiObjektyVolano) thisform.ReadOptionFromXML(pra.ID);
                        if (!pra.OdstranSiObjektyVolano) thisform.SwitchTo(pra.ID);//Umožnit v obráceném pořadí zobrazit formu v mainmdicontaineru
                    }
                    if (pra != null && !pra.OdstranSiObjektyVolano && pra.Seznam != null && pra.Seznam is Control)
                    {
                        ((Control)pra.Seznam).Focus();
                    }

                    // The after-load event fires only after the form has been switched and the
                    // list focused.
                    if (!pra.OdstranSiObjektyVolano) pra.ZavolejAfterLoadEvent();

                    AvTrace.WriteToTrace("Agenda: End zapojovani do obehu", pra, Session.Current.ID.ToString()); 
                }

            }
            finally
            {
                // Runs even when a step threw or the agenda was torn down: the agenda is marked as
                // assembled and the grid receives its first synchronization, after the events
                // suppressed in SpustAgendu.
                if (pra != null)
                {
                    pra.AgendaJeHotovaSestavena = true;
                    
                    if (pra.Seznam != null && pra.Seznam is IDataGridProAgendu)
                        ((IDataGridProAgendu)pra.Seznam).FirstSynchronize();
                }
            }
        }
    }
}
