/*
 * Hosts a tab control that shows the record selected elsewhere. Synchronize receives each record
 * and passes it to the SynchronizeEvent subscribers, with a wait window shown while they run.
 * While IsHidden is true, only the latest record is kept, and clearing IsHidden replays it. A null
 * record covers the current tab's content with a blank panel. The selected tab index is saved to
 * and read from user configuration per agenda UID. The instance registers itself in KontrolaPameti
 * under a GUID and unregisters on Dispose, and OdstranSiObjekty detaches handlers and stops
 * further synchronization.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Lets the designer pick SynchronizeEvent as the default event to wire.
    /// </summary>
    [System.ComponentModel.DefaultEvent("SynchronizeEvent")]
	public class AvDetailTab : CYVETO.WinControls.Basic.AvUserControl, 
        CYVETO.WinControls.Interfaces.AvISynchronize, 
        CYVETO.CYVETOFramework.IOptionToXMLParam,
        CYVETO.CYVETOFramework.IKontrolaPameti
	{
        /// <summary>
        /// Proměnná určuje, zda-li již proběhla 1. synchornizace.
        /// </summary>
        private bool prvniSynchronizaceProbehla = false;

        /// <summary>
        /// Pokud je proměnná nastavena na <c>true</c>, tak zabrání v synchronizaci zatím nenačtených záložek.
        /// To znamená, že v tomto tab controlu je pouze jedna tab s masterem.
        /// </summary>
        public bool NeschovavatNenacteneZalozky
        {
            // When true, neither Synchronize nor a tab change calls HideOrShowCurrentTabPage, so
            // the blank panel is never managed.
            get { return neschovavatNenacteneZalozky; }
            set { neschovavatNenacteneZalozky = value; }
        }

        

        /// <summary>
        /// Prvky tohoto tab controlu
        /// </summary>
        public CYVETO.WinControls.Basic.AvTabControl AvTabControl1;
        /// <summary>
        /// Only OdstranSiObjekty turns this off. From then on Synchronize does nothing.
        /// </summary>
        private bool vyvolavejSynchronizeEvent = true;
        /// <summary>
        /// A non-empty value marks a record that arrived while hidden and is still waiting to be
        /// sent to subscribers.
        /// </summary>
        private string posledniNeposleneID = "";
        /// <summary>
        /// Starts true, so every Synchronize call only stores its record until something sets
        /// IsHidden to false.
        /// </summary>
        private bool isHidden = true;
        private bool neschovavatNenacteneZalozky = false;
        public CYVETO.WinControls.Basic.AvTabPage tabPage1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Uvolnění paměti objektů
        /// </summary>
        public override void OdstranSiObjekty() {
            h = true;
            // Both flags are set before any handler is detached, so events raised during teardown
            // no longer reach Synchronize or the tab-change logic.
            vyvolavejSynchronizeEvent = false;
            try
            {
            // The methods that use the panel run only while h is false, and h was set just above.
            panelNicNevidim = null;
            if (AvTabControl1 != null)
            {
                AvTabControl1.SelectedIndexChanged -= new EventHandler(this.AvTabControl1_SelectedIndexChanged);
            }
            SizeChanged-=new EventHandler(AvDetailTab_SizeChanged);
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(vyjimka);
            }
            // Kept in its own try so base cleanup still runs if detaching the handlers failed.
            try
            {
                base.OdstranSiObjekty();
            }
            catch(Exception vyjimka)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(vyjimka);
            }
        }

        #region Interface IOptionToXML Members

        /// <summary>
        /// Uložení stavu formuláře (tato informace je pokud možno předána dál vnitřním formulářům).
        /// UIDAgendy je odkaz na agendu, ze které je záložka vytvořena.
        /// </summary>
        /// <param name="UIDAgendy"></param>
        public virtual void SaveOptionToXML(string UIDAgendy)
        {
            //reset kontroly, aby si je objekty nastavily
            foreach (System.Windows.Forms.TabPage tpage in AvTabControl1.TabPages)
            {
                // Only direct children of each tab page are asked to save. Nested controls are
                // reached only if those children pass the call on.
                foreach (Control c in tpage.Controls)
                {
                    if (c is IOptionToXML) ((IOptionToXML)c).SaveOptionToXML();
                }
            }
            // nastavi vybranou TabPage
            CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.SetProperty(
                @"AvMainMdiContainer\SeznamDetail\" + UIDAgendy + @"\SelectedTabIndex",
                AvTabControl1.SelectedIndex.ToString());
        }

        /// <summary>
        /// Nastavení stavu formuláře podle xmlDocu (tato informace je pokud možno předána dál vnitřním formulářům).
        /// UIDAgendy je odkaz na agendu, ze které je záložka vytvořena.
        /// </summary>
        /// <param name="UIDAgendy"></param>
        public virtual void ReadOptionFromXML(string UIDAgendy)
        {
            // nastavi vybranou TabPage
            int selectedIndex=0;
            // A global switch, "True" unless set. When it is off, the stored tab index is ignored
            // and the current tab stays selected.
            string isEnabled = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(
                @"AvMainMdiContainer\SeznamDetail\SelectedTabIndexEnabled", "True");
            if (Convert.ToBoolean(isEnabled))
            {
                string tabSelIndex = CYVETO.CYVETOFramework.TransparentProxy.AvClientUserConfigSingl.GetProperty(
                    @"AvMainMdiContainer\SeznamDetail\" + UIDAgendy + @"\SelectedTabIndex", "0");
                selectedIndex = Convert.ToInt32(tabSelIndex);
                // Selects the stored index only if that page exists. For example, stored "2" with
                // 3 pages selects the third tab, while with 2 pages the selection is left
                // unchanged.
                if (AvTabControl1.TabPages.Count >= (selectedIndex + 1))
                {
                    AvTabControl1.SelectedIndex = selectedIndex;
                }
            }
            //reset kontroly, aby si je objekty nastavily
            foreach (System.Windows.Forms.TabPage tpage in AvTabControl1.TabPages)
            {
                foreach (Control c in tpage.Controls)
                {
                    // Inner controls are restored after the tab is selected, so they read their
                    // options with the saved tab already active.
                    if (c is IOptionToXML) ((IOptionToXML)c).ReadOptionFromXML();
                }
            }
          
        }
        #endregion

        /// <summary>
        /// Proměnnná určuje, zda-li již proběhla 1. synchornizace.
        /// </summary>
        public bool PrvniSynchronizaceProbehla
        {
            get { return prvniSynchronizaceProbehla; }
            set { prvniSynchronizaceProbehla = value; }
        }

        
    
        /// <summary>
        /// Pokud currDR má hodnotu null, tak se schová první control na tabpage a zobrazí se
        /// bílá plocha.
        /// </summary>
        public void HideOrShowCurrentTabPage()
        {
            if (!h)
            {
                Control controlNaTabPage=null;
                // The first control on the tab other than the blank panel counts as the tab's
                // content. Only that control is hidden or shown.
                foreach (Control control in AvTabControl1.SelectedTab.Controls)
                {
                    if (control != panelNicNevidim)
                    {
                        controlNaTabPage = control;
                        break;
                    }
                }
                if (currDR == null)
                {
                    // Adding the panel to the selected tab moves it there from whichever tab held
                    // it before, so one panel serves every tab.
                    AvTabControl1.SelectedTab.Controls.Add(panelNicNevidim);
                    panelNicNevidim.Visible = true;
                    if (controlNaTabPage != null)
                    {
                        controlNaTabPage.Hide();
                    }
                    // Keeps the panel on top of any remaining controls on the tab.
                    panelNicNevidim.BringToFront();
                    
                }
                else
                {
                    if (controlNaTabPage != null)
                    {
                        controlNaTabPage.Show();
                    }
                    panelNicNevidim.Visible = false;
                }
            }
        }

        #region metody
        /// <summary>
        /// Metoda, která se vyvolá po změně index záložky.
        /// Metoda <c>HideOrShowCurrentTabPage()</c> zajistí zobrazování
        /// a schovávání som, které <c>AvDetailTab</c> již stihl 1x načíst.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AvTabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A tab change re-applies the blank panel for the newly selected tab using the last
            // record received by Synchronize.
            if (!h && !neschovavatNenacteneZalozky)
            {
                HideOrShowCurrentTabPage();
            }
        }

        #endregion

        #region implementace infce

        /// <summary>
        /// The subscriber chain. While it is null, Synchronize returns at once and does not even
        /// update currDR.
        /// </summary>
        private SynchronizeDelegate bp = null;
        private System.Data.DataRow currDR = null;
        private System.Data.DataRow posledniNeposleneDR;

        public event CYVETO.WinControls.Interfaces.SynchronizeDelegate SynchronizeEvent
        {
            // MethodImplOptions.Synchronized locks on the instance, so adding and removing
            // handlers from different threads do not overwrite each other.
            [
            System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.
            Synchronized)
            ]
            add
            {
                bp += value;
            }
            [
            System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.
            Synchronized)
            ]
            remove
            {
                bp -= value;
            }

        }

        #endregion

        #region Implementace interface IDetailTab

       
        /// <summary>
        /// Order matters here. The record is stored first, so the blank panel reflects it even when
        /// hidden. Then the call is either deferred or sent to the subscribers.
        /// </summary>
        public virtual void Synchronize(string UID, System.Data.DataRow dr)
        {
            if (!h && vyvolavejSynchronizeEvent && bp != null)
            {
                currDR = dr;
                prvniSynchronizaceProbehla = true;

                if (!neschovavatNenacteneZalozky)
                {
                    HideOrShowCurrentTabPage();
                }

                // While hidden, only the newest record is kept. Three calls with IDs A, B, C leave
                // only C to be sent when the tab is shown.
                if (IsHidden)
                {
                    posledniNeposleneID = UID;
                    posledniNeposleneDR = dr;
                    return;
                }

                string guidProCursor = "";
                guidProCursor = CekaciOkno.NahodOkno("Probíhá načítání záložky.", false);

                try
                {
                    // The pending ID is cleared before the handlers run, so a later unhide does
                    // not replay a record that was already sent.
                    posledniNeposleneID = "";
                    bp(UID, dr);
                }
                catch (Exception)
                {
                    // The exception goes on to the caller unchanged, and the finally block still
                    // closes the wait window.
                    throw;
                }
                finally
                {
                    CekaciOkno.ShodOkno(guidProCursor);
                }
            }
        }

        /// <summary>
        /// Schovaný detail - pokud je hidden = false, tak vyvolá načtení posledního neposlaného záznamu.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }
            set
            {
                // Guards the Length check below against a null ID passed to Synchronize while
                // hidden.
                if (posledniNeposleneID == null)
                {
                    posledniNeposleneID = "";
                }

                // The record is replayed only on the switch from hidden to visible with something
                // pending. isHidden is cleared first so that the Synchronize call below does not
                // defer the record again. Example: hidden, ID "C" pending, set to false,
                // subscribers get "C", and the pending ID is cleared.
                if (isHidden && !value && posledniNeposleneID.Length > 0)
                {
                    this.isHidden = value;
                    Synchronize(posledniNeposleneID, posledniNeposleneDR);
                    posledniNeposleneID = "";
                }

                this.isHidden = value;
            }
        }
        #endregion


        #region vizualizace tohoto objektu

        /// <summary>
        /// Pokud aplikace nemá data pro zobrazení v <c>AvDetailTab</c> tak se zobrazí tento panel
        /// a schovají se všechny controly v tabpage, ve které se tato instance <c>panelNicNevidim</c>
        /// nachází.
        /// </summary>
        protected System.Windows.Forms.Panel panelNicNevidim = new Panel();

        #endregion

        /// <summary>
        /// Key under which this instance is entered into and removed from the KontrolaPameti table.
        /// </summary>
        private string guid = System.Guid.NewGuid().ToString();

        /// <summary>
        /// Konstruktor pro návrhář
        /// </summary>
        public AvDetailTab()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            // With these two visual styles the blank panel is painted white.
            if (CYVETO.CYVETOFramework.Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.Longhorn ||
                CYVETO.CYVETOFramework.Enviroment.VisualStyleClient == CYVETO.CYVETOFramework.Enviroment.VisualStyleEnum.WindowsVista )
            {
                panelNicNevidim.BackColor = Color.White;
            }
            // Fill docking makes the panel cover the whole tab it is added to.
            panelNicNevidim.Dock = DockStyle.Fill;
            KontrolaPameti.ZapisObjektDoTabulky(guid, "DetailTab ");
        }

        ///<summary>
        /// Uvolnění prostředků
        ///</summary>
        ///<param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Removes the entry made in the constructor before the controls are disposed.
            KontrolaPameti.OdmazniObjektZTabulky(guid);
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
        private void InitializeComponent()
        {
            this.tabPage1 = new CYVETO.WinControls.Basic.AvTabPage();
            this.AvTabControl1 = new CYVETO.WinControls.Basic.AvTabControl();
            this.AvTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(304, 174);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Detail";
            // 
            // AvTabControl1
            // 
            this.AvTabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.AvTabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.tabPage1});
            this.AvTabControl1.Name = "AvTabControl1";
            this.AvTabControl1.SelectedIndex = 0;
            this.AvTabControl1.Size = new System.Drawing.Size(312, 200);
            this.AvTabControl1.SelectedIndexChanged += new System.EventHandler(this.AvTabControl1_SelectedIndexChanged);
            this.AvTabControl1.TabIndex = 0;
            // 
            // AvDetailTab
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.AvTabControl1});
            this.Name = "AvDetailTab";
            this.Size = new System.Drawing.Size(336, 224);
            this.SizeChanged += new System.EventHandler(this.AvDetailTab_SizeChanged);
            this.AvTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Metoda <c>AvDetailTab_SizeChanged</c> nastavuje velikost
        /// <c>AvTabControl1</c> podle velikost detailu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AvDetailTab_SizeChanged(object sender, System.EventArgs e)
        {
            if (!h)
            {
                // Keeps the tab control exactly as large as this control.
                this.AvTabControl1.Size = new System.Drawing.Size(this.Width, this.Height);    
            }
        }
    }
}
