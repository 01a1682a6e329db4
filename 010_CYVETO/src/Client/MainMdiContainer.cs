/*
 * Runs the client's main MDI window: it builds the menu and the status bar, hosts the list of
 * running agendas (SpusteneAgendy), and gives each opened agenda an AvFramesSeznamDetail frame
 * inside panelProAgendy. Those frames are kept in tabulkaObjektu under the agenda ID plus "SD",
 * and menu handlers, SwitchTo, sizing and closing code look them up there. The Load handler, also
 * reached from the login menu item, logs the user in, picks the accounting year, starts background
 * threads for the startup check and the status bar, reads user options, sets date formats once and
 * opens the startup agendas. A WinForms timer raises ClientRefreshEvent, and SpustAutomatickeAkce
 * fills it with keep-alive, periodic save, status refresh and message handlers. Closing and logout
 * close agendas one at a time and only continue when every agenda really closed. A test-automat
 * mode opens agendas in timed cycles, writes a protocol file and can restart the process.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using System.IO;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Utils;
using CYVETO.Rights;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Servis;
using Session = CYVETO.CYVETOFramework.Session;
using CYVETO.Sys;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Diagnostics;
using static CYVETO.WinControls.Utils.Utils;

namespace CYVETO.Client {
    /// <summary>
    /// Hlavni okno aplikace.
    /// </summary>
    public class MainMdiContainer : AvForm, IFormProAgendu, IMainMdiContainer, IMainAppForm {
        /// <summary>
        /// Static handle to the single window, assigned first in the constructor; static members
        /// such as PrepniNaUcetniRok and SpustPodAgendu reach instance methods through it, so they
        /// need the form to have been constructed.
        /// </summary>
        private static MainMdiContainer hlavniOknoAplikace;
        /// <summary>
        /// Instance number shown in the title in TestAutomat mode and passed to a restarted process
        /// as the "nTaInstance:" argument.
        /// </summary>
        public static int NTaSpustenaInstanceApp = 1;
        /// <summary>
        /// Restart counter: the automat restarts the process while PocetRestartAppPoDokonceni minus
        /// this value is above zero, and spustRestartApp passes this value plus one to the new
        /// process.
        /// </summary>
        public static int NTaRestartApp = 1;
        private System.ComponentModel.Container components;
        #region vizualni komponenty
        /// <summary>
        /// Index at which PrihodItemDoMenu inserts extra top-level items; with the default four
        /// menus (Soubor, Vzhled, Okno, Nápověda) index 2 puts the new item between Vzhled and
        /// Okno.
        /// </summary>
        protected int poziceProPridaniPolozkuMenu = 2;
        /// <summary>
        /// Panel that holds the agenda frames and the background picture; in the New visual style
        /// it is left undocked and sized by its designer anchors.
        /// </summary>
        public AvPanel panelProAgendy;
        /// <summary>
        /// Bordered (Fixed3D) panel that docks to fill the form and contains panelProAgendy.
        /// </summary>
        private panelProMDIContainer panelProRamecek;
        /// <summary>
        /// Picture that fills panelProAgendy behind the agenda frames; it also hosts the analog
        /// clock as a child control.
        /// </summary>
        private CYVETO.WinControls.Basic.AvPictureBox pictureDoPozadi;
        /// <summary>
        /// Dock style given to frames shown side by side when an agenda is Ctrl-clicked: Left lays
        /// them out horizontally (the default, matching mnuAgendyHorizontalne checked at start),
        /// Top stacks them vertically.
        /// </summary>
        private DockStyle stylDockovaniPodagend = DockStyle.Left;

        /// <summary>
        /// Colour restored whenever no custom background colour applies; the constructor replaces
        /// the initial AppWorkspace with DarkGray.
        /// </summary>
        private Color barvaPozadiPuvodni = SystemColors.AppWorkspace;
        #endregion

        #region menu
        /// <summary>
        /// Status panels are public so other code can write into them; InitializeComponent adds
        /// them in the order Uzivatel, Ostatni, LoginInfo, UcetniRok, UcetniObdobi, Zastup,
        /// WorkingText, and several methods address Panels[0], [1] and [2] by position, so that
        /// order matters.
        /// </summary>
        public StatusBarPanel pnlUzivatel;
        public StatusBarPanel pnlOstatni;
        public StatusBarPanel pnlLoginInfo;
        public StatusBarPanel pnlUcetniRok;
        public StatusBarPanel pnlUcetniObdobi;
        public StatusBarPanel pnlWorkingText;

        /// <summary>
        /// Status bar addressed by panel index in the constructor, the status-bar thread, logout
        /// and the timer; SkryjCeleMenu and PrizpusobVzhledLokalu reduce it to two panels.
        /// </summary>
        private AvStatusBar StatusBar1;
        private AvSplitter splitter1;
        private HelpProvider mainHelpProvider;
        /// <summary>
        /// Substitution panel; AddStatusPanel inserts custom panels just before it, so
        /// pnlWorkingText stays the last panel.
        /// </summary>
        private StatusBarPanel pnlZastup;
        /// <summary>
        /// Cleared by SkryjCeleMenu and PrizpusobVzhledLokalu so invokeNastavimeStatusBarVeVlakne
        /// stops writing Panels[0] to [2], whose positions assume the full panel set.
        /// </summary>
        private bool nastavovatStatusBar = true;

        /// <summary>
        /// Menu items are created by the virtual vratMenu/vratPolozky builders and are protected so
        /// subclasses can replace them; some, such as mnuSestavy in New display mode, can stay
        /// null, which is why the nastavMenuItem helpers check for null.
        /// </summary>
        protected AvMenuStrip hlavniMenuProApp;
        protected AvMenuItem mnuSoubor;
        protected AvMenuItem mnuOtevritAgendu;
        protected AvMenuItem mnuSestavy;
        protected AvMenuItem mnuZavritAgendu;
        protected AvMenuItem mnuLogin;
        protected AvMenuItem mnuLogout;
        protected AvMenuItem mnuZmenaPrav;
        protected AvMenuItem mnuZmenaHesla;
        protected AvToolStripSeparator mnuOddel1;
        protected AvMenuItem mnuKonec;
        protected AvMenuItem mnuVzhled;
        protected AvMenuItem mnuSkryjDetail;
        protected AvMenuItem mnuUkazDetail;
        protected AvMenuItem mnuDetailDole;
        protected AvMenuItem mnuDetailVpravo;
        protected AvMenuItem mnuDetailVlevo;
        protected AvMenuItem mnuDetailNahore;
        protected AvToolStripSeparator mnuOddel2;
        protected AvMenuItem mnuRozmisteniMenu;
        protected AvMenuItem mnuSpusteneAgendy;
        protected AvMenuItem mnuSpusteneAgendySkryt;
        protected AvMenuItem mnuSpusteneAgendyVlevo;
        protected AvMenuItem mnuSpusteneAgendyVpravo;
        protected AvMenuItem mnuSpusteneAgendyNahore;
        protected AvMenuItem mnuSpusteneAgendyDole;
        protected AvMenuItem mnuSpusteneAgendySmallIcons;
        protected AvMenuItem mnuSpusteneAgendyLargeIcons;
        protected AvMenuItem mnuSchovavatSezSpustAgend;
        protected AvToolStripSeparator mnuOddel3;
        protected AvMenuItem mnuSchovavatNadpisAgendy;
        protected AvMenuItem mnuSchovavatGrupovani;
        protected AvMenuItem mnuAgendyHorizontalne;
        protected AvMenuItem mnuAgendyPrizpusobovatVelikost;
        protected AvToolStripSeparator mnuOddel4;
        protected AvMenuItem mnuSnulovatNastaveniGridu;
        protected AvMenuItem mnuOkno;
        protected AvMenuItem mnuNapoveda;
        protected AvMenuItem mnuOProgramu;
        protected AvMenuItem mnuUserClipboard;
        protected AvMenuItem mnuUkazHelp;
        #endregion

        #region agendy a jejich sprava
        /// <summary>
        /// Handle of the waiting window opened during construction; Load closes it through
        /// HideFrmWorkingForLogin once login starts.
        /// </summary>
        string guidProFrmWorkingKonstruktor = null;
        /// <summary>
        /// Registry of agenda frames keyed by agenda ID plus "SD": addToSeznam adds the entry,
        /// ZavriAgendu removes it, and SwitchTo enumerates it to show, hide and size frames.
        /// </summary>
        private Hashtable tabulkaObjektu = new Hashtable();
        #endregion
        #region nastaveni vzhledu
        /// <summary>
        /// Set from the "Velké agendy s Ctrl" menu item; when true, frames shown side by side get
        /// almost the whole panel size and the panel scrolls instead of splitting its width.
        /// </summary>
        bool roztahnoutPresCele;
        #endregion
        #region nastaveni elementu v pozadi
        /// <summary>
        /// Remembered by zobrazSkryjHodiny so NastavVseZavisleNaBarveGradientu can reapply
        /// half-transparent clock colours when the gradient changes.
        /// </summary>
        bool hodinyPoloPruhledne = false;
        /// <summary>
        /// Clock created lazily when shown and disposed and nulled when hidden, so a null value
        /// means no clock is on the background.
        /// </summary>
        AnalogClock aClock = null;
        #endregion

        /// <summary>
        /// Startup-check indicator read by the title builder: 0 none, 1 version check, 2 database
        /// diagnostics, 3 both; the check thread sets it and resets it to 0 when done.
        /// </summary>
        byte probihaKontrolaVerziADBDiag = 0;
        /// <summary>
        /// Accounting-year ID of the session at login; PrepniNaUcetniRok stores an empty value in
        /// the user config when the user switches back to this year.
        /// </summary>
        private static string puvodniUcetniRok_id;
        /// <summary>
        /// True until the first login in Load finishes; it gates the one-time timer subscriptions
        /// and loading of the XML texts.
        /// </summary>
        private bool loadBeziPoprve = true;
        /// <summary>
        /// True until nastavDatum has run once; it is cleared even when reading the server format
        /// fails, so the format is not read again on later logins.
        /// </summary>
        private bool datumPanna = true;
        /// <summary>
        /// Progress text such as "c: 2/5" written by the automat and shown in the window title.
        /// </summary>
        private string prubehAutomatuProNadpisHLOkna = "";
        /// <summary>
        /// Agenda IDs taken from the automat settings and opened in order by each automat cycle.
        /// </summary>
        private string[] agendyKTestu;
        /// <summary>
        /// Table of complexLowLevelAutomat objects keyed by their idO, filled in the interleaved
        /// automat mode and cleared when the automat ends.
        /// </summary>
        private Hashtable seznamCLLAProA;
        /// <summary>
        /// Attempt counter shared by restartujApp and spustRestartApp; both stop once it reaches
        /// 10, which bounds their recursive retries.
        /// </summary>
        private byte pocPokRest;
        /// <summary>
        /// Timer that raises ClientRefreshEvent; it starts in the constructor, but handlers are
        /// attached only after login.
        /// </summary>
        private System.Windows.Forms.Timer timerProClientRefreshEvent;

        /// <summary>
        /// udalost volana casovacem pro prubezne obnovovani klienta
        /// </summary>
        public event EventHandler ClientRefreshEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        public MainMdiContainer() {
            #region INIT
            // Assigned before anything else so event handlers wired below, and static helpers they
            // call, can already reach this instance.
            hlavniOknoAplikace = this;
            // Cursor changes of the waiting window can arrive from other threads; the handler
            // marshals them to this form and its main child controls.
            CekaciOkno.ZmenaCursoruCekaciOknoEvent += new EventHandler(CekaciOkno_ZmenaCursoruCekaciOknoEvent);

            // Forces the waiting window to show during construction; ReadOptionFromXML later
            // replaces this with the user's own setting.
            CekaciOkno.ZobrazovatFrmWorking = true;
            // The returned handle is kept so Load can close this particular window.
            guidProFrmWorkingKonstruktor = CekaciOkno.NahodOkno("Inicializuje se hlavní okno aplikace.", false);

            try {
                // InitializeComponent must run first, because the menu and agenda-list setup below
                // use the panels and status bar it creates.
                InitializeComponent();
                // The menu is built before the running-agendas list is set up, because that setup
                // toggles visibility of the mnuSpusteneAgendy items; with null items those calls
                // would silently do nothing.
                sestavMenuProApp();

                inicializujPrvekProSeznamSpustenychAgend();

                // Sending the menu strip to the back of the z-order makes WinForms dock it before
                // the other docked controls, so it takes the top edge above the panels and status
                // bar.
                hlavniMenuProApp.SendToBack();

                // In the New visual style the agenda panel is not docked and keeps its
                // Top/Bottom/Left/Right anchors from the designer; otherwise it fills its parent.
                if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.New) {
                    panelProAgendy.Dock = DockStyle.None;
                } else {
                    panelProAgendy.Dock = DockStyle.Fill;
                }

                // Hands the stretching working-text panel to the waiting-window helper so it can
                // show progress text in the status bar.
                CekaciOkno.StatusBarPanelWorkingText = pnlWorkingText;

                // DarkGray becomes both the current and the restore colour, so
                // NastavObrazekDoPozadi falls back to DarkGray instead of AppWorkspace.
                pictureDoPozadi.BackColor = Color.DarkGray;
                barvaPozadiPuvodni = Color.DarkGray;

                // Trace config, additional config and user-type changes all rebuild the window
                // title, because the title shows trace, compression and user-type details.
                AvTrace.ZmenaConfigEvent += new EventHandler(Config_ZmenaConfigEvent);

                WinControls.Basic.AvAdditionalConfig.ZmenaAdditionalConfig += new EventHandler(AvAdditionalConfig_ZmenaAdditionalConfig);

                // Builds the initial title; at this point nothing is selected, so it holds only
                // the base text and any status brackets.
                NastavSiNadpisNadForm();

                InitHelpEngine();

                nactiIkonyDoMenu();

                // The Closing handler closes agendas and can cancel the close when one of them
                // refuses.
                this.Closing += new System.ComponentModel.CancelEventHandler(kontrolaPredClosem);

                // Panels[0] is pnlUzivatel; Panels[2] is, by position, pnlLoginInfo, which later
                // receives the database alias.
                StatusBar1.Panels[0].Text = "Uživatel: Nepřihlášen";
                StatusBar1.Panels[2].Text = "";


                // Before login the session ID is null, so this writes an empty accounting-year
                // text and, through RefreshUcetniObdobiStatusBar, an empty period text.
                RefreshUcetniRokStatusBar();

                AvTrace.ZmenaUserTypeEvent += new EventHandler(AvTrace_ZmenaUserTypeEvent_MDI);

                // The interval comes from UserFunction; ticks before login find ClientRefreshEvent
                // empty and only write the optional log line.
                timerProClientRefreshEvent = new System.Windows.Forms.Timer();
                timerProClientRefreshEvent.Interval = UserFunction.IntervalProClientRefreshEvent;
                timerProClientRefreshEvent.Tick += new EventHandler(timerProClientRefreshEvent_Tick);
                timerProClientRefreshEvent.Start();
            } catch (System.Xml.XmlException) {
                AvMessageBox.Show("Nepovedlo se načíst konfiguraci. Spusťte program znovu."
                    , "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw new InvisibleException();
            } catch (System.Exception E) {
                CYVETOErrors.UserErrors(E);
            }
            #endregion

            #region spusteni StartUpUtils ze sdilenych trid
            try {
                // Only these four application identifiers run the shared startup code; the
                // assembly is loaded from its file name and the type is created by name, so its
                // constructor does the startup work.
                if (WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.Client
                    || WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.ClientBox
                    || WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.OnlyOne
                    || WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.Logistika) {
                    Assembly insAssem = Assembly.LoadFrom("SharedClasses.dll");
                    insAssem.CreateInstance("CYVETO.LanbeVan.SharedClasses.StartUpUtils");
                }
            } catch (Exception ex) {
                // A missing or failing shared assembly is silent for normal users; only developers
                // see the exception message.
                if (AvTrace.UserType == AvTrace.UserTypeEnum.Vyvojar) { MessageBox.Show(ex.Message, "CYVETO.LanbeVan.SharedClasses.StartUpUtils", MessageBoxButtons.OK, MessageBoxIcon.Information); }
            }
            #endregion
        }

        #region menu / context menu

        /// <summary>
        /// Virtual
        /// </summary>
        protected virtual void nactiIkonyDoMenu()
        {
            // Each menu icon is a 16-pixel bitmap taken from a .ico file under Images\menu in the
            // application folder; nastavMenuItemIcon skips menu items that were never created.
            nastavMenuItemIcon(mnuDetailDole, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_dole.ico", 16));
            nastavMenuItemIcon(mnuDetailNahore, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_nahore.ico", 16));
            nastavMenuItemIcon(mnuDetailVlevo, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_vlevo.ico", 16));
            nastavMenuItemIcon(mnuDetailVpravo, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\detail_vpravo.ico", 16));
            nastavMenuItemIcon(mnuKonec, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\konec.ico", 16));
            nastavMenuItemIcon(mnuLogin, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\prihlasit.ico", 16));
            nastavMenuItemIcon(mnuLogout, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\odhlasit.ico", 16));
            nastavMenuItemIcon(mnuOProgramu, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\o_programu.ico", 16));
            nastavMenuItemIcon(mnuOtevritAgendu, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\otevrit_agendu.ico", 16));
            nastavMenuItemIcon(mnuRozmisteniMenu, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\rozmisteni_menu.ico", 16));
            nastavMenuItemIcon(mnuSkryjDetail, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\skryj_detail.ico", 16));
            nastavMenuItemIcon(mnuUkazDetail, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\ukaz_detail.ico", 16));
            nastavMenuItemIcon(mnuZavritAgendu, IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\menu\\zavrit_agendu.ico", 16));
        }

        #region addItem

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        public virtual void PrihodItemDoMenu(object mi) {
            // Math.Min keeps the index inside the collection: with the standard four menus the
            // item goes at index 2, but if a subclass builds only one top menu it is appended at
            // index 1.
            hlavniMenuProApp.Add(Math.Min(poziceProPridaniPolozkuMenu, hlavniMenuProApp.MenuItems.Count), (AvMenuItem)mi);
        }

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        public virtual void OdeberItemZMenu(object mi) {
            // The argument is cast to AvMenuItem, so passing any other object type throws
            // InvalidCastException.
            hlavniMenuProApp.MenuItems.Remove((AvMenuItem)mi);
        }


        #region nastaveni menu itemu
        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="enabled"></param>
        protected virtual void nastavMenuItemEnabled(AvMenuItem mi, bool enabled) {
            // The null guard lets callers toggle items that exist only in some display modes or
            // that a subclass never created.
            if (mi != null) {
                mi.Enabled = enabled;
            }
        }

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="visible"></param>
        protected virtual void nastavMenuItemVisible(AvMenuItem mi, bool visible) {
            // Null-tolerant like nastavMenuItemEnabled; used to hide parts of the running-agendas
            // submenu the list cannot support.
            if (mi != null) {
                mi.Visible = visible;
            }
        }

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="chcked"></param>
        protected virtual void nastavMenuItemChecked(AvMenuItem mi, bool chcked) {
            // Null-tolerant setter of the check mark, used when the Vzhled menu pops up.
            if (mi != null) {
                mi.Checked = chcked;
            }
        }

        /// <summary>
        /// Virtual
        /// </summary>
        /// <param name="mi"></param>
        /// <param name="ico"></param>
        protected virtual void nastavMenuItemIcon(AvMenuItem mi, Bitmap ico) {
            // Null-tolerant icon setter used by nactiIkonyDoMenu.
            if (mi != null) {
                mi.Icon = ico;
            }
        }
        #endregion

        #endregion
        #region vlastni menu aplikace
        #region konstrukce

        /// <summary>
        /// Virtual
        /// </summary>
        protected virtual void sestavMenuProApp() {
            // The strip is created here rather than in InitializeComponent, so subclasses can
            // change its content by overriding vratMenuProApp.
            hlavniMenuProApp = new AvMenuStrip();
            // Items are added in the order vratMenuProApp returns them, and
            // poziceProPridaniPolozkuMenu counts positions in that order.
            hlavniMenuProApp.MenuItems.AddRange(vratMenuProApp());
            // In the New display mode the strip gets a fixed light-blue background.
            if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.New) {
                hlavniMenuProApp.BackColor = Color.FromArgb(227, 238, 251);
            }
            Controls.Add(hlavniMenuProApp);
            // Sent to the back after being added so it docks first and stays above the other
            // docked controls.
            hlavniMenuProApp.SendToBack();
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem[] vratMenuProApp() {
            // Top-level order: Soubor, Vzhled agendy, Okno, Nápověda; each builder also stores its
            // item in a field that other methods use.
            return new AvMenuItem[] { 
            vratMenuSoubor(),
            vratMenuVzhled(),
            vratMenuOkno(),
            vratMenuNapoveda()
            };
        }

        #region Soubor

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem vratMenuSoubor() {
            // Builds the File menu; its sub-items come from vratPolozkyProMenuSoubor, which also
            // assigns the item fields.
            mnuSoubor = new AvMenuItem();
            mnuSoubor.Icon = null;
            mnuSoubor.MenuItems.AddRange(vratPolozkyProMenuSoubor());
            mnuSoubor.ParentUID = null;
            mnuSoubor.Text = "&Soubor";
            mnuSoubor.UID = "mnuSoubor";
            return mnuSoubor;
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual ToolStripItem[] vratPolozkyProMenuSoubor() {
            // Open, reports and close start disabled; Load enables open and reports only after a
            // successful login, and close is enabled whenever at least one agenda runs.
            mnuOtevritAgendu = new AvMenuItem();
            mnuOtevritAgendu.Enabled = false;
            mnuOtevritAgendu.Icon = null;
            mnuOtevritAgendu.ParentUID = null;
            // Ctrl+O opens the agenda list through mnuOtevritAgendu_Click.
            mnuOtevritAgendu.Shortcut = Shortcut.CtrlO;
            mnuOtevritAgendu.Text = "&Otevřít agendu";
            mnuOtevritAgendu.UID = "mnuOtevritAgendu";
            mnuOtevritAgendu.Click += new EventHandler(mnuOtevritAgendu_Click);

            // The reports item exists only outside the New display mode; in New mode mnuSestavy
            // stays null and is skipped by the null-tolerant helpers.
            if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.New) {
                mnuSestavy = new AvMenuItem();
                mnuSestavy.Enabled = false;
                mnuSestavy.Icon = null;
                mnuSestavy.ParentUID = null;
                mnuSestavy.Shortcut = Shortcut.CtrlT;
                mnuSestavy.Text = "&Sestavy";
                mnuSestavy.UID = "mnuSestavy";
                mnuSestavy.Click += new EventHandler(mnuSestavy_Click);
            }

            // Ctrl+F4 closes the selected agendas through mnuZavritAgendu_Click.
            mnuZavritAgendu = new AvMenuItem();
            mnuZavritAgendu.Enabled = false;
            mnuZavritAgendu.Icon = null;
            mnuZavritAgendu.ParentUID = null;
            mnuZavritAgendu.Shortcut = Shortcut.CtrlF4;
            mnuZavritAgendu.Text = "&Zavřít agendu";
            mnuZavritAgendu.UID = "mnuZavritAgendu";
            mnuZavritAgendu.Click += new EventHandler(mnuZavritAgendu_Click);
            mnuLogin = new AvMenuItem();
            mnuLogin.Icon = null;
            mnuLogin.ParentUID = null;
            mnuLogin.Text = "&Přihlásit";
            mnuLogin.UID = "mnuLogin";
            // Login reuses the Load handler; there the sender is the menu item, not the form, so
            // the first argument passed to cLoginTools.Login differs from the one used on the
            // form's own Load.
            mnuLogin.Click += new EventHandler(MainMdiContainer_Load);
            mnuLogout = new AvMenuItem();
            mnuLogout.Enabled = false;
            mnuLogout.Icon = null;
            mnuLogout.ParentUID = null;
            mnuLogout.Text = "O&dhlásit";
            mnuLogout.UID = "mnuLogout";
            // Logout runs udelejLogOut through MainMdiContainer_Logout.
            mnuLogout.Click += new EventHandler(MainMdiContainer_Logout);
            mnuZmenaPrav = new AvMenuItem();
            mnuZmenaPrav.Enabled = false;
            mnuZmenaPrav.Icon = null;
            mnuZmenaPrav.ParentUID = null;
            mnuZmenaPrav.Text = "Změnit práva";
            mnuZmenaPrav.UID = "mnuZmenaPrav";
            // Handler that renews the session and reruns the after-login steps.
            mnuZmenaPrav.Click += new EventHandler(mnuZmenaPrav_Click);
            mnuZmenaHesla = new AvMenuItem();
            mnuZmenaHesla.Enabled = false;
            mnuZmenaHesla.Icon = null;
            mnuZmenaHesla.ParentUID = null;
            mnuZmenaHesla.Text = "Z&měnit heslo";
            mnuZmenaHesla.UID = "mnuZmenaHesla";
            // Opens the password-change dialog for the current user.
            mnuZmenaHesla.Click += new EventHandler(mnuZmenaHesla_Click);
            mnuOddel1 = new AvToolStripSeparator();
            mnuKonec = new AvMenuItem();
            mnuKonec.Icon = null;
            mnuKonec.ParentUID = null;
            mnuKonec.Text = "&Konec";
            mnuKonec.UID = "mnuKonec";
            // Exit closes the form and then asks the whole application to exit.
            mnuKonec.Click += new EventHandler(mnuKonec_Click);
            // Three layouts: without a database only open, close and exit remain; in New display
            // mode reports are left out; otherwise the full set including Sestavy is returned.
            if (Enviroment.BezimBezDatabaze) {
                return new ToolStripItem[] {
                    mnuOtevritAgendu,
                    mnuZavritAgendu,
                    mnuOddel1,
                    mnuKonec
                    };
            } else if (CYVETOAplication.Instance.CYVETOZobrazeni == CYVETOAplication.CYVETOTypZobrazeni.New) {
                return new ToolStripItem[] {
                    mnuOtevritAgendu,
                    mnuZavritAgendu,
                    mnuLogin,
                    mnuLogout,
                    mnuZmenaHesla,
                    mnuOddel1,
                    mnuKonec
                    };
            } else {
                return new ToolStripItem[] {
                    mnuOtevritAgendu,
                    mnuSestavy,
                    mnuZavritAgendu,
                    mnuLogin,
                    mnuLogout,
                    mnuZmenaHesla,
                    mnuOddel1,
                    mnuKonec
                    };
            }
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuOtevritAgendu_Click(object sender, EventArgs e) {
            // NovaAgenda is the marker that makes SpustNeboPrepniNaAgendu show the agenda list
            // dialog instead of starting a given agenda.
            SpustNeboPrepniNaAgendu(AvSeznamAgend.NovaAgenda, null);
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSestavy_Click(object sender, EventArgs e) {
            // Looks up the agenda defined under "SESTAVY"; when no such definition exists the
            // click does nothing.
            AvSeznamAgend.Item tmp = (AvSeznamAgend.Item)AvSeznamDefinovanychAgend.VratDefiniciAgendy("SESTAVY");
            if (tmp != null) {
                SpustNeboPrepniNaAgendu("SESTAVY", tmp);
            }
        }
        /// <summary>
        /// virtual
        /// </summary>
        protected virtual void mnuZavritAgendu_Click(object sender, EventArgs e)
        {
            // The waiting window stays up for the whole loop and is closed in finally, even when
            // closing throws.
            string guidProCekaOkno = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
            try {
                // Pumps pending messages so the closed menu is repainted before the slow closing
                // starts.
                AvApplicationDoEvents();
                int pocPredicatu;
                int j = 0;
                // j advances only when a close did not shrink the selection: with A, B, C
                // selected, closing A leaves B at index 0 and j stays 0; if B then refuses, the
                // length stays 2, j becomes 1 and C is closed next.
                while (j < SpusteneAgendy.SelectedItems.Length) {
                    pocPredicatu = SpusteneAgendy.SelectedItems.Length;
                    ZavriAgenduSeVsimVsudy(SpusteneAgendy.SelectedItems[j].ID);
                    if (pocPredicatu == SpusteneAgendy.SelectedItems.Length) { j++; }
                }
                // Close stays enabled only while some agenda still runs.
                nastavMenuItemEnabled(mnuZavritAgendu, Agendy.SpusteneAgendy.Count > 0);
                AvApplicationDoEvents();
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            } finally {
                CekaciOkno.ShodOkno(guidProCekaOkno);
            }
        }
        /// <summary>
        /// virtual
        /// </summary>
        protected virtual void mnuZmenaHesla_Click(object sender, EventArgs e)
        {
            // Pumps messages before and after the modal dialog, the same pattern used by most menu
            // handlers here.
            AvApplicationDoEvents();
            CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword ShowWindow = new CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword();
            // The dialog is loaded with the current session's user ID as a string.
            ShowWindow.NactiPassword(Session.Current.CUzivatel_id.ToString());
            ShowWindow.ShowAsDialog();
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuKonec_Click(object sender, EventArgs e)
        {
            AvApplicationDoEvents();
            // Close first runs kontrolaPredClosem, which saves settings and can cancel;
            // Application.Exit is called right after it in either case.
            Close();
            Application.Exit();
        }
        #endregion
        #region Vzhled

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem vratMenuVzhled() {
            // Builds the Appearance menu; its Popup handler refreshes enabled and checked states
            // just before the drop-down shows.
            mnuVzhled = new AvMenuItem();
            mnuVzhled.Icon = null;
            mnuVzhled.MenuItems.AddRange(vratPolozkyProMenuVzhled());
            mnuVzhled.ParentUID = null;
            mnuVzhled.Text = "&Vzhled agendy";
            mnuVzhled.UID = "mnuVzhled";
            mnuVzhled.Popup += new EventHandler(mnuVzhled_Popup);
            return mnuVzhled;
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuVzhled_Popup(object sender, EventArgs e) {
            // States are combined over all selected agendas; with no selection every
            // agenda-specific item is disabled.
            AvApplicationDoEvents();
            if (SpusteneAgendy.SelectedItems.Length > 0) {
                // prvni makes the menu-layout item enabled once, on the first selected agenda.
                bool prvni = true;
                // Title hiding starts as true and is checked only if every selected frame hides
                // its title.
                bool schovanyNadpis = true;
                // Grouping can be toggled only if at least one frame has a non-null grouping
                // setting, and it shows checked only if all such frames hide grouping.
                bool schovanymaGrupovani = false;
                bool schovaneGrupovani = true;
                AvFramesSeznamDetail tmpFrame;
                bool nektereObsahujiGrid = false;
                // Detail state takes the strongest value over the selection: Vytvoren beats
                // Nevytvoren, which beats Neni; for frames with Neni and Nevytvoren the result is
                // Nevytvoren, so only "Zobrazit detail" stays enabled.
                AvFramesSeznamDetail.HasDetailEnum hasDetail = AvFramesSeznamDetail.HasDetailEnum.Neni;
                foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                    tmpFrame = VratFramesSeznamDetailAgendy(ag.ID);
                    if (prvni) {
                        nastavMenuItemEnabled(mnuRozmisteniMenu, true);
                        prvni = false;
                    }
                    if (!tmpFrame.JeSchovanyNadpis)
                        schovanyNadpis = false;
                    if (!tmpFrame.JeSchovanyGrupovani.IsNull) {
                        schovanymaGrupovani = true;
                        if (!tmpFrame.JeSchovanyGrupovani.ToBoolean())
                            schovaneGrupovani = false;
                    }
                    if (tmpFrame.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren && hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) {
                        hasDetail = AvFramesSeznamDetail.HasDetailEnum.Nevytvoren;
                    }
                    if (tmpFrame.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Vytvoren) {
                        hasDetail = AvFramesSeznamDetail.HasDetailEnum.Vytvoren;
                    }
                    // The list-reset item needs at least one selected frame whose list is an
                    // AvSeznamSCudly grid.
                    if (tmpFrame.SeznamJeAvSeznamSCudly) {
                        nektereObsahujiGrid = true;
                    }
                }
                nastavMenuItemEnabled(mnuSnulovatNastaveniGridu, nektereObsahujiGrid);

                // Detail positioning and hiding need a created detail (Vytvoren); showing the
                // detail also works while it is only Nevytvoren.
                nastavMenuItemEnabled(mnuDetailDole, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) && !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren));
                nastavMenuItemEnabled(mnuDetailNahore, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) && !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren));
                nastavMenuItemEnabled(mnuDetailVlevo, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) && !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren));
                nastavMenuItemEnabled(mnuDetailVpravo, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) && !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren));
                nastavMenuItemEnabled(mnuSkryjDetail, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni) && !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Nevytvoren));
                nastavMenuItemEnabled(mnuUkazDetail, !(hasDetail == AvFramesSeznamDetail.HasDetailEnum.Neni));
                nastavMenuItemEnabled(mnuSchovavatNadpisAgendy, true);
                nastavMenuItemChecked(mnuSchovavatNadpisAgendy, schovanyNadpis);

                nastavMenuItemEnabled(mnuSchovavatGrupovani, schovanymaGrupovani);
                if (schovanymaGrupovani) {
                    nastavMenuItemChecked(mnuSchovavatGrupovani, schovaneGrupovani);
                } else {
                    nastavMenuItemChecked(mnuSchovavatGrupovani, false);
                }
            } else {
                nastavMenuItemEnabled(mnuDetailDole, false);
                nastavMenuItemEnabled(mnuDetailNahore, false);
                nastavMenuItemEnabled(mnuDetailVlevo, false);
                nastavMenuItemEnabled(mnuDetailVpravo, false);
                nastavMenuItemEnabled(mnuSkryjDetail, false);
                nastavMenuItemEnabled(mnuUkazDetail, false);
                nastavMenuItemEnabled(mnuSnulovatNastaveniGridu, false);
                nastavMenuItemEnabled(mnuRozmisteniMenu, false);
                nastavMenuItemChecked(mnuSchovavatNadpisAgendy, false);
                nastavMenuItemEnabled(mnuSchovavatNadpisAgendy, false);
                nastavMenuItemChecked(mnuSchovavatGrupovani, false);
                nastavMenuItemEnabled(mnuSchovavatGrupovani, false);
            }

            // The running-agendas settings below do not depend on the selection.
            nastavMenuItemChecked(mnuSchovavatSezSpustAgend, SpusteneAgendy.JeSchovan);
            // Exactly one position item is checked; Left and any other dock value (Fill, None)
            // fall to the default branch and check "Vlevo".
            switch (SpusteneAgendy.Dock) {
                case DockStyle.Right:
                    nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyVpravo, true);
                    nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
                    break;
                case DockStyle.Top:
                    nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyNahore, true);
                    nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
                    break;
                case DockStyle.Bottom:
                    nastavMenuItemChecked(mnuSpusteneAgendyVlevo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyDole, true);
                    break;
                default:
                    nastavMenuItemChecked(mnuSpusteneAgendyVlevo, true);
                    nastavMenuItemChecked(mnuSpusteneAgendyVpravo, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyNahore, false);
                    nastavMenuItemChecked(mnuSpusteneAgendyDole, false);
                    break;
            }
            // The two icon-size items are kept mutually exclusive from a single flag.
            nastavMenuItemChecked(mnuSpusteneAgendyLargeIcons, SpusteneAgendy.JsouZobrazenyVelkeIkony);
            nastavMenuItemChecked(mnuSpusteneAgendySmallIcons, !SpusteneAgendy.JsouZobrazenyVelkeIkony);
            // Pumps messages so the updated states are painted before the drop-down appears.
            AvApplicationDoEvents();
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual ToolStripItem[] vratPolozkyProMenuVzhled() {
            // Each item stores itself in a field read by mnuVzhled_Popup and gets its own Click
            // handler.
            mnuSkryjDetail = new AvMenuItem();
            mnuSkryjDetail.Icon = null;
            mnuSkryjDetail.ParentUID = null;
            mnuSkryjDetail.Text = "&Skrýt detail";
            mnuSkryjDetail.UID = "mnuSkryjDetail";
            mnuSkryjDetail.Click += new EventHandler(mnuSkryjDetail_Click);
            mnuUkazDetail = new AvMenuItem();
            mnuUkazDetail.Icon = null;
            mnuUkazDetail.ParentUID = null;
            mnuUkazDetail.Text = "&Zobrazit detail";
            mnuUkazDetail.UID = "mnuUkazDetail";
            mnuUkazDetail.Click += new EventHandler(mnuUkazDetail_Click);
            mnuDetailDole = new AvMenuItem();
            mnuDetailDole.Icon = null;
            mnuDetailDole.ParentUID = null;
            mnuDetailDole.Text = "&Detail dole";
            mnuDetailDole.UID = "mnuDetailDole";
            mnuDetailDole.Click += new EventHandler(mnuDetailDole_Click);
            mnuDetailNahore = new AvMenuItem();
            mnuDetailNahore.Icon = null;
            mnuDetailNahore.ParentUID = null;
            mnuDetailNahore.Text = "D&etail nahoře";
            mnuDetailNahore.UID = "mnuDetailNahore";
            mnuDetailNahore.Click += new EventHandler(mnuDetailNahore_Click);
            mnuDetailVpravo = new AvMenuItem();
            mnuDetailVpravo.Icon = null;
            mnuDetailVpravo.ParentUID = null;
            mnuDetailVpravo.Text = "De&tail vpravo";
            mnuDetailVpravo.UID = "mnuDetailVpravo";
            mnuDetailVpravo.Click += new EventHandler(mnuDetailVpravo_Click);
            mnuDetailVlevo = new AvMenuItem();
            mnuDetailVlevo.Icon = null;
            mnuDetailVlevo.ParentUID = null;
            mnuDetailVlevo.Text = "Det&ail vlevo";
            mnuDetailVlevo.UID = "mnuDetailVlevo";
            mnuDetailVlevo.Click += new EventHandler(mnuDetailVlevo_Click);
            mnuOddel2 = new AvToolStripSeparator();
            mnuRozmisteniMenu = new AvMenuItem();
            mnuRozmisteniMenu.Icon = null;
            mnuRozmisteniMenu.ParentUID = null;
            mnuRozmisteniMenu.Text = "&Rozmístění menu";
            mnuRozmisteniMenu.UID = "mnuRozmisteniMenu";
            mnuRozmisteniMenu.Click += new EventHandler(mnuRozmisteniMenu_Click);
            mnuSpusteneAgendySkryt = new AvMenuItem();
            mnuSpusteneAgendySkryt.Icon = null;
            mnuSpusteneAgendySkryt.ParentUID = null;
            mnuSpusteneAgendySkryt.Text = "S&krýt";
            mnuSpusteneAgendySkryt.UID = "mnuSpusteneAgendySkryt";
            mnuSpusteneAgendySkryt.Click += new EventHandler(mnuSpusteneAgendySkryt_Click);
            mnuSpusteneAgendyVlevo = new AvMenuItem();
            mnuSpusteneAgendyVlevo.Icon = null;
            mnuSpusteneAgendyVlevo.ParentUID = null;
            mnuSpusteneAgendyVlevo.Text = "&Vlevo";
            mnuSpusteneAgendyVlevo.UID = "mnuSpusteneAgendyVlevo";
            mnuSpusteneAgendyVlevo.Click += new EventHandler(mnuSpusteneAgendyVlevo_Click);
            mnuSpusteneAgendyVpravo = new AvMenuItem();
            mnuSpusteneAgendyVpravo.Icon = null;
            mnuSpusteneAgendyVpravo.ParentUID = null;
            mnuSpusteneAgendyVpravo.Text = "V&pravo";
            mnuSpusteneAgendyVpravo.UID = "mnuSpusteneAgendyVpravo";
            mnuSpusteneAgendyVpravo.Click += new EventHandler(mnuSpusteneAgendyVpravo_Click);
            mnuSpusteneAgendyDole = new AvMenuItem();
            mnuSpusteneAgendyDole.Icon = null;
            mnuSpusteneAgendyDole.ParentUID = null;
            mnuSpusteneAgendyDole.Text = "&Dole";
            mnuSpusteneAgendyDole.UID = "mnuSpusteneAgendyDole";
            mnuSpusteneAgendyDole.Click += new EventHandler(mnuSpusteneAgendyDole_Click);
            mnuSpusteneAgendyNahore = new AvMenuItem();
            mnuSpusteneAgendyNahore.Icon = null;
            mnuSpusteneAgendyNahore.ParentUID = null;
            mnuSpusteneAgendyNahore.Text = "&Nahoře";
            mnuSpusteneAgendyNahore.UID = "mnuSpusteneAgendyNahore";
            mnuSpusteneAgendyNahore.Click += new EventHandler(mnuSpusteneAgendyNahore_Click);
            mnuSpusteneAgendySmallIcons = new AvMenuItem();
            mnuSpusteneAgendySmallIcons.Icon = null;
            mnuSpusteneAgendySmallIcons.ParentUID = null;
            mnuSpusteneAgendySmallIcons.Text = "&Malé ikony";
            mnuSpusteneAgendySmallIcons.UID = "mnuSpusteneAgendySmallIcons";
            mnuSpusteneAgendySmallIcons.Click += new EventHandler(mnuSpusteneAgendySmallIcons_Click);
            mnuSpusteneAgendyLargeIcons = new AvMenuItem();
            mnuSpusteneAgendyLargeIcons.Icon = null;
            mnuSpusteneAgendyLargeIcons.ParentUID = null;
            mnuSpusteneAgendyLargeIcons.Text = "V&elké ikony";
            mnuSpusteneAgendyLargeIcons.UID = "mnuSpusteneAgendyLargeIcons";
            mnuSpusteneAgendyLargeIcons.Click += new EventHandler(mnuSpusteneAgendyLargeIcons_Click);
            mnuSchovavatSezSpustAgend = new AvMenuItem();
            mnuSchovavatSezSpustAgend.Icon = null;
            mnuSchovavatSezSpustAgend.ParentUID = null;
            mnuSchovavatSezSpustAgend.Text = "&Skrývat agendy";
            mnuSchovavatSezSpustAgend.UID = "mnuSchovavatSezSpustAgend";
            mnuSchovavatSezSpustAgend.Click += new EventHandler(mnuSchovavatSezSpustAgend_Click);
            mnuSpusteneAgendy = new AvMenuItem();
            mnuSpusteneAgendy.Icon = null;
            mnuSpusteneAgendy.ParentUID = null;
            mnuSpusteneAgendy.Text = "Sez&nam spuštěných agend";
            mnuSpusteneAgendy.UID = "mnuSpusteneAgendy";
            // The running-agendas submenu groups hide, dock position and icon-size commands;
            // inicializujPrvekProSeznamSpustenychAgend hides the groups the list does not support.
            mnuSpusteneAgendy.MenuItems.AddRange(new AvMenuItem[] {
                                                                      mnuSpusteneAgendySkryt,
                                                                      mnuSchovavatSezSpustAgend,
                                                                      mnuSpusteneAgendyVlevo,
                                                                      mnuSpusteneAgendyVpravo,
                                                                      mnuSpusteneAgendyNahore,
                                                                      mnuSpusteneAgendyDole,
                                                                      mnuSpusteneAgendySmallIcons,
                                                                      mnuSpusteneAgendyLargeIcons
                                                                      });
            mnuOddel3 = new AvToolStripSeparator();
            mnuSchovavatNadpisAgendy = new AvMenuItem();
            mnuSchovavatNadpisAgendy.Icon = null;
            mnuSchovavatNadpisAgendy.ParentUID = null;
            mnuSchovavatNadpisAgendy.Text = "Skrý&vat název agendy";
            mnuSchovavatNadpisAgendy.UID = "mnuSchovavatNadpisAgendy";
            mnuSchovavatNadpisAgendy.Click += new EventHandler(mnuSchovavatNadpisAgendy_Click);
            mnuSchovavatGrupovani = new AvMenuItem();
            mnuSchovavatGrupovani.Icon = null;
            mnuSchovavatGrupovani.ParentUID = null;
            mnuSchovavatGrupovani.Text = "Skrývat &pole pro seskupení";
            mnuSchovavatGrupovani.UID = "mnuSchovavatGrupovani";
            mnuSchovavatGrupovani.Click += new EventHandler(mnuSchovavatGrupovani_Click);
            mnuAgendyHorizontalne = new AvMenuItem();
            // Starts checked to match the initial Left value of stylDockovaniPodagend.
            mnuAgendyHorizontalne.Checked = true;
            mnuAgendyHorizontalne.Icon = null;
            mnuAgendyHorizontalne.ParentUID = null;
            mnuAgendyHorizontalne.Text = "Agendy horizontálně";
            mnuAgendyHorizontalne.UID = "mnuAgendyHorizontalne";
            mnuAgendyHorizontalne.Click += new EventHandler(mnuAgendyHorizontalne_Click);
            mnuAgendyPrizpusobovatVelikost = new AvMenuItem();
            mnuAgendyPrizpusobovatVelikost.Icon = null;
            mnuAgendyPrizpusobovatVelikost.ParentUID = null;
            mnuAgendyPrizpusobovatVelikost.Text = "Velké agendy s Ctrl";
            mnuAgendyPrizpusobovatVelikost.UID = "mnuAgendyPrizpusobovatVelikost";
            mnuAgendyPrizpusobovatVelikost.Click += new EventHandler(mnuAgendyPrizpusobovatVelikost_Click);
            mnuOddel4 = new AvToolStripSeparator();
            mnuSnulovatNastaveniGridu = new AvMenuItem();
            mnuSnulovatNastaveniGridu.Icon = null;
            mnuSnulovatNastaveniGridu.ParentUID = null;
            mnuSnulovatNastaveniGridu.Text = "Zá&kladní nastavení seznamu";
            mnuSnulovatNastaveniGridu.UID = "mnuSnulovatNastaveniGridu";

            mnuSnulovatNastaveniGridu.Click += new EventHandler(mnuSnulovatNastaveniGridu_Click);
            // The returned order is the on-screen order of the Appearance menu, separators
            // included.
            return new ToolStripItem[] {
                                           mnuSkryjDetail,
                                           mnuUkazDetail,
                                           mnuDetailDole,
                                           mnuDetailNahore,
                                           mnuDetailVpravo,
                                           mnuDetailVlevo,
                                           mnuOddel2,
                                           mnuRozmisteniMenu,
                                           mnuSpusteneAgendy,
                                           mnuOddel3,
                                           mnuSchovavatNadpisAgendy,
                                           mnuSchovavatGrupovani,
                                           mnuAgendyHorizontalne,
                                           mnuAgendyPrizpusobovatVelikost,
                                           mnuOddel4,
                                           mnuSnulovatNastaveniGridu
                                       };
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSkryjDetail_Click(object sender, EventArgs e) {
            // Hides the detail of every selected agenda that has one; the false value is stored
            // for the agendas' next close.
            AvApplicationDoEvents();
            hideOrShowDetailOfSelected(false);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuUkazDetail_Click(object sender, EventArgs e) {
            // Shows the detail of every selected agenda that has one.
            AvApplicationDoEvents();
            hideOrShowDetailOfSelected(true);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuDetailDole_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Moves the detail to the bottom; UmistiDetailProVybrane skips frames whose detail was
            // not created.
            UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Bottom);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuDetailNahore_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Moves the detail to the top for selected frames with a created detail.
            UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Top);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuDetailVpravo_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Moves the detail to the right for selected frames with a created detail.
            UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Right);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuDetailVlevo_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Moves the detail to the left for selected frames with a created detail.
            UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation.Left);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuRozmisteniMenu_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Only the first selected agenda's menu is edited, even when several are selected.
            if (SpusteneAgendy.SelectedItems.Length > 0)
            {
                string agid = SpusteneAgendy.SelectedItems[0].ID;
                AvFramesSeznamDetail tmpFrame = VratFramesSeznamDetailAgendy(agid);
                // The frame's menu for the agenda is cast to AvSeznamMenu; a null result means the
                // agenda defines no menu of its own.
                CYVETO.CYVETOFramework.AvSeznamMenu tmpMenu = (CYVETO.CYVETOFramework.AvSeznamMenu)tmpFrame.GetAvMenu(agid);
                if (tmpMenu != null) {
                    frmUpravaAgendy frmtmp = new frmUpravaAgendy(tmpMenu);
                    frmtmp.NadpisNadForm = "Úprava menu - agenda '" + SpusteneAgendy.SelectedItems[0].Label + "'";
                    // The dialog edits tmpMenu itself; on OK the frame removes its menu and adds
                    // the same object back so the edited layout is rebuilt, then the agenda is
                    // switched to and brought to front.
                    if (frmtmp.ShowAsDialog() == DialogResult.OK) {
                        tmpFrame.RemoveMenu(agid, false);
                        tmpFrame.AddToGridMenu(tmpMenu, agid);
                        SwitchTo(agid);
                        tmpFrame.BringToFront();
                    }
                } else {
                    AvMessageBox.Show("Agenda nemá definované vlastní menu.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendySkryt_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Hides the running-agendas list now without changing the saved hiding preference.
            SpusteneAgendy.SkryjSe();
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendySmallIcons_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Switches the list to small icons; SaveOptionToXML stores the choice at logout or
            // close.
            SpusteneAgendy.JsouZobrazenyVelkeIkony = false;
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendyLargeIcons_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Switches the list to large icons.
            SpusteneAgendy.JsouZobrazenyVelkeIkony = true;
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendyNahore_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Top placement is applied in every display mode, unlike the other three positions.
            SpusteneAgendy.Dock = DockStyle.Top;
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendyDole_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // In the New display mode the bottom, right and left positions are ignored, so the
            // list keeps its place.
            if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.New) {
                SpusteneAgendy.Dock = DockStyle.Bottom;
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendyVpravo_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Right placement, ignored in the New display mode.
            if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.New) {
                SpusteneAgendy.Dock = DockStyle.Right;
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSpusteneAgendyVlevo_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Left placement, ignored in the New display mode.
            if (CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.New) {
                SpusteneAgendy.Dock = DockStyle.Left;
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSchovavatSezSpustAgend_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // Toggles the check mark and copies it into JeSchovan, the flag SaveOptionToXML
            // stores, then hides or shows the list to match.
            mnuSchovavatSezSpustAgend.Checked = !mnuSchovavatSezSpustAgend.Checked;
            SpusteneAgendy.JeSchovan = mnuSchovavatSezSpustAgend.Checked;
            if (mnuSchovavatSezSpustAgend.Checked) {
                SpusteneAgendy.SkryjSe();
            } else {
                SpusteneAgendy.ZobrazSe();
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSchovavatNadpisAgendy_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            // The check mark is toggled once and the same value is given to every selected frame,
            // so mixed states become uniform.
            if (SpusteneAgendy.SelectedItems.Length > 0) {
                mnuSchovavatNadpisAgendy.Checked = !mnuSchovavatNadpisAgendy.Checked;
                AvFramesSeznamDetail tmpFrame;
                foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                    tmpFrame = VratFramesSeznamDetailAgendy(ag.ID);
                    tmpFrame.JeSchovanyNadpis = mnuSchovavatNadpisAgendy.Checked;
                }
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// Vraci AvFramesSeznamDetail z tabulkaObjektu pomoci definicniho cisla agendy.
        /// </summary>
        /// <param name="uid">Definicni cislo agendy.</param>
        /// <returns>AvFramesSeznamDetail z tabulkaObjektu.</returns>
        public AvFramesSeznamDetail VratFramesSeznamDetailAgendy(string uid) {
            // Frames are stored under the agenda ID plus "SD"; the Hashtable indexer returns null
            // when no frame is registered for that ID.
            return (AvFramesSeznamDetail)tabulkaObjektu[uid + "SD"];
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSchovavatGrupovani_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            if (SpusteneAgendy.SelectedItems.Length > 0) {
                // Toggles once and writes the result as DBBool to every selected frame, so frames
                // with a null grouping setting get an explicit value.
                mnuSchovavatGrupovani.Checked = !mnuSchovavatGrupovani.Checked;
                AvFramesSeznamDetail tmpFrame;
                foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                    tmpFrame = VratFramesSeznamDetailAgendy(ag.ID);
                    tmpFrame.JeSchovanyGrupovani = (DBBool)mnuSchovavatGrupovani.Checked;
                }
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuAgendyHorizontalne_Click(object sender, EventArgs e) {
            // Changes only the dock used the next time agendas are laid out with Ctrl; frames
            // already shown keep their current dock.
            mnuAgendyHorizontalne.Checked = !mnuAgendyHorizontalne.Checked;
            if (mnuAgendyHorizontalne.Checked) {
                stylDockovaniPodagend = DockStyle.Left;
            } else {
                stylDockovaniPodagend = DockStyle.Top;
            }
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuAgendyPrizpusobovatVelikost_Click(object sender, EventArgs e) {
            // Mirrors the check mark into roztahnoutPresCele, which SwitchTo reads when laying out
            // frames side by side.
            mnuAgendyPrizpusobovatVelikost.Checked = !mnuAgendyPrizpusobovatVelikost.Checked;
            roztahnoutPresCele = mnuAgendyPrizpusobovatVelikost.Checked;
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuSnulovatNastaveniGridu_Click(object sender, EventArgs e) {
            // First collects, one per line, the titles of selected agendas whose list is an
            // AvSeznamSCudly grid; if none qualifies, nothing is asked or reset.
            AvApplicationDoEvents();
            if (SpusteneAgendy.SelectedItems.Length > 0) {
                bool proved = false;
                AvFramesSeznamDetail tmpFrame;
                string agendyMenici = "";
                foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                    tmpFrame = VratFramesSeznamDetailAgendy(ag.ID);
                    if (tmpFrame.SeznamJeAvSeznamSCudly) {
                        if (agendyMenici != "") {
                            agendyMenici += "\r\n";
                        }
                        agendyMenici += tmpFrame.NadpisNadAgendou;
                    }
                }
                if (agendyMenici != "") {

                    // The confirmation depends on how many agendas are selected, not how many have
                    // grids: with several selected, a detail box lists the affected titles; with
                    // one, a plain Yes/No box is shown.
                    if (SpusteneAgendy.SelectedItems.Length > 1) {
                        if (DialogResult.Yes == AvMessageBoxDetail.Show("Opravdu si přejete nastavit základní nastavení seznamu\n\rpro vybrané agendy?", "Info",
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, false,
                            agendyMenici, "Agendy, u kterých se změna projeví:", false)) {
                            proved = true;
                        }
                    } else if (DialogResult.Yes == AvMessageBox.Show("Opravdu si přejete nastavit základní nastavení seznamu?"
                                                                                                , "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        proved = true;
                    }
                }

                // Reset runs for every selected agenda whose list implements
                // ISeznamSCudlySeVsemaVlastnostma and deletes its saved list settings.
                if (proved) {
                    foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                        Control seznam = (Control)Agendy.SpusteneAgendy[ag.ID].Seznam;
                        if (seznam is ISeznamSCudlySeVsemaVlastnostma) {
                            ((ISeznamSCudlySeVsemaVlastnostma)seznam).SmazNastaveniZXml();
                        }
                    }
                }
            }
            AvApplicationDoEvents();
        }
        #endregion

        #region Okno

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem vratMenuOkno() {
            // Popup and Click share one handler, so the window list is rebuilt whenever the menu
            // opens.
            mnuOkno = new AvMenuItem();
            mnuOkno.Icon = null;
            mnuOkno.ParentUID = null;
            mnuOkno.Text = "&Okno";
            mnuOkno.UID = "mnuOkno";
            mnuOkno.Popup += new EventHandler(mnuOkno_Click);
            mnuOkno.Click += new EventHandler(mnuOkno_Click);
            return mnuOkno;
        }

        /// <summary>
        /// Vraci kolekci formu, ktere jsou zavisle na spustenych agendach.
        /// </summary>
        /// <returns>Hashtable, key referencuje na form a values referencuji na id agendy pod ktere je form zavisly; null, pokud zadny neni.</returns>
        public Hashtable VratZavisleFormyAgend() {
            // Stays null until the first dependent form is found, so callers must handle a null
            // result as well as an empty one.
            Hashtable zavisleObjekty = null;
            Control[] tmpZavOkna;
            for (int i = 0; i < Agendy.SpusteneAgendy.Count; i++) {
                // Each running agenda reports its dependent controls; null arrays and null entries
                // are skipped.
                tmpZavOkna = Agendy.SpusteneAgendy[i].GetDependency();
                if (tmpZavOkna != null) {
                    foreach (Control ctrlZav in tmpZavOkna) {
                        if (ctrlZav != null) {
                            // For a form built on a user control the key is its host form
                            // (Thisform); plain Forms are used directly, and other controls are
                            // ignored.
                            if (ctrlZav is AvFormBasedOnUserControl) {
                                if (zavisleObjekty == null) {
                                    zavisleObjekty = new Hashtable();
                                }
                                // Hashtable.Add throws ArgumentException if the same form is
                                // reported twice, for example by two agendas.
                                zavisleObjekty.Add(((AvFormBasedOnUserControl)ctrlZav).Thisform, Agendy.SpusteneAgendy[i].ID);
                            } else if (ctrlZav is Form) {
                                if (zavisleObjekty == null) {
                                    zavisleObjekty = new Hashtable();
                                }
                                zavisleObjekty.Add((Form)ctrlZav, Agendy.SpusteneAgendy[i].ID);
                            }
                        }
                    }
                }
            }
            return zavisleObjekty;
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuOkno_Click(object sender, EventArgs e) {
            // The submenu is cleared and rebuilt on each open, so it lists only forms that exist
            // at that moment.
            AvApplicationDoEvents();
            mnuOkno.MenuItems.Clear();
            Hashtable zavisleFormy = VratZavisleFormyAgend();
            if (zavisleFormy != null && zavisleFormy.Count > 0) {
                AvMenuItem[] zavOkna = new AvMenuItem[zavisleFormy.Count];
                // openWindows is filled in the same order as the menu items, and each item's UID
                // holds its index so mnuOkno_Select can find the form; index and i always move
                // together.
                openWindows = new Form[zavisleFormy.Count];
                int index = 0;
                int i = 0;
                foreach (System.Collections.DictionaryEntry kv in zavisleFormy) {
                    openWindows[i] = (Form)kv.Key;
                    zavOkna[index] = new AvMenuItem(((Form)kv.Key).Text, new EventHandler(mnuOkno_Select));
                    zavOkna[index].UID = index.ToString();
                    index++;
                    i++;
                }
                mnuOkno.MenuItems.AddRange(zavOkna);
            }
            AvApplicationDoEvents();
        }
        /// <summary>
        /// Array filled by mnuOkno_Click and read by UID index in mnuOkno_Select, which then sets
        /// it back to null.
        /// </summary>
        protected Form[] openWindows;
        #endregion

        #region Napoveda

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem vratMenuNapoveda() {
            // Builds the Help menu from vratPolozkyProMenuNapoveda.
            mnuNapoveda = new AvMenuItem();
            mnuNapoveda.Icon = null;
            mnuNapoveda.MenuItems.AddRange(vratPolozkyProMenuNapoveda());
            mnuNapoveda.ParentUID = null;
            mnuNapoveda.Text = "&Nápověda";
            mnuNapoveda.UID = "mnuNapoveda";
            return mnuNapoveda;
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <returns></returns>
        protected virtual AvMenuItem[] vratPolozkyProMenuNapoveda() {
            // About and the user clipboard start disabled and are enabled by Load after a
            // successful login.
            mnuOProgramu = new AvMenuItem();
            mnuOProgramu.Enabled = false;
            mnuOProgramu.Icon = null;
            mnuOProgramu.ParentUID = null;
            mnuOProgramu.Text = "O a&plikaci";
            mnuOProgramu.UID = "mnuOProgramu";
            mnuOProgramu.Click += new EventHandler(mnuOProgramu_Click);
            mnuUserClipboard = new AvMenuItem();
            mnuUserClipboard.Enabled = false;
            mnuUserClipboard.Icon = null;
            mnuUserClipboard.ParentUID = null;
            mnuUserClipboard.Text = "Uživatelská schránka";
            mnuUserClipboard.UID = "mnuUserClipboard";
            mnuUserClipboard.Click += new EventHandler(mnuUserClipboard_Click);
            mnuUkazHelp = new AvMenuItem();
            mnuUkazHelp.Icon = null;
            mnuUkazHelp.ParentUID = null;
            mnuUkazHelp.Text = "&Zobrazit nápovědu";
            mnuUkazHelp.UID = "mnuUkazHelp";
            // F1 opens help through UkazHelp, using the first selected agenda to choose the help
            // file.
            mnuUkazHelp.Shortcut = Shortcut.F1;
            mnuUkazHelp.Click += new EventHandler(mnuUkazHelp_Click);
            return new AvMenuItem[] {
                                        mnuOProgramu,
                                        mnuUserClipboard,
                                        mnuUkazHelp
                                        };
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuOProgramu_Click(object sender, EventArgs e) {
            AvApplicationDoEvents();
            string jmenomodulu = "";
            // The module name is the first selected PraAgenda's AssemblyName without its first two
            // characters, so "XYModul" gives "Modul"; any failure, such as a name shorter than two
            // characters, leaves it empty.
            if (SpusteneAgendy.SelectedItems.Length != 0 && SpusteneAgendy.SelectedItems[0] is CYVETO.CYVETOFramework.PraAgenda) {
                try {
                    CYVETO.CYVETOFramework.PraAgenda ag = (CYVETO.CYVETOFramework.PraAgenda)SpusteneAgendy.SelectedItems[0];
                    jmenomodulu = ag.AssemblyName.Remove(0, 2);
                } catch (Exception) {
                }
            }
            zobrazInformaceOProgramu(jmenomodulu);
            AvApplicationDoEvents();
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuUserClipboard_Click(object sender, EventArgs e) {
            // Opens the user clipboard dialog modally; null is passed as the constructor argument.
            CYVETO.Servis.frmUzivatelskeSchranky frmtmp = new CYVETO.Servis.frmUzivatelskeSchranky(null);
            frmtmp.ShowAsDialog();
        }

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void mnuUkazHelp_Click(object sender, EventArgs e)
        {
            UkazHelp();
        }

        /// <summary>
        /// toto dela to same co mnuUkazHelp_Click, jen to je public
        /// </summary>
        public void UkazHelp()
        {
            // Help files are looked up in the Helpy folder under Enviroment.AdresarKterySeNemaze;
            // the general application file is the default.
            CYVETO.WinControls.Utils.ReadServerFiles ser = new CYVETO.WinControls.Utils.ReadServerFiles();
            string SSWH = Enviroment.AdresarKterySeNemaze + "\\Helpy";
            string chmsoubor = "OvladaniAplikace.chm";
            CYVETO.CYVETOFramework.PraAgenda ag = null;
            // For a selected PraAgenda the file name is its assembly name without the first two
            // characters plus ".chm", unless the agenda names its own help file.
            if (SpusteneAgendy.SelectedItems.Length != 0 && SpusteneAgendy.SelectedItems[0] is CYVETO.CYVETOFramework.PraAgenda) {
                ag = (CYVETO.CYVETOFramework.PraAgenda)SpusteneAgendy.SelectedItems[0];
                chmsoubor = ag.AssemblyName.Remove(0, 2) + ".chm";
                if (ag.CYVETOHelpFile != null) {
                    chmsoubor = ag.CYVETOHelpFile;
                }
            }

            // If the file is missing locally the user is asked whether to fetch it from the
            // application server; answering No ends the method with no help shown.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\" + SSWH + "\\" + chmsoubor)) {
                if (AvMessageBox.Show("Soubor nápovědy nebyl nalezen.\nPřejete si stáhnout soubor nápovědy z aplikačního serveru ?",
                    "Nápověda", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            try {
                // Only the ClientBillsApproval application opens a topic page, named
                // "<TopicID>.htm" from the agenda; all others open the file's start page.
                if (CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.ClientBillsApproval) {
                    if (ag != null) {
                        string strErr = string.Format("{0}.htm", ag.CYVETOTopicID);
                        Help.ShowHelp(this, ser.ReturnLocation(chmsoubor, SSWH, SSWH), HelpNavigator.Topic, strErr);
                    } else Help.ShowHelp(this, ser.ReturnLocation(chmsoubor, SSWH, SSWH));
                }
                else Help.ShowHelp(this, ser.ReturnLocation(chmsoubor, SSWH, SSWH));
            } catch {
                // If opening the chosen file fails, the general application help is tried; if that
                // also fails, a message says no help was found.
                try {
                    Help.ShowHelp(this, ser.ReturnLocation("OvladaniAplikace.chm", SSWH, SSWH));
                } catch {
                    AvMessageBox.Show("Nápověda k vybranému modulu nebyla nalezena.", "Nápověda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            AvApplicationDoEvents();
        }

        #endregion

        /// <summary>
        /// The waiting window is closed before the About dialog opens so it does not stay over the
        /// dialog; finally calls ShodOkno with the same handle again on every path.
        /// </summary>
        protected virtual void zobrazInformaceOProgramu(string jmenomodulu) {
            string guidProCekaOkno = CekaciOkno.NahodOkno("Probíhá zjišťování informací o prostředí...");
            try {
                frmAbout dlg = getFrmAbout(jmenomodulu);
                CekaciOkno.ShodOkno(guidProCekaOkno);
                dlg.ShowDialog(this);
                // After the modal dialog closes, OdstranSeZPameti is called on it.
                dlg.OdstranSeZPameti();
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            } finally {
                CekaciOkno.ShodOkno(guidProCekaOkno);
            }
        }

        /// <summary>
        /// Overridable factory for the About dialog; the background startup check also uses it,
        /// with an empty module name.
        /// </summary>
        protected virtual frmAbout getFrmAbout(string jmenomodulu) {
            return new frmAbout(jmenomodulu);
        }
        #endregion
        #endregion
        #endregion

        #region metody pro spusteny agendy lista
        /// <summary>
        /// Running-agendas list; a customisation may provide its own implementation, otherwise
        /// SeznamSpustenychAgend is used.
        /// </summary>
        public ISeznamSpustenychAgend SpusteneAgendy;

        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="ctrl"></param>
        public virtual void UmistiDoCtrlProSpusteneAgendy(Control ctrl) {
            // The order passed to AddRange sets the z-order and with it the docking order of the
            // frame panel, the given control and the status bar.
            Controls.AddRange(new Control[] { panelProRamecek, ctrl, StatusBar1 });
        }

        protected void inicializujPrvekProSeznamSpustenychAgend() {
            // The customisation is asked first; a null result falls back to the default list
            // implementation.
            SpusteneAgendy = WinControls.Prizpusobeni.HlavniTrida.Instance.VratSeznamSpustenychAgend();
            if (SpusteneAgendy == null) {
                SpusteneAgendy = new SeznamSpustenychAgend();
            }
            // The list raises open-list, select and close requests; the handlers below map them to
            // the agenda dialog, SwitchTo and ZavriAgenduSeVsimVsudy.
            SpusteneAgendy.OnOtevriSeznamAgend += new OtevriSeznamAgendDelegate(SpusteneAgendy_OnOtevriSeznamAgend);
            SpusteneAgendy.OnSelectEvent += new AgendaClickDelegate(SpusteneAgendy_OnSelectEvent);
            SpusteneAgendy.ZavriAgendu += new EventHandler(SpusteneAgendy_ZavriAgendu);
            // The whole submenu is hidden when the list supports none of hiding, repositioning or
            // icon sizes; otherwise each command group is shown only for the capabilities it has.
            if (!(SpusteneAgendy.JeSkryvatelny || SpusteneAgendy.JeUmistitelnyNahoreDoleVpravoVlevo || SpusteneAgendy.MaVelkemMaleIkony)) {
                nastavMenuItemVisible(mnuSpusteneAgendy, false);
            } else {
                nastavMenuItemVisible(mnuSpusteneAgendy, true);
                bool tmp = false;
                if (SpusteneAgendy.JeSkryvatelny) {
                    tmp = true;
                }
                nastavMenuItemVisible(mnuSpusteneAgendySkryt, tmp);
                nastavMenuItemVisible(mnuSchovavatSezSpustAgend, tmp);
                tmp = false;
                if (SpusteneAgendy.JeUmistitelnyNahoreDoleVpravoVlevo) {
                    tmp = true;
                }
                nastavMenuItemVisible(mnuSpusteneAgendyVlevo, tmp);
                nastavMenuItemVisible(mnuSpusteneAgendyVpravo, tmp);
                nastavMenuItemVisible(mnuSpusteneAgendyNahore, tmp);
                nastavMenuItemVisible(mnuSpusteneAgendyDole, tmp);
                tmp = false;
                if (SpusteneAgendy.MaVelkemMaleIkony) {
                    tmp = true;
                }
                nastavMenuItemVisible(mnuSpusteneAgendySmallIcons, tmp);
                nastavMenuItemVisible(mnuSpusteneAgendyLargeIcons, tmp);
            }



            #region Uprava vzhledu
            // Only when the list is a control placed in this form do its hide/show and dock
            // changes re-split the widths of agendas shown side by side.
            if (SpusteneAgendy.JsemCtrlUmistVMDICtrl) {
                SpusteneAgendy.ProbehloZobrazeniSkryti += new EventHandler(SpusteneAgendy_ProbehloZobrazeniSkryti);
                SpusteneAgendy.DockChanged += new EventHandler(SpusteneAgendy_DockChanged);
                ((Control)SpusteneAgendy).TabIndex = 2;
                ((Control)SpusteneAgendy).Name = "SpusteneAgendy";
            }
            #endregion
            // The list receives this form, then takes its default state.
            SpusteneAgendy.ZapojSeDoObehu(this);
            SpusteneAgendy.NastavDefault();
        }
        #region Menu spustene agendy
        /// <summary>
        /// virtual
        /// </summary>
        protected virtual void SpusteneAgendy_OnOtevriSeznamAgend() {
            // If the login item is still enabled, nobody is logged in, so the request to open the
            // agenda list runs the login instead.
            if(mnuLogin.Enabled) { MainMdiContainer_Load(this, null);}
            else SpustNeboPrepniNaAgendu(AvSeznamAgend.NovaAgenda, null);
        }
        /// <summary>
        /// virtual
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="agenda"></param>
        protected virtual void SpusteneAgendy_OnSelectEvent(string uid, IDefiniceAgendy agenda) {
            AvApplicationDoEvents();
            // Selecting an agenda in the list switches to it; Ctrl held at that moment adds or
            // removes it from the side-by-side view.
            SwitchTo(agenda.ID);
            AvApplicationDoEvents();
        }
        /// <summary>
        /// virtual
        /// </summary>
        protected virtual void SpusteneAgendy_ZavriAgendu(object sender, EventArgs e) {
            // The sender's ToString value is used as the agenda ID; null or empty senders are
            // ignored.
            if (sender != null && sender.ToString() != "") {
                try {
                    AvApplicationDoEvents();
                    ZavriAgenduSeVsimVsudy(sender.ToString());
                    AvApplicationDoEvents();
                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E);
                }
            }
        }
        /// <summary>
        /// virtual
        /// </summary>
        protected virtual void SpusteneAgendy_ProbehloZobrazeniSkryti(object sender, EventArgs e) {
            // Re-splits widths after the list was hidden or shown.
            nastavVelikostViceAgend();
        }

        protected virtual void SpusteneAgendy_DockChanged(object sender, EventArgs e) {
            // Re-splits widths after the list moved to another edge.
            nastavVelikostViceAgend();
        }
        #endregion
        #endregion
        #region pro ostatni
        #region ctrl pro nazev okna

        /// <summary>
        /// The event can fire on any thread, so each setter is marshalled with AvInvoke to the
        /// control it changes; errors whose message contains "handle" (in any case) are ignored,
        /// others are reported.
        /// </summary>
        private void CekaciOkno_ZmenaCursoruCekaciOknoEvent(object sender, EventArgs e) {
            try {
                AvInvoke(new WinControls.Utils.InvokeDelegates.ObjectDelegate(CekaciOkno_ZmenaCursoruCekaciOknoThisEventVlakno), sender);
                if (panelProAgendy != null)
                    panelProAgendy.AvInvoke(new WinControls.Utils.InvokeDelegates.ObjectDelegate(CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProAgendy), sender);
                if (panelProRamecek != null)
                    panelProRamecek.AvInvoke(new WinControls.Utils.InvokeDelegates.ObjectDelegate(CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProRamecek), sender);
                if (pictureDoPozadi != null)
                    pictureDoPozadi.AvInvoke(new WinControls.Utils.InvokeDelegates.ObjectDelegate(CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_pictureDoPozadi), sender);
            } catch (Exception e2) {
                if(e2.Message.ToLower().IndexOf("handle")==-1)
                    CYVETOErrors.UserErrors(e2, Session.Current.ID, Session.Current.LoginName);
            }
        }

        private void CekaciOkno_ZmenaCursoruCekaciOknoThisEventVlakno(object sender) {
            // The event's sender is the Cursor to apply; Cursor.Current changes the cursor at once
            // as well.
            Cursor = (Cursor)sender;
            Cursor.Current = Cursor;
        }

        private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProAgendy(object sender) {
            // Also sets the form cursor, then copies it to the agenda panel if it exists.
            Cursor = (Cursor)sender;
            if (panelProAgendy != null)
                panelProAgendy.Cursor = Cursor;
        }

        private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_panelProRamecek(object sender) {
            // Also sets the form cursor, then copies it to the bordered panel if it exists.
            Cursor = (Cursor)sender;
            if (panelProRamecek != null)
                panelProRamecek.Cursor = Cursor;
        }

        private void CekaciOkno_ZmenaCursoruCekaciOknoEventVlakno_pictureDoPozadi(object sender) {
            // Also sets the form cursor, then copies it to the background picture if it exists.
            Cursor = (Cursor)sender;
            if (pictureDoPozadi != null)
                pictureDoPozadi.Cursor = Cursor;
        }
        #endregion
        #region pro ucetni rok
        /// <summary>
        /// Metoda, ktera prepne aplikaci na zvoleny ucetni rok.
        /// </summary>
        /// <param name="id">Identifikator ucetniho roku.</param>
        /// <param name="refreshStatusBar">True - obnovi zobrazeni ucetniho roku ve statusbaru</param>
        public static void PrepniNaUcetniRok(string id, bool refreshStatusBar) {
            // Static, so it needs hlavniOknoAplikace set when refreshStatusBar is true; the proxy
            // returns the year switched to on the server side, and the session takes its ID and,
            // as a string, the calendar year of its PlatiOd date.
            cUcetniRok ucetniRok = null;
            ucetniRok = new cUcetniRok(Session.Current.ID);
            ucetniRok = cUcetniRokSingl_Proxy.PrepnoutNa(ucetniRok, id);
            Session.Current.CUcetniRok_id = (DBGuid)((SmallBaseObject)ucetniRok).ID;
            Session.Current.UcetniRok = (DBString)ucetniRok.PlatiOd.ToDateTime().Year.ToString();

            // A year whose Stav is "S" is marked as not current in the session; any other state
            // marks it current.
            if (ucetniRok.Stav.ToString() == "S") {
                Session.Current.IsUcetniRokAktual = (DBBool)false;
            } else {
                Session.Current.IsUcetniRokAktual = (DBBool)true;
            }

            // The year chosen at login is saved as an empty value, which Load treats as "no saved
            // year", so a later login again starts from its default choice.
            string idtmp = ((SmallBaseObject)ucetniRok).ID;
            if(idtmp==puvodniUcetniRok_id) {
                idtmp = "";
            }
            AvClientUserConfigSingl.SetProperty("ApplicationSettings\\UcetniRok", idtmp);
            // Cached code-list tables are cleared after the switch so later lookups load them
            // again.
            CiselnikCacheTabulky.SmazCache();
            if (refreshStatusBar) {
                hlavniOknoAplikace.RefreshUcetniRokStatusBar();
            }
        }
        #endregion
        #region pro agendy
        /// <summary>
        /// metoda vraci true, pokud je mozne zavrit agendu, pokud ne vraci false
        /// </summary>
        /// <param name="uidAgendy"></param>
        /// <returns></returns>
        private bool zeptejSeNaUkonceniNacitani(string uidAgendy) {
            // Returns true when the agenda may close; without any running work it returns true and
            // shows nothing.
            bool rozhodnuti = true;
            string omezujiciZprava = "načítání";
            // While data is being processed and the agenda forbids ending, the close is refused
            // with a message and no question is asked.
            if (Agendy.SpusteneAgendy[uidAgendy].ProbihaZpracovaniDat) {
                omezujiciZprava = "zpracování";

                if (Agendy.SpusteneAgendy[uidAgendy].LzePriZpracDatUkoncitAgendu == false) {
                    rozhodnuti = false;
                    AvMessageBox.Show("V agendě " + Agendy.SpusteneAgendy[uidAgendy].Label + " stále probíhá zpracování dat, agendu není možné zavřít.");
                }
            }
            if (rozhodnuti) {

                // && binds tighter than ||: the question is asked when the list is still loading,
                // or when processing runs and ending it is allowed; answering No refuses the
                // close.
                if (Agendy.SpusteneAgendy[uidAgendy].Seznam is ISeznamSCudlySeVsemaVlastnostma
                    && ((ISeznamSCudlySeVsemaVlastnostma)Agendy.SpusteneAgendy[uidAgendy].Seznam).ProbihaNacitaniDat
                    || Agendy.SpusteneAgendy[uidAgendy].ProbihaZpracovaniDat
                    && Agendy.SpusteneAgendy[uidAgendy].LzePriZpracDatUkoncitAgendu) {
                    if (DialogResult.No
                            == AvMessageBox.Show("V agendě " + Agendy.SpusteneAgendy[uidAgendy].Label
                                        + " stále probíhá " + omezujiciZprava + " dat, opravdu si přejete agendu zavřít?"
                                        , "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                        rozhodnuti = false;
                    }
                }
            }
            return rozhodnuti;
        }
        #endregion
        #region obrazek v pozadi
        /// <summary>
        /// puvodni barva pozadi
        /// </summary>
        public Color BarvaPozadiPuvodni {
            // Colour that background resets go back to; DarkGray after construction.
            get {
                return barvaPozadiPuvodni;
            }
        }

        /// <summary>
        /// Metoda, ktera nastavuje obrazek na pozadí + další věci s ním spojené.
        /// </summary>
        /// <param name="zobraz">Zda se má obrázek zobrazit.</param>
        /// <param name="hodiny">Zda se mají zobrazit hodiny.</param>
        /// <param name="poloPruhledne">Hodiny polóprůhledné</param>
        /// <param name="cesta">Cesta s obrázkem.</param>
        /// <param name="pozice">Umístění obrázku.</param>
        /// <param name="barvaPozadi">Barva pozadí.</param>
        public void NastavObrazekDoPozadi(bool zobraz, bool hodiny, bool poloPruhledne, string cesta, string pozice, string barvaPozadi)
        {
            try
            {
                // The colour string has the form "R;G;B", for example "255;200;0"; fewer than
                // three parts or a non-number falls back to the restore colour.
                if (barvaPozadi != null && barvaPozadi != "")
                {
                    string[] tmpArg = barvaPozadi.Split(new char[] { ';' });
                    try
                    {
                        pictureDoPozadi.BackColor = Color.FromArgb(Convert.ToInt32(tmpArg[0]), Convert.ToInt32(tmpArg[1]), Convert.ToInt32(tmpArg[2]));
                    }
                    catch
                    {
                        pictureDoPozadi.BackColor = barvaPozadiPuvodni;
                    }
                }
                else
                {
                    pictureDoPozadi.BackColor = barvaPozadiPuvodni;
                }

                if (zobraz)
                {
                    bool erroOpen = false;
                    // A missing path or a missing file counts as an open error and clears both
                    // images.
                    if (cesta != null && cesta != "")
                    {
                        if (File.Exists(cesta))
                        {
                            try
                            {
                                // The file is opened once only as a test; if that throws the image
                                // is treated as unreadable, otherwise it is loaded again below for
                                // display.
                                Image tmpTest = Image.FromFile(cesta);
                            }
                            catch
                            {
                                erroOpen = true;
                            }
                            if (!erroOpen)
                            {
                                // "stretch" stretches the image, "tile" shows it as a repeated
                                // background image, and any other value, including empty, centres
                                // it; each mode clears the image slot the other modes use.
                                switch (pozice)
                                {
                                    case "stretch":
                                        pictureDoPozadi.Image = Image.FromFile(cesta);
                                        pictureDoPozadi.SizeMode = PictureBoxSizeMode.StretchImage;
                                        pictureDoPozadi.BackgroundImage = null;
                                        break;

                                    case "tile":
                                        pictureDoPozadi.Image = null;
                                        pictureDoPozadi.BackgroundImage = Image.FromFile(cesta);
                                        break;

                                    default:
                                        pictureDoPozadi.Image = Image.FromFile(cesta);
                                        pictureDoPozadi.SizeMode = PictureBoxSizeMode.CenterImage;
                                        pictureDoPozadi.BackgroundImage = null;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            erroOpen = true;
                        }
                    }
                    else
                    {
                        erroOpen = true;
                    }
                    if (erroOpen)
                    {
                        pictureDoPozadi.BackgroundImage = null;
                        pictureDoPozadi.Image = null;
                    }
                }
                else
                {
                    // With zobraz false both images are cleared and the restore colour is used,
                    // even if a colour string was given.
                    pictureDoPozadi.BackColor = barvaPozadiPuvodni;
                    pictureDoPozadi.BackgroundImage = null;
                    pictureDoPozadi.Image = null;
                }
                // The clock is shown only when the background is enabled and the clock option is
                // on.
                zobrazSkryjHodiny(zobraz && hodiny, poloPruhledne);
            }
            catch (Exception E)
            {
                // Any failure hides the clock and resets colour and images before reporting.
                zobrazSkryjHodiny(false, false);
                pictureDoPozadi.BackColor = barvaPozadiPuvodni;
                pictureDoPozadi.BackgroundImage = null;
                pictureDoPozadi.Image = null;
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Metoda zobrazi nebo skryje hodiny na pozadi.
        /// </summary>
        /// <param name="zobraz">Zda se maj zobrazit.</param>
        /// <param name="poloPruhledne">Zda nechat pruhledne, ci nic.</param>
        private void zobrazSkryjHodiny(bool zobraz, bool poloPruhledne)
        {
            try
            {
                // The transparency flag is stored first so the colour step below, and later
                // gradient changes, use it.
                hodinyPoloPruhledne = poloPruhledne;
                if (zobraz)
                {
                    if (aClock == null)
                    {
                        // One clock instance is reused across calls while shown.
                        aClock = new AnalogClock();
                    }
                    aClock.BackColor = Color.Transparent;
                    NastavVseZavisleNaBarveGradientu();
                    nastavVelikostAPoziciHodin();
                    // The clock is centred on the picture and then added as its child; Start
                    // begins its running.
                    pictureDoPozadi.Controls.Add(aClock);
                    aClock.Start();
                }
                else
                {
                    // Hiding removes all child controls of the picture, stops the clock and
                    // disposes it; the next show creates a new one.
                    pictureDoPozadi.Controls.Clear();
                    if (aClock != null)
                    {
                        aClock.Stop();
                        aClock.Dispose();
                        aClock = null;
                    }
                }
            }
            catch (Exception E)
            {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Metoda nastavuje barvy hodin.
        /// </summary>
        public void NastavVseZavisleNaBarveGradientu()
        {
            try
            {
                // Without a clock nothing happens; the colours are applied again when the clock is
                // next shown.
                if (aClock != null) {
                    if (hodinyPoloPruhledne) {
                        // Alpha 128 of 255 makes both gradient colours about half transparent.
                        aClock.BarvaHodinOd = Color.FromArgb(128, AvStyle.GradientDarkColor);
                        aClock.BarvaHodinDo = Color.FromArgb(128, AvStyle.GradientLightColor);
                    } else {
                        aClock.BarvaHodinOd = AvStyle.GradientDarkColor;
                        aClock.BarvaHodinDo = AvStyle.GradientLightColor;
                    }
                }
            }
            catch (Exception E)
            {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Metoda, nastavující velikost a pozici hodin.
        /// </summary>
        private void nastavVelikostAPoziciHodin()
        {
            try
            {
                if (aClock != null && pictureDoPozadi != null)
                {
                    // For a 900x600 picture the clock is min(600,900)*2/3 = 400 pixels square.
                    aClock.Height = Math.Max(1, Math.Min(pictureDoPozadi.Height, pictureDoPozadi.Width) * 2 / 3); //zabrani nulove sirce i vysce
                    aClock.Width = aClock.Height;

                    // Centring: top = 600/2 - 400/2 = 100 and left = 900/2 - 400/2 = 250 for the
                    // example above.
                    aClock.Top = pictureDoPozadi.Height / 2 - aClock.Height / 2;
                    aClock.Left = pictureDoPozadi.Width / 2 - aClock.Width / 2;

                    pictureDoPozadi.Refresh();
                }
            }
            catch (Exception E)
            {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// hlavni okno aplikace
        /// </summary>
        public static MainMdiContainer HlavniOknoAplikace {
            get {
                // Null until the constructor runs.
                return hlavniOknoAplikace;
            }
        }

        /// <summary>
        /// virtual
        /// </summary>
        public virtual string JmenoAplikace {
            get {
                // Returns a fixed application name; subclasses override it.
                return "LanbeVan";
            }
        }
        #endregion

        #region metody

        #region ucetnirok objdobi
        /// <summary>
        /// virtual
        /// </summary>
        public virtual void RefreshUcetniRokStatusBar()
        {
            string ucRok = "";
            // Without a session the text stays "Účetní rok: " with nothing after it.
            if (!Session.Current.ID.IsNull)
            {
                // Reads the selected year for the session and shows its validity as "platiOd -
                // platiDo" in short date format, converting with the application's date format.
                DataTable tab = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cVybranyUcetniRok", Session.Current.ID, null, null, false);
                DateTime ucrokOd = Convert.ToDateTime(tab.Rows[0]["platiOd"], Enviroment.DateTimeFormat);
                ucRok = ucrokOd.ToShortDateString() + " - " + Convert.ToDateTime(tab.Rows[0]["platiDo"], Enviroment.DateTimeFormat).ToShortDateString();
            }
            pnlUcetniRok.Text = "Účetní rok: " + ucRok;
            // The period panel is refreshed after every year refresh.
            RefreshUcetniObdobiStatusBar(null, null);
        }
        /// <summary>
        /// virtual
        /// </summary>
        public virtual void ActiveUserRevival(object o, EventArgs e)
        {
            // Keep-alive attached to ClientRefreshEvent after login; it does nothing without a
            // database or without a session.
            if (!Enviroment.BezimBezDatabaze)
            {
                DateTime co;
                DBGuid sesID = Session.Current.ID;
                if (!sesID.IsNull)
                {
                        try {
                            // Optional trace lines go to odhlasovani_client.txt in the application
                            // folder; failures writing them are swallowed so logging never stops
                            // the keep-alive.
                            if (Enviroment.LogujOdhlasovani) {
                                File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                                    string.Format("Begin ActiveUserRevival now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                                    DateTime.Now, Session.Current.ID.ToString(),
                                    Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                                    ));
                            }
                        } catch (Exception) { }
                        try {
                            // The server returns its current time, which is then used to
                            // synchronise the client's time with the server.
                            co = cActiveUsersSingl_Proxy.UpdateUser(Session.Current.ID.ToString());
                            Enviroment.ServerInfo.SesynchronizujCasSeServerem(co);
                            try {
                                if (Enviroment.LogujOdhlasovani) {
                                    File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                                        string.Format("End ActiveUserRevival now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                                        DateTime.Now, Session.Current.ID.ToString(),
                                        Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                                        ));
                                }
                            } catch (Exception) { }
                        } catch (Exception E) {
                            try {
                                if (Enviroment.LogujOdhlasovani) {
                                    File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                                        string.Format("ERROR ActiveUserRevival now: {0} | sessionid: {1} | ex.Message: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n",
                                        DateTime.Now, Session.Current.ID.ToString(), E.Message + (E.InnerException==null?"": "; " + E.InnerException.Message) , 
                                        Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                                        ));
                                }
                            } catch (Exception) { } 
                            // After logging, the error is rethrown so
                            // timerProClientRefreshEvent_Tick reports it.
                            throw;
                        }
                }
            }
        }

        public virtual void UlozNastaveniPrubezne(object o, EventArgs e)
        {
            // While a session exists, cached client configuration is saved on every timer tick it
            // is subscribed to.
            if (!Session.Current.ID.IsNull)
            {
                cXmlConfigClientCache.UlozNastaveni();
            }
        }
        /// <summary>
        /// refreshne ucetni obdobi ve statusbaru
        /// </summary>
        public virtual void RefreshUcetniObdobiStatusBar(object o, EventArgs e)
        {
            if (!Enviroment.BezimBezDatabaze)
            {
                // DateTime.MaxValue is passed as the load-time argument to the period call.
                DateTime kdyNacteno = DateTime.MaxValue;
                if (!Session.Current.ID.IsNull)
                {
                    // The call returns the period text and the server time; the time also
                    // resynchronises the client clock.
                    NH_String_DateTime ve = cUcObdobiSingletOnSingl_Proxy.GetObdobi(Session.Current.CUcetniRok_id, Session.Current.ID, kdyNacteno);
                    pnlUcetniObdobi.Text = "Účetní období: " + ve.DataString;
                    Enviroment.ServerInfo.SesynchronizujCasSeServerem(ve.DataDateTime);
                }
                else {
                    // Without a session the period text is cleared; without a database the panel
                    // is not touched.
                    pnlUcetniObdobi.Text = "Účetní období: ";
                }
            }
        }
        #endregion

        private void MainMdiContainer_ProbihaNacitaniDatEvent(string uid, bool probihaNacitaniDat, string text) {
            // Forwards a list's loading state to the running-agendas list; the text argument is
            // not used.
            SpusteneAgendy.NastavNacitaniProAgendu(uid, probihaNacitaniDat);
        }

        #region Vztah AvFramesSeznamDetail <==> PraAgenda

        /// <summary>
        /// Pri zmene probihani zpracovani dat v agende nastavi stav zpracovani ramci agendy a seznamu spustenych agend.
        /// </summary>
        /// <param name="agenda_id"></param>
        /// <param name="probiha"></param>
        /// <param name="text"></param>
        /// <param name="lzeUkoncitAgendu"></param>
        /// <param name="zvyraznitTextAOstatni"></param>
        private void agenda_ZmenaProbihaZpracovaniDatEvent(string agenda_id, bool probiha, string text, bool lzeUkoncitAgendu,
                                                            bool zvyraznitTextAOstatni) {
            try {
                // Events for agendas without a registered frame, or whose objects are being
                // removed, are ignored.
                AvFramesSeznamDetail frame = VratFramesSeznamDetailAgendy(agenda_id);
                if (frame == null || frame.OdstranSiObjektyVolano) return;
                
                // The running-agendas indicator changes only when the event asks for highlighting;
                // the frame itself is updated in both cases.
                if (zvyraznitTextAOstatni) {
                    SpusteneAgendy.NastavNacitaniProAgendu(agenda_id, probiha);
                }
                frame.NastavProbihaZpracovaniDat(probiha, text, zvyraznitTextAOstatni);

            } catch (Exception ex) {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// metoda, ktera zapojuje agendu do obehu
        /// </summary>
        /// <param name="agenda"></param>
        public void ZapojAgenduDoObehu(PraAgenda agenda) {
            // An agenda already being torn down is not attached at all.
            if (agenda.OdstranSiObjektyVolano) return;
            

            try {
                // The list entry is added first; the frame, detail and menu follow, each
                // rechecking OdstranSiObjektyVolano because pumping messages in between can let
                // the agenda be removed.
                SpusteneAgendy.AddItem(agenda);
                #region pridani agendy do ctrl
                if (!agenda.OdstranSiObjektyVolano && agenda.Seznam != null) addToSeznam(agenda);
                #endregion
                AvApplicationDoEvents();

                #region nastaveni detailu
                if (!agenda.OdstranSiObjektyVolano) addToDetail(agenda);

                #endregion

                #region nastaveni menu

                if (!agenda.OdstranSiObjektyVolano) addToGridMenuAUkonceniOteviraniAg(agenda, false);

                #endregion
                if (!agenda.OdstranSiObjektyVolano) {
                    // The Close menu item is enabled as soon as one agenda runs.
                    nastavMenuItemEnabled(mnuZavritAgendu, Agendy.SpusteneAgendy.Count > 0);
                }
            }
            catch (Exception) {
                // On failure, the finishing step runs in its catch mode so loading flags and
                // "finished" states are still set, and the exception is rethrown; if the agenda is
                // already being removed the error is swallowed.
                if (!agenda.OdstranSiObjektyVolano) {
                    addToGridMenuAUkonceniOteviraniAg(agenda, true);
                    throw;
                }
            }
        }

        void addToSeznam(PraAgenda agenda) {
            string uid = agenda.ID;
            #region pridani agendy do ctrl
            // Each agenda gets its own frame, marked unfinished until
            // addToGridMenuAUkonceniOteviraniAg completes.
            AvFramesSeznamDetail uc = new AvFramesSeznamDetail();
            uc.AgendaJeHotova(false);
            if (agenda.NadpisNadAgendou != null)
                uc.NadpisNadAgendou = agenda.NadpisNadAgendou;
            // The new frame fills the agenda panel and becomes the active control, covering the
            // frames that are already open.
            panelProAgendy.Controls.Add(uc);
            uc.Dock = DockStyle.Fill;
            uc.Visible = true;
            uc.BringToFront();
            uc.Focus();
            this.ActiveControl = uc;
            // Hashtable.Add throws if a frame is already registered for this agenda ID.
            tabulkaObjektu.Add(uid + "SD", uc);
            // Processing-state events are subscribed here and removed again when the agenda
            // closes.
            agenda.ZmenaProbihaZpracovaniDatEvent += new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
            // If processing started before the subscription, the event is raised again so the new
            // frame shows the current state.
            if (agenda.ProbihaZpracovaniDat)
                agenda.NahodProbihaZpracovaniDat(agenda.TextProbihaZpracovaniDat, agenda.LzePriZpracDatUkoncitAgendu, true);
            // Lists with loading state report it to the running-agendas list; messages are pumped,
            // ignoring any error, before the current loading flag is copied over.
            if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                ((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDatEvent
                    += new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
                try {
                    AvApplicationDoEvents();
                } catch {
                }
                SpusteneAgendy.NastavNacitaniProAgendu(uid, ((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDat);
            }

            uc.UIDXML = agenda.IDForXML;
            uc.UID = uid;
            uc.thisform = this;
            uc.ControlProAddToToolbar = panelProAgendy;
            // A list that is not a Control gets an empty UserControl in its place, so the frame's
            // list slot is never empty.
            if (agenda.Seznam is Control) {
                uc.AddToSeznam((Control)agenda.Seznam, uid);
            } else {
                uc.AddToSeznam(new UserControl(), uid);
            }
            // The frame's end button closes the agenda through ZavriAgenduSeVsimVsudy.
            uc.EndButtonClick += new CYVETOFramework.AvSeznamMenu.ClickDelegate(ZavriAgenduSeVsimVsudy);
            // The agenda writes its status into the frame's status bar.
            agenda.ConnectionForStatusBar = (StatusBar)uc.StatusBar;
            #endregion
        }

        void addToDetail(PraAgenda agenda) {
            try {
                AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(agenda.ID);
                // A ready-made detail control is placed into the frame; without one the frame
                // builds the detail from the agenda; errors are reported, not rethrown.
                if (agenda.Detail != null)
                    uc.AddToDetail(agenda.Detail, agenda.ID);
                else
                    uc.SestavDetail(agenda, false);
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            }
        }

        void addToGridMenuAUkonceniOteviraniAg(PraAgenda agenda, bool volanoZCatche) {
            // Agendas being torn down are skipped entirely.
            if (agenda.OdstranSiObjektyVolano) { return; }

            string uid = agenda.ID;
            AvFramesSeznamDetail uc = null;
            try {
                uc = VratFramesSeznamDetailAgendy(uid);
                // From the catch path the menu is not added; only the finishing steps in finally
                // run.
                if (!volanoZCatche && agenda.AvMenu != null) {
                    uc.AddToGridMenu(agenda.AvMenu, uid);
                }
                AvApplicationDoEvents();
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            } finally {
                // The three finishing steps have separate try blocks so one failure does not skip
                // the others: refresh the loading flag, mark the list item finished, mark the
                // frame finished.
                try {
                    if (agenda.Seznam != null && agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                        SpusteneAgendy.NastavNacitaniProAgendu(uid, ((ISeznamSCudlySeVsemaVlastnostma)agenda.Seznam).ProbihaNacitaniDat);
                    }
                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E);
                }
                try {
                    SpusteneAgendy.AgendaJeHotova(uid);
                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E);
                }
                try {
                    // From the catch path the frame may be null if it was never found, so it is
                    // checked before use.
                    if (volanoZCatche) {
                        if (uc != null) {
                            uc.AgendaJeHotova(true);
                        }
                    } else uc.AgendaJeHotova(true);

                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E);
                }
            }
        }
        #endregion
        /// <summary>
        /// Prepne zobrazeni na agendu; s klavesou Ctrl ji prida k zobrazenym (nebo ji z nich odebere).
        /// </summary>
        /// <param name="uid"></param>
        public void SwitchTo(string uid) {
            // Ctrl held at switch time puts the agenda next to those already shown, or takes it
            // away if it is already shown.
            string tmpCek = CekaciOkno.NahodOkno("Probíhá přepnutí agendy.", false);
            try {
                bool schovat = ModifierKeys == Keys.Control;

                bool kontrolaMaControl = false;
                // pocLev is the number of frames to share the space: the current selection plus
                // the new one; when Ctrl-clicking an already selected agenda it drops by 2 to the
                // count after removal, so with two selected it goes 3 → 1.
                int pocLev = SpusteneAgendy.SelectedItems.Length + 1;

                int a;
                if (schovat) {
                    for (a = 0; a < SpusteneAgendy.SelectedItems.Length; a++) {
                        if (SpusteneAgendy.SelectedItems[a].ID == uid) {
                            kontrolaMaControl = true;
                            pocLev -= 2;
                        }
                    }
                }

                IDictionaryEnumerator myEnumerator = tabulkaObjektu.GetEnumerator();
                while (myEnumerator.MoveNext())
                    if (myEnumerator.Value is AvFramesSeznamDetail) {
                        AvFramesSeznamDetail tmp = ((AvFramesSeznamDetail)myEnumerator.Value);
                        // The target frame is hidden and unselected when toggled off, otherwise
                        // shown, focused and selected; SelectItem's second argument is true
                        // without Ctrl, so the new selection replaces the old one.
                        if (uid + "SD" == myEnumerator.Key.ToString()) {
                            if (kontrolaMaControl) {
                                tmp.SwitchTo("NONSENSE");
                                tmp.Hide();
                                SpusteneAgendy.UnSelectItem(uid);
                            } else {
                                tmp.SwitchTo(uid);
                                tmp.Dock = DockStyle.Fill;
                                tmp.Visible = true;
                                tmp.Focus();
                                this.ActiveControl = tmp;
                                SpusteneAgendy.SelectItem(uid, !schovat);
                                Agendy.SpusteneAgendy[uid].PoPrepnutiDoAgendy();
                            }
                        } else if (!schovat) {
                            tmp.SwitchTo("NONSENSE");
                            tmp.Hide();
                        }
                        // Visible frames in Ctrl mode get the side-by-side dock; deleno subtracts
                        // 4 pixels for two selected agendas and 2 for three, read from the
                        // selection count at the moment each frame is sized.
                        if (schovat && tmp.Visible) {
                            tmp.Dock = stylDockovaniPodagend;
                            int deleno = 0;
                            switch (SpusteneAgendy.SelectedItems.Length) {
                                case 2:
                                    deleno = 4;
                                    break;
                                case 3:
                                    deleno = 2;
                                    break;
                            }
                            // In the stretched mode each frame takes the panel size minus 100
                            // pixels, but at least 200, along its dock direction, and the panel
                            // scrolls.
                            if (roztahnoutPresCele) {
                                panelProAgendy.AutoScroll = true;
                                if (tmp.Dock == DockStyle.Left) {
                                    tmp.Width = Math.Max(panelProAgendy.Width - 100, 200);
                                    tmp.Height = panelProAgendy.Height;
                                }
                                if (tmp.Dock == DockStyle.Top) {
                                    tmp.Width = panelProAgendy.Width;
                                    tmp.Height = Math.Max(panelProAgendy.Height - 100, 200);
                                }
                            } else {
                                panelProAgendy.AutoScroll = false;
                                if (tmp.Dock == DockStyle.Left) {
                                    // Otherwise the width is split: a window 1220 wide with a
                                    // 200-wide list docked at the side, two frames and deleno 4
                                    // gives (1220 - 200) / 2 - 4 = 506 pixels each.
                                    if (SpusteneAgendy.JsemCtrlUmistVMDICtrl && SpusteneAgendy.Dock != DockStyle.Top && SpusteneAgendy.Dock != DockStyle.Bottom) {
                                        tmp.Width = (Width - ((Control)SpusteneAgendy).Width) / pocLev - deleno;
                                    } else tmp.Width = Width / pocLev - deleno;
                                }
                                if (tmp.Dock == DockStyle.Top) {
                                    // Vertical stacking subtracts the list's height only when the
                                    // list is docked at the top or bottom.
                                    if (SpusteneAgendy.JsemCtrlUmistVMDICtrl && (SpusteneAgendy.Dock == DockStyle.Top || SpusteneAgendy.Dock == DockStyle.Bottom)) {
                                        tmp.Height = (Height - ((Control)SpusteneAgendy).Height) / pocLev - deleno;
                                    } else tmp.Height = Height / pocLev - deleno;
                                }
                            }
                        } else {
                            // Frames not shown side by side fill the panel.
                            tmp.Dock = DockStyle.Fill;
                        }
                        // Every frame is brought to front and focused in enumeration order, so the
                        // last frame visited ends up as the active control.
                        tmp.BringToFront();
                        tmp.Focus();
                        this.ActiveControl = tmp;
                    }
            } catch (Exception) {
                throw;
            } finally {
                // The waiting window is closed and the title rebuilt even when switching throws.
                CekaciOkno.ShodOkno(tmpCek);
                NastavSiNadpisNadForm();
            }
        }

        private void nastavVelikostViceAgend() {
            try {
                // Only with more than one selected agenda; only widths change, using the same
                // split and deleno rule as SwitchTo.
                if (SpusteneAgendy != null && SpusteneAgendy.SelectedItems.Length > 1) {
                    foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                        AvFramesSeznamDetail tmp = VratFramesSeznamDetailAgendy(ag.ID);
                        int deleno = 0;
                        switch (SpusteneAgendy.SelectedItems.Length) {
                            case 2:
                                deleno = 4;
                                break;
                            case 3:
                                deleno = 2;
                                break;
                        }
                        if (SpusteneAgendy.JsemCtrlUmistVMDICtrl && SpusteneAgendy.Dock != DockStyle.Top && SpusteneAgendy.Dock != DockStyle.Bottom) {
                            // Subtracts the list's width only when it is a control in this form
                            // docked left or right.
                            tmp.Width = (Width - ((Control)SpusteneAgendy).Width) / SpusteneAgendy.SelectedItems.Length - deleno;
                        } else {
                            tmp.Width = Width / SpusteneAgendy.SelectedItems.Length - deleno;
                        }
                    }
                }
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        #region STATUSBAR
        #region SOUBOR METODY
        /// <summary>
        /// refreshne nadpis aplikace pri zavreni posledni agendy
        /// </summary>
        public void RefreshniZahlaviAplikacePriZavPoslAg() {
            // Rebuilds the title only when nothing is selected any more.
            if (SpusteneAgendy.SelectedItems.Length == 0) {
                NastavSiNadpisNadForm();
            }
        }
        void InitHelpEngine() {
            // Creates the help provider used by the form.
            mainHelpProvider = new HelpProvider();
        }
        #endregion
        #endregion

        private void nadpisNadAgendou(PraAgenda agenda) {
            // Copies the agenda's current title into its frame, which the window title reads.
            string uid = agenda.ID;
            AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(uid);
            uc.NadpisNadAgendou = agenda.NadpisNadAgendou;
        }

        private void AvTrace_ZmenaUserTypeEvent_MDI(object sender, EventArgs e) {
            // User-type changes alter the bracketed mode text in the title.
            NastavSiNadpisNadForm();
        }

        void AvAdditionalConfig_ZmenaAdditionalConfig(object sender, EventArgs e) {
            // Additional-config changes rebuild the title.
            NastavSiNadpisNadForm();
        }

        void Config_ZmenaConfigEvent(object sender, EventArgs e) {
            // Trace-config changes rebuild the title, which shows trace and compression settings.
            NastavSiNadpisNadForm();
        }

        public void NastavSiNadpisNadForm() {
            // The title can be requested from background threads, so the work is marshalled to the
            // UI thread.
            AvInvoke(new WinControls.Utils.InvokeDelegates.EmptyDelegate(NastavSiNadpisNadFormVlakno));
        }
        private void NastavSiNadpisNadFormVlakno() {
            try {
                // The lock keeps the title builders from interleaving on this form.
                lock (this) {
                    Text = "Hlavní okno aplikace";
                    string tmpNadpisy;
                    // Selected titles are joined with a leading ", " that Substring removes:
                    // titles A and B give ", A, B" and the window reads "Hlavní okno aplikace - A,
                    // B".
                    if (SpusteneAgendy.SelectedItems.Length > 0) {
                        tmpNadpisy = "";
                        AvFramesSeznamDetail tmpFrame;
                        foreach (IDefiniceAgendy ag in SpusteneAgendy.SelectedItems) {
                            tmpFrame = VratFramesSeznamDetailAgendy(ag.ID);

                            tmpNadpisy = tmpNadpisy + ", " + tmpFrame.NadpisNadAgendou;
                        }
                        if (tmpNadpisy.Length > 2) {
                            Text = Text + " - " + tmpNadpisy.Substring(2, tmpNadpisy.Length - 2);
                        }
                    }
                    // A status bracket is added while a startup check runs, in local mode, or once
                    // the application has started closing (ZaviraniAplikaceZahajeno already in the
                    // past).
                    if (probihaKontrolaVerziADBDiag > 0 || !Enviroment.BezimClientServer || Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now) {
                        Text += " [";
                        switch (probihaKontrolaVerziADBDiag) {
                            case 1:
                                Text += "probíhá kontrola verzí";
                                break;
                            case 2:
                                Text += "diagnostika databáze";
                                break;
                            case 3:
                                Text += "probíhá kontrola verzí a diagnostika databáze";
                                break;
                        }
                        // Parts inside the bracket are separated by " | ", for example "[lokální
                        // provoz | applikace se ukončuje]"; a part starts without a separator only
                        // right after "[".
                        if (!Enviroment.BezimClientServer) {
                            if (!Text.EndsWith("[")) {
                                Text += " | ";
                            }
                            Text += "lokální provoz";
                        }
                        if (Enviroment.ZaviraniAplikaceZahajeno < DateTime.Now) {
                            if (!Text.EndsWith("[")) {
                                Text += " | ";
                            }
                            Text += "applikace se ukončuje";
                        }
                        Text += "]";
                    }
                    #region radek pro tvorce
                    // Non-user types get a diagnostic bracket with the data format, compression
                    // and trace settings.
                    if (AvTrace.UserType != AvTrace.UserTypeEnum.Uzivatel) {
                        string trace = "ne";
                        if (AvTrace.TraceZapnut)
                            trace = AvTrace.TraceFilePath;
                        if (AvTrace.CompressSink)
                            trace += ", kompr. pakety";
                        string komprimovat = "ne";
                        if (AvTrace.Compress.Komprimovat)
                            komprimovat = "ano";
                        komprimovat += " (od " + AvTrace.Compress.OdJakeVelikosti + " kB)";
                        // Only the first character of the data-set remoting format name is shown,
                        // e.g. "B" for Binary or "X" for Xml.
                        string remFormatNacteni = ", nač. dat: " + AvTrace.DataSetRemotingFormat.ToString()[0];
                        switch (AvTrace.UserType) {
                            case AvTrace.UserTypeEnum.Administrator:
                                Text += " [Administrátor]";
                                break;
                            case AvTrace.UserTypeEnum.Vyvojar:
                                Text += " [režim ladění pro vývojáře" + remFormatNacteni + ", kompr.: " + komprimovat + ", trace: " + trace + "]";
                                break;
                            case AvTrace.UserTypeEnum.Tester:
                                Text += " [testovací režim (pro testery)" + remFormatNacteni + ", kompr.: " + komprimovat + ", trace: " + trace + "]";
                                break;
                            case AvTrace.UserTypeEnum.TestAutomat:
                                // Automat mode shows its type, the NoEx marker, cycle progress and
                                // restart and instance counters such as "r: 1/3, i: 1/1".
                                string testAutomat = AvTrace.Automat.TypAutomatu.ToString() + " automat";
                                if (AvTrace.Automat.PotlacitVeskereChyby) { testAutomat += " NoEx"; }
                                if (prubehAutomatuProNadpisHLOkna != null && prubehAutomatuProNadpisHLOkna != "") {
                                    testAutomat += " " + prubehAutomatuProNadpisHLOkna + ",";
                                }
                                testAutomat += " r: " + NTaRestartApp.ToString() + "/" + AvTrace.Automat.PocetRestartAppPoDokonceni.ToString()
                                    + ", i: " + NTaSpustenaInstanceApp.ToString() + "/" + AvTrace.Automat.PocetInstanciApp.ToString();
                                Text += " [testovací režim (" + testAutomat + ")" + remFormatNacteni + ", kompr.: " + komprimovat + ", trace: " + trace + "]";
                                break;
                            default:
                                Text += " [režim: " + AvTrace.UserType.ToString() + remFormatNacteni + ", kompr.: " + komprimovat + ", trace : " + trace + "]";
                                break;
                        }
                    #endregion
                    }
                    // Pumps messages so the new title is painted.
                    AvApplicationDoEvents();
                }
            } catch (Exception E) {
                // On error the base title is restored; the error is reported only when
                // Enviroment.JsemNaProseku() is true.
                Text = "Hlavní okno aplikace";
                if (Enviroment.JsemNaProseku())
                    CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes designer components before the base class disposes the form.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOstatni = new System.Windows.Forms.StatusBarPanel();
            this.pnlLoginInfo = new System.Windows.Forms.StatusBarPanel();
            this.pnlUzivatel = new System.Windows.Forms.StatusBarPanel();
            this.pnlUcetniRok = new System.Windows.Forms.StatusBarPanel();
            this.pnlUcetniObdobi = new System.Windows.Forms.StatusBarPanel();
            this.pnlWorkingText = new System.Windows.Forms.StatusBarPanel();
            this.splitter1 = new CYVETO.WinControls.Basic.AvSplitter();
            this.StatusBar1 = new CYVETO.WinControls.Basic.AvStatusBar();
            this.pnlZastup = new System.Windows.Forms.StatusBarPanel();
            this.mainHelpProvider = new System.Windows.Forms.HelpProvider();
            this.pictureDoPozadi = new CYVETO.WinControls.Basic.AvPictureBox();
            this.panelProAgendy = new CYVETO.WinControls.Basic.AvPanel();
            this.panelProRamecek = new panelProMDIContainer();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOstatni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLoginInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUzivatel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUcetniRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUcetniObdobi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWorkingText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlZastup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDoPozadi)).BeginInit();
            this.panelProAgendy.SuspendLayout();
            this.panelProRamecek.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOstatni
            // 
            this.pnlOstatni.Name = "pnlOstatni";
            this.pnlOstatni.Text = "Ostatní:";
            this.pnlOstatni.Width = 80;
            // 
            // pnlLoginInfo
            // 
            this.pnlLoginInfo.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.pnlLoginInfo.Name = "pnlLoginInfo";
            this.pnlLoginInfo.Text = "Login:";
            this.pnlLoginInfo.Width = 45;
            // 
            // pnlUzivatel
            // 
            this.pnlUzivatel.Name = "pnlUzivatel";
            this.pnlUzivatel.Text = "Uživatel:";
            this.pnlUzivatel.Width = 200;
            // 
            // pnlUcetniRok
            // 
            this.pnlUcetniRok.Name = "pnlUcetniRok";
            this.pnlUcetniRok.Text = "Účetní rok:";
            this.pnlUcetniRok.Width = 200;
            // 
            // pnlUcetniObdobi
            // 
            this.pnlUcetniObdobi.Name = "pnlUcetniObdobi";
            this.pnlUcetniObdobi.Text = "Účetní období:";
            this.pnlUcetniObdobi.Width = 130;
            // 
            // pnlWorkingText
            // 
            this.pnlWorkingText.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.pnlWorkingText.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.pnlWorkingText.Name = "pnlWorkingText";
            this.pnlWorkingText.Width = 110;
            // 
            // splitter1
            // 
            this.splitter1.CaraVykreslovani = CYVETO.WinControls.Basic.AvSplitter.CaraVykreslovaniEnum.Automaticky;
            this.splitter1.Location = new System.Drawing.Point(112, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 273);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // StatusBar1
            // 
            this.StatusBar1.Location = new System.Drawing.Point(0, 546);
            this.StatusBar1.Name = "StatusBar1";
            this.StatusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.pnlUzivatel,
            this.pnlOstatni,
            this.pnlLoginInfo,
            this.pnlUcetniRok,
            this.pnlUcetniObdobi,
            this.pnlZastup,
            this.pnlWorkingText});
            this.StatusBar1.ShowPanels = true;
            this.StatusBar1.Size = new System.Drawing.Size(792, 20);
            this.StatusBar1.TabIndex = 3;
            // 
            // pnlZastup
            // 
            this.pnlZastup.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.pnlZastup.MinWidth = 0;
            this.pnlZastup.Name = "pnlZastup";
            this.pnlZastup.Width = 10;
            // 
            // pictureDoPozadi
            // 
            this.pictureDoPozadi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureDoPozadi.Location = new System.Drawing.Point(0, 0);
            this.pictureDoPozadi.Name = "pictureDoPozadi";
            this.pictureDoPozadi.Size = new System.Drawing.Size(790, 544);
            this.pictureDoPozadi.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureDoPozadi.Skryta = true;
            this.pictureDoPozadi.TabIndex = 0;
            this.pictureDoPozadi.TabStop = false;
            // 
            // panelProAgendy
            // 
            this.panelProAgendy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProAgendy.Controls.Add(this.pictureDoPozadi);
            this.panelProAgendy.Location = new System.Drawing.Point(1, 1);
            this.panelProAgendy.Name = "panelProAgendy";
            this.panelProAgendy.Size = new System.Drawing.Size(790, 544);
            this.panelProAgendy.TabIndex = 0;
            // 
            // panelProRamecek
            // 
            this.panelProRamecek.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelProRamecek.Controls.Add(this.panelProAgendy);
            this.panelProRamecek.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProRamecek.Location = new System.Drawing.Point(0, 0);
            this.panelProRamecek.Name = "panelProRamecek";
            this.panelProRamecek.Size = new System.Drawing.Size(792, 546);
            this.panelProRamecek.TabIndex = 0;
            // 
            // MainMdiContainer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.panelProRamecek);
            this.Controls.Add(this.StatusBar1);
            this.IsMdiContainer = true;
            this.Name = "MainMdiContainer";
            this.Text = "Hlavní okno aplikace";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MainMdiContainer_Load);
            this.Resize += new System.EventHandler(this.MainMdiContainer_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOstatni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLoginInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUzivatel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUcetniRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUcetniObdobi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWorkingText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlZastup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDoPozadi)).EndInit();
            this.panelProAgendy.ResumeLayout(false);
            this.panelProRamecek.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// metoda pridava do statusbaru ostatni status bary (pred panel zastupu).
        /// </summary>
        /// <param name="customPanel">Custom panel.</param>
        public void AddStatusPanel(StatusBarPanel customPanel) {
            // Custom panels go just before the substitution panel, so the working-text panel stays
            // last and keeps its stretching position.
            int i = StatusBar1.Panels.IndexOf(pnlZastup);
            StatusBar1.Panels.Insert(i, customPanel);
        }


        #region Spusteni/prepnuti agendy
        /// <summary>
        /// spusti podagendu
        /// </summary>
        /// <param name="ag"></param>
        public static void SpustPodAgendu(IDefiniceAgendy ag) {
            // With the web interface the agenda starts without a host form and its web layer is
            // asked to refresh its list; otherwise the main window starts it or switches to it.
            if (WinControls.Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim) {
                Agendy.SpustAgendu(ag, (IFormProAgendu)null);
                if (ag is PraAgenda) {
                    ((PraAgenda)ag).WebovaNadstavba.RefreshSeznam = true;
                }
            } else hlavniOknoAplikace.SpustNeboPrepniNaAgendu(null, ag);
        }

        void SpustNeboPrepniNaAgendu(string uid, object e) {
            // Messages are pumped before and after so the menu closes and the result is painted.
            AvApplicationDoEvents();
            // The NovaAgenda marker opens the agenda list; any other uid starts the definition
            // passed in e, and the uid itself is not used further.
            if (uid == AvSeznamAgend.NovaAgenda) {
                ZobrazSeznamAgendThis();
            } else {
                Agendy.SpustAgendu((IDefiniceAgendy)e, this);
                nastavMenuItemEnabled(mnuZavritAgendu, Agendy.SpusteneAgendy.Count > 0);
            }
            AvApplicationDoEvents();
        }

        #region sprava seznamu agend
        /// <summary>
        /// Agenda-list dialog cached across calls; a failure in ZobrazSeznamAgendThis drops it and
        /// VymazKesProFrmSeznamAgendThis closes it.
        /// </summary>
        private static frmSeznamAgend frmSezAg = null;


        public static void ZobrazSeznamAgendThis() {
            string tmpCek = CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.NahodOkno("Probíhá načítání seznamu agend.", false);
            try {
                // The agenda list is reloaded for the session on every call, and the cached dialog
                // is refreshed from it.
                Agendy.NactiSeznamAgend(Session.Current.ID);
                if (frmSezAg == null) {
                    frmSezAg = new frmSeznamAgend();
                }
                frmSezAg.MuzesSeDisposnout = false;
                
                frmSezAg.NastavSiCoPotrebujes();
                // The waiting window is closed before the modal dialog; clearing tmpCek keeps
                // finally from closing it again.
                CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(tmpCek);
                tmpCek = null;
              
                // When the list offers exactly one item, it starts straight away without showing
                // the dialog.
                if (frmSezAg.OnlyOneItem != null) {
                    Agendy.SpustAgendu((IDefiniceAgendy)frmSezAg.OnlyOneItem, HlavniOknoAplikace);
                } else {
                    frmSezAg.ShowDialog();
                    if (frmSezAg.SelectedItem != null) {
                        Agendy.SpustAgendu((IDefiniceAgendy)frmSezAg.SelectedItem, HlavniOknoAplikace);
                    }
                }
            } catch (Exception E) {
                // On error the cached dialog is dropped so the next call builds a new one.
                frmSezAg = null;
                CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            } finally {

                if (tmpCek!= null) {
                    CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno.ShodOkno(tmpCek);
                }
            }
        }

        public static void VymazKesProFrmSeznamAgendThis() {
            // Clears the cached list, then closes and drops the cached dialog after setting its
            // MuzesSeDisposnout flag to true.
            Agendy.ClearSeznamAgend();
            if (frmSezAg != null) {
                frmSezAg.MuzesSeDisposnout = true;
                frmSezAg.Close();
                frmSezAg = null;
            }
        }
        #endregion
        #region zavreni agendy

        /// <summary>
        /// metoda, ktera zavre agendu se vsim vsudy
        /// </summary>
        /// <param name="idAgendy"></param>
        public void ZavriAgenduSeVsimVsudy(string idAgendy) {
            // Null or empty IDs are skipped, but the Close menu item is updated in every case.
            if (idAgendy != null && idAgendy != "") {
                try {

                    PraAgenda ag = (PraAgenda)Agendy.SpusteneAgendy[idAgendy];
                    // In TestAutomat mode sub-agendas are closed first, recursively, until
                    // ExistPodAgendy returns null.
                    if (AvTrace.UserType == AvTrace.UserTypeEnum.TestAutomat) {
                        PraAgenda tmppod = Agendy.SpusteneAgendy[ag.ID].ExistPodAgendy();
                        while (tmppod != null) {
                            ZavriAgenduSeVsimVsudy(tmppod.ID);
                            tmppod = Agendy.SpusteneAgendy[ag.ID].ExistPodAgendy();
                        }
                    }
                    AvApplicationDoEvents();

                    // Only fully built agendas are closed, and only after
                    // zeptejSeNaUkonceniNacitani allows it; otherwise the agenda stays open and
                    // callers detect this by the unchanged count.
                    if (ag.AgendaJeHotovaSestavena && zeptejSeNaUkonceniNacitani(idAgendy)) {
                        CekaciOkno.ZmenText("Ukládám nastavení agendy: " + Agendy.SpusteneAgendy[idAgendy].NadpisNadAgendou);
                        try {
                            // The event handlers attached in addToSeznam are removed before
                            // closing; errors here are reported only when
                            // Enviroment.JsemNaProseku() is true.
                            ag.ZmenaProbihaZpracovaniDatEvent -= new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
                            if (ag.Seznam != null && ag.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                                ((ISeznamSCudlySeVsemaVlastnostma)ag.Seznam).ProbihaNacitaniDatEvent
                                    -= new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
                            }
                        } catch (Exception E) {
                            if (Enviroment.JsemNaProseku()) {
                                CYVETOErrors.UserErrors(E);
                            }
                        }
                        // Closing itself is done by Agendy.ZavriAgendu with this form as the host.
                        Agendy.ZavriAgendu(ag, this);
                        AvApplicationDoEvents();
                    }
                    ag = null;
                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E);
                }
            }
            nastavMenuItemEnabled(mnuZavritAgendu, Agendy.SpusteneAgendy.Count > 0);
        }

        public void ZavriAgendu(string uid) {
            // Teardown order: list entry, recursive control cleanup, registry key, removal from
            // both parents, then the frame's own RemoveFromAll.
            SpusteneAgendy.RemoveItem(uid);
            AvFramesSeznamDetail avSeznamDetail = VratFramesSeznamDetailAgendy(uid);
            KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(avSeznamDetail);
            tabulkaObjektu.Remove(uid + "SD");

            panelProAgendy.Controls.Remove(avSeznamDetail);
            Controls.Remove(avSeznamDetail);
            avSeznamDetail.RemoveFromAll(uid);
            // The title is rebuilt only when no agenda remains selected.
            if (SpusteneAgendy.SelectedItems.Length < 1)

                NastavSiNadpisNadForm();
        }


        private void ZavriAgendy() {
            string tmpCek = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
            try {
                // i is never advanced, so the first running agenda is closed repeatedly; if it
                // refuses and the count stays the same the loop stops, so with three running and
                // the first refusing, all three stay open.
                int i = 0;
                while (i < Agendy.SpusteneAgendy.Count) {
                    int pocetNyni = Agendy.SpusteneAgendy.Count;
                    ZavriAgenduSeVsimVsudy(Agendy.SpusteneAgendy[i].ID);
                    if(pocetNyni == Agendy.SpusteneAgendy.Count) break;
                }
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            } finally {
                CekaciOkno.ShodOkno(tmpCek);
            }
        }

        private void kontrolaPredClosem(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AvApplicationDoEvents();
            string tmpCek = CekaciOkno.NahodOkno("Ukládám nastavení agend...");
            try
            {
                // Agendas are closed from the last to the first in the list's sorted order.
                string[] konecneAgendy = SpusteneAgendy.VratIDSerazenychAgend();
                for (int i = konecneAgendy.Length - 1; i > -1; i--)
                {
                    if (konecneAgendy[i] != null)
                    {
                        int pocetNyni = Agendy.SpusteneAgendy.Count;
                        CekaciOkno.ZmenText("Ukládám nastavení agendy: " + Agendy.SpusteneAgendy[konecneAgendy[i]].NadpisNadAgendou);
                        PraAgenda ag = Agendy.SpusteneAgendy[konecneAgendy[i]];
                        try {
                            ag.ZmenaProbihaZpracovaniDatEvent -= new PraAgenda.ZmenaProbihaZpracovaniDatDelegate(agenda_ZmenaProbihaZpracovaniDatEvent);
                            if (ag.Seznam != null && ag.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                                ((ISeznamSCudlySeVsemaVlastnostma)ag.Seznam).ProbihaNacitaniDatEvent
                                    -= new ProbihaNacitaniDatDelegate(MainMdiContainer_ProbihaNacitaniDatEvent);
                            }
                        } catch (Exception E) {
                            if (Enviroment.JsemNaProseku()) {
                                CYVETOErrors.UserErrors(E);
                            }
                        }
                        Agendy.ZavriAgendu(ag, this);
                        // If any agenda stays open, closing the window is cancelled and the loop
                        // stops, leaving the remaining agendas open.
                        if (pocetNyni == Agendy.SpusteneAgendy.Count)//znamena neskoncili jsme
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                }
                // Once all agendas are closed, closing is marked as started (the title then shows
                // it), options and cached configuration are saved and the user is logged out.
                if (!e.Cancel)
                {
                    AvInvoke(new WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavVInvokeUkonc));
                    AvApplicationDoEvents();
                    NastavSiNadpisNadForm();
                }
                AvApplicationDoEvents();
                if (!e.Cancel)
                {
                    SaveOptionToXML();
                    CYVETO.CYVETOFramework.TransparentProxy.cXmlConfigClientCache.UlozNastaveni();
                    Rights.cLoginTools.Logout();
                    AvApplicationDoEvents();
                }
            }
            catch (System.Exception E)
            {
                // Errors are swallowed except a transport-level message while closing has not yet
                // started, which is rethrown.
                if (!Enviroment.ZaviraniAplikaceZahajenoB && E.Message.IndexOf("A transport-level error has occurred when sending the request to the server.") != -1)
                {
                    throw;
                }
            }
            finally
            {
                CekaciOkno.ShodOkno(tmpCek);
            }
        }

        private void nastavVInvokeUkonc() {
            // Marks application closing as started; the title and error handling check this state.
            CYVETO.CYVETOFramework.Enviroment.NastavZaviraniAplikaceZahajeno();
            AvApplicationDoEvents();
        }

        protected virtual void SmazTempAdresare() {
            // Report temp files created more than two days before this run are deleted: a file
            // created three days ago goes, one created yesterday stays; files that fail to delete
            // are skipped.
            DateTime run = DateTime.Now;
            string tempAdresar = CYVETO.WinControls.Report.Utility.GetTempPathProSestavy();
            if (Directory.Exists(tempAdresar)) {
                string[] files = Directory.GetFiles(tempAdresar);
                foreach (string file in files) {
                    FileInfo tmpFileInfo = new FileInfo(file);
                    if (tmpFileInfo.CreationTime.AddDays(2) < run) {
                        try {
                            File.Delete(file);
                        } catch { }
                    }
                }
            }
        }

        protected virtual void SpustAutomatickeAkce(bool load_poprve) {
            // On the first login the keep-alive and periodic save are attached to the timer event,
            // plus the period and custom status refreshes; later calls only rewire the message
            // check.
            if (load_poprve) {
                try {
                    if (Enviroment.LogujOdhlasovani) {
                        File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                            string.Format("SpustAutomatickeAkce load_poprve now: {0} | sessionid: {1} | MachineName: {2} | UserName: {3} | GetAppPath: {4} | CurrentDirectory: {5}\r\n",
                            DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(),
                            Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                            ));
                    }
                } catch (Exception) { }
                ClientRefreshEvent += new EventHandler(ActiveUserRevival);
                ClientRefreshEvent += new EventHandler(UlozNastaveniPrubezne);
                if (loadBeziPoprve) {
                    ClientRefreshEvent += new EventHandler(RefreshUcetniObdobiStatusBar);
                    ClientRefreshEvent += new EventHandler(RefreshCustomStatusBar);
                }
                SmazTempAdresare();
            } else {
                // Removing a handler that is not subscribed does nothing, so this keeps the
                // message handler from being added twice on later logins.
                ClientRefreshEvent -= new EventHandler(vratNoveZpravy);
            }
            try {
                // The message check runs once at once; its timer handler is attached only if that
                // first call succeeds.
                IZServe.NoveZpravy(true);
                ClientRefreshEvent += new EventHandler(vratNoveZpravy);
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }

        private void nastavDatum()
        {
            AvTrace.WriteToTrace("Begin nastavovani_formatu_datumu", null, Session.Current.ID.ToString());
            if (!Enviroment.BezimBezDatabaze)
            {
                try
                {
                    // Client and server cultures start from LCID 1029 (Czech); the client decimal
                    // separator comes from MathEx and the percent separator copies it.
                    CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat = new System.Globalization.CultureInfo(1029, false);

                    CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator = MathEx.GetOddelovacDesMist();
                    CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.PercentDecimalSeparator = CYVETO.CYVETOFramework.Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator;

                    CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat = new System.Globalization.CultureInfo(1029, false);
                    // Defaults "." and "d.M.yyyy" stay in effect if reading the server format
                    // fails.
                    CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.DateSeparator = ".";
                    CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.ShortDatePattern = "d.M.yyyy";
                    #region oddelovace podle SQL serveru

                    AvTrace.WriteToTrace("Begin nacteni_a_replace_GetTableStringFromSrv", null, Session.Current.ID.ToString());
                    // The server returns strings from which the date order, separator and decimal
                    // separator are read.
                    string[] datum = cBaseDataCommunication.VratDatumNaSQLServeruVeStringu(Session.Current.ID);
                    AvTrace.WriteToTrace("End nacteni_a_replace_GetTableStringFromSrv", null, Session.Current.ID.ToString());
                    string tmprolik = "yyyy";
                    // In the second string, a missing "2003" switches the year to "yy", a missing
                    // "01" the month to "M", and a missing "07" the day to "d".
                    if (datum[1].IndexOf("2003") == -1) {
                        tmprolik = "yy";
                    }
                    string tmpmesic = "MM";
                    if (datum[1].IndexOf("01") == -1) {
                        tmpmesic = "M";
                    }
                    string tmpdatum = "dd";
                    if (datum[1].IndexOf("07") == -1) {
                        tmpdatum = "d";
                    }

                    string oddelovac;
                    // The separator is the character just before "12" if it is not at the start,
                    // otherwise the one before "31"; for an input such as "31.12.2003" "12" is at
                    // index 3, so the separator is ".".
                    if (datum[0].IndexOf("12") > 0) {
                        oddelovac = datum[0][datum[0].IndexOf("12") - 1].ToString();
                    } else {
                        oddelovac = datum[0][datum[0].IndexOf("31") - 1].ToString();
                    }

                    string oddelove = "dd.MM.yyyy";
                    // "03" past index 5 means the year is last: "31" at index 0 gives
                    // day-month-year, otherwise month-day-year; for "31.12.2003" with full parts
                    // this yields "dd.MM.yyyy".
                    if (datum[0].IndexOf("03") > 5) {
                        if (datum[0].IndexOf("31") == 0)
                            oddelove = tmpdatum + oddelovac + tmpmesic + oddelovac + tmprolik;
                        else
                            oddelove = tmpmesic + oddelovac + tmpdatum + oddelovac + tmprolik;
                    } else if (datum[0].IndexOf("03") > 2) {
                        oddelove = "-1";
                    } else if (datum[0].IndexOf("31") == 3 || datum[0].IndexOf("31") == 5) {
                        oddelove = tmprolik + oddelovac + tmpdatum + oddelovac + tmpmesic;
                    } else {
                        oddelove = tmprolik + oddelovac + tmpmesic + oddelovac + tmpdatum;
                    }

                    if (oddelove != "-1") {
                        CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.DateSeparator = oddelovac;
                        CYVETO.CYVETOFramework.Enviroment.DateTimeFormat.ShortDatePattern = oddelove;
                    } else {
                        AvMessageBox.Show("SQL Server má nastaven formát datumu, který není možno konvertovat.\n\rSystém může pokračovat nekorektně.\n\r\n\rInformujte správce systému.\n\r\n\rProblém lze odstranit nastavením jiného formátu datumu na serveru nebo clientu (nejlépe na stejný),\n\rpopřípadě natavením načítání dat na DataSet.",
                            "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // The server decimal separator is the character right after the first "92" in
                    // the third string; for "92,5" that is ",".
                    CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.NumberDecimalSeparator = datum[2][datum[2].IndexOf("92") + 2].ToString();
                    CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.PercentDecimalSeparator = CYVETO.CYVETOFramework.Enviroment.ServerCultureFormat.NumberFormat.NumberDecimalSeparator;
                    #endregion
                }
                catch (SqlException E)
                {
                    // SQL Server error 2812 means the stored procedure was not found, so a
                    // specific warning is shown; other SQL errors are reported.
                    if (E.Number == 2812)
                    {
                        AvMessageBox.Show("Při optimalizaci nastavení formátu datumu a čísel došlo k chybě :\n\rnenalezena SQL procedura 'dsp_ZjistiNastaveniDatumuACisla_select'\n\r\n\rSystém může pokračovat nekorektně.\n\r\n\rInformujte správce systému.\n\r\n\rProblém lze odstranit nastavením jiného formátu datumu na serveru nebo clientu (nejlépe na stejný),\n\rpopřípadě natavením načítání dat na DataSet.",
                            "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else {
                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, (DBString)"");
                    }
                }
                catch (Exception E)
                {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                }
                // Cleared even after an error, so the format is not read again on later logins.
                datumPanna = false;

                AvTrace.WriteToTrace("End nastavovani_formatu_datumu", null, Session.Current.ID.ToString());
            }
        }
        #region WriteStatusnibar

        private void invokeNastavimeStatusBarVeVlakne()
        {
            // Skipped in the reduced status-bar layouts, which do not have the three panels
            // addressed below.
            if (this.nastavovatStatusBar)
            {
                // Panels[1] shows the product version at first and is replaced by the
                // database-recorded version when a database is used.
                StatusBar1.Panels[1].Text = "Verze programu: " + System.Windows.Forms.Application.ProductVersion.ToString();
                StatusBar1.Panels[0].Text = "Uživatel: " + Session.Current.LoginName.ToString() + " (" + Session.Current.JmenoZamestnance.ToString() + ")";

                StatusBar1.Panels[2].Text = "žádné SQL připojení";

                // While substituting for someone, the substitution panel names that user;
                // otherwise it is cleared.
                if (Session.Current.Zastup == InnerSession.TypZastupu.ZastupujeSe) {
                    pnlZastup.Text = "Zastupovaný uživatel: " + Session.Current.LoginName_zastupovany.ToString() + " (" + Session.Current.JmenoZamestnance_zastupovany.ToString() + ")";
                } else {
                    pnlZastup.Text = "";
                }

                if (!Enviroment.BezimBezDatabaze) {
                    // The application version is read from the objects-version table by a fixed
                    // name and the type "Aplikace"; with no matching row the version text stays
                    // empty.
                    Hashtable kolekceProVerze = new Hashtable();
                    kolekceProVerze.Add("name", "LanbeVan");
                    kolekceProVerze.Add("type_object", "Aplikace");
                    DataTable tabVer = cBaseDataCommunication.VratTabulkuZSQL(null, "adm_Objects_version", Session.Current.ID, null, kolekceProVerze, false);
                    string ver = "";
                    if (tabVer.Rows.Count > 0) {
                        ver = tabVer.Rows[0]["version"].ToString();
                    }
                    StatusBar1.Panels[1].Text = "Verze: " + ver;
                    DBString tmp = Session.Current.DbAlias;
                    // Panels[2] shows the database alias, or a placeholder text when the session
                    // has none.
                    if (!tmp.IsNull) {
                        StatusBar1.Panels[2].Text = Session.Current.DbAlias.ToString();
                    } else {
                        StatusBar1.Panels[2].Text = "neznámé SQL připojení";
                    }

                    // After the version the year, period and custom panels are refreshed as well.
                    RefreshUcetniRokStatusBar();
                    RefreshCustomStatusBar(null, null);
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses; it is also attached to the refresh timer on the first login.
        /// </summary>
        protected virtual void RefreshCustomStatusBar(object o, EventArgs e) { }

        private void nastavimeStatusBarVeVlakne()
        {
            try
            {
                // Thread entry that marshals the status-bar update to the UI thread; a thread
                // abort is reset so it does not spread further.
                AvInvoke(new WinControls.Utils.InvokeDelegates.EmptyDelegate(invokeNastavimeStatusBarVeVlakne));
            }
            catch (ThreadAbortException)
            {
                SharedFramework.ResetAbort();
            }
        }
        #endregion

        /// <summary>
        /// kontrola verzi a diagnostika databaze po spusteni, spousti se ve vlakne
        /// </summary>
        private void kontrolaPoSpusteniVeVlakne()
        {
            try
            {
                string seson = null;
                frmAbout a = null;
                try
                {
                    // The session ID is captured so a later error message is shown only if the
                    // same session is still active.
                    seson = Session.Current.ID.ToString();
                    if (seson.ToLower() == Session.Current.ID.ToString().ToLower())
                    {
                        a = getFrmAbout("");

                        // Client-server with a hard version check runs the full check (state 3),
                        // client-server otherwise database diagnostics (2), and local mode the
                        // version check only (1); the title is rebuilt before each check starts.
                        if (Enviroment.BezimClientServer)
                        {
                            if (AvTrace.VersionHardCheck)
                            {
                                probihaKontrolaVerziADBDiag = 3;
                                NastavSiNadpisNadForm();
                                a.KontrolaPoSpusteni();
                            }
                            else
                            {
                                probihaKontrolaVerziADBDiag = 2;
                                NastavSiNadpisNadForm();
                                a.ZkontrolujDBDiag();
                            }
                        }
                        else {
                            probihaKontrolaVerziADBDiag = 1;
                            NastavSiNadpisNadForm();
                            a.ZkontrolujVerze();
                        }
                    }
                }
                catch (OnlyMessageBoxException E)
                {
                    // A message-only exception is shown only if the application is not closing and
                    // the same session still exists.
                    if (!Enviroment.ZaviraniAplikaceZahajenoB)
                    {
                        if (!Session.Current.ID.IsNull)
                        {
                            if (seson.ToLower() == Session.Current.ID.ToString().ToLower())
                            {
                                // Waiting windows are hidden while the message and the About
                                // dialog, set to TopMost, are shown, then restored.
                                Hashtable pole = CekaciOkno.HideAllWorkingWindow();
                                try
                                {
                                    probihaKontrolaVerziADBDiag = 0;
                                    NastavSiNadpisNadForm();
                                    InfoWindow.UserInfo(E.Message, "\n\r Podrobné informace naleznete v okně O aplikaci.", Session.Current.ID, true);
                                    if(a != null) { a.TopMost=true; a.ShowDialog(); }
                                }
                                catch (Exception E2)
                                {
                                    CYVETOErrors.UserErrors(E2);
                                }
                                CekaciOkno.ShowAllWorkingWindow(pole);
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // A thread abort is reset so it does not end the thread with an error.
                    SharedFramework.ResetAbort();
                }
                catch (Exception E)
                {
                    if (!Enviroment.ZaviraniAplikaceZahajenoB)
                    {
                        CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                    }
                }
            }
            finally {
                // The title indicator is cleared when the check ends, unless the application is
                // closing.
                if (!Enviroment.ZaviraniAplikaceZahajenoB && probihaKontrolaVerziADBDiag > 0)
                {
                    probihaKontrolaVerziADBDiag = 0;
                    NastavSiNadpisNadForm();
                }
            }
        }
        #endregion
        #endregion


        #region Zavolani Ui pri loadu aplikace
        /// <summary>
        /// prihlaseni uzivatele a nastaveni aplikace po prihlaseni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainMdiContainer_Load(object sender, EventArgs e) {
            
            // The session ID from before login is kept only for the trace line.
            DBGuid guidTmp = Session.Current.ID;
            CekaciOkno.ZobrazovatFrmWorking = true;
            string tmpGuidForFrmWorking = CekaciOkno.NahodOkno("Probíhá přihlášení...");
            // The waiting window from the constructor is closed first, so it does not stay up
            // during the login dialog.
            if (guidProFrmWorkingKonstruktor != null && guidProFrmWorkingKonstruktor != "") {
                HideFrmWorkingForLogin(guidProFrmWorkingKonstruktor);
            }
            try {
                #region 1. Login
                // The flag passed to login is true when the form's own Load event raised this call
                // (sender is the form) or when the automat logs in automatically; from the login
                // menu item it is false.
                bool prihlasen = this.GetType() == sender.GetType() || AvTrace.UserType == AvTrace.UserTypeEnum.TestAutomat && AvTrace.Automat.AutomatickyZalogovat;
                prihlasen = cLoginTools.Login(prihlasen);

                // Login and logout items swap states; the session-dependent items follow the
                // result.
                nastavMenuItemEnabled(mnuLogin, !prihlasen);
                nastavMenuItemEnabled(mnuLogout, prihlasen);
                nastavMenuItemEnabled(mnuZmenaPrav, prihlasen);
                nastavMenuItemEnabled(mnuZmenaHesla, prihlasen);
                nastavMenuItemEnabled(mnuOProgramu, prihlasen);
                nastavMenuItemEnabled(mnuUserClipboard, prihlasen);
                nastavMenuItemEnabled(mnuOtevritAgendu, prihlasen);                
                nastavMenuItemEnabled(mnuSestavy, prihlasen);

                // The window bounds are published for other components.
                CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize = new Rectangle(this.Location, this.Size);
                #endregion
                #region 2. Po prihlaseni
                if (prihlasen) {
                    try {
                        #region prepnuti ucetniho roku
                        try {   
                            if (Enviroment.LogujOdhlasovani) {
                                File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                                    string.Format("MainMdiContainer_Load now: {0} | sessionid: {1} | old sessionid: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n", 
                                    DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(),
                                    guidTmp.IsNull ? "null" : guidTmp.ToString(), 
                                    Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                                    ));
                            }
                        } catch (Exception) { }
                        // The session's current year is remembered so switching back to it stores
                        // an empty value.
                        puvodniUcetniRok_id = Session.Current.CUcetniRok_id.ToString();
                        bool nenastaven = false;
                       
                        // "nic" marks a missing setting; a missing or empty saved year can be
                        // replaced by the first year in state 'A' that differs from the current
                        // one, if the customisation asks for that.
                        string ucr_id = AvClientUserConfigSingl.GetProperty("ApplicationSettings\\UcetniRok", "nic");
                        DataTable tmp;
                        if(ucr_id == "nic" || String.IsNullOrEmpty(ucr_id)) {
                            if (WinControls.Prizpusobeni.HlavniTrida.Instance.PoPrihlaseniPrepnoutDoAktualUcRoku)
                            { 
                                tmp = cBaseDataCommunication.VratTabulkuZSQL("cUcetniRok", Session.Current.ID,
                                    " upper(UR.stav) = 'A' and lower(cast(UR.id as varchar(36))) != '" + puvodniUcetniRok_id.ToLower() + "'", null);
                                if (tmp != null && tmp.Rows.Count > 0) {
                                    // nastavovani aktualniho uc roku jako defaulniho
                                    ucr_id = tmp.Rows[0]["id"].ToString();
                                    nenastaven = true;
                                    puvodniUcetniRok_id = ucr_id;
                                }
                            }
                        }
                        

                        if (ucr_id != "nic" && !String.IsNullOrEmpty(ucr_id)) {
                            Guid ucrGuid;
                            // A year picked here is switched to directly; a saved one must parse
                            // as a Guid and still exist in the year table, otherwise it is
                            // ignored.
                            if (nenastaven || Guid.TryParse(ucr_id, out ucrGuid) && CYVETODataCommunication.GetResultRowCountFromDataStore("cUcetniRok", Session.Current.ID,
                                " lower(cast(UR.id as varchar(36))) = '" + ucrGuid.ToString() + "'", (CYVETODataCommunication.CYVETODataProviderParameters)null) > 0)
                            {
                                    try {
                                        PrepniNaUcetniRok(ucr_id, false);
                                    }
                                    catch (Exception E)
                                    {
                                        CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                                    }
                                }
                        }
                        #endregion
                            
                        #region 2.1 kontrola po spusteni
                        // The version and database check runs in the background only for plain
                        // users with a database.
                        if (AvTrace.UserType == AvTrace.UserTypeEnum.Uzivatel && !Enviroment.BezimBezDatabaze) {
                            Thread kontString = new Thread(new ThreadStart(kontrolaPoSpusteniVeVlakne));
                            kontString.Start();
                        }
                        #endregion
                        #region 3. Nastaveni statusu bar
                        // The status bar is filled from a background thread that marshals to the
                        // UI thread.
                        Thread statBar = new Thread(new ThreadStart(nastavimeStatusBarVeVlakne));
                        statBar.Start();
                        #endregion
                        #region 4. Nastaveni z options
                        // User options are read next; the list's hidden state is applied and
                        // mirrored in the menu.
                        ReadOptionFromXML();
                        if (SpusteneAgendy.JeSchovan)
                        {
                            SpusteneAgendy.SkryjSe();
                        }
                        nastavMenuItemChecked(mnuSchovavatSezSpustAgend, SpusteneAgendy.JeSchovan);
                        #endregion
                        #region 5. Nastaveni datumu
                        // Date and number formats are read from the server only once per process.
                        if (datumPanna)
                        {
                            nastavDatum();
                        }
                        #endregion
                        #region 7. Zavolani udalosti po prihlaseni
                        try {
                            // UserLogin subscribers run here; their errors are reported without
                            // stopping the load.
                            if (loginLogout1 != null)
                                loginLogout1();
                        } catch (Exception E) {
                            CYVETOErrors.UserErrors(E);
                        }
                        #endregion
                        int kolikAgend = 0;
                        AvApplicationDoEvents();
                        // The startup list is a "|"-separated list of agenda IDs from the user
                        // config.
                        string tmpAgendsStart = AvClientUserConfigSingl.GetProperty("SeznamAgend\\StartUp", "");
                        // The login waiting window is closed here; the returned null makes the
                        // call in finally do nothing.
                        tmpGuidForFrmWorking = HideFrmWorkingForLogin(tmpGuidForFrmWorking);
                        SpustAutomatickeAkce(loadBeziPoprve);
                        string frmwNetPath = Environment.GetFolderPath(Environment.SpecialFolder.System).ToLower().Replace("\\system32", "") + "\\Microsoft.NET\\Framework\\v4.0.30319";
                        bool frmwNetExist = false;
                        try {
                            // The framework counts as present when its folder exists with more
                            // than 100 files; if not, a log-only error is recorded and the user
                            // sees nothing.
                            if (Directory.Exists(frmwNetPath) && Directory.GetFiles(frmwNetPath).Length > 100) { frmwNetExist = true; }
                            if (!frmwNetExist) {
                                OnlyErrorLogException olE = new OnlyErrorLogException(
                                        string.Format("PC {0} - .Net Framework 4.0 absence. Os: {1}",
                                                    Environment.MachineName, Environment.OSVersion));
                                CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(
                                    olE, Session.Current.ID, Session.Current.LoginName);
                            }
                        } catch { }

                        if (loadBeziPoprve) {
                            // XML texts are loaded only on the first login.
                            StartUpUtils.NactiTextyXML();
                        }

                        #region 8. Otevreni agend po spusteni
          
                        if (tmpAgendsStart.Length == 0)
                        {
                            // With no startup list the agenda dialog opens at once (not in automat
                            // mode), and -1 keeps the later check from opening it again.
                            kolikAgend = -1;
                            if (AvTrace.UserType != AvTrace.UserTypeEnum.TestAutomat) {
                                mnuOtevritAgendu_Click(null, null);
                            }
                        }
                        else
                        {
                            string[] tmpArray = tmpAgendsStart.Split('|');
                            foreach (string agId in tmpArray) {
                                // Denied agendas are skipped without counting; each failed start
                                // shows a message and the loop goes on.
                                if (!Session.Current.Rights.IsAccessDeny(agId))
                                {
                                    try
                                    {
                                        kolikAgend++;
                                        SpustNeboPrepniNaAgendu(agId, AvSeznamDefinovanychAgend.VratDefiniciAgendy(agId));
                                        AvApplicationDoEvents();
                                    }
                                    catch (Exception E)
                                    {
                                        AvMessageBox.Show("Při pokusu o otevření agendy ze záložky po spuštění došlo k chybě.\r\n" + E.Message,
                                            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }
                        #endregion
                        // Later logins now take the non-first branches of SpustAutomatickeAkce.
                        loadBeziPoprve = false;
                        #region 9. Automat
                        
                        // The automat takes over in TestAutomat mode; otherwise, if every startup
                        // agenda was denied (count 0), the agenda dialog opens.
                        if(AvTrace.UserType == AvTrace.UserTypeEnum.TestAutomat) {
                            nastartujAutomatickeSpousteniAgend();
                        } else if (kolikAgend == 0) {
                            mnuOtevritAgendu_Click(null, null);
                        }

                        #endregion 
                    } catch (Exception E) {
                        // An InvisibleException with an empty message is passed on to the outer
                        // handler instead of being reported here with session details.
                        if (E is InvisibleException && E.Message == "")
                        {
                            throw E;
                        }
                        CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                    }
                }
                #endregion
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            } finally {
                // Closes the login waiting window if it is still open.
                tmpGuidForFrmWorking = HideFrmWorkingForLogin(tmpGuidForFrmWorking);
            }
        }

        public static string HideFrmWorkingForLogin(string guidProFrmWorkingPriPrihlaseni) {
            try {
                if (guidProFrmWorkingPriPrihlaseni != null) {
                    // Display is forced on while closing the window, then the previous setting is
                    // restored.
                    bool tmpZo = CekaciOkno.ZobrazovatFrmWorking;
                    CekaciOkno.ZobrazovatFrmWorking = true;
                    CekaciOkno.ShodOkno(guidProFrmWorkingPriPrihlaseni);
                    CekaciOkno.ZobrazovatFrmWorking = tmpZo;
                }
                // null is returned so callers can overwrite their handle, which makes repeated
                // calls do nothing.
                guidProFrmWorkingPriPrihlaseni = null;
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E);
            }
            return guidProFrmWorkingPriPrihlaseni;
        }
        #region metody pro novinky
        private void vratNoveZpravy (object o, EventArgs e) {
            if (!Enviroment.BezimBezDatabaze) {
                try {
                    // Checks for new messages on each tick; after a failure the handler removes
                    // itself so it does not fail on every tick.
                    IZServe.NoveZpravy(false);
                } catch (Exception E) {
                    ClientRefreshEvent -= new EventHandler(vratNoveZpravy);
                    CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                }
            }
        }
        #endregion
        #endregion

        #region logout/close
        private void MainMdiContainer_Closed(object sender, EventArgs e) { }

        /// <summary>
        /// virtual - vyvola udalost UserLogout
        /// </summary>
        protected virtual void OdhlasSeOdkudMuzes() {
            // Raises UserLogout for its subscribers.
            if (loginLogout2 != null) {
                loginLogout2();
            }
        }
        #endregion
        #region nastavimeMenu
        #region login logout

        public delegate void LoginLogoutDelegate();
        /// <summary>
        /// Backing delegates for the UserLogin and UserLogout events: loginLogout1 is invoked after
        /// login in Load, loginLogout2 at logout.
        /// </summary>
        LoginLogoutDelegate loginLogout1, loginLogout2;
        /// <summary>
        /// udalost vyvolana po prihlaseni uzivatele
        /// </summary>
        public event LoginLogoutDelegate UserLogin {
            add {
                loginLogout1 += value;
            }
            remove {
                loginLogout1 -= value;
            }
        }

        /// <summary>
        /// udalost vyvolana pri odhlaseni uzivatele
        /// </summary>
        public event LoginLogoutDelegate UserLogout {
            add {
                loginLogout2 += value;
            }
            remove {
                loginLogout2 -= value;
            }
        }


        private void mnuZmenaPrav_Click(object sender, System.EventArgs e) {
            // Renews the session with the current ID, using onZastupInfoNeed to ask for
            // substitution details, then reruns the after-login steps.
            Session.Current.NastavSiNoveSessionID(Session.Current.ID, "CYVETO.Client.MainMdiContainer.mnuZmenaPrav_Click",
                new InnerSession.OnZastupInfoNeed(onZastupInfoNeed), true);
            afterLogin();
        }

        private void afterLogin() {
            // Refreshes the status bar in the background, reloads the agenda list, rewires the
            // message check and opens the agenda dialog.
            Thread statBar = new Thread(new ThreadStart(nastavimeStatusBarVeVlakne));
            statBar.Start();
            Agendy.NactiSeznamAgend(Session.Current.ID);
            SpustAutomatickeAkce(loadBeziPoprve);
            mnuOtevritAgendu_Click(null, null);
        }

        private InnerSession.ZastupInfo onZastupInfoNeed(InnerSession sender, bool jeKohoZastupovat) {
            // Delegates to the login form, passing the session's LDAP roles and trusted flag.
            return frmLogin.OnZastupInfoNeed(sender, jeKohoZastupovat, Session.Current.LdapRoles, Session.Current.Trusted);
        }

        /// <summary>
        /// Menu handler for logout.
        /// </summary>
        private void MainMdiContainer_Logout(object sender, System.EventArgs e) { udelejLogOut(); }

        protected void udelejLogOut()
        {
            string tmpCek = CekaciOkno.NahodOkno("Probíhá odhlášení...");
            try {
                // Top menus are disabled during logout and re-enabled in finally.
                nastavMenuItemEnabled(mnuSoubor, false);
                nastavMenuItemEnabled(mnuVzhled, false);
                nastavMenuItemEnabled(mnuOkno, false);
                nastavMenuItemEnabled(mnuNapoveda, false);

                ZavriAgendy();
                // Logout goes on only when every agenda closed; otherwise the user stays logged in
                // with the remaining agendas.
                if (Agendy.SpusteneAgendy.Count == 0) {
                    try {
                        SaveOptionToXML();
                        CYVETO.CYVETOFramework.TransparentProxy.cXmlConfigClientCache.UlozNastaveni();
                    } catch (Exception E) {
                        CYVETOErrors.UserErrors(E);
                    }
                    try {
                        // UserLogout subscribers run before caches are cleared and before the
                        // server logout.
                        OdhlasSeOdkudMuzes();

                        CiselnikCacheTabulky.SmazCache();
                        usrClipBoard.FlushCache();
                    } catch (Exception E) {
                        CYVETOErrors.UserErrors(E);
                    }
                     
                    try {
                        Rights.cLoginTools.Logout();
                    } catch (Exception E) {
                        CYVETOErrors.UserErrors(E);
                    }

                    nastavMenuItemEnabled(mnuLogin, true);
                    nastavMenuItemEnabled(mnuLogout, false);
                    nastavMenuItemEnabled(mnuZmenaPrav, false);
                    nastavMenuItemEnabled(mnuZmenaHesla, false);
                    nastavMenuItemEnabled(mnuOtevritAgendu, false);
                    nastavMenuItemEnabled(mnuSestavy, false);

                    // Status panels show the logged-out state, with the machine name and product
                    // version in Panels[1].
                    StatusBar1.Panels[0].Text = "Uživatel: Nepřihlášen";
                    StatusBar1.Panels[1].Text = "PC name: " + Environment.MachineName + ", verze LanbeVan: " + System.Windows.Forms.Application.ProductVersion.ToString();
                    StatusBar1.Panels[2].Text = "";
                    RefreshUcetniRokStatusBar();

                    AvDefinicePopiskuKModulumAgendam.OdeberVsechnyPopisky();
                    #region obrazek v pozadi
					// The gradient colour and background return to their defaults.
					WinControls.Basic.AvStyle.GradientBaseColor = CYVETO.WinControls.Basic.AvStyle.GradientDefaultColor;
                    NastavObrazekDoPozadi(false, false, false, null, null, null);
                    #endregion
                    // The list, agenda-dialog cache and image-list caches are reset so the next
                    // user starts clean.
                    SpusteneAgendy.NastavDefault();
                    VymazKesProFrmSeznamAgendThis();
                    AvSeznamDefinovanychAgend.VymazCacheProVsechnyImageListy();
                    
                    #region vymazani cache uzivatelske konfigurace
                    // Cached user settings are cleared and change tracking is stopped.
                    CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
                    CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SledovatZmenyVUserConfig = false;
                    CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.VymazSledovaneZmeny();
                    #endregion
                }
                // Runs whether or not logout completed.
                nastavMenuItemEnabled(mnuZavritAgendu, Agendy.SpusteneAgendy.Count > 0);

                AvApplicationDoEvents();
                WinControls.Prizpusobeni.HlavniTrida.Instance.UzivatelOdhlasen();
                Refresh();
                
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            } finally {
                // Every waiting window is force-closed and the top menus are re-enabled, even
                // after an error.
                CekaciOkno.ShodOknoZaKazdouCenu();
                nastavMenuItemEnabled(mnuSoubor, true);
                nastavMenuItemEnabled(mnuVzhled, true);
                nastavMenuItemEnabled(mnuOkno, true);
                nastavMenuItemEnabled(mnuNapoveda, true);
            }
        }
        #endregion
        #region save ukladani konfigurace
        /// <summary>
        /// metoda, ktera provadi ulozeni nastaveni agendy uzivatele
        /// </summary>
        public void SaveOptionToXML(string uid) {
            try {
                // Errors, including a missing frame for the ID, are reported and not rethrown.
                AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(uid);
                uc.SaveOptionToXML();
            } catch (Exception E) {
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }
        /// <summary>
        /// metoda, ktera provadi nacteni nastaveni agendy uzivatele
        /// </summary>
        /// <param name="uid"></param>
        public void ReadOptionFromXML(string uid) {
            AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(uid);
            // Unknown IDs are ignored.
            if (uc != null) {
                uc.ReadOptionFromXML();
            }
        }

        public void SaveOptionToXML() {
            // Stored as "hidden|dock|large icons", for example "False|Left|True";
            // ReadOptionFromXML lowercases the value before parsing.
            AvClientUserConfigSingl.SetProperty("AvMainMdiContainer\\AgendyHideAble",
                SpusteneAgendy.JeSchovan.ToString() + "|" + SpusteneAgendy.Dock.ToString() + "|" + SpusteneAgendy.JsouZobrazenyVelkeIkony.ToString());
        }



        public void ReadOptionFromXML() {
            System.DateTime tis1 = DateTime.Now;

            string tx = "AvMainMdiContainer\\";
            // The default "false|left|true" means shown, docked left, large icons.
            string[] tp = AvClientUserConfigSingl.GetProperty(tx + "AgendyHideAble", "false|left|true").ToLower().Split('|');
            // The dock part is ignored in the New display mode; unknown values dock left.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.CYVETOZobrazeni != CYVETOAplication.CYVETOTypZobrazeni.New) {
                if (tp.Length > 1) {
                    switch (tp[1]) {
                        case "right":
                            SpusteneAgendy.Dock = DockStyle.Right;
                            break;
                        case "top":
                            SpusteneAgendy.Dock = DockStyle.Top;
                            break;
                        case "bottom":
                            SpusteneAgendy.Dock = DockStyle.Bottom;
                            break;
                        default:
                            SpusteneAgendy.Dock = DockStyle.Left;
                            break;
                    }
                }
            }
            // Large icons are used unless the third part is exactly "false".
            if (tp.Length > 2 && tp[2] == "false")
                SpusteneAgendy.JsouZobrazenyVelkeIkony = false;
            else
                SpusteneAgendy.JsouZobrazenyVelkeIkony = true;
            #region nacteni nastaveni uzivatele

            // Hiding is applied at once, not only stored.
            if (tp.Length > 0 && tp[0] == "true") {
                SpusteneAgendy.JeSchovan = true;
                SpusteneAgendy.SkryjSe();
            } else {
                SpusteneAgendy.JeSchovan = false;
                SpusteneAgendy.ZobrazSe();
            }
            // Waiting windows show only when the user setting is "true", replacing the forced
            // value set in the constructor.
            if (AvClientUserConfigSingl.GetProperty("ApplicationSettings\\ShowFrmWorking", "false").ToString().ToLower() == "true") {
                CekaciOkno.ZobrazovatFrmWorking = true;
            } else {
                CekaciOkno.ZobrazovatFrmWorking = false;
            }
            // The agenda start time can be shown only by developers or users with that right;
            // everyone else has it turned off.
            if (AvTrace.UserType == AvTrace.UserTypeEnum.Vyvojar || CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cParametrLanbeVan_ZobrazCasSpusteniAgendy_change")) {
                if (AvClientUserConfigSingl.GetProperty("ApplicationSettings\\ZobrazovatCasSpusteniAgendy", "false").ToString().ToLower() == "true") {
                    Agendy.ZobrazovatCasSpusteniAgendy = true;
                }
                else Agendy.ZobrazovatCasSpusteniAgendy = false;
            }
            else Agendy.ZobrazovatCasSpusteniAgendy = false;
            // User settings are saved unless the setting is explicitly "false".
            if (AvClientUserConfigSingl.GetProperty("ApplicationSettings\\UkladatUzivNastaveni", "true").ToString().ToLower() == "false") {
                AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = false;
            } else {
                AvClientUserConfigSingl.UkladatUzivatelskeNastaveni = true;
            }
            #endregion
            #region styl aplikace - barva

            // A custom gradient colour is "R|G|B"; anything other than three valid numbers falls
            // back to the default.
            string[] jevisModerni = AvClientUserConfigSingl.GetProperty(@"AvMainMdiContainer\XPStyleGradientColor", "").Split('|');
            bool xpPro = true;
            Color jeTunak = CYVETO.WinControls.Basic.AvStyle.GradientBaseColor;
            
            if (jevisModerni.Length == 3) {
                try {
					CYVETO.WinControls.Basic.AvStyle.GradientBaseColor = Color.FromArgb(
												Convert.ToInt32(jevisModerni[0]), Convert.ToInt32(jevisModerni[1]), Convert.ToInt32(jevisModerni[2]));
                    xpPro = false;
                } catch { }
            }
            if (xpPro) {
                CYVETO.WinControls.Basic.AvStyle.GradientBaseColor = CYVETO.WinControls.Basic.AvStyle.GradientDefaultColor;
            }

			// The form is repainted only when the colour actually changed.
			if (jeTunak.ToArgb() != CYVETO.WinControls.Basic.AvStyle.GradientBaseColor.ToArgb()) {
				AvApplicationDoEvents();
                Refresh();
            }

            #endregion
            if (!Enviroment.BezimBezDatabaze) {
            // Grid alignments are read only when a database is used.
            nastavZarovnani();
            } 
            #region nastaveni pozadi
            nastavPozadi();
            AvApplicationDoEvents();
            TimeSpan tis2 = DateTime.Now - tis1;
            #endregion
        }
        #endregion
        #endregion
        #region velikost okna
        private void MainMdiContainer_Resize(object sender, System.EventArgs e) {
            // Publishes the new bounds, recentres the clock and re-splits agendas shown side by
            // side.
            CYVETO.CYVETOFramework.Enviroment.MainMdiContainerSize = new Rectangle(Location, Size);
            nastavVelikostAPoziciHodin();
            nastavVelikostViceAgend();
        }
        #endregion
        #region pozadi - otevirani a skladani formu

        private void mnuOkno_Select(object sender, System.EventArgs e) {
            AvMenuItem item = (AvMenuItem)sender;
            // The item's UID is its index into openWindows; the array is cleared afterwards and
            // rebuilt the next time the menu opens.
            openWindows[Convert.ToInt32(item.UID)].Activate();
            openWindows = null;
        }
        #endregion
        #region pozadi vsechny veci z Options
        private void nastavPozadi()
        {
            try
            {
                // Fields are show|path|position|colour|clock|transparent; the default hides the
                // image, centres it and uses "neni" for no colour.
                string[] obrazek = AvClientUserConfigSingl.GetProperty(@"AvMainMdiContainer\BackgroundImage", "false||center|neni|false|false").Split(new char[] { '|' });
                bool hodiny = false;
                if (obrazek.Length > 4 && obrazek[4].ToLower() == "true")
                {
                    hodiny = true;
                }
                bool pruhledne = false;
                if (obrazek.Length > 5 && obrazek[5].ToLower() == "true")
                {
                    pruhledne = true;
                }

				bool zobraz = false;
				if (obrazek.Length > 0 && obrazek[0].ToLower() == "true") {
					zobraz = true;
				}
				string barvaPozadi = "";
				// The literal "neni" in any case means no colour, so the restore colour is used.
				if (obrazek.Length > 3 && obrazek[3].ToLower() != "neni") {
					barvaPozadi = obrazek[3];
				}

				string cesta = "";
				if (obrazek.Length > 1) {
					cesta = obrazek[1];
				}
				string pozice = "";
				if (obrazek.Length > 2) {
					pozice = obrazek[2];
				}
				NastavObrazekDoPozadi(zobraz, hodiny, pruhledne, cesta, pozice, barvaPozadi);
			} catch (Exception E) {
				CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
			}
		}

		private void nastavZarovnani()
		{
			string[] argumenty = new string[0];
			try
			{
				// Read failures are reported, and the empty array then leaves all three defaults.
				argumenty = AvClientUserConfigSingl.GetProperty(@"AvSeznamColumnsSettings\ColumnsAligment", "Left|Right|Right").Split(new char[] { '|' });
			}
			catch (Exception E)
			{
				CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
			}

			// Order is text|numbers|dates with defaults Left, Right, Right; unknown values keep
			// the default, so "Center|Left|Bogus" gives centred text, left numbers and right
			// dates.
			AvGrid.ZarovnaniTextu = HorizontalAlignment.Left;
			if (argumenty.Length > 0)
			{
				if (argumenty[0] == "Center")
				{
					AvGrid.ZarovnaniTextu = HorizontalAlignment.Center;
				}
				if (argumenty[0] == "Right")
				{
					AvGrid.ZarovnaniTextu = HorizontalAlignment.Right;
				}
			}
			AvGrid.ZarovnaniCisel = HorizontalAlignment.Right;
			if (argumenty.Length > 1)
			{
				if (argumenty[1] == "Center")
				{
					AvGrid.ZarovnaniCisel = HorizontalAlignment.Center;
				}
				if (argumenty[1] == "Left")
				{
					AvGrid.ZarovnaniCisel = HorizontalAlignment.Left;
				}
			}
			AvGrid.ZarovnaniDatumu = HorizontalAlignment.Right;
			if (argumenty.Length > 2)
			{
				if (argumenty[2] == "Center")
				{
					AvGrid.ZarovnaniDatumu = HorizontalAlignment.Center;
				}
				if (argumenty[2] == "Left")
				{
					AvGrid.ZarovnaniDatumu = HorizontalAlignment.Left;
				}
			}
		}
        #endregion

        #region prubezne obnovovani klienta
        private void timerProClientRefreshEvent_Tick(object sender, EventArgs e) {
            // Records whether handlers were invoked so the error log can say so.
            bool pokusORefresh = false;
            try {
                try {
                    if (Enviroment.LogujOdhlasovani) {
                        File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                            string.Format("timerProClientRefreshEvent_Tick now: {0} | sessionid: {1} | this.ClientRefreshEvent != null: {2} | MachineName: {3} | UserName: {4} | GetAppPath: {5} | CurrentDirectory: {6}\r\n",
                            DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), ClientRefreshEvent != null,
                            Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                            ));
                    }
                } catch (Exception) { }
                // Without handlers (before login) the tick does nothing else.
                if (ClientRefreshEvent != null) {
                    if (Enviroment.JsemNaProseku()) {
                        // When JsemNaProseku() is true, Panels[1] shows the tick time and product
                        // version.
                        StatusBar1.Panels[1].Text = string.Format("{1} {0}", Application.ProductVersion.ToString(), DateTime.Now.ToShortTimeString());
                    }
                    pokusORefresh = true;
                    ClientRefreshEvent(this, null);
                }
            } catch (Exception E) {
                // Any handler exception, including the rethrow from ActiveUserRevival, is logged
                // and reported; the timer keeps running.
                try {
                    if (Enviroment.LogujOdhlasovani) {
                        File.AppendAllText(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "odhlasovani_client.txt"),
                            string.Format("ERROR timerProClientRefreshEvent_Tick now: {0} | sessionid: {1} | this.ClientRefreshEvent != null: {2} | pokus o ClientRefreshEvent: {3} | MachineName: {4} | UserName: {5} | GetAppPath: {6} | CurrentDirectory: {7}\r\n",
                            DateTime.Now, Session.Current.ID.IsNull ? "null" : Session.Current.ID.ToString(), ClientRefreshEvent != null, pokusORefresh,
                            Environment.MachineName, Environment.UserName, Enviroment.GetAppPath(), Environment.CurrentDirectory
                            ));
                    }
                } catch (Exception) { }
                CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
            }
        }
        #endregion

        #region specialni automat restart aplikace

        void specialniAkceAutomatu()
        {
            DBGuid guidTmp = Session.Current.ID;
            while (true) {
                
                cBaseDataCommunication.VratTabulkuZSQL("cROPravomoceNG", guidTmp);
                cBaseDataCommunication.VratTabulkuZSQL("cVsOsobniKontoPohyb", guidTmp);

                System.Collections.Hashtable pars = new Hashtable();
                pars.Add("typDoklad", "ucetni");
                cBaseDataCommunication.VratTabulkuZSQL("cDokladRadky", guidTmp, null, pars);
                cBaseDataCommunication.VratTabulkuZSQL("cKartaMajetkuAgenda", guidTmp);
            }
        }

        /// <summary>
        /// automaticke testovani 
        /// </summary>
        private void nastartujAutomatickeSpousteniAgend()
        {
            // Finds the first of automat0.txt to automat99.txt that can be created and writes the
            // protocol to it.
            int pocetTestuKzapisu = 0;
            System.DateTime zacatekTestu = CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now;
            #region nastaveni testu
            System.IO.StreamWriter swperf = null;
            while(pocetTestuKzapisu<100) {
                try {
                    swperf = System.IO.File.CreateText("automat" + pocetTestuKzapisu.ToString() + ".txt");
                } catch {
                    pocetTestuKzapisu++;
                    continue;
                }
                break;
            }
            swperf.WriteLine("********************* protokol automatu *********************");
            swperf.WriteLine(" cas spusteni: " + zacatekTestu.ToString());
            swperf.WriteLine();
            agendyKTestu = AvTrace.Automat.Agendy;
            int pocetCyklu = AvTrace.Automat.PocetCyklu;
            swperf.WriteLine(" PocetCyklu: " + pocetCyklu.ToString());
            // Settings are in seconds and converted to milliseconds; a maximum below 1 becomes 99
            // agendas and a run time below 1 becomes 3600 seconds.
            int prodleva = AvTrace.Automat.Prodleva * 1000;
            swperf.WriteLine(" Prodleva: " + prodleva.ToString());
            int maxAgend = AvTrace.Automat.MaxPocetAgend;
            swperf.WriteLine(" MaxPocetAgend: " + maxAgend.ToString());
            if ( maxAgend< 1) {
                maxAgend=99;
            }
            int dobaBehuPole = AvTrace.Automat.DobaBehuAutomatu;
            swperf.WriteLine(" DobaBehuAutomatu: " + dobaBehuPole.ToString());
            if (dobaBehuPole < 1) {
                dobaBehuPole = 3600;
            }
            AvItem tmpAvItem = null;
            int indexAgendyKTestu = 0;
            DateTime zacatekBehu = DateTime.Now;
            #endregion
            // Each cycle updates the title, opens every listed agenda, runs its test actions and
            // finally closes all agendas.
            for (int i = 0; i<pocetCyklu;i++) 
            {
                swperf.WriteLine(" pamet: " + GC.GetTotalMemory(true).ToString("N0"));
                CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                prubehAutomatuProNadpisHLOkna = "c: " + (i + 1).ToString() + "/" + pocetCyklu.ToString();
                NastavSiNadpisNadForm();
                try {
                    foreach(string id in agendyKTestu) {
                        #region sprava dat
                        // Reaching the agenda limit closes all running agendas and waits before
                        // opening more.
                        if (Agendy.SpusteneAgendy.Count >= maxAgend) {
                            ZavriAgendy();
                            Thread.Sleep(prodleva);
                        }
                        #endregion
                        #region spusteni agendy
                        CYVETO.WinControls.Agendy.AvSeznamAgend.Item akt = 
                                (CYVETO.WinControls.Agendy.AvSeznamAgend.Item)AvSeznamDefinovanychAgend.VratDefiniciAgendy(id);
                        try {
                            DateTime tmpDateTimeEd = DateTime.Now;
                            Agendy.SpustAgendu(akt, this);
                            AvTrace.WriteToAutomatLog(id, "spusteni", tmpDateTimeEd);
                        }
                        catch (Exception E) {
                            swperf.WriteLine();
                            swperf.WriteLine(" Nepodarilo se spustit : " + id + " !!! ");
                            swperf.WriteLine(E.ToString());
                            CYVETO.Sys.AvTrace.WriteToAutomatLog(id, "Chyba:" + E.ToString());
                        }

                        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                        System.Threading.Thread.Sleep(prodleva);

                        // The started agenda must be the first selected one; if not, it is logged
                        // and skipped.
                        if (SpusteneAgendy.SelectedItems.Length == 0 || SpusteneAgendy.SelectedItems[0].ID != id) {
                            swperf.WriteLine(" V seznamu spustenych nenalezeno id= " + id + " !!! ");
                            CYVETO.Sys.AvTrace.WriteToAutomatLog(id, "Chyba:V seznamu spustenych nenalezeno");
                            continue;
                        }
                        #endregion
                        #region akce nastavene v automatu
                        PraAgenda ag = Agendy.SpusteneAgendy[SpusteneAgendy.SelectedItems[0].ID];
                        swperf.WriteLine();
                        DateTime dtAgend = System.DateTime.Now;
                        swperf.WriteLine(" cas: " + dtAgend.ToString());
                        swperf.Write(" Spustena agenda: " + ag.NadpisNadAgendou);
                        swperf.WriteLine(" (" + indexAgendyKTestu++ + "/" + agendyKTestu.Length + ")");

                        SwitchTo(ag.ID);

                        // Both low-level types need an agenda implementing IAutomatAgendaLowLevel:
                        // with a suitable list the interleaved type queues the automat object and
                        // the other runs it in a loop now, otherwise it is called once with null
                        // arguments.
                        switch (CYVETO.Sys.AvTrace.Automat.TypAutomatu) {
                            case AvTrace.AutomatProperties.TypAutomatuEnum.SoucasnyPrubeh:
                            case AvTrace.AutomatProperties.TypAutomatuEnum.SoucasnychPrubehu:
                                if(ag is IAutomatAgendaLowLevel) {
                                    swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " implementuje IAutomatAgendaLowLevel, " + AvTrace.Automat.TypAutomatu.ToString());
                                    if (ag.Seznam != null && ag.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                                        complexLowLevelAutomat cLLA = new complexLowLevelAutomat(ag);
                                        if (AvTrace.Automat.TypAutomatu == AvTrace.AutomatProperties.TypAutomatuEnum.SoucasnychPrubehu) {
                                            if (seznamCLLAProA == null) seznamCLLAProA = new Hashtable();
                                            cLLA.PripravNaPostupneSpousteniPo1(seznamCLLAProA);
                                        } else {
                                            cLLA.SpustMetoduAutomatuNajednouVeSmycce(zacatekBehu, dobaBehuPole);
                                        }
                                    } else {
                                        swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " neobsahuje seznam typu ISeznamSCudlySeVsemaVlastnostma...");
                                        ((IAutomatAgendaLowLevel)ag).SpustLowLevelAutomat(null, null);
                                    }
                                    Thread.Sleep(prodleva);
                                }
                                break;
                            // Other types call SpustAutomat on an IAutomatAgenda, then repeat the
                            // menu's EDIT action PocetOpravVAgende times, each on a randomly
                            // selected row.
                            default:
                                DateTime zacSpusAkceAgendy = System.DateTime.Now;
                                if (ag is IAutomatAgenda) {
                                    swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " implementuje IAutomatAgenda");
                                    try {
                                        ((IAutomatAgenda)ag).SpustAutomat();
                                    }
                                    catch (System.Exception E) {
                                        CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, ag);
                                    }

                                    Thread.Sleep(prodleva);
                                }
                                try {
                                    if (ag.AvMenu != null) {
                                        tmpAvItem = ag.AvMenu.UIDToItem("EDIT") as AvItem;
                                    }
                                }
                                catch (Exception E) {
                                    if (E.Message == "Menu neobsahuje polozku EDIT") {
                                        swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " neobsahuje menu ag.AvMenu.UIDToItem(EDIT)");
                                    } else {
                                        swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " chyba: " + E.Message
                                             + ", zdroj: " + E.Source + ", StackTrace: " + E.StackTrace);
                                    }
                                }
                                if (tmpAvItem != null) {
                                    try {
                                        // The EDIT item is used only when it has a parent and is
                                        // of the Edit menu type.
                                        if (tmpAvItem.Parent != null && tmpAvItem.MenuItemType == MenuItemType.Edit) {

                                            for (int j = 0; j < AvTrace.Automat.PocetOpravVAgende; j++) {
                                                selectRandomRow(ag);
                                                
                                                tmpAvItem.Automat = true;
                                                tmpAvItem.AvItem_OnItemClick(tmpAvItem.ID);
                                                swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + ", akce EDIT");
                                            }
                                        } else {
                                            swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " neobsahuje původní itemEdit (EDIT)");
                                        }
                                    }
                                    catch (Exception E) {
                                        swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " (akce EDIT) chyba: " + E.Message
                                            + ", zdroj: " + E.Source + ", StackTrace: " + E.StackTrace);
                                    }
                                } else {
                                    swperf.WriteLine(" Spustena agenda: " + ag.NadpisNadAgendou + " obsahuje menuitem ag.AvMenu.UIDToItem(EDIT) spatneho typu");
                                }
                                CYVETO.Sys.AvTrace.WriteToAutomatLog(id, "editAkce", zacSpusAkceAgendy);
                                break;
                        }
                        swperf.Flush();

                        // The run-time limit is checked after each agenda and ends the current
                        // cycle's agenda loop.
                        TimeSpan tsTmp = DateTime.Now - zacatekBehu;
                        if ((tsTmp.Seconds + tsTmp.Minutes * 60 + tsTmp.Hours * 3600) > dobaBehuPole) {
                            break;
                        }
                        #endregion
                    
                    }
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                    // In the interleaved mode, j counts down through PocetOpravVAgende passes,
                    // each running one row per queued automat; the pass with j equal to 1 releases
                    // their data.
                    if (AvTrace.Automat.TypAutomatu == AvTrace.AutomatProperties.TypAutomatuEnum.SoucasnychPrubehu
                        && seznamCLLAProA != null && seznamCLLAProA.Count>0) {
                        for (int j = AvTrace.Automat.PocetOpravVAgende; j > 0; j--) {
                            try {
                                foreach (complexLowLevelAutomat cLLATmp in seznamCLLAProA.Values) {
                                    try {
                                        cLLATmp.Spust1xPostupneMetoduAutomatu(j==1);
                                    } catch (Exception E) {
                                        CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, cLLATmp.Agenda);
                                    }
                                    TimeSpan tsTmp = DateTime.Now - zacatekBehu;
                                    if ((tsTmp.Seconds + tsTmp.Minutes * 60 + tsTmp.Hours * 3600) > dobaBehuPole) {
                                        break;
                                    }
                                }
                            } catch (Exception E) {
                                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                            }
                        }
                    }
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                    Thread.Sleep(prodleva);
                } catch (Exception E) {
                    CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName);
                }

                #region sprava dat
                // All agendas are closed at the end of every cycle, whatever happened in it.
                ZavriAgendy();
                #endregion
                TimeSpan tsT = DateTime.Now - zacatekBehu;
                if ((tsT.Seconds + tsT.Minutes * 60 + tsT.Hours * 3600) > dobaBehuPole) {
                    break;
                }
            }
            // The queued automats are dropped once all cycles end.
            if (seznamCLLAProA != null) {
                seznamCLLAProA.Clear();
                seznamCLLAProA = null;
            }

            swperf.WriteLine(" cas dokonceni: " + CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString());
            swperf.WriteLine(" delka testu: " + (CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now - zacatekTestu).ToString());
            swperf.WriteLine(" pamet: " + GC.GetTotalMemory(true).ToString("N0"));

            // The automat log and the protocol file are closed before any restart.
            CYVETO.Sys.AvTrace.CloseAutomatLog();

            swperf.Close();


            // With three restarts configured and NTaRestartApp 1 the process restarts with
            // "nTaRestartApp:2"; restartujApp throws to end the current flow, so the summary box
            // is not shown.
            if (AvTrace.Automat.PocetRestartAppPoDokonceni - NTaRestartApp > 0) { restartujApp(); return; }


            // The summary lists the times, counts and delay of the finished run.
            string test = "Testovací scénář byl dokončen.";
            test += "\r\n\r\nZačátek testu: " + zacatekTestu.ToString();
            test += "\r\nKonec testu: " + CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString();
            test += "\r\nDélka testu: " + (CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now - zacatekTestu).ToString();
            test += "\r\nPočet cyklů automatu: " + pocetCyklu.ToString();
            test += "\r\nPočet oprav v agendě: " + AvTrace.Automat.PocetOpravVAgende.ToString();
            test += "\r\nProdleva [s]: " + prodleva.ToString();
            test += "\r\nPočet restartů aplikace: " + NTaRestartApp.ToString() + "/" + AvTrace.Automat.PocetRestartAppPoDokonceni.ToString();
            test += "\r\nInstance aplikace: " + NTaSpustenaInstanceApp.ToString() + "/" + AvTrace.Automat.PocetInstanciApp.ToString();
            System.Windows.Forms.MessageBox.Show(test, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region automat hromadnych akci

        /// <summary>
        /// Drives one agenda's low-level automat over the rows of its list table, either all at
        /// once in a loop or one row per call in interleaved passes.
        /// </summary>
        internal class complexLowLevelAutomat
        {
            public string IdO {
                get { return idO; }
            }

            public complexLowLevelAutomat(PraAgenda agenda) {
                // The delay is converted from seconds to milliseconds; idO is a new GUID used as
                // the key in the shared table.
                prodleva = AvTrace.Automat.Prodleva * 1000;
                this.agenda = agenda;
                idO = System.Guid.NewGuid().ToString();
            }

            public PraAgenda Agenda { get { return agenda; } }



            public void PripravNaPostupneSpousteniPo1(Hashtable sezCLLAProA) {
                // Registers itself under idO in the shared table; a second registration of the
                // same object would throw.
                sezCLLAProA.Add(idO, this);
                seznamCLLAProA = sezCLLAProA;
                CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
            }

            void dokonciHromadneSpousteni() {
                // Releases the table and the agenda reference after the final pass.
                tableOfSeznam = null;
                agenda = null;
            }

            public void SpustMetoduAutomatuNajednouVeSmycce(DateTime startTime, int dobaBehuAutomatu) {
                // Loads the table if needed, then runs the full loop once.
                ziskejTablu();
                spustMetoduVeSmycce(startTime, dobaBehuAutomatu);
            }

            public void Spust1xPostupneMetoduAutomatu(bool posledni) {
                // Loads the table if needed, then runs one row; posledni releases the data
                // afterwards.
                ziskejTablu();
                spust1xMetodu(posledni);
            }

            void ziskejTablu() {
                try {
                    // A non-null placeholder is set before loading, so a failed load is not
                    // retried and the table stays null.
                    if (iDIdentifier == null) {
                        iDIdentifier = "kuk";
                        ISeznamSCudlySeVsemaVlastnostma isscSVV = (ISeznamSCudlySeVsemaVlastnostma)(agenda.Seznam);
                        iDIdentifier = isscSVV.IDIdentifier;
                        tableOfSeznam = ((ISeznamProMenu)isscSVV).GetDataTable();
                    }
                } catch (Exception E) {
                    tableOfSeznam = null;
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                }
            }            

            void spust1xMetodu(bool posledni)
            {
                try
                {
                    // One row per call, wrapping after the last: with 3 rows successive calls use
                    // rows 0, 1, 2, 0.
                    if(tableOfSeznam!=null && tableOfSeznam.Rows.Count>0 ) 
                    {
                        try {
                            DataRow dr = tableOfSeznam.Rows[indexOfRow];
                            ((IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(dr[iDIdentifier].ToString(), dr);
                        } catch (Exception E) {
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                        }
                        indexOfRow++;
                        if (indexOfRow >= tableOfSeznam.Rows.Count) {
                            indexOfRow = 0;
                        }
                    }
                    else if (indexOfRow == 0) {
                        // i bez nactene tabulky se automat agendy spusti
                        try {
                            ((IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(null, null);
                        } catch (Exception E) {
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                        }
                        indexOfRow++;
                    }
                }
                catch (Exception E) {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                }
                finally {
                    // The final pass releases the data even after an error.
                    if (posledni) {
                        dokonciHromadneSpousteni();
                    }
                }
            }

            void spustMetoduVeSmycce(DateTime startTime, int dobaBehuAutomatu) {
                try {
                    if (tableOfSeznam != null && tableOfSeznam.Rows.Count > 0) {
                        // Pauses for the delay before the first row and then after every 1000
                        // further rows; at most PocetOpravVAgende rows run in total, passing over
                        // the table again as needed.
                        int pomprodl = 0;
                        int i = CYVETO.Sys.AvTrace.Automat.PocetOpravVAgende;
                        while (i > 0) {
                            foreach (DataRow dr in tableOfSeznam.Rows) {
                                if (pomprodl < 1) {
                                    pomprodl = 1000;
                                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                                    Thread.Sleep(prodleva);
                                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                                } else {
                                    pomprodl--;
                                }
                                try {
                                    ((IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(dr[iDIdentifier].ToString(), dr);
                                } catch (Exception E) {
                                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                                }
                                i--;
                                if (i < 1) {
                                    break;
                                }
                                // The run-time limit ends the current pass over the rows.
                                TimeSpan tsTmp = DateTime.Now - startTime;
                                if ((tsTmp.Seconds + tsTmp.Minutes * 60 + tsTmp.Hours * 3600) > dobaBehuAutomatu) {
                                    break;
                                }
                            }
                        }
                    }
                    else {
                        // i bez nactene tabulky se automat agendy spusti
                        try {
                            ((IAutomatAgendaLowLevel)agenda).SpustLowLevelAutomat(null, null);
                        }
                        catch (Exception E) {
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                        }
                    }
                }
                catch (Exception E) {
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(E, Session.Current.ID, Session.Current.LoginName, agenda);
                }
                finally {
                    // The data are released after the loop in every case.
                    dokonciHromadneSpousteni();
                }
            }
            /// <summary>
            /// Agenda under test; cleared by dokonciHromadneSpousteni.
            /// </summary>
            PraAgenda agenda;
            int prodleva;
            // nazev sloupce s logickym id v datatable
            string iDIdentifier;
            /// <summary>
            /// List rows fed to the automat one by one.
            /// </summary>
            DataTable tableOfSeznam;            
            string idO;
            /// <summary>
            /// Shared table this object registered itself in.
            /// </summary>
            Hashtable seznamCLLAProA = null;
            /// <summary>
            /// Next row for the interleaved mode; wraps to 0 after the last row.
            /// </summary>
            int indexOfRow = 0;
        }
        #endregion
        /// <summary>
        /// Selects one random row in the agenda's list when its data table has rows and the list
        /// supports selection.
        /// </summary>
        private static bool selectRandomRow(PraAgenda ag) {
            bool foundSelect = false;
            if (ag.Seznam is ISeznamSCudlySeVsemaVlastnostma) {
                ISeznamSCudlySeVsemaVlastnostma isscSVV = (ISeznamSCudlySeVsemaVlastnostma)(ag.Seznam);
                int tt = ((ISeznamProMenu)isscSVV).GetDataTable().Rows.Count;
                if (tt > 0){
                    Random rnd = new Random();
                    int AAA = rnd.Next(0, tt - 1);
                    isscSVV.SelectRows(new int[] { AAA });
                }
            }
            return foundSelect;
        }

        void restartujApp() {
            // At most 10 attempts, counted together with spustRestartApp.
            if (pocPokRest < 10) {
                pocPokRest++;
                bool deleteInfoMessageBox = false;
                try {
                    // Waits 2 seconds, starts the new process from a separate thread, waits half a
                    // second, then closes this window.
                    Thread.Sleep(2000);
                    Thread spustekRestart = new Thread(new ThreadStart(spustRestartApp));
                    spustekRestart.Start();
                    deleteInfoMessageBox = true;
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                    Thread.Sleep(500); // kvuli spusteni nove aplikace
                    Close();
                } catch (Exception E) {
                    AvMessageBox.Show("Při restartu aplikace došlo k chybě:n\r\n\r" 
                                    + E.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (deleteInfoMessageBox) {
                        CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                        Thread.Sleep(500); // kvuli spusteni nove aplikace
                        Close();
                    } else {
                        restartujApp();
                    }
                }
                // InvisibleException with this message ends the caller's flow after the restart
                // was started.
                throw new InvisibleException("ukoncitAplikaciPriRestartu");
            }
        }

        void spustRestartApp() {
            // The same capped counter bounds the recursive retry after a launch error.
            if(pocPokRest < 10) {
                pocPokRest++;
                try {
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                    Process proc = new Process();
                    proc.StartInfo.FileName = Application.ExecutablePath;
                    // Passes the instance number and the next restart number, e.g. " nTaInstance:1
                    // nTaRestartApp:2".
                    proc.StartInfo.Arguments = " nTaInstance:" + NTaSpustenaInstanceApp.ToString() + " nTaRestartApp:" + (NTaRestartApp + 1).ToString();
                    proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.CloseMainWindow();
                    proc.Close();
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                } catch (ThreadAbortException) {
                    CYVETO.Sys.SharedFramework.ResetAbort();
                } catch (Exception E) {
                    AvMessageBox.Show("Při spouštění restartované aplikace došlo k chybě:n\r\n\r"
                                    + E.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    spustRestartApp();
                }
            }
        }
        #endregion

        #region formatovani agendy        

        public void HideOrShowDetailOfAgenda(string auid, bool show, bool priZavreniAgUlozitTentoStav) {
            // Frames without a detail are skipped; priZavreniAgUlozitTentoStav is passed on to the
            // frame.
            AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(auid);
            if (uc.HasDetail != AvFramesSeznamDetail.HasDetailEnum.Neni) {
                uc.DetailShow(show, priZavreniAgUlozitTentoStav);
            }
        }

        /// <summary>
        /// Schovava/Zobrazuje detaily vybranych agend
        /// </summary>
        /// <param name="show">Zda zobrazovat</param>
        void hideOrShowDetailOfSelected(bool show) {
            // Applies show or hide to every selected agenda and marks the state for saving at
            // close.
            for (int i = 0; i < SpusteneAgendy.SelectedItems.Length; i++)
            {
                HideOrShowDetailOfAgenda(SpusteneAgendy.SelectedItems[i].ID, show, true);
            }
        }
        /// <summary>
        /// presune detail vsech oznacenych agend
        /// </summary>
        /// <param name="kam"></param>
        void UmistiDetailProVybrane(AvFramesSeznamDetail.DetailLocation kam)
        {
            // Only frames with a created detail are moved.
            string tmp;
            {
                for (int i = 0; i < SpusteneAgendy.SelectedItems.Length; i++)
                {
                    tmp = SpusteneAgendy.SelectedItems[i].ID;
                    AvFramesSeznamDetail uc = VratFramesSeznamDetailAgendy(tmp);
                    if (uc.HasDetail == AvFramesSeznamDetail.HasDetailEnum.Vytvoren) {
                        uc.UmistiDetail(kam);
                    }
                }
            }
            AvApplicationDoEvents();
        }
        #endregion

        #region lokalni verze aplikace
        /// <summary>
        /// virtual - skryje cele menu a zjednodusi statusbar pro lokalni verzi aplikace
        /// </summary>
        public virtual void SkryjCeleMenu() {
            // Hides the menu and rebuilds the status bar with the local-version text and the
            // working-text panel only; the status thread stops writing panels.
            hlavniMenuProApp.Visible = false;
            StatusBar1.Panels.Clear();

            pnlOstatni.AutoSize = StatusBarPanelAutoSize.Contents;
            pnlOstatni.Text = "Lokální verze aplikace";
            StatusBar1.Panels.Add(pnlOstatni);
            StatusBar1.Panels.Add(pnlWorkingText);
            nastavovatStatusBar = false;
        }

        /// <summary>
        /// virtual - odebere polozky menu a zjednodusi statusbar pro lokalni spousteni
        /// </summary>
        public virtual void PrizpusobVzhledLokalu() {
            // Removes login and agenda items from their parent menus; items never created are
            // skipped.
            vyhodMenu(mnuOtevritAgendu);
            vyhodMenu(mnuZavritAgendu);
            vyhodMenu(mnuSestavy);
            vyhodMenu(mnuLogin);
            vyhodMenu(mnuLogout);
            vyhodMenu(mnuZmenaPrav);
            vyhodMenu(mnuZmenaHesla);

            if (mnuOddel1 != null) {
                mnuOddel1.Visible = false;
            }

            if (mnuVzhled != null) {
                mnuVzhled.Visible = false;
            }

            StatusBar1.Panels.Clear();

            pnlOstatni.AutoSize = StatusBarPanelAutoSize.Contents;
            pnlOstatni.Text = "Lokální verze aplikace";
            StatusBar1.Panels.Add(pnlOstatni);

            StatusBar1.Panels.Add(pnlWorkingText);
            nastavovatStatusBar = false;
        }
        private void vyhodMenu(AvMenuItem item) {
            // Only items whose owner is an AvMenuItem are removed; top-level items are left in
            // place.
            if (item != null && item.OwnerItem != null && item.OwnerItem is AvMenuItem) {
                ((AvMenuItem)item.OwnerItem).MenuItems.Remove(item);
            }
        }
        #endregion

        #region status string
        public void SetStatusBarText(string _key, string _text)
        {
        }
        #endregion
    }
}
