/*
 * Main MDI window of the application, which extends MainMdiContainer. It adds a status bar panel
 * showing the transfer semaphore state, and that panel is refreshed each time the custom status
 * bar refreshes. In light mode it replaces the standard menu with a cLightMenu and trims the File
 * menu to five fixed items. In that mode the open-agenda command does nothing, and agendas are
 * started from light menu items through UdalostMenu. It also shows the current and limit years in
 * the status bar and fills the background from a user setting.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;

using CYVETO.WinControls.Agendy;
using CYVETO.Client;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base
{
    public class MainMdiContainerIsprofin : MainMdiContainer, IFormProAgendu
    {
        /// <summary>
        /// Shows whether the transfer semaphore is locked. It is sized to its text and added to the
        /// status bar in the constructor.
        /// </summary>
        StatusBarPanel statusBarLocks = new StatusBarPanel();

        public MainMdiContainerIsprofin()
        {
            // Cleared here because RefreshUcetniObdobiStatusBar is overridden to do nothing, so
            // the panel is only filled by RefreshUcetniRokStatusBar.
            pnlUcetniObdobi.Text="";
            statusBarLocks.AutoSize = StatusBarPanelAutoSize.Contents;
            AddStatusPanel( statusBarLocks );
        }

        public static MainMdiContainerIsprofin HlavniOknoAplikaceIsprofin
        {
            get
            {
                // The as cast gives null when the main window is not of this type.
                return (MainMdiContainer.HlavniOknoAplikace as MainMdiContainerIsprofin);
            }
        }
 

        /// <summary>
        /// In light mode the base items are matched by UID into fixed slots, login to exit, with
        /// exit always in the last slot. A slot whose UID is not found stays null, and items that
        /// are not AvMenuItem are skipped. Outside light mode the base list is returned unchanged.
        /// </summary>
        protected override ToolStripItem[] vratPolozkyProMenuSoubor()
        {
            ToolStripItem[] pole;
            if( HlavniTrida.Instance.LightMode )
            {
                pole = new ToolStripItem[5];
                ToolStripItem[] aktMenu = base.vratPolozkyProMenuSoubor();
                foreach( object polozka in aktMenu )
                {
                    AvMenuItem mnu = polozka as AvMenuItem;
                    if( mnu == null )
                        continue;
                    if( mnu.UID == "mnuLogin" )
                        pole[0] = mnu;
                    if( mnu.UID == "mnuLogout" )
                        pole[1] = mnu;
                    if( mnu.UID == "mnuZmenaHesla" )
                        pole[2] = mnu;
                    if( mnu.UID == "mnuZavritAgendu" )
                        pole[3] = mnu;
                    if( mnu.UID == "mnuKonec" )
                        pole[4] = mnu; //konec musi byt na poslednim miste
                }

            }
            else
            {
                pole = base.vratPolozkyProMenuSoubor();
            }
            return pole;
        }

        public AvMenuItem VratKusMenu( string co)
        {
            AvMenuItem kusMenu = null;
            // The keys soubor, napoveda and okno map to the three base menus; any other key
            // returns null.
            switch (co)
            {
                case "soubor":
                    kusMenu = vratMenuSoubor();
                    break;
                case "napoveda":
                    kusMenu = vratMenuNapoveda();
                    break;
                case "okno":
                    kusMenu = vratMenuOkno();
                    break;
            }
            return kusMenu;
        }

        /// <summary>
        /// Only cLightMenuItem senders are handled. When login is still enabled, the agenda list is
        /// opened first. The agenda definition is then looked up by the item's UID and started only
        /// if one is found.
        /// </summary>
        public void UdalostMenu(object sender, EventArgs e)
        {
            cLightMenuItem light;
            if (sender is cLightMenuItem)
            {
                if (mnuLogin.Enabled)
                {
                    SpusteneAgendy_OnOtevriSeznamAgend();
                }
                light = (cLightMenuItem)sender;
                IDefiniceAgendy defAgendy = AvSeznamDefinovanychAgend.VratDefiniciAgendy(light.UID);
                if( defAgendy != null )
                    CYVETO.Client.Agendy.SpustAgendu(defAgendy, this);
            }
        }

        protected override void sestavMenuProApp()
        {
            if( HlavniTrida.Instance.LightMode )
            {
                // The light menu is created and added only once. SendToBack puts it at the back of
                // the control z-order.
                if (hlavniMenuProApp == null)
                {
                    hlavniMenuProApp = new cLightMenu(this);
                    this.Controls.Add(hlavniMenuProApp);
                    hlavniMenuProApp.SendToBack();
                }
                // New items go before the last two menu items. For example, with 7 items the
                // insertion position is 5. It is recomputed on every call and can be overridden
                // through NastavPoziciProVkladani.
                poziceProPridaniPolozkuMenu = hlavniMenuProApp.MenuItems.Count - 2;
                return;
            }
            base.sestavMenuProApp();
        }
        public void NastavPoziciProVkladani(int i)
        {
            poziceProPridaniPolozkuMenu = i;
        }
        protected override void mnuOtevritAgendu_Click(object sender, EventArgs e)
        {
            if( !HlavniTrida.Instance.LightMode )
                base.mnuOtevritAgendu_Click (sender, e);
        }

        private void nastavPozadi()
        {
            try
            {
                // The setting is pipe-separated: load flag, row alignment, column alignment, image
                // path (neni means no image), stretch and fill-grey flags. A missing field leaves
                // that value false or empty. The default gives load, stretch and fill all true,
                // column alignment center and no path.
                string nastavene = AvClientUserConfigSingl.GetProperty(@"AvMainMdiContainer\BackgroundImage", "true||center|neni|true|true");
                string[] poleNastaveni = nastavene.Split('|');

                bool roztahnout = false;
                if (poleNastaveni.Length > 4 && poleNastaveni[4].ToLower() == "true")
                    roztahnout = true;

                bool zaplnitSedou = false;
                if (poleNastaveni.Length > 5 && poleNastaveni[5].ToLower() == "true")
                    zaplnitSedou = true;
                
                bool nacti = false;
                if (poleNastaveni.Length > 0 && poleNastaveni[0].ToLower() == "true")
                    nacti = true;

                string cesta = "";
                if (poleNastaveni.Length > 3 && poleNastaveni[3].ToLower() != "neni")
                    cesta = poleNastaveni[3];

                string zarovnaniRadku = "";
                if (poleNastaveni.Length > 1)
                    zarovnaniRadku = poleNastaveni[1];

                string zarovnaniSloupcu = "";
                if (poleNastaveni.Length > 2)
                    zarovnaniSloupcu = poleNastaveni[2];

                NastavObrazekDoPozadi( nacti, roztahnout, zaplnitSedou, zarovnaniRadku,zarovnaniSloupcu,cesta  );
            }
            catch (Exception e)
            {
                // Any failure while reading or applying the setting is reported through UserErrors
                // with the current session ID and login name instead of being thrown.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(e, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }
        public override void RefreshUcetniRokStatusBar()
        {
            // The panels are updated only once caMain holds a positive year.
            if( caMain.Rok > (short) 0 )
            {
                pnlUcetniObdobi.Text= "Aktuální rok: " + caMain.Rok.ToString();
                pnlUcetniRok.Text= "Rok limitky: " + caMain.RokLimitky.ToString();
                pnlWorkingText.Text = pnlWorkingText.Text + "Uživatelský rok rozpočtu: " + caMain.UzelRozpoctucSystemovyRok;
            }
        }
        protected override void OdhlasSeOdkudMuzes()
        {
            // Logging out here is done by caMain.ZmenaDB.
            caMain.ZmenaDB();
        }
        public override void RefreshUcetniObdobiStatusBar(Object o, System.EventArgs e)
        {
            //jelikož ostatní nevyužíváme, tak tohle umožní jejich nezobrazování
        }
        public override string JmenoAplikace
        {
            get { return "Isprofin"; }
        }
        public void UpdatePrenosLocks()
        {
            // A Down semaphore shows the locked text followed by the semaphore's note; any other
            // state shows the unlocked text.
            StateServer.SemaforResult semafor = StateServer.ZjistiSemafor( StateServer.SemaforKey.Prenosy );
            if( semafor.State == StateServer.SemaforState.Down )
            {
                this.statusBarLocks.Text = "zamčeno: " + semafor.Note;
            }
            else
            {
                this.statusBarLocks.Text = "odemčeno";
            }
        }
        protected override void RefreshCustomStatusBar(Object o, System.EventArgs e)
        {
            // The lock panel is updated before the base refresh runs.
            UpdatePrenosLocks();
            base.RefreshCustomStatusBar(o, e);
        }
    }
}
