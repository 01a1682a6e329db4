/*
 * Hosts one agenda as a list panel, an optional detail panel joined by a splitter, a title panel
 * and a button group, and builds the agenda's menu, context menu, toolbar and buttons from an
 * AvSeznamMenu. Every part is stored in TabulkaObjektu under its UID plus a one-letter suffix, and
 * the panels, click handlers, enable logic and teardown all find their parts through that table.
 * The detail can be built lazily: sestavDetail records the agenda, and DetailShow builds it when
 * it is first shown, while UmistiDetail docks and sizes it. Layout and title or grouping settings
 * are read from the client user configuration when UID is set and in ReadOptionFromXML, and
 * written back by SaveOptionToXML. After OdstranSiObjekty sets odstranSiObjektyVolano, many
 * members check the flag and do nothing.
 */
#region using

#region Budouci Use

using System.Collections.Generic;

#endregion

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Prizpusobeni;
using System.Data.SqlClient;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Utils.InvokeDelegates;
using CYVETO.WinControls.Interfaces;
using System.Drawing;
using System.IO;
using CYVETO.WinControls.Custom;

#endregion

namespace CYVETO.WinControls.Agendy
{
    public class AvFramesSeznamDetail : AvUserControl, IOptionToXML, IOdstranSiObjekty
    {
        #region private prom

        /// <summary>
        /// Set once by OdstranSiObjekty and never cleared; it turns the gated setters, handlers and
        /// builders into no-ops while the control is being taken apart.
        /// </summary>
        private bool odstranSiObjektyVolano = false;
        /// <summary>
        /// Set by AddToSeznam to whether the list control implements
        /// ISeznamSCudlySeVsemaVlastnostmaWin; JeSchovanyGrupovani reads grouping state only when
        /// it is true.
        /// </summary>
        private bool jeToSeznamSCudly = true;

        /// <summary>
        /// Backing value for JeSchovanyNadpis; its getter forces it to true whenever the
        /// application disallows the title.
        /// </summary>
        private bool jeSchovanyNadpis = false;
        /// <summary>
        /// default detailu
        /// </summary>
        private bool detailIsShowed = true;

        /// <summary>
        /// Keys are a UID followed by one letter: S list control, D detail control, O AvSeznamMenu,
        /// M menu item, C context menu, T toolbar. Hashtable.Add throws on a repeated key, while
        /// the indexer returns null for a missing one, which is why lookups are tested against
        /// null.
        /// </summary>
        private Hashtable TabulkaObjektu = new Hashtable();
        public IFormProAgendu thisform;
        private AvSplitter splitter1;
        private AvPanel SeznamPanel;
        private AvPanel DetailPanel;

        private panelProNadpis panelNadpis;

        /// <summary>
        /// True from the time ReadOptionFromXMLBefore loads stored sizes until the first
        /// UmistiDetail run. While it holds, UmistiDetail does not overwrite the stored size with
        /// the panel's current size.
        /// </summary>
        private bool pannaUmDet = true;
        public enum DetailLocation : int { Top, Bottom, Right, Left };
        /// <summary>
        /// Current dock side of the detail; SaveOptionToXML stores its name, and
        /// nastavUmisteniDetailu parses it back.
        /// </summary>
        private DetailLocation umisteniDetailu = DetailLocation.Bottom;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Public because owners add buttons to it; RemoveMenu with removeVse sets it to null.
        /// </summary>
        public AvButtonGroup AvButtonGroup1;

        public AvStatusBar statusBar;
        /// <summary>
        /// False while the agenda is still being assembled, which makes NastavCursorVlakno show the
        /// wait cursor regardless of loading or processing.
        /// </summary>
        private bool agendaJeHotova = true;
        /// <summary>
        /// UIDs of top menu items that must stay disabled when the busy state ends. It is seeded by
        /// AddToGridMenu, replaced by a snapshot when busy state begins, and kept current by
        /// SetEnableOnMenuItem calls refused during busy state.
        /// </summary>
        private List<string> disableMenuItems = new List<string>();

        /// <summary>
        /// Handed to AvButtonGroup1 in the constructor as the splitter that resizes the button
        /// group.
        /// </summary>
        private AvSplitter SplitterAvButtonGroup1;

#endregion

#region konstruktor

        /// <summary>
        /// Starts invisible; the owner shows the control once an agenda is placed in it.
        /// </summary>
        public AvFramesSeznamDetail()
        {
            this.Visible = false;

            InitializeComponent();

            // The title panel starts hidden and appears only when NadpisNadAgendou is assigned or
            // JeSchovanyNadpis is set to false.
            panelNadpis.Hide();
            nastavSiXPStyle();
            // SeznamPanel docks with Fill, so bringing it to the front makes it lay out last and
            // take the space left by the other docked panels.
            SeznamPanel.BringToFront();

            AvButtonGroup1.OdkazNaSplitter = this.SplitterAvButtonGroup1;
        }

#endregion

#region Agenda a detail

        private string uidXML;
        /// <summary>
        /// Alternative configuration key. When it is not null, it replaces UID in every settings
        /// path, so it must be assigned before UID, because the UID setter reads the settings
        /// immediately.
        /// </summary>
        public string UIDXML
        {
            set { uidXML = value; }
            get { return uidXML; }
        }

        private string uid;
        public string UID
        {
            // Assigning UID outside design mode immediately loads the stored layout through
            // ReadOptionFromXMLBefore.
            set
            {
                uid = value;
                if (NotDesignMode)
                    ReadOptionFromXMLBefore();
            }
            get { return uid; }
        }

        private string nadpisNadAgendou;
        /// <summary>
        /// Nadpis nad agendou
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public string NadpisNadAgendou
        {
            // Assigning a title also shows the title panel, unless the application disallows it;
            // after teardown the assignment is ignored.
            set
            {
                if (!odstranSiObjektyVolano)
                {
                    nadpisNadAgendou = value;
                    panelNadpis.NadpisNadAgendou = nadpisNadAgendou;
                    JeSchovanyNadpis = false;
                }
            }
            get { return nadpisNadAgendou; }
        }

        /// <summary>
        /// Returns null when no menu was added under this UID.
        /// </summary>
        public AvSeznamMenu GetAvMenu(string uid)
        {
            return ((AvSeznamMenu)TabulkaObjektu[uid + "O"]);
        }

        private bool detailIsHidden = false;
        /// <summary>
        /// Zda je schován detail
        /// </summary>
        public bool DetailIsHidden
        {
            // Read-only; DetailShow, detailShow, sestavDetail and ReadOptionFromXMLBefore change
            // it.
            get { return this.detailIsHidden; }
        }

        /// <summary>
        /// Nastaví výšku detalu
        /// </summary>
        /// <param name="heig">Výška</param>
        public void SetDetailHeight(int heig)
        {
            // Sets the panel directly without updating the stored height; UmistiDetail copies the
            // current height back into xmlCVyskaDetailu the next time it redocks a top or bottom
            // detail.
            this.DetailPanel.Height = heig;
        }

        /// <summary>
        /// Zobrazi/schova detail s tím, že si to pamatuje, že byl schován/zobrazen mimo toto okno
        /// </summary>
        /// <param name="show"></param>
        public void DetailShow(bool show)
        {
            // Same as the two-argument overload with the change remembered as the preference saved
            // on closing.
            this.DetailShow(show, true);
        }
        /// <summary>
        /// Zobrazi/schova detail
        /// </summary>
        /// <param name="show"></param>
        /// <param name="priZavreniAgUlozitTentoStav">Při zavření agendy pamatovat si tento stav ohledně schování/zobrazení detailu</param>
        public void DetailShow(bool show, bool priZavreniAgUlozitTentoStav)
        {
            if (!odstranSiObjektyVolano)
            {
                // The test is true when the request changes the state, for example hidden with
                // show true. A detail that was deferred is built first, then shown through
                // addToDetail. A request matching the current state only updates the remembered
                // preference.
                if (this.detailIsHidden == show)
                {
                    if (this.hasDetail == HasDetailEnum.Nevytvoren)
                    {
                        // The flag is set before building, because addToDetail shows or hides the
                        // new detail according to detailIsHidden.
                        this.detailIsHidden = !show;
                        this.sestavDetail(agenda, true, priZavreniAgUlozitTentoStav);
                    }
                    else
                        detailShow(show, priZavreniAgUlozitTentoStav);
                }
                else
                {
                    if (priZavreniAgUlozitTentoStav)
                        detailIsShowed = show;
                }
            }
        }

