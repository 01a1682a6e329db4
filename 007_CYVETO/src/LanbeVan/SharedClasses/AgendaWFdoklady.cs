/*
 * Shows workflow records for orders (cObjednavka) and requisitions (cZadanka) in a list with menu
 * buttons, and lets the user approve, hand over, confirm, reject, end or view the underlying
 * document. The constructor loads three cParametr values and the PouzivatWF setting, maps columns
 * to SQL, runs the first query, builds a menu that depends on TypAgendy and subscribes
 * Synchronize. Synchronize stores the selected row and enables menu items from the object type,
 * the parameters and the workflow state. Each action handler reads that stored row, checks a
 * right, calls moznoProvest to re-check server state, then calls a proxy or opens a dialog and
 * reloads the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Znackovani;
using System.Threading;
using System.Data;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Agenda built on PraAgenda with all setup done in the constructor. After that, the list and
	/// the handlers share only m_CurrentDataRow, m_CurrentRowNumber, the three cached parameters
	/// and pouzit_wf.
	/// </summary>
	public class AgendaWFdoklady : PraAgenda
    {
        /// <summary>
        /// Agenda definition passed to the constructor. When its Parms.ID is not null, its
        /// AdditionalParms replace the query parameters built in the constructor.
        /// </summary>
        private IDefiniceAgendy m_agenda;
        /// <summary>
        /// Chooses the variant. MojeWFDoklady adds kodFunkcniMisto to the query and gets the full
        /// action menu. WFDoklady adds the techStavWorkflow and schvalovatel columns. Any value
        /// other than MojeWFDoklady gets only the end, view, print and refresh items.
        /// </summary>
        private AgWFdoklady.TypAgendy m_TypAgendy = AgWFdoklady.TypAgendy.WFDoklady;
        /// <summary>
        /// List control obtained from HlavniTrida.Instance.VratSeznamSCudly. The same object is
        /// also assigned to Seznam and cast to ISeznamProMenu and IDataGridProAgendu, so it has to
        /// implement both.
        /// </summary>
        protected ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly;

        /// <summary>
        /// Row number copied from the list by Synchronize. It stays -1 until the first Synchronize
        /// call, and itemProhlizet_OnItemClick requires it to be above -1 as well as the list's own
        /// number.
        /// </summary>
        private int m_CurrentRowNumber = -1;

        /// <summary>
        /// The three cached parameters are loaded in the constructor and reloaded by moznoProvest
        /// and ItemRefreshCriteria_BeforeAction. Synchronize reads only these cached copies, so a
        /// change made elsewhere affects the enabled items only after one of those reloads. A
        /// Hodnota whose text is exactly "false" switches the related actions off.
        /// </summary>
        private cParametr _cParametrOOSOSchvalitObjednavku;
        private cParametr _cParametrOOSOSchvalitObjednavkuWF;
        private cParametr _cParametrOOSOSchvalitZadankuWF;
        /// <summary>
        /// Text of the global PouzivatWF setting. Comparisons use Equals("false"), which is ordinal
        /// and case-sensitive, so only that exact text disables workflow actions.
        /// </summary>
        private string pouzit_wf;
        /// <summary>
        /// Row last passed to Synchronize. Every action handler reads cObject_id, cObjectName,
        /// cisloDokladu or id from it, and it is null while nothing is selected.
        /// </summary>
        private DataRow m_CurrentDataRow;
        /// <summary>
        /// Scratch storage for moznoProvest: the freshly read record of the document being checked,
        /// with its first row kept in drObject.
        /// </summary>
        private DataTable dtObject;
        private DataRow drObject;

        /// <summary>
        /// Organisation data of the current client, loaded once in the constructor. It is handed to
        /// the approve, hand-over and confirm proxy calls; the end actions do not use it.
        /// </summary>
        private SessionOrgData _currentOrgData;


        /// <summary>
        /// Variant fixed in the constructor. Outside code can read it but not set it.
        /// </summary>
        public AgWFdoklady.TypAgendy TypAgendy
        {
            get { return m_TypAgendy; }
            private set { m_TypAgendy = value; }
        }

        /// <summary>
        /// Chains to the two-argument constructor, which already subscribes Synchronize.
        /// </summary>
        public AgendaWFdoklady(IDefiniceAgendy agenda) : this(agenda, AgWFdoklady.TypAgendy.WFDoklady)
        {
        }


        /// <summary>
        /// Builds the whole agenda in this order: parameters, query object, column and filter
        /// mappings, first data load, menu and event wiring. For MojeWFDoklady it throws
        /// OnlyMessageBoxException when the user's functional place code is empty, and no agenda is
        /// created.
        /// </summary>
        public AgendaWFdoklady(IDefiniceAgendy agenda, AgWFdoklady.TypAgendy typAgendy)
            : base(agenda)
        {
            m_agenda = agenda;
            m_TypAgendy = typAgendy;
            this.Operace = "OLD";

            // Trace entries at the start and end bracket the constructor, each tagged with the
            // session ID.
            AvTrace.WriteToTrace("Begin AgendaWFdoklady " + m_TypAgendy.ToString(), this, Session.Current.ID.ToString());
            // Loaded once here; the same instance goes to each approve and hand-over proxy call
            // for the life of the agenda.
            _currentOrgData = new SessionOrgData(Guid.Empty);
            _currentOrgData.LoadCurrentClient();
            // Each parameter is built with the session ID and given Modul "SO" and Organizace
            // "OO". It is then replaced by the object ClientLoad returns for its name. The next
            // two blocks repeat this for SchvalitObjednavkuWF and SchvalitZadankuWF, and later
            // reloads call Reset before ClientLoad on the same field.
            this._cParametrOOSOSchvalitObjednavku = new cParametr(Session.Current.ID);
            this._cParametrOOSOSchvalitObjednavku.Modul = "SO";
            this._cParametrOOSOSchvalitObjednavku.Organizace = "OO";
            this._cParametrOOSOSchvalitObjednavku = (cParametr)this._cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");

            this._cParametrOOSOSchvalitObjednavkuWF = new cParametr(Session.Current.ID);
            this._cParametrOOSOSchvalitObjednavkuWF.Modul = "SO";
            this._cParametrOOSOSchvalitObjednavkuWF.Organizace = "OO";
            this._cParametrOOSOSchvalitObjednavkuWF = (cParametr)this._cParametrOOSOSchvalitObjednavkuWF.ClientLoad("SchvalitObjednavkuWF");

            this._cParametrOOSOSchvalitZadankuWF = new cParametr(Session.Current.ID);
            this._cParametrOOSOSchvalitZadankuWF.Modul = "SO";
            this._cParametrOOSOSchvalitZadankuWF.Organizace = "OO";
            this._cParametrOOSOSchvalitZadankuWF = (cParametr)this._cParametrOOSOSchvalitZadankuWF.ClientLoad("SchvalitZadankuWF");

            // Read here and again in moznoProvest and ItemRefreshCriteria_BeforeAction.
            // Synchronize calls Equals on this value.
            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", Session.Current.ID);

            // Query object for the SQL object cWFWorkflowAgenda. The Hashtable built below becomes
            // its AdditionalParms, and the object is handed to the list as ObjektProLoad.
            DataProSeznam dt = new DataProSeznam("cWFWorkflowAgenda", CYVETOFramework.Session.Current.ID);
            Hashtable t = new Hashtable();
            // The variant is sent by enum name, e.g. "WFDoklady" or "MojeWFDoklady".
            t.Add("typAgendy", m_TypAgendy.ToString());

            // doplnime navic i kod funkciho mist uzivatele
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.MojeWFDoklady))
            {
                // Parameters for the functional-place lookup: the current employee id, the
                // represented user id and the substitution kind cast to int.
                // itemUkoncit_OnItemClick repeats the same lookup.
                Hashtable ht = new Hashtable();
                ht.Add("cZamestnanec_id", Session.Current.CZamestnanec_id);
                ht.Add("cUzivatel_id_zastupovany", Session.Current.CUzivatel_id_zastupovany);
                ht.Add("typZastupu", (int)Session.Current.Zastup);
                DataTable dtFunMistaUzivatele = cBaseDataCommunication.VratTabulkuZSQL("cFunkcniMistoForWFv2", Session.Current.ID, null, ht);
                // A null table or zero rows falls to the else branch. Otherwise only the first
                // returned row is used.
                if (dtFunMistaUzivatele != null && dtFunMistaUzivatele.Rows.Count > 0)
                {
                    // kodMista is read with ToString, so a DBNull value becomes an empty string
                    // and is caught by the check below.
                    string fun_misto = dtFunMistaUzivatele.Rows[0]["kodMista"].ToString();
                    // A row with an empty kodMista stops the constructor with a message-box
                    // exception instead of falling back to the default code.
                    if (String.IsNullOrEmpty(fun_misto))
                        throw new OnlyMessageBoxException(String.Format("Nenalezeno funkční místo pro uživatele [{0}].\nAdenda nelze spustit.", Session.Current.LoginName.ToString()));

                    // Keeps the last four characters, e.g. "XY01234" becomes "1234". A code
                    // shorter than four characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    fun_misto = fun_misto.Substring(fun_misto.Length - 4, 4);
                    t.Add("kodFunkcniMisto", fun_misto);
                }
                else
                {
                    // With no row at all, the query still gets a kodFunkcniMisto entry, with the
                    // value "0000".
                    t.Add("kodFunkcniMisto", "0000");
                }
            }
            // When the agenda definition carries an ID, the table built above is discarded in
            // favour of the definition's AdditionalParms. The functional-place lookup has already
            // run at this point and can still have thrown.
            if (m_agenda.Parms.ID != null) t = m_agenda.Parms.AdditionalParms;

            dt.AdditionalParms = t;
            // The caption above the agenda comes from Label.
            this.NadpisNadAgendou = Label;
            // The list is created for this agenda and receives the query object before any mapping
            // or Requery.
            m_SeznamSCudly = HlavniTrida.Instance.VratSeznamSCudly(this);

            ((ISeznamProMenu)m_SeznamSCudly).ObjektProLoad = dt;

            // Four parallel lists describe the columns: user property names, captions, SQL column
            // names and the SQL expressions in mapSQL. Entry i of each list describes the same
            // column. A column therefore has to be added or removed at the same position in all
            // four, as the WFDoklady branch below does with Add.
            List<string> vlastnostiUziv = new List<string>(new string[] { "typDokladu", 
                                                                          "cisloDokladu",
                                                                          "stavDokladuKod", 
                                                                          "stavDokladuPopis", 
                                                                          "typWorkflowLong",
                                                                          "castka",
                                                                          "stavWorkflow",
                                                                          "volitelnyText",
                                                                          "datumAkce"
                                        });

            List<string> popisy = new List<string>(new string[] {
                                                                          "Typ Dokladu", 
                                                                          "Číslo dokladu",
                                                                          "Stav dokladu kód", 
                                                                          "Stav dokladu popis", 
                                                                          "Typ Workflow",
                                                                          "Částka dokladu",
                                                                          "Stav Workflow",
                                                                          "Komentář uživatele",
                                                                          "Datum provedení akce"
                                        });
            
            // SQL column names, identical position for position to the user property names.
            List<string> vlastnostiSQL = new List<string>(new string[] {                                                                
                                                                          "typDokladu", 
                                                                          "cisloDokladu",
                                                                          "stavDokladuKod", 
                                                                          "stavDokladuPopis", 
                                                                          "typWorkflowLong",
                                                                          "castka",
                                                                          "stavWorkflow",
                                                                          "volitelnyText",
                                                                          "datumAkce"
                                        });

            // SQL expression for each column, in the same order as vlastnostiUziv. Single quotes
            // are doubled because these fragments are placed inside a quoted SQL string. The CASE
            // branches cover cObjednavka (OBJ) and cZadanka (ZAD, whose state is its stavkod) and
            // yield '??????' for any other object.
            List<string> mapSQL = new List<string>(new string[] { "case WF.[cObjectName] " +
    "  when ''cObjednavka'' then ''Objednávka''  " +
    "  when ''cZadanka'' then ''Žádanka''  " +
    "  else ''??????''  end",
                                    
	  "case WF.[cObjectName] " +
    "when ''cObjednavka'' then  dbo.fnc_SO_fmtCisloDokladu(OBJ.[cislo],''OBJEDNAVKA'') " +
    "when ''cZadanka'' then  dbo.fnc_SO_fmtCisloDokladu(ZAD.[cislo],''ZADANKA'') " +
    " else ''??????''  end",
  
	 "case WF.[cObjectName] " +
    "when ''cObjednavka'' then  dbo.fnc_SO_StavObjednavky(OBJ.[id],''kod'') " +
    "when ''cZadanka'' then  ZAD.[stavkod] " +
    "else ''??????'' " +
    "end\t",
	 "case WF.[cObjectName] " +
    "when ''cObjednavka'' then  dbo.fnc_SO_StavObjednavky(OBJ.[id],''popis'') " +
    "when ''cZadanka'' then  ZAD.[stavkod] " +
    "else ''??????'' " +
    "end\t",
                                                                                    "WF.typWorkflow",
                                                                                    "WF.castka",
                                                                                    "WFK.stavWorkflow",
                                                                                    "WFK.volitelnyText",
                                                                                    "WFK.datumAkce"
                                                                                });

            // Only the WFDoklady variant shows the technical workflow state and the next approver.
            // Both are appended to all four lists so their positions stay aligned.
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.WFDoklady))
            {
                vlastnostiUziv.Add("techStavWorkflow");
                popisy.Add("Stav instance workflow");
                
                vlastnostiSQL.Add("techStavWorkflow");
                mapSQL.Add("WF.techStavWorkflow");

                vlastnostiUziv.Add("schvalovatel");
                popisy.Add("Následující schvalovatel");
                vlastnostiSQL.Add("schvalovatel");
                // Next approver: the concrete approver when that column is not null, otherwise the
                // general one.
                mapSQL.Add("case when WFK.[schvalovatelKonkretne] is not null then " +
"  WFK.[schvalovatelKonkretne] else " +
"  WFK.[schvalovatelObecne] end" );
            }

            // Both mappings are keyed by the user property names. ColumnMapping pairs them with
            // captions and SQL names, and SetSQLColumnMapping pairs them with the SQL expressions,
            // always by array position.
            m_SeznamSCudly.ColumnMapping(vlastnostiUziv.ToArray(), popisy.ToArray(), vlastnostiSQL.ToArray());
            m_SeznamSCudly.SetSQLColumnMapping(vlastnostiUziv.ToArray(), mapSQL.ToArray());


            // datumAkce is shown as a long date-time value.
            m_SeznamSCudly.LongDateTimeColumns = new string[] { "datumAkce" };


            // Filtering on the displayed typWorkflowLong column runs against the SQL column
            // typWorkflow. Its filter input is a drop-down fed from cWFWorkflow's typWorkflow
            // values.
            m_SeznamSCudly.SetFilterColumnMapping(new string[] { "typWorkflowLong" }, new string[] { "typWorkflow" });
            m_SeznamSCudly.SetFilterTypeMapping("typWorkflowLong", new WinControls.Custom.DropDownSeznam("cWFWorkflow", "typWorkflow"));

            // Row limit for the first load: the general form maximum is passed, with the SQL
            // object name, to get the limit for this list.
            int maxRecord = FilterSluzby.FormMaxRecordCount();
            int maxRecordThisSC = FilterSluzby.ThisFormMaxRecordCount(m_SeznamSCudly.ObjektProLoad.SQLObjectName, maxRecord);

            // The list becomes the agenda's Seznam before the first Requery. SestavDetail later
            // casts Seznam back to IDataGridProAgendu.
            this.Seznam = (Control)m_SeznamSCudly;

            // First data load, limited to maxRecordThisSC rows.
            m_SeznamSCudly.Requery(maxRecordThisSC);

            // Menu tied to the frmGridSeznam form type and to a cWFWorkflow object for the
            // session.
            AvMenu menu = new AvMenu(this, typeof(frmGridSeznam), new cWFWorkflow(Session.Current.ID), "");

            // Each item's ID is the key Synchronize uses with SetEnableOnMenuItem, so an ID
            // changed here must be changed there too. This item's ID is spelled SCHALIT_WF in both
            // places.
            AvItem itemSchvalit = new AvItem(MenuItemType.Function, this);
            itemSchvalit.ID = "SCHALIT_WF";
            itemSchvalit.Label = "&Schválit ve wf";
            itemSchvalit.Description = "Schválit ve wf.";
            itemSchvalit.Action += itemSchvalit_OnItemClick;


            AvItem itemPredatVR = new AvItem(MenuItemType.Function, this);
            itemPredatVR.ID = "PREDAT_K_ZAD_VR_WF";
            itemPredatVR.Label = "Pře&dat k zadání VŘ";
            itemPredatVR.Description = "Předat k zadání VŘ";
            itemPredatVR.Action += itemPredatVR_OnItemClick;

            AvItem itemPotvrditVR = new AvItem(MenuItemType.Function, this);
            itemPotvrditVR.ID = "POTVRDIT_ZAD_VR_WF";
            itemPotvrditVR.Label = "Po&tvrdit zadání VŘ";
            itemPotvrditVR.Description = "Potvrdit zadání VŘ";
            itemPotvrditVR.Action += itemPotvrditVR_OnItemClick;

            AvItem itemSchvalitPredatTHS = new AvItem(MenuItemType.Function, this);
            itemSchvalitPredatTHS.ID = "SCHVALIT_PREDAT_THS_WF";
            itemSchvalitPredatTHS.Label = "Schválit a předat na T&HS";
            itemSchvalitPredatTHS.Description = "Schválit a předat na THS";
            itemSchvalitPredatTHS.Action += itemSchvalitPredatTHS_OnItemClick;

            AvItem itemSchvalitPredatIT = new AvItem(MenuItemType.Function, this);
            itemSchvalitPredatIT.ID = "SCHVALIT_PREDAT_IT_WF";
            itemSchvalitPredatIT.Label = "Schválit a předat na &IT";
            itemSchvalitPredatIT.Description = "Schválit a předat na IT";
            itemSchvalitPredatIT.Action += itemSchvalitPredatIT_OnItemClick;

            AvItem itemZamitnout = new AvItem(MenuItemType.Function, this);
            itemZamitnout.ID = "ZAMITNOUT_WF";
            itemZamitnout.Label = "&Zamítnout ve wf";
            itemZamitnout.Description = "Zamítnout ve wf.";
            itemZamitnout.Action += itemZamitnout_OnItemClick;
            // EndGroup is OR-ed into the Group flags of the reject, end and view items only.
            itemZamitnout.Group |= AvSeznamMenu.Item.ItemLocation.EndGroup;

            AvItem itemUkoncit = new AvItem(MenuItemType.Function, this);
            itemUkoncit.ID = "UKONCIT_WF";
            itemUkoncit.Label = "&Ukončit ve wf";
            itemUkoncit.Description = "Ukončit ve wf.";
            itemUkoncit.Action += itemUkoncit_OnItemClick;
            itemUkoncit.Group |= AvSeznamMenu.Item.ItemLocation.EndGroup;

            AvItem itemProhlizet = new AvItem(MenuItemType.Function, this);
            itemProhlizet.ID = "PROHLIZET";
            itemProhlizet.Label = "&Prohlížet doklad";
            itemProhlizet.Description = "Prohlížet doklad.";
            itemProhlizet.Action += itemProhlizet_OnItemClick;
            itemProhlizet.Group |= AvSeznamMenu.Item.ItemLocation.EndGroup;
            

            // MojeWFDoklady gets every action item. Every other variant gets only end, view and
            // the standard print and refresh items, although Synchronize still sets the IDs of all
            // items built above.
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.MojeWFDoklady))
            {
                menu.SetItems(new AvItem[]{
                itemSchvalit, 
                itemPredatVR,
                itemPotvrditVR,
                itemSchvalitPredatTHS,
                itemSchvalitPredatIT,
                itemZamitnout,
                itemProhlizet,
                menu.ItemPrint, 
                menu.ItemRefresh, 
                menu.ItemRefreshCriteria});
            }
            else
            {
                menu.SetItems(new AvItem[]{
                itemUkoncit, 
                itemProhlizet,
                menu.ItemPrint, 
                menu.ItemRefresh, 
                menu.ItemRefreshCriteria});

            }
            this.AvMenu = menu;

            // Before each refresh from ItemRefresh, the cached parameters and pouzit_wf are
            // reloaded, so later Synchronize calls compare against current values.
            menu.ItemRefresh.BeforeAction += new System.ComponentModel.CancelEventHandler(this.ItemRefreshCriteria_BeforeAction);

            // From here on, each selection event raised by the list runs Synchronize with the
            // selected row. The one-argument constructor relies on this subscription as well.
            m_SeznamSCudly.SynchronizeEvent += new WinControls.Interfaces.SynchronizeDelegate(Synchronize);

            AvTrace.WriteToTrace("End AgendaWFdoklady ", this, Session.Current.ID.ToString());
        }



        #region formulare a menu itemy

        /// <summary>
        /// Builds the detail pane with two tabs. The WorkFlow tab lists cWFWorkflowSeznam steps and
        /// the Notifikace tab lists cWFNotifikaceSeznam notifications, both sorted ascending by
        /// interniCas so the oldest entry comes first. The pane is registered on the list as
        /// ObjektProSynchronizaci before it is returned.
        /// </summary>
        public override System.Windows.Forms.Control SestavDetail()
        {
            string formName = "cWFWorkflowSeznam";
            // Property names and the captions passed below are paired by position. Both arrays
            // have ten entries, ending with interniCas and its caption Datum.
            string[] properties = new string[] { "poradi", "stavWorkflow", "kodAkce", "stavKroku", "volitelnyText", "schvalovatel", "schvalovatelPopis", "uzivatelProvedeni", "uzivatelZastupovanyProvedeni", "interniCas" };
            frmGridSeznam afWF = new frmGridSeznam(
                formName,
                properties,
                new string[] {
                "Pořadí",
                "Stav",
                "Kód akce",
                "Stav kroku",
                "Text",
                "Schvaluje",
                "Schvaluje - zaměstnanec/skupina",
                "Uživatel",
                "Zastupovaný uživatel",
                "Datum"}
                );
            // interniCas is first declared as a long date-time column, then SetLongDateTimeColumns
            // is called, and the grid sorts on it ascending. The notification grid below repeats
            // the same three steps.
            afWF.LongDateTimeColumns = new string[] { "interniCas" };
            afWF.SetLongDateTimeColumns();
            afWF.Grid.SetSortOrder(new string[] { "interniCas" }, new ColumnSortOrder[] { ColumnSortOrder.Ascending });

            // The workflow grid becomes the first tab of the detail container, and its caption is
            // then set to WorkFlow.
            AvDetailTabProAgendu af = new AvDetailTabProAgendu(afWF);

            af.tabPage1.Text = "WorkFlow";

            // Second grid with four columns, paired by position with the four captions below.
            string formNameNotif = "cWFNotifikaceSeznam";
            string[] propertiesNotif = new string[] { "typNotifikace", "adresatiNotifikace", "textNotifikace", "interniCas" };
            frmGridSeznam afNotif = new frmGridSeznam(
                formNameNotif,
                propertiesNotif,
                new string[] {
                "Typ",
                "Adresáti",
                "Text notifikace",
                "Datum"}
                );
            afNotif.LongDateTimeColumns = new string[] { "interniCas" };
            afNotif.SetLongDateTimeColumns();
            afNotif.Grid.SetSortOrder(new string[] { "interniCas" }, new ColumnSortOrder[] { ColumnSortOrder.Ascending });

            // Notifications are added as a second tab after the workflow tab.
            af.AddFormAsTabPage(afNotif, "Notifikace");


            ((IDataGridProAgendu)Seznam).ObjektProSynchronizaci = af;


            return (Control)af;
        }


        /// <summary>
        /// Approves the selected order or requisition in the workflow. Steps run in order:
        /// selection check, execute right cWFWorkflow_Schvalit, moznoProvest, then the document is
        /// loaded by cObject_id and the matching proxy is called with _currentOrgData. Any other
        /// cObjectName does nothing after the checks.
        /// </summary>
        public void itemSchvalit_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selected row the click does nothing and shows no message.
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                // A missing right throws AccessDeniedException out of the handler. It is thrown
                // before moznoProvest, so no server state is read.
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_Schvalit"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                // When moznoProvest refuses, it has already shown its own message and refreshed
                // the row, so the handler just returns.
                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "schválit"))
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        // An empty object is created with the session ID and then replaced by the
                        // instance ClientLoad returns for cObject_id.
                        LanbeVan.SmlouvyAObjednavky.cObjednavka tmpobjednavka = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpobjednavka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cObjednavka)tmpobjednavka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            LanbeVan.SmlouvyAObjednavky.cObjednavkaSingl_Proxy.SchvalitObjednavkuVeWF(tmpobjednavka, _currentOrgData);

                            // The calling thread pauses for two seconds after the proxy call,
                            // before the confirmation message and the list reload.
                            System.Threading.Thread.Sleep(2000);
                            AvMessageBox.Show(String.Format("Objednávka [{0}] byla schválena ve WF.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            // The list is reloaded only after success. On an exception the catch
                            // below reports it and the list is left as it was.
                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            // Errors from loading, from the proxy call or from the message are
                            // passed to CYVETOErrors.UserErrors with the session and login, and
                            // are not rethrown.
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                    case "cZadanka":
                        // Same sequence for a requisition, using the cZadanka type and
                        // cZadankaSingl_Proxy.
                        LanbeVan.SmlouvyAObjednavky.cZadanka tmpzadanka = new LanbeVan.SmlouvyAObjednavky.cZadanka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpzadanka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka)tmpzadanka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            LanbeVan.SmlouvyAObjednavky.cZadankaSingl_Proxy.SchvalitZadankuVeWF(tmpzadanka, _currentOrgData);

                            System.Threading.Thread.Sleep(2000);
                            AvMessageBox.Show(String.Format("Žádanka [{0}] byla schválena ve WF.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }

            }
        }


        /// <summary>
        /// Approves a requisition and passes it on to THS. Only cZadanka has a case, so an order
        /// passes the checks and then nothing happens. Synchronize enables this item only for
        /// requisitions whose stavWorkflow is "Čekám na schválení ředitelem UVS".
        /// </summary>
        public void itemSchvalitPredatTHS_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_SchvalitPredatNaTHS"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                // moznoProvest is given "schválit" as the action word, the same as for plain
                // approval.
                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "schválit"))
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cZadanka":
                        LanbeVan.SmlouvyAObjednavky.cZadanka tmpzadanka = new LanbeVan.SmlouvyAObjednavky.cZadanka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpzadanka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka)tmpzadanka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            LanbeVan.SmlouvyAObjednavky.cZadankaSingl_Proxy.SchvalitZadankuSPredanimNaTHSVeWF(tmpzadanka, _currentOrgData);

                            System.Threading.Thread.Sleep(2000);
                            // The confirmation text is the same as for plain approval.
                            AvMessageBox.Show(String.Format("Žádanka [{0}] byla schválena ve WF.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Works like the THS handler, but checks cWFWorkflow_SchvalitPredatNaIT and calls
        /// SchvalitZadankuSPredanimNaITVeWF. Synchronize enables this item in the same state as the
        /// THS item.
        /// </summary>
        public void itemSchvalitPredatIT_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_SchvalitPredatNaIT"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "schválit"))
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cZadanka":
                        LanbeVan.SmlouvyAObjednavky.cZadanka tmpzadanka = new LanbeVan.SmlouvyAObjednavky.cZadanka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpzadanka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka)tmpzadanka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            LanbeVan.SmlouvyAObjednavky.cZadankaSingl_Proxy.SchvalitZadankuSPredanimNaITVeWF(tmpzadanka, _currentOrgData);

                            System.Threading.Thread.Sleep(2000);
                            AvMessageBox.Show(String.Format("Žádanka [{0}] byla schválena ve WF.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Hands an order over for VŘ entry, and only cObjednavka has a case. Synchronize enables
        /// this item only for an order whose stavWorkflow is "Čekám na rozhodnutí správce rozpočtu
        /// o VŘ".
        /// </summary>
        public void itemPredatVR_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_PredatVR"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                // The action word "předat" goes into moznoProvest's state-changed message.
                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "předat"))
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        LanbeVan.SmlouvyAObjednavky.cObjednavka tmpobjednavka = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpobjednavka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cObjednavka)tmpobjednavka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());                            

                            LanbeVan.SmlouvyAObjednavky.cObjednavkaSingl_Proxy.PredatObjednavkuKZadaniVRVeWF(tmpobjednavka, _currentOrgData);

                            System.Threading.Thread.Sleep(2000);
                            AvMessageBox.Show(String.Format("Objednávka [{0}] byla předána k zadání VŘ.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }

            }
        }


        /// <summary>
        /// Confirms the entered VŘ for an order, and only cObjednavka has a case. Synchronize
        /// enables this item only when stavWorkflow is "Čekám na zadání VŘ".
        /// </summary>
        public void itemPotvrditVR_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {

            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_PotvrditVR"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "potvrdit VŘ"))
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        LanbeVan.SmlouvyAObjednavky.cObjednavka tmpobjednavka = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpobjednavka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cObjednavka)tmpobjednavka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            LanbeVan.SmlouvyAObjednavky.cObjednavkaSingl_Proxy.PotvrditZadaneVRVeWF(tmpobjednavka, _currentOrgData);

                            System.Threading.Thread.Sleep(2000);
                            AvMessageBox.Show(String.Format("V objednávce [{0}] bylo potvrzeno zadané VŘ.", m_CurrentDataRow["cisloDokladu"].ToString()));

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Rejects the selected document through a separate rejection form instead of a direct
        /// proxy call. After the right check, moznoProvest and a Yes/No question, the form type for
        /// the object is resolved by name, loaded with cObject_id and shown as a dialog.
        /// </summary>
        public void itemZamitnout_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_Zamitnout"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "zamítnout"))
                    return;


                // Answering No ends the handler. The question comes after moznoProvest, so the
                // document state and the parameters have already been re-read by then.
                if (AvMessageBox.Show(String.Format("Opravdu chcete zamítnout doklad číslo [{0}] ?", m_CurrentDataRow["cisloDokladu"].ToString()),
                                            NadpisNadAgendou,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.No)
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        try
                        {
                            System.Type typ;
                            IDetailForm dialog;

                            // The form type is resolved at run time by assembly-qualified name.
                            // Type.GetType returns null when the type or the assembly cannot be
                            // found.
                            typ = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmObjednavkaZamitnuti, caSmlouvyAObjednavky");
                            dialog = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, typ);

                            dialog.Nacti(m_CurrentDataRow["cObject_id"].ToString(), null);
                            dialog.ShowAsDialog();
                            // After the dialog closes, the thread pauses four seconds and then
                            // reloads the list, whatever the user did in the dialog.
                            System.Threading.Thread.Sleep(4000);

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                    case "cZadanka":
                        try
                        {                       

                            System.Type typZad;
                            IDetailForm dialogZad;

                            // Requisitions use their own rejection form type,
                            // frmZadankaZamitnutiWF.
                            typZad = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmZadankaZamitnutiWF, caSmlouvyAObjednavky");
                            dialogZad = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, typZad);

                            dialogZad.Nacti(m_CurrentDataRow["cObject_id"].ToString(), null);
                            dialogZad.ShowAsDialog();
                            System.Threading.Thread.Sleep(4000);

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Ends the workflow for the selected document. Unlike the approval handlers, it passes the
        /// current employee id and the four-character functional place code to the proxy instead of
        /// _currentOrgData. It also takes the number shown from the loaded object and does not
        /// pause before reloading.
        /// </summary>
        public void itemUkoncit_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_Ukoncit"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }


                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "ukončit"))
                    return;

                // Answering No ends the handler without any change.
                if (AvMessageBox.Show(String.Format("Opravdu chcete doklad číslo [{0}] ukončit we workflow ?", m_CurrentDataRow["cisloDokladu"].ToString()),
                                            NadpisNadAgendou,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == DialogResult.No)
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        LanbeVan.SmlouvyAObjednavky.cObjednavka tmpobjednavka = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpobjednavka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cObjednavka)tmpobjednavka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());


                            // Stays null when the functional-place lookup returns no rows, and is
                            // then passed to the proxy as null; there is no "0000" default here.
                            String tech_umisteni = null;

                            Hashtable ht = new Hashtable();
                            ht.Add("cZamestnanec_id", Session.Current.CZamestnanec_id);
                            ht.Add("cUzivatel_id_zastupovany", Session.Current.CUzivatel_id_zastupovany);
                            ht.Add("typZastupu", (int)Session.Current.Zastup);
                            // Same lookup as in the constructor, using the employee, the
                            // represented user and the substitution kind.
                            DataTable dtFunMistaUzivatele = cBaseDataCommunication.VratTabulkuZSQL("cFunkcniMistoForWFv2", Session.Current.ID, null, ht);
                            if (dtFunMistaUzivatele != null && dtFunMistaUzivatele.Rows.Count > 0)
                            {
                                tech_umisteni = dtFunMistaUzivatele.Rows[0]["kodMista"].ToString();
                                // An empty code throws OnlyMessageBoxException inside the try, so
                                // the catch below reports it and the order is not ended.
                                if (String.IsNullOrEmpty(tech_umisteni))
                                    throw new OnlyMessageBoxException(String.Format("Nenalezeno funkční místo pro uživatele [{0}].\nObjednávku nelze ukončit.", Session.Current.LoginName.ToString()));

                                // Keeps the last four characters, e.g. "FM0042" becomes "0042".
                                tech_umisteni = tech_umisteni.Substring(tech_umisteni.Length - 4, 4);
                            }

                            


                            // The proxy receives the employee id and the code, not the
                            // organisation data.
                            LanbeVan.SmlouvyAObjednavky.cObjednavkaSingl_Proxy.UkoncitObjednavkuVeWF(tmpobjednavka, Session.Current.CZamestnanec_id, tech_umisteni);

                            // The number shown comes from the loaded object's Cislo, not from the
                            // grid row.
                            AvMessageBox.Show(String.Format("Objednávka [{0}] byla ukončena ve WF.", tmpobjednavka.Cislo.ToString()),
                                                            NadpisNadAgendou,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Asterisk);
                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                    case "cZadanka":
                        LanbeVan.SmlouvyAObjednavky.cZadanka tmpzadanka = new LanbeVan.SmlouvyAObjednavky.cZadanka(CYVETOFramework.Session.Current.ID);
                        try
                        {
                            tmpzadanka = (CYVETO.LanbeVan.SmlouvyAObjednavky.cZadanka)tmpzadanka.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());

                            // The requisition branch repeats the order branch with cZadanka types,
                            // including the null default and the four-character cut.
                            String tech_umisteni = null;

                            Hashtable ht = new Hashtable();
                            ht.Add("cZamestnanec_id", Session.Current.CZamestnanec_id);
                            ht.Add("cUzivatel_id_zastupovany", Session.Current.CUzivatel_id_zastupovany);
                            ht.Add("typZastupu", (int)Session.Current.Zastup);
                            DataTable dtFunMistaUzivatele = cBaseDataCommunication.VratTabulkuZSQL("cFunkcniMistoForWFv2", Session.Current.ID, null, ht);
                            if (dtFunMistaUzivatele != null && dtFunMistaUzivatele.Rows.Count > 0)
                            {
                                tech_umisteni = dtFunMistaUzivatele.Rows[0]["kodMista"].ToString();
                                if (String.IsNullOrEmpty(tech_umisteni))
                                    throw new OnlyMessageBoxException(String.Format("Nenalezeno funkční místo pro uživatele [{0}].\nŽádanku nelze ukončit.", Session.Current.LoginName.ToString()));

                                tech_umisteni = tech_umisteni.Substring(tech_umisteni.Length - 4, 4);
                            }


                            LanbeVan.SmlouvyAObjednavky.cZadankaSingl_Proxy.UkoncitZadankuVeWF(tmpzadanka, Session.Current.CZamestnanec_id, tech_umisteni);

                            AvMessageBox.Show(String.Format("Žádanka [{0}] byla ukončena ve WF.", tmpzadanka.Cislo.ToString()),
                                                            NadpisNadAgendou,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Asterisk);
                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception exc)
                        {
                            CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                        }
                        break;
                }

            }
        }


        /// <summary>
        /// Opens the selected document for viewing. It checks only the right cWFWorkflow_Prohlizet
        /// and skips moznoProvest, so viewing does not depend on the workflow state or the
        /// parameters.
        /// </summary>
        public void itemProhlizet_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!Session.Current.Rights.IsAccessExecute("cWFWorkflow_Prohlizet"))
                {
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                }

                // Also requires that Synchronize has stored a row number above -1.
                if (m_CurrentRowNumber > -1)
                {
                    zobrazDoklad(m_CurrentDataRow["cObjectName"].ToString(), m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cisloDokladu"].ToString());
                }
            }

        }


        /// <summary>
        /// Handler for the list's SynchronizeEvent. It stores the row number and the row that every
        /// action handler uses, then decides which menu items are enabled. For an order or a
        /// requisition the result depends on the cached parameters, the stavWf and stavDokladuKod
        /// values and the stavWorkflow text. Any other cObjectName leaves all items as the previous
        /// row set them.
        /// </summary>
        public void Synchronize(string UID, DataRow dr)
        {
            // The row number is taken from the list itself, not from the event arguments.
            if (m_SeznamSCudly != null)
                m_CurrentRowNumber = m_SeznamSCudly.CurrentRowNumber;

            m_CurrentDataRow = dr;

            // No selection: every item is disabled, PRINT included.
            if (dr == null)
            {
                m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", false);
                m_SeznamSCudly.SetEnableOnMenuItem("PRINT", false);
            }
            else
            {
                // Only rows that are Unchanged or Modified are evaluated. For Added, Deleted or
                // Detached rows the menu keeps its previous states.
                if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Modified)
                {
                    // Order rows: if PouzivatWF or either of the two order parameters is "false",
                    // all workflow actions are disabled.
                    if (m_CurrentDataRow["cObjectName"].Equals("cObjednavka"))
                    {
                        if (pouzit_wf.Equals("false") || this._cParametrOOSOSchvalitObjednavku.Hodnota.ToString().Equals("false") || this._cParametrOOSOSchvalitObjednavkuWF.Hodnota.ToString().Equals("false"))
                        {
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("PRINT", false);
                        }
                        else
                        {

                            // Actions need both stavWf "W" and document state "V". A DBNull or any
                            // other value counts as no match, because object.Equals compares the
                            // boxed value with the string.
                            if (!(m_CurrentDataRow["stavWf"].Equals("W")) || !(m_CurrentDataRow["stavDokladuKod"].Equals("V")))
                            {
                                m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                             
                            }
                            else
                            {
                                // The choice rests on the exact stavWorkflow text. Example: stavWf
                                // "W", stavDokladuKod "V", stavWorkflow "Čekám na zadání VŘ" and
                                // no parameter "false" leave POTVRDIT_ZAD_VR_WF, UKONCIT_WF,
                                // PROHLIZET and PRINT enabled and every other action item
                                // disabled.
                                if (m_CurrentDataRow["stavWorkflow"].Equals("Čekám na rozhodnutí správce rozpočtu o VŘ"))
                                {
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                                }
                                else if (m_CurrentDataRow["stavWorkflow"].Equals("Čekám na zadání VŘ"))
                                {
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                                }
                                else
                                {
                                    // Any other waiting state allows plain approve, reject and
                                    // end, but neither VŘ item.
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                                }
                            }
                        }
                        // Whichever branch ran, every evaluated order row ends with both
                        // requisition-only items disabled and view and print enabled.
                        m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", true);
                        m_SeznamSCudly.SetEnableOnMenuItem("PRINT", true);
                    }
                    else if (m_CurrentDataRow["cObjectName"].Equals("cZadanka"))
                    {
                        // Requisition rows are governed only by PouzivatWF and SchvalitZadankuWF;
                        // the two order parameters are not consulted.
                        if (pouzit_wf.Equals("false") || this._cParametrOOSOSchvalitZadankuWF.Hodnota.ToString().Equals("false"))
                        {
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("PRINT", false);
                        }
                        else
                        {
                            if (!(m_CurrentDataRow["stavWf"].Equals("W")) || !(m_CurrentDataRow["stavDokladuKod"].Equals("V")))
                            {
                                m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                                m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);

                            }
                            else
                            {
                                // In this state, plain approval is replaced by the two
                                // approve-and-pass items, THS and IT.
                                if (m_CurrentDataRow["stavWorkflow"].Equals("Čekám na schválení ředitelem UVS"))
                                {
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                                }
                                else
                                {
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_THS_WF", false);
                                    m_SeznamSCudly.SetEnableOnMenuItem("SCHVALIT_PREDAT_IT_WF", false);
                                }
                            }
                        }
                        // The two VŘ items are order-only, so they are always disabled for
                        // requisitions, and view and print always end enabled.
                        m_SeznamSCudly.SetEnableOnMenuItem("PREDAT_K_ZAD_VR_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("POTVRDIT_ZAD_VR_WF", false);
                        
                        m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", true);
                        m_SeznamSCudly.SetEnableOnMenuItem("PRINT", true);
                    }

                }

            }
        }

        /// <summary>
        /// Re-checks on the server whether a workflow action may run for the document. Checks run
        /// in order: document state, then the object's approval parameters reloaded fresh, then
        /// PouzivatWF reloaded fresh, and the first failure shows a message, refreshes the grid row
        /// by id and returns false. A cObjectName other than cObjednavka or cZadanka goes straight
        /// to the PouzivatWF check. The akce text appears only in the state-changed message.
        /// </summary>
        private bool moznoProvest(string cObject_id, string cObjectName, string akce)
        {
            if (cObjectName.Equals("cObjednavka"))
            {
                // Reads the current record for the id. If no row comes back, the state check is
                // skipped and only the parameter checks apply.
                dtObject = cBaseDataCommunication.VratTabulkuZSQL(cObject_id, "cObjednavka", Session.Current.ID);
                if (dtObject.Rows.Count > 0)
                {
                    drObject = dtObject.Rows[0];
                    // "V".IndexOf(code) is -1 for any code other than "V" or an empty string: "S"
                    // gives -1 and is refused, "V" gives 0 and passes, and "" gives 0 and passes.
                    // stavWf must also be exactly "W".
                    if ("V".IndexOf(drObject["kodStavu"].ToString()) == -1 || !(drObject["stavWf"].ToString().Equals("W")))
                    {
                        // After the message, the current grid row is reloaded by its id so the
                        // list shows the changed state.
                        AvMessageBox.Show("Vybraný doklad nelze " + akce + " ve workflow,\nneboť její stav byl změnen jiným uživatelem.",
                                          NadpisNadAgendou,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);

                        ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                        return false;
                    }
                }

                // Both order parameters are reset and reloaded here, which also updates the copies
                // Synchronize uses. Either one being "false" refuses the action.
                this._cParametrOOSOSchvalitObjednavku.Reset();
                this._cParametrOOSOSchvalitObjednavku = (cParametr)this._cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");
                if (this._cParametrOOSOSchvalitObjednavku.Hodnota.ToString().Equals("false"))
                {
                    AvMessageBox.Show("Vybraný doklad nelze schvalovat ve workflow,\nneboť není zaškrtnut parametr Schvalovat objednávku.",
                                     NadpisNadAgendou,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);

                    ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                    return false;
                }

                this._cParametrOOSOSchvalitObjednavkuWF.Reset();
                this._cParametrOOSOSchvalitObjednavkuWF = (cParametr)this._cParametrOOSOSchvalitObjednavkuWF.ClientLoad("SchvalitObjednavkuWF");
                if (this._cParametrOOSOSchvalitObjednavkuWF.Hodnota.ToString().Equals("false"))
                {
                    AvMessageBox.Show("Vybraný doklad nelze schvalovat ve workflow,\nneboť není zaškrtnut parametr Schvalovat objednávku přes WF.",
                                     NadpisNadAgendou,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);

                    ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                    return false;
                }
            }
            else if (cObjectName.Equals("cZadanka"))
            {
                // Requisitions keep their state in stavkod instead of kodStavu; otherwise the rule
                // is the same as for orders.
                dtObject = cBaseDataCommunication.VratTabulkuZSQL(cObject_id, "cZadanka", Session.Current.ID);
                if (dtObject.Rows.Count > 0)
                {
                    drObject = dtObject.Rows[0];
                    if ("V".IndexOf(drObject["stavkod"].ToString()) == -1 || !(drObject["stavWf"].ToString().Equals("W")))
                    {
                        AvMessageBox.Show("Vybraný doklad nelze " + akce + " ve workflow,\nneboť její stav byl změnen jiným uživatelem.",
                                          NadpisNadAgendou,
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Asterisk);

                        ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                        return false;
                    }
                }

                // For a requisition only the requisition parameter is reloaded; the order
                // parameters keep their cached values.
                this._cParametrOOSOSchvalitZadankuWF.Reset();
                this._cParametrOOSOSchvalitZadankuWF = (cParametr)this._cParametrOOSOSchvalitZadankuWF.ClientLoad("SchvalitZadankuWF");

                
                if (this._cParametrOOSOSchvalitZadankuWF.Hodnota.ToString().Equals("false"))
                {
                    AvMessageBox.Show("Vybraný doklad nelze schvalovat ve workflow,\nneboť není zaškrtnut parametr Schvalovat žádanku WF.",
                                     NadpisNadAgendou,
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Asterisk);

                    ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                    return false;
                }

            }

            // Reloaded for every object type, including names not handled above, and checked last.
            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", Session.Current.ID);
            if (pouzit_wf.Equals("false"))
            {
                AvMessageBox.Show("Nelze provádět akce ve workflow,\nneboť není zaškrtnut parametr Používat workflow.",
                                 NadpisNadAgendou,
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Asterisk);

                ((IDataGridProAgendu)m_SeznamSCudly).RefreshRow(m_CurrentDataRow["id"].ToString());
                return false;
            }

            // Reached when every applicable check passed, including the case where no record was
            // found for the id.
            return true;
            
        }


        /// <summary>
        /// Runs before each refresh from ItemRefresh. It reloads the three cached parameters and
        /// the PouzivatWF text so the next Synchronize calls see current values. This handler never
        /// sets e.Cancel.
        /// </summary>
        public void ItemRefreshCriteria_BeforeAction(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this._cParametrOOSOSchvalitObjednavku.Reset();
            this._cParametrOOSOSchvalitObjednavku = (cParametr)this._cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");

            this._cParametrOOSOSchvalitObjednavkuWF.Reset();
            this._cParametrOOSOSchvalitObjednavkuWF = (cParametr)this._cParametrOOSOSchvalitObjednavkuWF.ClientLoad("SchvalitObjednavkuWF");

            this._cParametrOOSOSchvalitZadankuWF.Reset();
            this._cParametrOOSOSchvalitZadankuWF = (cParametr)this._cParametrOOSOSchvalitZadankuWF.ClientLoad("SchvalitZadankuWF");

            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", Session.Current.ID);


        }


        /// <summary>
        /// Opens the view form for an order or a requisition, resolved by assembly-qualified type
        /// name. Any other cObjectName, or a type Type.GetType cannot find, leaves typ null, and
        /// nothing is shown.
        /// </summary>
        private void zobrazDoklad(string cObjectName, string cObject_id, string cisloDokladu)
        {
            System.Type typ = null;

            switch (cObjectName)
            {
                case "cObjednavka":
                    typ = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmObjednavkaDoklad, caSmlouvyAObjednavky");
                    break;
                case "cZadanka":
                    typ = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmZadankaDoklad, caSmlouvyAObjednavky");
                    break;
            }

            if (typ != null)
            {
                // A wait window with the document number stays up while the form is created and
                // loaded. The finally block closes it by the handle returned here, also when
                // loading fails.
                String cekaciOkno = CekaciOkno.NahodOkno("Načítám doklad č. " + cisloDokladu);
                try
                {
                    IDetailForm dialog;
                    dialog = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, typ);

                    dialog.Nacti(cObject_id, null);
                    // ShowAsForm receives this agenda as owner, unlike the rejection forms, which
                    // use ShowAsDialog.
                    dialog.ShowAsForm(this);
                }
                catch (Exception exc)
                {
                    // Load and display errors are reported and not rethrown.
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName, this);
                }
                finally
                {
                    CekaciOkno.ShodOkno(cekaciOkno);
                }
            }
        }
        #endregion

    }


}