        /// <summary>
        /// Zobrazí/schová Detail
        /// </summary>
        /// <param name="show"></param>
        private void detailShow(bool show, bool priZavreniAgUlozitTentoStav)
        {
            if (!odstranSiObjektyVolano)
            {
                // With HasDetailEnum.Neni nothing is docked or hidden; the notifications below
                // still run.
                if (hasDetail != HasDetailEnum.Neni)
                {
                    this.detailIsHidden = !show;
                    if (priZavreniAgUlozitTentoStav)
                        detailIsShowed = show;


                    // Showing re-applies docking and size through UmistiDetail with vzdy true, so
                    // the detail appears with the clamped stored size. A detail that is not yet
                    // created is hidden here even when show is true.
                    if (show && this.hasDetail == HasDetailEnum.Vytvoren)
                    {
                        this.UmistiDetail(this.umisteniDetailu, true);

                        // The pending messages are processed before and after toggling visibility
                        // so that the layout change is painted in order.
                        Utils.Utils.AvApplicationDoEvents();
                        this.splitter1.Show();
                        this.DetailPanel.Show();
                        Utils.Utils.AvApplicationDoEvents();
                    }
                    else
                    {
                        Utils.Utils.AvApplicationDoEvents();
                        this.DetailPanel.Hide();
                        this.splitter1.Hide();
                        Utils.Utils.AvApplicationDoEvents();
                    }
                }

                if (this.hasDetail == HasDetailEnum.Vytvoren)
                {
                    // The detail is looked up under this UID, while addToDetail stores it under
                    // the ID of the agenda passed to it. It is only notified when both IDs are the
                    // same.
                    Object o = TabulkaObjektu[this.UID + "D"];
                    //Zjistím jestli a navolám metodu jeSchován u detailu
                    if (o is AvISynchronize)
                        ((AvISynchronize)o).IsHidden = !show;
                }

                //Zjistím jestli se jedná o Classu zpusobilou zobrazeni radku na gridu
                if (show)
                {
                    // When the detail reappears, the list is asked to show its selected row so
                    // that the shrunken list keeps it in view.
                    Object o = TabulkaObjektu[this.UID + "S"];
                    if (o is ISeznamSCudlySeVsemaVlastnostma)
                        ((ISeznamSCudlySeVsemaVlastnostma)o).ShowSelectedRow();
                }
            }
        }


        /// <summary>
        /// Umístí detail
        /// </summary>
        /// <param name="kam">Kam to má být umístěno</param>
        public void UmistiDetail(DetailLocation kam)
        {
            // Does nothing when the location is unchanged; use the two-argument overload to force
            // re-docking.
            UmistiDetail(kam, false);
        }

        /// <summary>
        /// Umístí detail
        /// </summary>
        /// <param name="kam">Kam to má být umístěno</param>
        /// <param name="vzdy">Vždy vykonat příkaz, i když se nechce měnit umístění</param>
        public void UmistiDetail(DetailLocation kam, bool vzdy)
        {
            // Only a created detail is moved. With vzdy false, a request for the current location
            // is skipped.
            if (!odstranSiObjektyVolano)
            {
                if (kam != umisteniDetailu || vzdy)
                {
                    if (this.hasDetail == HasDetailEnum.Vytvoren)
                    {
                        // Layout is suspended so that the several Dock and size changes produce
                        // one layout pass at ResumeLayout.
                        this.SuspendLayout();

                        umisteniDetailu = kam;
                        switch (kam)
                        {
                            case DetailLocation.Top:
                                // Before re-docking, the size of the old orientation is saved: a
                                // side-docked panel keeps its width, and a top or bottom panel
                                // keeps its height, unless pannaUmDet says the stored height has
                                // not been applied yet.
                                if (this.DetailPanel.Dock != DockStyle.Top && this.DetailPanel.Dock != DockStyle.Bottom)
                                    xmlCSirkaDetailu = this.DetailPanel.Width;
                                else
                                    if (!pannaUmDet)
                                    xmlCVyskaDetailu = this.DetailPanel.Height;

                                panelNadpis.Dock = DockStyle.Top;
                                this.DetailPanel.Dock = DockStyle.Top;
                                this.splitter1.Dock = DockStyle.Top;
                                this.SeznamPanel.Dock = DockStyle.Fill;
                                // At least 150 px are left for the list. With a control height of
                                // 400 and a stored height of 300, 450 >= 400 gives 250. When the
                                // control is shorter than 150 px the result drops below 1, and
                                // defaultDetailHeight is used instead.
                                if (xmlCVyskaDetailu + 150 >= this.Height)
                                    xmlCVyskaDetailu = this.Height - 150;
                                if (xmlCVyskaDetailu < 1)
                                    xmlCVyskaDetailu = defaultDetailHeight;
                                this.DetailPanel.Height = xmlCVyskaDetailu;
                                break;
                            case DetailLocation.Bottom:
                                if (this.DetailPanel.Dock != DockStyle.Top && this.DetailPanel.Dock != DockStyle.Bottom)
                                    xmlCSirkaDetailu = this.DetailPanel.Width;
                                else
                                    if (!pannaUmDet)
                                    xmlCVyskaDetailu = this.DetailPanel.Height;

                                panelNadpis.Dock = DockStyle.Top;
                                this.DetailPanel.Dock = DockStyle.Bottom;
                                this.splitter1.Dock = DockStyle.Bottom;
                                this.SeznamPanel.Dock = DockStyle.Fill;
                                // The same clamp as for Top: a stored height of 0 from missing
                                // settings becomes -150 or stays 0 and falls back to
                                // defaultDetailHeight.
                                if (xmlCVyskaDetailu + 150 >= this.Height)
                                    xmlCVyskaDetailu = this.Height - 150;
                                if (xmlCVyskaDetailu < 1)
                                    xmlCVyskaDetailu = defaultDetailHeight;
                                this.DetailPanel.Height = xmlCVyskaDetailu;
                                break;
                            case DetailLocation.Left:
                                // Moving to a side saves the height of a top or bottom panel, so
                                // returning there later restores it.
                                if (this.DetailPanel.Dock != DockStyle.Left && this.DetailPanel.Dock != DockStyle.Right)
                                    xmlCVyskaDetailu = this.DetailPanel.Height;
                                else
                                    if (!pannaUmDet)
                                    xmlCSirkaDetailu = this.DetailPanel.Width;
                                panelNadpis.Dock = DockStyle.Top;
                                this.DetailPanel.Dock = DockStyle.Left;
                                this.splitter1.Dock = DockStyle.Left;
                                this.SeznamPanel.Dock = DockStyle.Fill;
                                // At least 110 px of width are left for the list. At a width of
                                // 300 and a stored width of 250, 360 >= 300 gives 190. Results
                                // below 1 fall back to 250 px.
                                if (xmlCSirkaDetailu + 110 >= this.Width)
                                    xmlCSirkaDetailu = this.Width - 110;
                                if (xmlCSirkaDetailu < 1)
                                    xmlCSirkaDetailu = 250;
                                this.DetailPanel.Width = xmlCSirkaDetailu;
                                break;
                            case DetailLocation.Right:
                                if (this.DetailPanel.Dock != DockStyle.Left && this.DetailPanel.Dock != DockStyle.Right)
                                    xmlCVyskaDetailu = this.DetailPanel.Height;
                                else
                                    if (!pannaUmDet)
                                    xmlCSirkaDetailu = this.DetailPanel.Width;
                                panelNadpis.Dock = DockStyle.Top;
                                this.DetailPanel.Dock = DockStyle.Right;
                                this.splitter1.Dock = DockStyle.Right;
                                this.SeznamPanel.Dock = DockStyle.Fill;
                                // The same width clamp as for Left: a missing stored width of 0
                                // ends at 250 px unless the control is narrower than 110 px.
                                if (xmlCSirkaDetailu + 110 >= this.Width)
                                    xmlCSirkaDetailu = this.Width - 110;
                                if (xmlCSirkaDetailu < 1)
                                    xmlCSirkaDetailu = 250;
                                this.DetailPanel.Width = xmlCSirkaDetailu;
                                break;
                        }
                        // After the first placement, the panel's live size is taken as the current
                        // size for later moves.
                        pannaUmDet = false;
                        // The z-order sets the docking order: the detail first, then the splitter
                        // against it, and the Fill list last, so the list takes the remaining
                        // area.
                        this.DetailPanel.BringToFront();
                        this.splitter1.BringToFront();
                        this.SeznamPanel.BringToFront();
                        this.ResumeLayout(true);
                    }
                }
            }
        }
        #endregion

        #region COM+ - vygenerovany

        /// <summary>
        /// Hands the whole control tree to KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl.
        /// </summary>
        public void OdstranSeZPameti()
        {
            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this);
        }

        /// <summary>
        /// Odstraní si všechny objekty
        /// </summary>
        public void OdstranSiObjekty()
        {
            // The flag is raised first, so event handlers that fire during teardown return early.
            odstranSiObjektyVolano = true;
            // Each group of steps has its own try block, so a failure in one is reported to
            // developers only and the remaining steps still run.
            try
            {
                panelNadpis.CloseClick -= new EventHandler(btnClose_Click);
                try
                {
                    // Docking is reset before Dispose, and a failure here is swallowed so that
                    // Dispose is still attempted.
                    panelNadpis.Dock = DockStyle.None;
                } catch {}
                panelNadpis.Dispose();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
            try
            {
                panelNadpis = null;
                this.AvButtonGroup1.OdkazNaSplitter = null;
                this.StatusBar = null;
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
            try
            {
                // The list control keeps references back to this frame through MainFrame and
                // through the loading event; both are released here.
                if (this.TabulkaObjektu.ContainsKey(this.UID + "S"))
                {
                    Object o = this.TabulkaObjektu[this.UID + "S"];
                    if (o is ISeznamSCudlySeVsemaVlastnostmaWin)
                        ((ISeznamSCudlySeVsemaVlastnostmaWin)o).MainFrame = null;
                    if (o is AvTreeViewSCudly)
                        ((AvTreeViewSCudly)o).MainFrame = null;
                    if (o is ISeznamSCudlySeVsemaVlastnostmaWin)
                        ((ISeznamSCudlySeVsemaVlastnostmaWin)o).ProbihaNacitaniDatEvent -= new ProbihaNacitaniDatDelegate(AvFramesSeznamDetail_ProbihaNacitaniDatEvent);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(ex);
            }
        }

        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }

        /// <summary>
        /// Zda bude schován nadpis
        /// </summary>
        public bool JeSchovanyNadpis
        {
            get
            {
                // When the application disallows the title, the getter forces and stores true, so
                // SaveOptionToXML records the title as hidden.
                if (!HlavniTrida.Instance.NadpisNadAgendouPovolen)
                    jeSchovanyNadpis = true;

                return jeSchovanyNadpis;
            }

            set
            {
                // Ignored while the application disallows the title, so the panel stays hidden
                // whatever the setting.
                if (HlavniTrida.Instance.NadpisNadAgendouPovolen && !odstranSiObjektyVolano)
                {
                    if (true == value)
                    {
                        panelNadpis.Hide();
                        jeSchovanyNadpis = true;
                    }
                    else
                    {
                        panelNadpis.Show();
                        jeSchovanyNadpis = false;
                    }
                }
            }
        }

        public bool SeznamJeAvSeznamSCudly
        {
            get { return this.jeToSeznamSCudly; }
        }

        /// <summary>
        /// Zda bude skryté grupovani
        /// </summary>
        public DBBool JeSchovanyGrupovani
        {
            // Returns null when the list does not support grouping or is missing. Otherwise it
            // returns the inverse of GroupPanelShow, so a visible group panel reads as false.
            get
            {
                DBBool vrat = null;
                if (jeToSeznamSCudly && TabulkaObjektu[this.UID + "S"] != null)
                {
                    ISeznamSCudlySeVsemaVlastnostma seznam = (ISeznamSCudlySeVsemaVlastnostma)TabulkaObjektu[this.UID + "S"];
                    if (seznam.GroupingEnabled)
                        vrat = (DBBool)(!seznam.GroupPanelShow);
                }

                return vrat;
            }
            set
            {
                // A null DBBool and lists without grouping leave the group panel unchanged.
                if (!odstranSiObjektyVolano && !value.IsNull)
                {
                    if (jeToSeznamSCudly && TabulkaObjektu[this.UID + "S"] != null)
                    {
                        ISeznamSCudlySeVsemaVlastnostma seznam = (ISeznamSCudlySeVsemaVlastnostma)TabulkaObjektu[this.UID + "S"];
                        if (seznam.GroupingEnabled)
                            seznam.GroupPanelShow = !value.ToBoolean();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Aktuální statusBar
        /// </summary>
        public AvStatusBar StatusBar
        {
            set
            {
                // Replaced by null during OdstranSiObjekty.
                this.statusBar = value;
            }
            get { return this.statusBar; }
        }

        /// <summary>
        /// Přidání objektu do seznamu
        /// </summary>
        public void AddToSeznam(Control o, string UID)
        {
            if (!odstranSiObjektyVolano)
            {
                // The trace calls read Session.Current.ID, so a current session must exist.
                Sys.AvTrace.WriteToTrace("Begin AddToSeznam", this, Session.Current.ID.ToString());

                try
                {
                    // The panel stays hidden while the control is registered, docked and added,
                    // and is shown again at the end.
                    SeznamPanel.Visible = false;

                    // The S entry is keyed by the UID argument. Other members find the list
                    // through this.UID, so the two must be the same. A repeated UID throws here,
                    // the catch reports it and nothing else is added.
                    TabulkaObjektu.Add(UID + "S", o);

                    if (o is ISeznamSCudlySeVsemaVlastnostmaWin)
                    {
                        jeToSeznamSCudly = true;
                        ((ISeznamSCudlySeVsemaVlastnostmaWin)o).MainFrame = this;
                    }
                    else
                        jeToSeznamSCudly = false;

                    if (o is AvTreeViewSCudly)
                    {
                        ((AvTreeViewSCudly)o).MainFrame = this;
                    }
                    if (o is IDataGridProAgendu)
                    {
                        ((IDataGridProAgendu)o).UID = UID;
                    }

                    if (o is ISeznamSCudlySeVsemaVlastnostma)
                    {
                        ((ISeznamSCudlySeVsemaVlastnostma)o).ProbihaNacitaniDatEvent += new ProbihaNacitaniDatDelegate(AvFramesSeznamDetail_ProbihaNacitaniDatEvent);
                        // The handler is called once with the list's current loading state, so a
                        // load that is already running shows up in the title and cursor at once.
                        AvFramesSeznamDetail_ProbihaNacitaniDatEvent(null, ((ISeznamSCudly)o).ProbihaNacitaniDat, null);
                    }

                    o.Dock = DockStyle.Fill;
                    SeznamPanel.Controls.Add(o);

                    // The new list is placed above earlier lists in the panel; SwitchTo later
                    // chooses between them the same way.
                    o.BringToFront();
                    SeznamPanel.Visible = true;
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex);
                }

                Sys.AvTrace.WriteToTrace("End AddToSeznam", this, Session.Current.ID.ToString());
            }
        }

        private string probihaNacitaniDatText;
        /// <summary>
        /// Called by the list whenever loading starts or stops. An empty or missing text gets a
        /// default message, and the change always updates the cursor and menus.
        /// </summary>
        void AvFramesSeznamDetail_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text)
        {
            if (!odstranSiObjektyVolano)
            {
                if (probihaNacitaniDat)
                {
                    if (text == null || text == "")
                        probihaNacitaniDatText = "probíhá načítání dat agendy";
                    else
                        probihaNacitaniDatText = text;
                }
                else
                {
                    probihaNacitaniDatText = null;
                }

                nastavNacZpracDat(true);
            }
        }

        /// <summary>
        /// Nastaví zda probíhá zpracování dat agendy
        /// </summary>
        /// <param name="probihaZpracovaniDat">zda probíhá</param>
        /// <param name="text">Text co se zobrazí, když agenda probíhá</param>
        public void NastavProbihaZpracovaniDat(bool probihaZpracovaniDat, string text, bool zvyraznitTextAOstatni)
        {
            // An empty or null text while processing gets a default message; false clears the
            // processing message.
            if (!odstranSiObjektyVolano)
            {
                if (probihaZpracovaniDat)
                {
                    if (text == null || text == "")
                        probihaZpracovaniDatText = "probíhá zpracování dat agendy";
                    else
                        probihaZpracovaniDatText = text;
                }
                else
                {
                    probihaZpracovaniDatText = null;
                }

                nastavNacZpracDat(zvyraznitTextAOstatni);
            }
        }

        private string probihaZpracovaniDatText;
        /// <summary>
        /// Combines both busy texts into one message for the title panel, then optionally updates
        /// the cursor and menus.
        /// </summary>
        private void nastavNacZpracDat(bool zvyraznitTextAOstatni)
        {
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    if (zvyraznitTextAOstatni)
                        this.NastavCursor();

                    string text = null;
                    if (probihaNacitaniDatText != null)
                        text = probihaNacitaniDatText;
                    // Processing wins over loading: with both set, the processing text is shown;
                    // with only loading set, its text is shown; with neither, null turns the
                    // indicator off.
                    if (probihaZpracovaniDatText != null)
                        text = probihaZpracovaniDatText;

                    panelNadpis.NastavProbihaNacitani(!(text == null), text, zvyraznitTextAOstatni);

                    // Menus are switched only on the emphasised path, so a quiet update leaves the
                    // enable state as it was.
                    if (zvyraznitTextAOstatni)
                        this.nastavEnableMenu();
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex);
                }
            }
        }

        /// <summary>
        /// Nastavuje Cursor dle toho, jes tli probíhá zpracování dat
        /// </summary>
        public void NastavCursor()
        {
            // Skipped until the window handle exists; otherwise NastavCursorVlakno runs through
            // AvInvoke.
            if (this.IsHandleCreated)
                this.AvInvoke(new EmptyDelegate(NastavCursorVlakno));
        }
        /// <summary>
        /// Vlákno, které nastavuje Cursor na základě toho zda-li probíhá zpracování dat v agendě
        /// </summary>
        public void NastavCursorVlakno()
        {
            if (!odstranSiObjektyVolano)
            {
                // An unfinished agenda always shows the wait cursor. A finished one shows the
                // app-starting cursor while loading or processing is running, and the default
                // cursor otherwise.
                if (agendaJeHotova)
                {
                    if (probihaNacitaniDatText != null || probihaZpracovaniDatText != null)
                        this.Cursor = Cursors.AppStarting;
                    else
                        this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                }

                // The chosen cursor is copied to both panels and to the list control so that it
                // shows over the whole area.
                if (DetailPanel != null)
                    DetailPanel.Cursor = Cursor;
                if (SeznamPanel != null)
                    SeznamPanel.Cursor = Cursor;
                if (TabulkaObjektu.ContainsKey(this.UID + "S"))
                {
                    Object o = TabulkaObjektu[this.UID + "S"];
                    if (o != null && o is ISeznamSCudly)
                    {
                        ((Control)o).Cursor = Cursor;
                    }
                }
            }
        }

        /// <summary>
        /// Nastavi, že je agenda hotova
        /// </summary>
        public void AgendaJeHotova(bool hotova)
        {
            if (!odstranSiObjektyVolano)
            {
                // The title panel's build indicator is updated before the flag, and the cursor is
                // then recomputed from both.
                panelNadpis.NastavProbihaSestaveniAgendy(!hotova);
                agendaJeHotova = hotova;
                this.NastavCursor();
            }
        }

        private bool nastavujuZevnitr = false;
        private bool menuZakazanoBehemNacitani = false;
        /// <summary>
        /// Disables the top items of this UID's M menu while busy and restores them afterwards,
        /// keeping items that were meant to stay disabled.
        /// </summary>
        private void nastavEnableMenu()
        {
            if (!odstranSiObjektyVolano)
            {
                // nastavujuZevnitr lets the SetEnableOnMenuItem calls made here through, although
                // the busy gate would otherwise refuse them.
                nastavujuZevnitr = true;
                try
                {
                    try
                    {
                        AvMenuItem menu = null;
                        if (TabulkaObjektu.ContainsKey(uid + "M"))
                            menu = (AvMenuItem)TabulkaObjektu[uid + "M"];

                        if (probihaNacitaniDatText != null || probihaZpracovaniDatText != null)
                        {
                            // Only the first busy pass takes the snapshot. Later passes while
                            // still busy see items this method already disabled and must not
                            // record them as meant to stay disabled.
                            if (!menuZakazanoBehemNacitani)
                                disableMenuItems.Clear();
                            if (menu != null)
                            {
                                // Only direct children of the menu are handled; deeper items keep
                                // their state.
                                foreach (object o in menu.MenuItems)
                                {
                                    if (o is AvMenuItem)
                                    {
                                        if (!menuZakazanoBehemNacitani && ((AvMenuItem)o).Enabled == false)
                                            disableMenuItems.Add(((AvMenuItem)o).UID);

                                        SetEnableOnMenuItem(uid, ((AvMenuItem)o).UID, false);
                                    }
                                }
                                menuZakazanoBehemNacitani = true;
                            }
                        }
                        else
                        {
                            // Leaving busy state re-enables every top item not listed. For
                            // example, with items A and B and B in the list, only A is enabled
                            // again.
                            menuZakazanoBehemNacitani = false;
                            if (menu != null)
                            {
                                foreach (object o in menu.MenuItems)
                                {
                                    if (o is AvMenuItem && !disableMenuItems.Contains(((AvMenuItem)o).UID))
                                        SetEnableOnMenuItem(uid, ((AvMenuItem)o).UID, true);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVETOErrors.UserErrors(ex);
                    }
                }
                finally
                {
                    // Reset in finally, so an exception cannot leave outside calls to
                    // SetEnableOnMenuItem passing the busy gate.
                    nastavujuZevnitr = false;
                }
            }
        }

        /// <summary>
        /// Holds an agenda whose detail was deferred, until DetailShow builds it; it is cleared
        /// once a detail is built.
        /// </summary>
        private PraAgenda agenda;
        /// <summary>
        ///  Zda se zanesou data do detailu
        /// </summary>
        /// <param name="agenda">agenda, kterou chceme sestavit</param>
        /// <param name="sestavVzdy">false - Detail se sestaví, až kdyz je potreba. true - Detail se sestaví vždy</param>
        public void SestavDetail(PraAgenda agenda, bool sestavVzdy)
        {
            if (!odstranSiObjektyVolano)
            {
                this.sestavDetail(agenda, sestavVzdy, true);
            }
        }

        /// <summary>
        ///  Zda se zanesou data do detailu
        /// </summary>
        /// <param name="agenda">agenda, kterou chceme sestavit</param>
        /// <param name="sestavVzdy">false - Detail se sestaví, až kdyz je potreba. true - Detail se sestaví vždy</param>
        /// <param name="priZavreniAgUlozitTentoStav">Při zavření agendy pamatovat si tento stav ohledně schování/zobrazení detailu</param>
        private void sestavDetail(PraAgenda agenda, bool sestavVzdy, bool priZavreniAgUlozitTentoStav)
        {
            // Builds the agenda's detail now, or defers it when the detail is hidden and building
            // is not forced.
            if (!odstranSiObjektyVolano)
            {
                Sys.AvTrace.WriteToTrace("Begin AvFramesSeznamDetail.SestavDetail, agenda: " + agenda.ID, this, Session.Current.ID.ToString());
                try
                {
                    Object seznam;
                    // Deferral leaves the panel empty: the state becomes Nevytvoren and DetailShow
                    // calls back here with sestavVzdy true when the detail is first shown.
                    if (detailIsHidden && !sestavVzdy)
                    {
                        this.hasDetail = HasDetailEnum.Nevytvoren;
                        this.agenda = agenda;
                    }
                    else
                    {
                        Sys.AvTrace.WriteToTrace("Begin agenda.SestavDetail(), agenda: " + agenda.ID, this, Session.Current.ID.ToString());
                        agenda.Detail = agenda.SestavDetail();
                        Sys.AvTrace.WriteToTrace("End agenda.SestavDetail(), agenda: " + agenda.ID, this, Session.Current.ID.ToString());

                        Utils.Utils.AvApplicationDoEvents();
                        // A tabbed detail updates its current page before it is placed.
                        if (agenda.Detail is AvDetailTab)
                            ((AvDetailTab)agenda.Detail).HideOrShowCurrentTabPage();

                        if (agenda.Detail != null)
                        {
                            // The detail's own settings are read before it is added, so it appears
                            // with its stored layout.
                            if (agenda.Detail is IOptionToXML)
                                ((IOptionToXML)agenda.Detail).ReadOptionFromXML();
                            if (agenda.Detail is IOptionToXMLParam)
                                ((IOptionToXMLParam)agenda.Detail).ReadOptionFromXML(agenda.IDForXML);
                            Utils.Utils.AvApplicationDoEvents();
                            // addToDetail registers the detail under agenda.ID and docks it,
                            // showing or hiding it according to detailIsHidden.
                            addToDetail(agenda.Detail, agenda.ID, priZavreniAgUlozitTentoStav);
                            Utils.Utils.AvApplicationDoEvents();
                            seznam = TabulkaObjektu[this.UID + "S"];
                            // The first synchronisation is done here only for a finished agenda
                            // whose detail has not synchronised yet. It passes the current row's
                            // ID value as a string together with the row, or null and null when
                            // there is no row or no ID value.
                            if (agenda.AgendaJeHotovaSestavena && agenda.Detail is AvISynchronize &&
                                seznam is ISeznamSCudly &&
                                !((AvISynchronize)agenda.Detail).PrvniSynchronizaceProbehla)
                            {
                                DataRow r = ((ISeznamProMenu)seznam).CurrentDataRow;
                                if (r != null &&
                                    r[((ISeznamSCudly)seznam).IDIdentifier] != null &&
                                    r[((ISeznamSCudly)seznam).IDIdentifier] != DBNull.Value)
                                {
                                    ((AvISynchronize)agenda.Detail).Synchronize(r[((ISeznamSCudly)seznam).IDIdentifier].ToString(), r);
                                }
                                else
                                {
                                    ((AvISynchronize)agenda.Detail).Synchronize(null, null);
                                }
                            }
                            this.agenda = null;
                        }
                        else
                        {
                            // An agenda with no detail switches the detail off for good: hidden,
                            // remembered as not shown, and state Neni, so DetailShow and
                            // UmistiDetail ignore it.
                            this.detailIsHidden = true;
                            this.detailIsShowed = false;
                            this.hasDetail = HasDetailEnum.Neni;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are reported with the session ID and login name; the end trace below
                    // still runs.
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
                Sys.AvTrace.WriteToTrace("End AvFramesSeznamDetail.SestavDetail, " + this.hasDetail.ToString() + ", agenda: " + agenda.ID, this, Session.Current.ID.ToString());
            }
        }

        /// <summary>
        /// Per tento nastaveni se dozvite, zda je vytvoren detail
        /// </summary>
        public HasDetailEnum HasDetail
        {
            get { return this.hasDetail; }
        }

        /// <summary>
        /// Starts at 250 and is replaced by the detail's height plus 25 in addToDetail;
        /// UmistiDetail uses it when no usable stored height exists.
        /// </summary>
        private int defaultDetailHeight = 250;
        public enum HasDetailEnum : int { Vytvoren, Nevytvoren, Neni }
        /// <summary>
        /// Vytvoren means a detail is docked in the panel, Nevytvoren means it is deferred, and
        /// Neni means there is none.
        /// </summary>
        private HasDetailEnum hasDetail = HasDetailEnum.Neni;

        public void AddToDetail(Control o, string UID)
        {
            if (!odstranSiObjektyVolano)
            {
                // Public entry that always remembers the resulting visibility as the preference.
                addToDetail(o, UID, true);
            }
        }

        /// <param name="priZavreniAgUlozitTentoStav">Při zavření agendy pamatovat si tento stav ohledně schování/zobrazení detailu</param>
        private void addToDetail(Control o, string UID, bool priZavreniAgUlozitTentoStav)
        {
            if (!odstranSiObjektyVolano)
            {
                Sys.AvTrace.WriteToTrace("Begin AddToDetail", this, Session.Current.ID.ToString());
                // A repeated UID makes Hashtable.Add throw here, and this method does not catch
                // it.
                TabulkaObjektu.Add(UID + "D", o);
                // The panel height and the fallback height both become the detail's height plus
                // 25, for example 325 for a 300 px detail.
                DetailPanel.Height = o.Height + 25;
                defaultDetailHeight = o.Height + 25;
                o.Dock = DockStyle.Fill;
                DetailPanel.Controls.Add(o);
                o.BringToFront();
                this.hasDetail = HasDetailEnum.Vytvoren;
                // Applies the current hidden state, which also docks the panel through
                // UmistiDetail when it is shown.
                detailShow(!detailIsHidden, priZavreniAgUlozitTentoStav);
                Sys.AvTrace.WriteToTrace("End AddToDetail", this, Session.Current.ID.ToString());
            }
        }

        private void AddToPopupMenu(AvContextMenu cmenu, string UID)
        {
            if (!odstranSiObjektyVolano)
            {
                // The menu is stored under C and attached to every control in the list panel
                // except the button group.
                TabulkaObjektu.Add(UID + "C", cmenu);
                if (SeznamPanel.Controls.Count > 0)
                {
                    foreach (Control d in SeznamPanel.Controls)
                        if (d != AvButtonGroup1)
                            d.ContextMenuStrip = cmenu;
                }
                else
                    SeznamPanel.ContextMenuStrip = cmenu;
            }
        }

        private void AddToMenu(AvMenuItem menu, string UID)
        {
            if (!odstranSiObjektyVolano)
            {
                // Only registers the menu; SwitchTo puts it into the form's menu.
                TabulkaObjektu.Add(UID + "M", menu);
            }
        }

        private Control controlProAddToToolbar;
        /// <summary>
        /// The host control that receives toolbars. It must be set before a menu with toolbar items
        /// is added or removed.
        /// </summary>
        public Control ControlProAddToToolbar
        {
            get { return controlProAddToToolbar; }
            set { controlProAddToToolbar = value; }
        }

        private void AddToToolbar(AvToolBar tb, string UID)
        {
            // A toolbar without items is neither stored nor shown.
            if (!odstranSiObjektyVolano && tb.Items.Count > 0)
            {
                // Options are read and the toolbar is registered only on the first call for a UID;
                // the host check stops the same toolbar from being added twice.
                if (!TabulkaObjektu.ContainsKey(UID + "T"))
                {
                    tb.ReadOptionFromXML();
                    TabulkaObjektu.Add(UID + "T", tb);
                }
                if (!controlProAddToToolbar.Controls.Contains(tb))
                {
                    controlProAddToToolbar.Controls.Add(tb);
                }
            }
        }

        /// <summary>
        /// Doplni polozku do menu, pokud je slouceno s nejakym podmenu, tak pak tam
        /// </summary>
        private void doplnPolozkuDoPodmenu(AvSeznamMenu.Item menu, AvMenuItem myMenu, ToolStripItem myItem)
        {
            // Places an item under its parent entry when one is named. Only direct children of
            // myMenu are searched, and when the parent is not found the item goes to the top
            // level.
            if (!odstranSiObjektyVolano)
            {
                if (menu.NadrizeneMenu == null)
                    myMenu.MenuItems.Add(myItem);
                else
                {
                    //Pokud jinde taky existuje menu s tímto UID tak ho přiřadím tam jinak tam kam patří a pak vznikne nové
                    AvMenuItem aktualni = null;
                    foreach (object o in myMenu.MenuItems)
                    {
                        if (o is AvMenuItem)
                        {
                            if (((AvMenuItem)o).UID == menu.NadrizeneMenu.ID)
                            {
                                aktualni = (AvMenuItem)o;
                                break;
                            }
                        }
                    }

                    if (aktualni == null)
                    {
                        aktualni = myMenu;
                    }
                    aktualni.MenuItems.Add(myItem);
                }
            }
        }

        /// <summary>
        /// Doplni polozku do kontextoveho menu, pokud je slouceno s nejakym podmenu, tak pak tam
        /// </summary>
        private void doplnPolozkuContextMenu(AvSeznamMenu.Item menu, AvContextMenu myMenu, ToolStripItem myItem)
        {
            if (!odstranSiObjektyVolano)
            {
                // Same placement as doplnPolozkuDoPodmenu, but for the context menu; an unknown
                // parent also leaves the item at the top level.
                if (menu.NadrizeneMenu == null)
                    myMenu.MenuItems.Add(myItem);
                else
                {
                    //Pokud jinde taky existuje menu s tímto UID tak ho přiřadím tam jinak tam kam patří a pak vznikne nové
                    AvMenuItem aktualni = null;
                    foreach (object o in myMenu.MenuItems)
                    {
                        if (o is AvMenuItem)
                        {
                            if (((AvMenuItem)o).UID == menu.NadrizeneMenu.ID)
                            {
                                aktualni = (AvMenuItem)o;
                                break;
                            }
                        }
                    }

                    if (aktualni == null)
                    {
                        myMenu.MenuItems.Add(myItem);
                    }
                    else
                    {
                        aktualni.MenuItems.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// Zda dané menu je guda UID nad řadící menu nějaké jiné položky
        /// </summary>
        /// <param name="menu"></param>
        /// <param name="hledaneUID"></param>
        /// <returns></returns>
        private bool maPodmenu(AvSeznamMenu menu, string hledaneUID)
        {
            // Returns true when any item names hledaneUID as its parent. AddToGridMenu uses this
            // to skip buttons and toolbar buttons for items that head a submenu.
            bool vrat = false;
            for (int i = 0; i < menu.Items.Length; i++)
            {
                if (menu.Items[i].NadrizeneMenu != null && menu.Items[i].NadrizeneMenu.ID == hledaneUID)
                {
                    vrat = true;
                    break;
                }
            }
            return vrat;
        }

#region Menu

        /// <summary>
        /// Builds the menu, context menu, toolbar and buttons for one AvSeznamMenu in a single pass
        /// over its items, then registers them under the given UID.
        /// </summary>
        public void AddToGridMenu(AvSeznamMenu menu, string UID)
        {
            if (!odstranSiObjektyVolano)
            {
                Sys.AvTrace.WriteToTrace("Begin AddToGridMenu", this, Session.Current.ID.ToString());
                // The menu's enable events go to SetEnableOnMenuItem, so changes made by the
                // agenda reach every copy of the item.
                menu.SetEnableOnMenuItemEvent += new AvSeznamMenu.ZmenaEnableNaMenuDelegate(SetEnableOnMenuItem);

                // Registered before the loop because the click handlers created for the items find
                // the menu through the O entry.
                TabulkaObjektu.Add(UID + "O", menu);

                AvMenuItem myMenu = new AvMenuItem(menu.Caption);
                myMenu.UID = UID;
                AvToolBar myToolBar = new AvToolBar();
                myToolBar.UID = UID;
                myToolBar.PopiskyVzdy = menu.PopiskyToolbarVzdy;
                myToolBar.ImageList = new ImageList();
                // The primary image list holds 32 px images, and each toolbar button's ImageIndex
                // refers to it.
                myToolBar.ImageList.ImageSize = new System.Drawing.Size(32, 32);
                EventHandler click = new EventHandler(MenuClick); // Clik na polozce v menu
                GridContextMenu myPopup = new GridContextMenu(menu.Agenda);
                myPopup.Popup += new EventHandler(menu.OnPopup);
                myToolBar.ItemClicked += new ToolStripItemClickedEventHandler(ToolBarClick);
                // Scrolling is off while buttons are added and turned back on before SrovnejCudly
                // arranges them.
                AvButtonGroup1.AutoScroll = false;
                Sys.AvTrace.WriteToTrace("Begin Smycka v AddToGridMenu", this, Session.Current.ID.ToString());
                for (int i = 0; i < menu.Items.Length; i++)
                {
                    // Items disabled at the start are recorded so that the end of a busy period
                    // does not enable them.
                    if (!menu.Items[i].Enabled)
                        disableMenuItems.Add(menu.Items[i].ID);
                    Bitmap pom = null;
                    Bitmap pomv = null;
                    Bitmap pomn = null;
                    // Each icon is loaded at 32, 24 and 16 px, with the second icon drawn over the
                    // first when IcoFileNad is set. File errors are traced or ignored and leave
                    // the bitmaps null, so the item gets no picture.
                    try
                    {
                        if (menu.Items[i].IcoFileNad != null)
                        {
                            pomn = IcoManager.SpojDveIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, Enviroment.GetAppPath() + menu.Items[i].IcoFileNad, 32);
                            pomv = IcoManager.SpojDveIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, Enviroment.GetAppPath() + menu.Items[i].IcoFileNad, 24);
                            pom = IcoManager.SpojDveIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, Enviroment.GetAppPath() + menu.Items[i].IcoFileNad, 16);
                        }
                        else
                        {
                            pomn = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, 32);
                            pomv = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, 24);
                            pom = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + menu.Items[i].IcoFile, 16);
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        Sys.AvTrace.WriteToTrace("FileNotyFound v SpojovaniIkon v AddToGridMenu", this, Session.Current.ID.ToString());
                    }
                    catch (IOException)
                    {
                        Sys.AvTrace.WriteToTrace("Chyba v SpojovaniIkon v AddToGridMenu", this, Session.Current.ID.ToString());
                    }
                    catch (UnauthorizedAccessException) { }
                    catch (Exception ex)
                    {
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                    }

                    //Pokud menu vlozit do LOKALNIHO MENU!
                    if ((menu.Items[i].Group & (AvSeznamMenu.Item.ItemLocation.All_Menu)) > 0)
                    {
                        // A label of a single dash becomes a separator.
                        if (menu.Items[i].Label == "-")
                            doplnPolozkuDoPodmenu(menu.Items[i], myMenu, new AvToolStripSeparator());
                        else
                        {
                            AvMenuItem nm1 = new AvMenuItem(menu.Items[i].Label, click);
                            nm1.UID = menu.Items[i].ID;
                            nm1.ParentUID = UID;
                            if (!menu.Items[i].Shortcut.Equals(null))
                            {
                                nm1.Shortcut = menu.Items[i].Shortcut;
                                nm1.ShowShortcutKeys = true;
                                nm1.Enabled = menu.Items[i].Enabled;
                            }
                            if (pom != null)
                                nm1.Icon = pom;
                            doplnPolozkuDoPodmenu(menu.Items[i], myMenu, nm1);
                        }
                    }
                    //Pokud menu vlozit do KONTEXTOVEHO MENU!
                    if ((menu.Items[i].Group & (AvSeznamMenu.Item.ItemLocation.Context_Menu)) > 0)
                    {
                        if (menu.Items[i].Label == "-")
                            doplnPolozkuContextMenu(menu.Items[i], myPopup, new AvToolStripSeparator());
                        else
                        {
                            AvMenuItem nm = new AvMenuItem(menu.Items[i].Label, click);
                            nm.UID = menu.Items[i].ID;
                            nm.ParentUID = UID;
                            nm.Enabled = menu.Items[i].Enabled;
                            if (pom != null)
                                nm.Icon = pom;
                            doplnPolozkuContextMenu(menu.Items[i], myPopup, nm);
                        }
                    }

                    //Pokud menu vlozit do STISKACPRAVEHO TLACITKA!
                    if ((menu.Items[i].Group & (AvSeznamMenu.Item.ItemLocation.Button_Grup)) > 0)
                    {
                        //ci se novy button vytvori pro polozku, ktera je ve stromu nejvyse
                        if (!maPodmenu(menu, menu.Items[i].ID))
                        {
                            // The button belongs to this UID, so MenuClick finds the menu through
                            // its ParentUID, the same way as for menu items.
                            AvButtonGroup1.AddButton(menu.Items[i].Label, menu.Items[i].ID, UID, click, menu.Items[i].Enabled);
                        }
                    }

                    //Pokud menu vlozit do ToolBaru!
                    if ((menu.Items[i].Group & (AvSeznamMenu.Item.ItemLocation.ToolBar)) > 0)
                    {
                        if (!maPodmenu(menu, menu.Items[i].ID))
                        {
                            AvToolBarButton tb = new AvToolBarButton();
                            tb.UID = menu.Items[i].ID;
                            tb.ToolTipText = menu.Items[i].Description;
                            tb.ParentUID = UID;
                            tb.Enabled = menu.Items[i].Enabled;
                            // One image goes into each of the three lists, so the index taken from
                            // ImageList also matches the small and large lists. The small list
                            // gets the 24 or 16 px image according to AvToolBar.SmallSize.
                            if (pomv != null)
                            {
                                myToolBar.ImageList.Images.Add(pomn);
                                if (AvToolBar.SmallSize == 24)
                                    myToolBar.SmallImageList.Images.Add(pomv);
                                else
                                    myToolBar.SmallImageList.Images.Add(pom);
                                myToolBar.LargeImageList.Images.Add(pomn);
                                tb.ImageIndex = myToolBar.ImageList.Images.Count - 1;
                                tb.SkrytyText = menu.Items[i].Label;
                            }
                            myToolBar.Items.Add(tb);
                        }
                    }
                    // Flags outside All mark the end of a group: a separator is added to the menu,
                    // and to the context menu and toolbar when they already have entries.
                    if ((menu.Items[i].Group & ~(AvSeznamMenu.Item.ItemLocation.All)) > 0)
                    {
                        AvToolStripSeparator tb = new AvToolStripSeparator();
                        myMenu.MenuItems.Add(tb);

                        AvToolStripSeparator myPopupSep = new AvToolStripSeparator();
                        if (myPopup.MenuItems.Count > 0)
                            myPopup.MenuItems.Add(myPopupSep);
                        ToolStripSeparator button = new ToolStripSeparator();
                        if (myToolBar.Items.Count > 0)
                            myToolBar.Items.Add(button);
                    }
                }
                Sys.AvTrace.WriteToTrace("End Smycka v AddToGridMenu", this, Session.Current.ID.ToString());
                AvButtonGroup1.AutoScroll = true;
                AvButtonGroup1.SrovnejCudly();
                AvButtonGroup1.SetMinWidth();
                // A stored button group width is applied only once and then reset to -1, so later
                // menus keep whatever width the user has set since.
                if (xmlCAvButtonGroup1Width != -1)
                {
                    AvButtonGroup1.Width = xmlCAvButtonGroup1Width;
                }
                xmlCAvButtonGroup1Width = -1;

                // Registration order: menu, context menu, then toolbar; nastavEnableMenu then
                // applies the current busy state to the new menu.
                AddToMenu(myMenu, UID);
                AddToPopupMenu(myPopup, UID);
                AddToToolbar(myToolBar, UID);
                nastavEnableMenu();
                Sys.AvTrace.WriteToTrace("End AddToGridMenu", this, Session.Current.ID.ToString());
            }
        }

        /// <summary>
        /// Menu items and buttons both find their AvSeznamMenu through ParentUID plus O, call its
        /// Click, then the item's own ItemClick with the same UID.
        /// </summary>
        private void MenuClick(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    if (sender is AvMenuItem)
                    {
                        AvMenuItem mi = (AvMenuItem)sender;
                        Object tt = TabulkaObjektu[mi.ParentUID + "O"];
                        AvSeznamMenu fce = (AvSeznamMenu)tt;
                        fce.Click(mi.UID);
                        fce.UIDToItem(mi.UID).ItemClick(mi.UID);
                    }
                    if (sender is AvButton)
                    {
                        AvButton _but = (AvButton)sender;
                        Object tt = TabulkaObjektu[_but.ParentUID + "O"];
                        AvSeznamMenu fce = (AvSeznamMenu)tt;
                        fce.Click(_but.UID);
                        fce.UIDToItem(_but.UID).ItemClick(_but.UID);
                    }
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
            }
        }

        private void ToolBarClick(object sender, ToolStripItemClickedEventArgs e)
        {
            // Separators and other item types are ignored; only AvToolBarButton carries the UIDs
            // needed for routing.
            if (!odstranSiObjektyVolano && e.ClickedItem is AvToolBarButton)
            {
                AvToolBarButton tb = (AvToolBarButton)e.ClickedItem;
                Object tt = TabulkaObjektu[tb.ParentUID + "O"];
                AvSeznamMenu fce = (AvSeznamMenu)tt;
                fce.Click(tb.UID);
                fce.UIDToItem(tb.UID).ItemClick(tb.UID);
            }
        }

        /// <summary>
        /// Unregisters the menu, context menu, AvSeznamMenu and toolbar for a UID. With removeVse
        /// it also unhooks their handlers and drops the button group, the form reference and the
        /// whole table, after which the control is only fit for disposal.
        /// </summary>
        public void RemoveMenu(string UID, bool removeVse)
        {
            Object tt = TabulkaObjektu[UID + "M"];
            int i = 0;
            // A new delegate for the same method and target is equal to the attached one, so the
            // -= operations below detach it.
            EventHandler click = new EventHandler(MenuClick);
            if (tt != null && tt is AvMenuItem)
            {
                thisform.OdeberItemZMenu((AvMenuItem)tt);
                TabulkaObjektu.Remove(UID + "M");
                if (removeVse)
                {
                    AvMenuItem menu = (AvMenuItem)tt;
                    for (i = 0; i < menu.MenuItems.Count; i++)
                        if (menu.MenuItems[i] is AvMenuItem)
                            ((AvMenuItem)menu.MenuItems[i]).Click -= click;
                    menu.MenuItems.Clear();
                    menu = null;
                    tt = null;
                }
            }

            tt = TabulkaObjektu[UID + "C"];
            if (tt != null)
            {
                TabulkaObjektu.Remove(UID + "C");
                if (removeVse)
                {
                    GridContextMenu menu = (GridContextMenu)tt;
                    // The context menu is unhooked through the O entry, so C must be handled
                    // before O is removed below.
                    menu.Popup -= ((AvSeznamMenu)TabulkaObjektu[UID + "O"]).OnPopup;
                    for (i = 0; i < menu.MenuItems.Count; i++)
                        if (menu.MenuItems[i] is AvMenuItem)
                            ((AvMenuItem)menu.MenuItems[i]).Click -= click;
                    menu.MenuItems.Clear();
                    tt = null;
                }
            }

            tt = TabulkaObjektu[UID + "O"];
            if (tt != null)
            {
                TabulkaObjektu.Remove(UID + "O");
                if (removeVse)
                {
                    ((AvSeznamMenu)tt).Agenda = null;
                    ((AvSeznamMenu)tt).SetEnableOnMenuItemEvent -= this.SetEnableOnMenuItem;
                    tt = null;
                }
            }

            tt = TabulkaObjektu[UID + "T"];
            if (tt != null)
            {
                AvToolBar tb = (AvToolBar)tt;
                // The toolbar is taken off its host even when removeVse is false.
                controlProAddToToolbar.Controls.Remove(tb);
                TabulkaObjektu.Remove(UID + "T");
                if (removeVse)
                {
                    tb.ItemClicked -= ToolBarClick;
                    tb = null;
                    tt = null;
                }
            }

            // Buttons are removed in every case, including those of other UIDs.
            AvButtonGroup1.RemoveAll();
            if (removeVse)
            {
                AvButtonGroup1 = null;
                thisform = null;
                TabulkaObjektu.Clear();
                TabulkaObjektu = null;
            }
        }

        public void SetEnableOnMenuItem(string AgendID, string UID, bool enable)
        {
            // Outside calls are not applied while loading or processing runs (only changes made by
            // nastavEnableMenu are); they are kept for the re-enabling when it ends.
            if (!odstranSiObjektyVolano && ((probihaNacitaniDatText == null && probihaZpracovaniDatText == null) || nastavujuZevnitr))
            {
                Object tt;
                int i = 0;

                // The AvSeznamMenu item is changed first. If its Enabled value does not end up as
                // requested, the method returns and the menus, toolbar and buttons keep their
                // state.
                tt = TabulkaObjektu[AgendID + "O"];
                if (tt != null)
                {
                    AvSeznamMenu menu = (AvSeznamMenu)tt;
                    for (i = 0; i < menu.Items.Length; i++)
                    {
                        if (menu.Items[i].ID == UID)
                        {
                            menu.Items[i].SetPropertyEnabled(enable);

                            if (menu.Items[i].Enabled != enable)
                                return;
                        }
                    }
                }

                // Nested menu entries are searched recursively; in the context menu, top items are
                // matched directly and their children through projetiVsechPolozekMenu.
                tt = TabulkaObjektu[AgendID + "M"];
                if (tt != null)
                {
                    AvMenuItem menu = (AvMenuItem)tt;
                    projetiVsechPolozekMenu(menu, UID, enable);
                }

                tt = TabulkaObjektu[AgendID + "C"];
                if (tt != null)
                {
                    AvContextMenu menu = (AvContextMenu)tt;
                    for (i = 0; i < menu.MenuItems.Count; i++)
                    {
                        if (menu.MenuItems[i] is AvMenuItem)
                        {
                            if (((AvMenuItem)menu.MenuItems[i]).UID == UID)
                            {
                                ((AvMenuItem)menu.MenuItems[i]).Enabled = enable;
                                break;
                            }
                            else
                                if (projetiVsechPolozekMenu((AvMenuItem)menu.MenuItems[i], UID, enable))
                                break;
                        }
                    }
                }
                tt = TabulkaObjektu[AgendID + "T"];
                if (tt != null)
                {
                    AvToolBar tb = (AvToolBar)tt;
                    for (i = 0; i < tb.Items.Count; i++)
                    {
                        // Every toolbar button with this UID is changed, not only the first.
                        if (tb.Items[i] is AvToolBarButton && ((AvToolBarButton)tb.Items[i]).UID == UID)
                        {
                            ((AvToolBarButton)tb.Items[i]).Enabled = enable;
                        }
                    }
                }
                // The button group is updated last, in the same call.
                AvButtonGroup1.SetEnableOnItem(UID, enable);
            }
            else if (!odstranSiObjektyVolano)
            {
                // Remove then add keeps one entry per UID that reflects the latest request, so a
                // refused enable call lets the item come back when busy state ends, while a
                // refused disable call keeps it off.
                disableMenuItems.Remove(UID);
                if (!enable)
                    disableMenuItems.Add(UID);
            }
        }

        /// <summary>
        /// Zda je UID v danem menu, pokud ano zmeni u nej enable na parametr, jinak zkousa dokola zda se sih UID nenachazi v podmenu
        /// </summary>
        private bool projetiVsechPolozekMenu(AvMenuItem menu, string UID, bool enable)
        {
            // Depth-first search that stops at the first item with the UID and returns whether one
            // was found.
            bool vrat = false;
            for (int j = 0; j < menu.MenuItems.Count; j++)
            {
                if (menu.MenuItems[j] is AvMenuItem)
                {
                    if (((AvMenuItem)menu.MenuItems[j]).UID == UID)
                    {
                        ((AvMenuItem)menu.MenuItems[j]).Enabled = enable;
                        vrat = true;
                        break;
                    }
                    else
                    {
                        vrat = projetiVsechPolozekMenu((AvMenuItem)menu.MenuItems[j], UID, enable);
                        if (vrat)
                            break;
                    }
                }
            }
            return vrat;
        }
#endregion

        public void RemoveFromAll(string UID)
        {
            // The deferred agenda is dropped first, so a later DetailShow cannot build a detail
            // for the agenda being removed.
            agenda = null;
            this.Visible = false;
            Object tt = TabulkaObjektu[UID + "S"];
            SeznamPanel.Controls.Remove((Control)tt);
            TabulkaObjektu.Remove(UID + "S");
            tt = TabulkaObjektu[UID + "D"];
            if (tt != null)
            {
                DetailPanel.Controls.Remove((Control)tt);
                DetailPanel.Controls.Clear();
                TabulkaObjektu.Remove(UID + "D");
                tt = null;
            }
            // Ends with a full RemoveMenu, which clears the whole table and the form reference.
            RemoveMenu(UID, true);
            this.thisform = null;
        }

        /// <summary>
        /// Brings the UID's list and detail to the front of their panels and, through thisform,
        /// which must be set, replaces the form's menu with this UID's menu.
        /// </summary>
        public void SwitchTo(string UID)
        {
            int i;
            for (i = 0; i < SeznamPanel.Controls.Count; i++)
            {
                if (SeznamPanel.Controls[i].Equals(TabulkaObjektu[UID + "S"]))
                    SeznamPanel.Controls[i].BringToFront();
            }
            for (i = 0; i < DetailPanel.Controls.Count; i++)
            {
                if (DetailPanel.Controls[i].Equals(TabulkaObjektu[UID + "D"]))
                    DetailPanel.Controls[i].BringToFront();
            }

            IDictionaryEnumerator myEnumerator = TabulkaObjektu.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                // Every registered menu is removed from the form and only the one for this UID is
                // added back, so only one agenda's menu is in the form at a time.
                if (myEnumerator.Value is AvMenuItem)
                {
                    thisform.OdeberItemZMenu((AvMenuItem)TabulkaObjektu[myEnumerator.Key]);
                    if (UID + "M" == myEnumerator.Key.ToString())
                    {
                        AvMenuItem menu = (AvMenuItem)TabulkaObjektu[myEnumerator.Key];
                        thisform.PrihodItemDoMenu(menu);
                    }
                }
                if (myEnumerator.Value is AvToolBar)
                {
                    AvToolBar tb = (AvToolBar)TabulkaObjektu[myEnumerator.Key];
                    // Only this UID's toolbar can be visible, and only when it has items; all
                    // other toolbars are hidden.
                    if (UID + "T" == myEnumerator.Key.ToString())
                    {
                        if (tb.Items.Count > 0)
                            tb.Show();
                        else
                            tb.Hide();
                    }
                    else
                        tb.Hide();
                }
            }
            hideOrShow(UID);
        }

        /// <summary>
        /// Because this uses new rather than override, a call made through a Control reference runs
        /// only the base method and skips the focus handling.
        /// </summary>
        public new void BringToFront()
        {
            base.BringToFront();
            // Focus is moved to the list and the list is made the active control, then focus is
            // given back to this control.
            if (TabulkaObjektu[UID + "S"] != null)
            {
                ((Control)TabulkaObjektu[UID + "S"]).Focus();
                this.ActiveControl = (Control)TabulkaObjektu[UID + "S"];
                ((Control)this).Focus();
            }
        }

        private void hideOrShow(string UID)
        {
            if (!detailIsHidden)
            {
                foreach (Control c in DetailPanel.Controls)
                {
                    c.Equals(TabulkaObjektu[UID + "D"]);
                }
            }
        }

        private void nastavSiXPStyle()
        {
            // XP visual styles get borderless panels; other styles get 3D borders.
            if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP || Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XPComplet)
            {
                this.AvButtonGroup1.BorderStyle = BorderStyle.None;
                this.DetailPanel.BorderStyle = BorderStyle.None;
                this.SeznamPanel.BorderStyle = BorderStyle.None;
            }
            else
            {
                this.AvButtonGroup1.BorderStyle = BorderStyle.Fixed3D;
                this.DetailPanel.BorderStyle = BorderStyle.Fixed3D;
                this.SeznamPanel.BorderStyle = BorderStyle.Fixed3D;
            }
            if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.HezkejWindows)
                    this.BackColor = AvStyle.GradientDarkColor;
        }

        public void SaveOptionToXML()
        {
            try
            {
                // The same path rule as when reading: uidXML when it is set, otherwise uid.
                String path = "AvMainMdiContainer\\SeznamDetail\\" + uid;
                if (uidXML != null)
                    path = "AvMainMdiContainer\\SeznamDetail\\" + uidXML;

                CYVETOFramework.TransparentProxy.PoleProSetProperty poleproSetProperty = new CYVETOFramework.TransparentProxy.PoleProSetProperty();
                // Title and grouping are saved together as two values separated by a vertical bar,
                // which ReadOptionFromXML splits again.
                poleproSetProperty.PridejDoPoleProSetProperty(path + "\\SchovavatNadpisAGroup", JeSchovanyNadpis + "|" + JeSchovanyGrupovani);

                // Detail settings are saved only for a created detail, so a deferred or absent
                // detail keeps its previously stored values.
                if (this.hasDetail == HasDetailEnum.Vytvoren)
                {
                    //Pokud neni detail ukotven na vrcholech, tak ulozim
                    //jeho rozmery (v horizontalnim umisteni vysku detalu, ve vertikalnim sirku)
                    if (this.DetailPanel.Dock != DockStyle.Top && this.DetailPanel.Dock != DockStyle.Bottom)
                        xmlCSirkaDetailu = this.DetailPanel.Width;
                    // Only the dimension the current dock lets the user change is taken from the
                    // panel; the other keeps its last stored value.
                    if (this.DetailPanel.Dock != DockStyle.Left && this.DetailPanel.Dock != DockStyle.Right)
                        xmlCVyskaDetailu = this.DetailPanel.Height;

                    poleproSetProperty.PridejDoPoleProSetProperty(path + "\\ShowDetail", detailIsShowed.ToString().ToLower());
                    poleproSetProperty.PridejDoPoleProSetProperty(path + "\\DetailHeight", xmlCVyskaDetailu.ToString());
                    poleproSetProperty.PridejDoPoleProSetProperty(path + "\\DetailWidth", xmlCSirkaDetailu.ToString());
                    poleproSetProperty.PridejDoPoleProSetProperty(path + "\\DetailPosition", this.umisteniDetailu.ToString());
                }

                Object o = TabulkaObjektu[UID + "T"];
                if (o != null)
                {
                    AvToolBar tb = (AvToolBar)o;
                    tb.SaveOptionToXML();
                }

                // The button group width is saved in every case; ReadOptionFromXMLBefore raises
                // values below 30 to 30.
                poleproSetProperty.PridejDoPoleProSetProperty(path + "\\AvButtonGroup1Width", AvButtonGroup1.Width.ToString());


                // The collector returns the keys and values as two parallel arrays, and all
                // settings are sent in one SetProperty call.
                object[] pole_pro_props = poleproSetProperty.VratPoleProSetProperty();
                poleproSetProperty = null;

                CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty((string[])pole_pro_props[0], (string[])pole_pro_props[1]);
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        private void nastavUmisteniDetailu()
        {
            // A missing setting defaults to bottom. The match ignores case, and any unknown value
            // also gives Bottom.
            if (xmlCUmisteniDetailu == null)
                xmlCUmisteniDetailu = "bottom";
            switch (xmlCUmisteniDetailu.ToLower())
            {
                case "top":
                    umisteniDetailu = DetailLocation.Top;
                    break;
                case "left":
                    umisteniDetailu = DetailLocation.Left;
                    break;
                case "right":
                    umisteniDetailu = DetailLocation.Right;
                    break;
                default:
                    umisteniDetailu = DetailLocation.Bottom;
                    break;
            }
        }

        /// <summary>
        /// -1 means no stored button group width; AddToGridMenu then keeps the current width.
        /// </summary>
        private int xmlCAvButtonGroup1Width = -1;
        /// <summary>
        /// Stored detail height and width. 0 from missing settings falls back to defaults in
        /// UmistiDetail.
        /// </summary>
        private int xmlCVyskaDetailu, xmlCSirkaDetailu;
        private string xmlCUmisteniDetailu;
        /// <summary>
        /// Makes ReadOptionFromXML skip a second read when the UID setter has already loaded the
        /// settings.
        /// </summary>
        private bool uzProbehXMLBefore = false;
        /// <summary>
        /// Musi se provest drive nez se vytvori panel v MINU
        /// </summary>
        public void ReadOptionFromXMLBefore()
        {
            if (!odstranSiObjektyVolano)
            {
                // Does nothing until UID is set.
                if (uid != null)
                {
                    String path = "AvMainMdiContainer\\SeznamDetail\\" + uid;
                    if (UIDXML != null)
                        path = "AvMainMdiContainer\\SeznamDetail\\" + uidXML;

                    // A missing ShowDetail reads as true, so the detail is shown by default, and
                    // the current hidden state starts as its opposite.
                    detailIsShowed = Convert.ToBoolean(CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\ShowDetail", "true"));
                    detailIsHidden = !detailIsShowed;
                    // Sizes are parsed as doubles and truncated, so a stored 250.7 becomes 250; a
                    // missing value gives 0.
                    xmlCVyskaDetailu = (int)Convert.ToDouble(CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\DetailHeight", "0"));
                    xmlCSirkaDetailu = (int)Convert.ToDouble(CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\DetailWidth", "0"));
                    xmlCUmisteniDetailu = CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\DetailPosition", null);
                    // pannaUmDet is set again so that the next UmistiDetail keeps these loaded
                    // sizes instead of the panel's current ones.
                    this.pannaUmDet = true;
                    nastavUmisteniDetailu();

                    // The placeholder value neni marks a missing width. A present value must be an
                    // integer for Convert.ToInt32; otherwise the exception leaves this method.
                    string xml = CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\AvButtonGroup1Width", "neni");
                    if (xml == "neni")
                        xmlCAvButtonGroup1Width = -1;
                    else
                    {
                        xmlCAvButtonGroup1Width = Convert.ToInt32(xml);
                        if (xmlCAvButtonGroup1Width < 30)
                            xmlCAvButtonGroup1Width = 30;
                    }
                    uzProbehXMLBefore = true;
                }
            }
        }

        /// <summary>
        /// Completes loading the settings: makes sure the early read has run, then applies title
        /// and grouping, and finally docks or hides the detail.
        /// </summary>
        public void ReadOptionFromXML()
        {
            if (!odstranSiObjektyVolano)
            {
                String path = "AvMainMdiContainer\\SeznamDetail\\" + uid;
                if (this.UIDXML != null)
                    path = "AvMainMdiContainer\\SeznamDetail\\" + uidXML;

                if (!uzProbehXMLBefore)
                    ReadOptionFromXMLBefore();

                // A missing setting reads as false for both. The title is hidden only when the
                // first part equals true in any case; grouping is hidden when the second part
                // contains true anywhere.
                string[] pom = CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(path + "\\SchovavatNadpisAGroup", "false|false").Split('|');
                bool novaHodnota = false;
                if (pom.Length > 0 && pom[0].ToLower() == "true")
                    novaHodnota = true;
                JeSchovanyNadpis = novaHodnota;
                novaHodnota = false;
                if (pom.Length > 1 && pom[1].ToLower().IndexOf("true") > -1)
                    novaHodnota = true;
                JeSchovanyGrupovani = novaHodnota;

                // Applies the loaded visibility and keeps it as the preference saved on closing.
                this.detailShow(!this.detailIsHidden, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The deferred agenda is dropped first. The full teardown runs only when the
            // application is not shutting down and has not already run.
            agenda = null;
            if (!CYVETOFramework.Enviroment.ZaviraniAplikaceZahajenoB)
            {
                if (!odstranSiObjektyVolano)
                    this.OdstranSiObjekty();
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitter1 = new AvSplitter();
            this.AvButtonGroup1 = new AvButtonGroup();
            this.DetailPanel = new AvPanel();
            this.SeznamPanel = new AvPanel();
            this.SplitterAvButtonGroup1 = new AvSplitter();
            this.panelNadpis = new panelProNadpis();
            this.StatusBar = new AvStatusBar();
            this.SeznamPanel.SuspendLayout();
            this.panelNadpis.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 90);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(400, 8);
            this.splitter1.TabIndex = 2;
            this.splitter1.Visible = false;
            this.splitter1.TabStop = false;
            // 
            // AvButtonGroup1
            // 
            this.AvButtonGroup1.Dock = DockStyle.Right;
            this.AvButtonGroup1.Location = new System.Drawing.Point(396, 0);
            this.AvButtonGroup1.Name = "AvButtonGroup1";
            this.AvButtonGroup1.Size = new System.Drawing.Size(0, 54);
            this.AvButtonGroup1.TabIndex = 0;
            // 
            // DetailPanel
            // 
            this.DetailPanel.Dock = DockStyle.Bottom;
            this.DetailPanel.Location = new System.Drawing.Point(0, 98);
            this.DetailPanel.Name = "DetailPanel";
            this.DetailPanel.Visible = false;
            this.DetailPanel.Size = new System.Drawing.Size(400, 280);
            this.DetailPanel.TabIndex = 1;
            // 
            // SeznamPanel
            // 
            this.SeznamPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.SplitterAvButtonGroup1,
            this.AvButtonGroup1});
            this.SeznamPanel.Dock = DockStyle.Fill;
            this.SeznamPanel.Location = new System.Drawing.Point(0, 32);
            this.SeznamPanel.Name = "SeznamPanel";
            this.SeznamPanel.Size = new System.Drawing.Size(400, 58);
            this.SeznamPanel.TabIndex = 0;
            // 
            // SplitterAvButtonGroup1
            // 
            this.SplitterAvButtonGroup1.Dock = DockStyle.Right;
            this.SplitterAvButtonGroup1.Location = new System.Drawing.Point(392, 0);
            this.SplitterAvButtonGroup1.Name = "SplitterAvButtonGroup1";
            this.SplitterAvButtonGroup1.Size = new System.Drawing.Size(4, 54);
            this.SplitterAvButtonGroup1.TabIndex = 1;
            this.SplitterAvButtonGroup1.TabStop = false;
            // 
            // panelNadpis
            // 
            this.panelNadpis.Dock = DockStyle.Top;
            this.panelNadpis.Name = "panelNadpis";
            this.panelNadpis.TabIndex = 0;
            this.panelNadpis.CloseClick += new System.EventHandler(this.btnClose_Click);
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 378);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.ShowPanels = true;
            this.StatusBar.Size = new System.Drawing.Size(400, 22);
            this.StatusBar.TabIndex = 3;
            this.StatusBar.Text = "StatusBar";
            // 
            // AvFramesSeznamDetail
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.StatusBar,
            this.SeznamPanel,
            this.panelNadpis,
            this.splitter1,
            this.DetailPanel});
            this.Name = "AvFramesSeznamDetail";
            this.Size = new System.Drawing.Size(400, 400);
            this.SeznamPanel.ResumeLayout(false);
            this.panelNadpis.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region eventy

        /// <summary>
        /// Událost, která se zavolá po stisknutí křížku
        /// </summary>
        public event AvSeznamMenu.ClickDelegate EndButtonClick;

        /// <summary>
        /// Raises EndButtonClick with this control's uid when the close cross on the title panel is
        /// clicked; it does nothing during teardown or when no handler is attached.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano && this.EndButtonClick != null)
            {
                this.EndButtonClick(this.uid);
            }
        }

        #endregion
    }
}
