/*
 * Keeps an "Agendy" item in the MDI main menu that lists running agendas and, optionally, forms
 * that depend on them. ZapojSeDoObehu must run first, because it creates mnuSeznamAgend, which
 * every other method walks. Each entry is an AvMenuItem whose UID is also its key in tableOfItems.
 * That key is an agenda ID, or a "!!!form!!!_" key for a form. A child entry stores its parent
 * agenda's ID in ParentUID, and a non-null Icon marks an entry as selected. Form entries are
 * rebuilt on each popup and stripped again before IDs are read or an item is chosen.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
    /// Description of SeznamSpustenychAgendDoMenu.
	/// </summary>
	[DefaultEvent("OnSelectEvent")]
	public class SeznamSpustenychAgendDoMenu : ISeznamSpustenychAgend
	{
        /// <summary>
        /// Maps each menu item's UID to the IDefiniceAgendy or Form behind it. The count drives
        /// whether the separator is added or removed.
        /// </summary>
        Hashtable tableOfItems = new Hashtable();
        
        #region Variables
        protected AvMenuItem mnuSeznamAgend;
        private IMainMdiContainer mainMdiContainer;
        /// <summary>
        /// Raised only when the fixed "Seznam agend" item is clicked. The other stored handlers are
        /// only combined and removed here.
        /// </summary>
        private OtevriSeznamAgendDelegate otevriSeznamAgendHandler;
        /// <summary>
        /// Invoked with the agenda ID and its definition when an agenda entry is clicked.
        /// </summary>
        private AgendaClickDelegate selectHandler;
        private EventHandler zavriAgenduHandler;
        private EventHandler probehloZobrazeniSkrytiHandler;
        private EventHandler dockChangedHandler;
        #endregion
        /// <summary>
        /// When true, each popup of the menu also lists the forms the MDI container reports as
        /// dependent on agendas.
        /// </summary>
        private bool zobrazovatFormulareZavisleNaAgende = false;           
        public SeznamSpustenychAgendDoMenu()
		{
            
        }
        public SeznamSpustenychAgendDoMenu(bool zobrazovatFormulareZavisleNaAgende)
        {
            this.zobrazovatFormulareZavisleNaAgende = zobrazovatFormulareZavisleNaAgende;
        }
        #region implementace rozhrani ISeznamSpustenychAgend
        
        /// <summary>
        /// This menu-based list has no docking, hiding or icon sizes. The interface properties
        /// return fixed values and their setters ignore input.
        /// </summary>
        public DockStyle Dock
        {
            get { return DockStyle.Bottom; }
            set { }
        }

        public bool JeSchovan
        {
            get { return false; }
            set { }
        }

        public bool JsemCtrlUmistVMDICtrl { get { return false; } }

        public bool JsouZobrazenyVelkeIkony
        {
            get { return false; }
            set { }
        }


        /// <summary>
        /// Selected entries are those whose Icon is non-null, as set by SelectItem. Form entries
        /// are stripped first so that only agenda IDs reach the tableOfItems lookup. The result
        /// follows menu order.
        /// </summary>
        public IDefiniceAgendy[] SelectedItems
        {
            get {
                this.odstranFormyZMenu();
                ArrayList allItems = new ArrayList();
                this.projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref allItems, true, false, null);
                IDefiniceAgendy[] oznacPole = new IDefiniceAgendy[allItems.Count];
                int j = 0;
                foreach (String id in allItems)
                {
                    oznacPole[j] = (IDefiniceAgendy)this.tableOfItems[id];
                    j++;
                }
                return oznacPole;
            }
        }
        
        public bool JeSkryvatelny
        {
            get { return false; }
        }

        public bool JeUmistitelnyNahoreDoleVpravoVlevo
        {
            get { return false; }
        }

        public bool MaVelkemMaleIkony
        {
            get { return false; }
        }

        public bool ZobrazovatFormulareZavisleNaAgende
        {
            get { return zobrazovatFormulareZavisleNaAgende; }
            set { zobrazovatFormulareZavisleNaAgende = value; }
        }
        #endregion
        #region ISeznamSpustenychAgend Members


        /// <summary>
        /// Builds the top-level "Agendy" item with one fixed child that opens the agenda list, and
        /// hands it to the MDI container. The Popup handler refreshes the form entries each time
        /// the menu opens.
        /// </summary>
        public void ZapojSeDoObehu(IMainMdiContainer mdi)
        {
            mainMdiContainer = mdi;
            mnuSeznamAgend = new AvMenuItem();
            mnuSeznamAgend.Text = "Agendy";
            mnuSeznamAgend.UID = "mnuSeznamAgend";
            mnuSeznamAgend.Popup += new EventHandler(mnuSeznamAgend_Popup);

            AvMenuItem ami = new AvMenuItem();
            ami.Icon = IcoManager.NavalBitmapuZIkony(Enviroment.GetAppPath() + "\\Images\\openHnus.ico",16);
            ami.Text = "Seznam agend";
            ami.UID = "chciOtevritSeznamAgend";
            ami.Click += new EventHandler(menuItem_Select);
            mnuSeznamAgend.MenuItems.Add(ami);

            mainMdiContainer.PrihodItemDoMenu(mnuSeznamAgend);
            
        }

        /// <summary>
        /// Old form entries are removed before new ones are added, so repeated openings don't pile
        /// up duplicates. Each dictionary entry maps a Form to its parent agenda ID, taken as a
        /// string.
        /// </summary>
        private void mnuSeznamAgend_Popup(object sender, EventArgs e)
        {
            this.odstranFormyZMenu();
            if (zobrazovatFormulareZavisleNaAgende)
            {
                IDictionary formy = mainMdiContainer.VratZavisleFormyAgend();
                if (formy != null && formy.Count > 0)
                {
                    foreach (DictionaryEntry de in formy)
                    {
                        this.AddItem((Form)de.Key, de.Value.ToString());
                    }
                    
                   
                }
            } 
        }

        /// <summary>
        /// Removes every entry whose UID has the form prefix. i is stepped back after each removal
        /// because the following items shift down one index. Any exception stops the sweep quietly
        /// and leaves the remaining items in place.
        /// </summary>
        private void odstranFormyZMenu()
        {
            try
            {
                for (int i = 0; i < mnuSeznamAgend.MenuItems.Count; i++)
                {
                    if (((AvMenuItem)mnuSeznamAgend.MenuItems[i]).UID.StartsWith("!!!form!!!"))
                    {
                        this.RemoveItem(((AvMenuItem)mnuSeznamAgend.MenuItems[i]).UID);
                        i--;
                    }
                }
            }
            catch
            { 
            }
        }
        /// <summary>
        /// Agendas are nested under IDNadrizenaAgenda, and a null value places them at the top
        /// level.
        /// </summary>
        public void AddItem(IDefiniceAgendy agenda)
        {
            if (agenda == null)
            {
                throw new Exception("Je vyzadovan parametr agenda!");
            }
            addItem(agenda, null, agenda.IDNadrizenaAgenda);
        }


        public void AddItem(Form form, String idNadrizenaAgenda)
        {
            if (form == null)
            {
                throw new Exception("Je vyzadovan parametr form!");
            }
            addItem(null, form, idNadrizenaAgenda);
        }

        

        /// <summary>
        /// Shared by both AddItem overloads; exactly one of agenda and form is non-null. A
        /// separator is appended before the first entry. Each form gets a fresh GUID in its key, so
        /// two forms with the same caption don't collide.
        /// </summary>
        private void addItem(IDefiniceAgendy agenda, Form form, String idNadrizenaAgenda)
        {
            if (this.tableOfItems.Count == 0)
            {
                AvToolStripSeparator ar = new AvToolStripSeparator();
                mnuSeznamAgend.MenuItems.Add( ar );
            }
            string guid = "";
            if (form != null)
            {
                guid = Guid.NewGuid().ToString();
            }
            // Hashtable.Add throws on a duplicate or null key. Both cases come out as
            // ExModulUzBezi, so a second AddItem for a running agenda ID fails before any menu
            // item is made.
            try
            {
                if (agenda != null)
                {
                    tableOfItems.Add(agenda.ID, agenda);
                }
                else
                {
                    tableOfItems.Add("!!!form!!!_" + form.Text + "_" + guid, form);
                }
            }
            catch
            {
                throw new CYVETO.CYVETOFramework.Exceptions.ExModulUzBezi();
            }

            AvMenuItem ami = new AvMenuItem();
            ami.Icon = null;
            // IconTmp keeps the agenda picture. Icon stays null until SelectItem copies IconTmp
            // into it, so a new entry starts unselected.
            if (agenda != null)
            {
                ami.IconTmp = IcoManager.NavalBitmapuZIkony(agenda.Picture,16);
            }
            if (agenda != null)
            {
                ami.UID = agenda.ID;
            }
            else
            {
                ami.UID = "!!!form!!!_" + form.Text + "_" + guid;
            }
            ami.ParentUID = idNadrizenaAgenda;
            ami.Click += new EventHandler(menuItem_Select);

            // Children are indented with spaces: four for an agenda, eight for a form.
            if (idNadrizenaAgenda != null)
            {
                if (agenda != null)
                {
                    ami.Text = "    " + agenda.Label;
                }
                else
                {
                    ami.Text = "        " + form.Text; 
                }
                // The position is computed within the top-level list. An agenda goes after its
                // parent and the entries already under that parent. Example: parent at index 3
                // with 2 children gives 1 + 3 + 2 = 6. A form gets 1 + 3 = 4, directly after the
                // parent.
                int pozice = 1;
                AvMenuItem najdenyParent = projedRekurzivneANajdi(mnuSeznamAgend, idNadrizenaAgenda);
                pozice += mnuSeznamAgend.MenuItems.IndexOf(najdenyParent);
                if (agenda != null)
                {
                    ArrayList alIDs = new ArrayList();
                    projedRekurzivneAVratIDcka(mnuSeznamAgend, ref alIDs, false, false, idNadrizenaAgenda);
                    pozice += alIDs.Count;
                }
                // The position goes to AvMenuItem.Add together with the item.
                mnuSeznamAgend.Add(pozice, ami);
            }
            else
            {
                if (agenda != null)
                {
                    ami.Text = agenda.Label;
                }
                else
                {
                    ami.Text = form.Text;
                }
                mnuSeznamAgend.MenuItems.Add( ami );
            }
        }
        /// <summary>
        /// Clicks are routed by UID. "Seznam agend" raises OnOtevriSeznamAgend. A form entry
        /// activates its form. An agenda entry raises OnSelectEvent with its definition.
        /// </summary>
        private void menuItem_Select(object sender, EventArgs e)
        {
            if (((AvMenuItem)sender).UID != "aTedToPekneOddelime")
            {
                if (((AvMenuItem)sender).UID == "chciOtevritSeznamAgend")
                {
                    if (otevriSeznamAgendHandler != null)
                    {
                        otevriSeznamAgendHandler();
                    }
                }
                else
                {
                    if (((AvMenuItem)sender).UID.StartsWith("!!!form!!!"))
                    {
                        ((Form)this.tableOfItems[((AvMenuItem)sender).UID]).Activate();
                        this.odstranFormyZMenu();
                    }
                    else
                    {
                        // Form entries are cleared before the lookup and the event, so handlers
                        // see the menu holding agenda entries only.
                        this.odstranFormyZMenu();
                        IDefiniceAgendy definiceAgendy = (IDefiniceAgendy)this.tableOfItems[ ((AvMenuItem)sender).UID ];
                        if (selectHandler != null)
                        {
                            selectHandler(definiceAgendy.ID,  definiceAgendy);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes the item from the top-level list and its key from tableOfItems. Once the table
        /// is empty, the item with the "aTedToPekneOddelime" UID is removed too.
        /// </summary>
        public void RemoveItem(string uid)
        {
            mnuSeznamAgend.MenuItems.Remove( projedRekurzivneANajdi(mnuSeznamAgend, uid) );
            this.tableOfItems.Remove(uid);
            if (this.tableOfItems.Count == 0)
            {
                mnuSeznamAgend.MenuItems.Remove(this.projedRekurzivneANajdi(mnuSeznamAgend, "aTedToPekneOddelime"));
            }
        }
        /// <summary>
        /// najde menuItem podle daneho uid
        /// </summary>
        private AvMenuItem projedRekurzivneANajdi(AvMenuItem ami, String uid)
        {
            // Depth-first search that skips the fixed "Seznam agend" item. It returns the first
            // item whose UID matches, or null if none does.
            AvMenuItem dest = null;
            foreach (AvMenuItem amiMenuItem in ami.MenuItems)
            {
                if (amiMenuItem.UID != "chciOtevritSeznamAgend")
                {

                    if (amiMenuItem.UID == uid)
                    {
                        dest = amiMenuItem;
                        break;
                    }
                    else
                    {
                        // The dest == null check stops further descent once a match has been found
                        // in an earlier subtree.
                        if (dest == null && amiMenuItem.MenuItems != null && amiMenuItem.MenuItems.Count > 0)
                        {
                            dest = projedRekurzivneANajdi(amiMenuItem, uid);
                        }
                    }
                }

            }
            return dest;
        }
        /// <summary>
        /// vraci idcka v ArrayListu ( pokud IdNadrizenaAgenda==null vraci jen uid, prochazi rekurzívně
        /// </summary>
        private void projedRekurzivneAVratIDcka(AvMenuItem ami, ref ArrayList alIDs, bool jenVybrane, bool odoznacOznacene, String parentID)
        {
            // With an empty or null parentID, it collects every UID in menu order, or with
            // jenVybrane only those with a non-null Icon. With odoznacOznacene it also clears the
            // collected icons. Otherwise it collects the items whose ParentUID equals parentID.
            // The fixed item and "aTedToPekneOddelime" are skipped in both modes.
            foreach (AvMenuItem amiMenuItem in ami.MenuItems)
            {
                if (amiMenuItem.UID != "chciOtevritSeznamAgend" && amiMenuItem.UID != "aTedToPekneOddelime")
                {
                    if (parentID == null || parentID == "")
                    {
                        if (!jenVybrane || amiMenuItem.Icon != null)
                        {
                            alIDs.Add(amiMenuItem.UID);
                            if (odoznacOznacene)
                            {
                                amiMenuItem.Icon = null;
                            }
                        }
                    }
                    else if(amiMenuItem.ParentUID == parentID)
                    {
                        alIDs.Add(amiMenuItem.UID);
                    }
                    if (amiMenuItem.MenuItems != null && amiMenuItem.MenuItems.Count > 0)
                    {
                       this.projedRekurzivneAVratIDcka(amiMenuItem, ref alIDs, jenVybrane, odoznacOznacene, parentID);
                    }
                }
            }
        }        
        /// <summary>
        /// znovuzvýrazní položku, pokud je které pole oznacene, specifikované uid a nastaví mu parametr oznacene
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="odznacOstatni">zda se budou odebirat oznaceni ostatnich menuItemu</param>
        public void SelectItem(String uid, bool odznacOstatni)
        {

            // With odznacOstatni set, this pass clears the icon of every selected entry before the
            // target's icon is restored. The uid must exist in the menu, or the lookup returns
            // null and the assignment throws.
            ArrayList alUIDs = new ArrayList();
            this.projedRekurzivneAVratIDcka(mnuSeznamAgend, ref alUIDs, true, odznacOstatni, null);
            AvMenuItem ami = projedRekurzivneANajdi(mnuSeznamAgend, uid);
            ami.Icon = ami.IconTmp;
        }
        /// <summary>
        /// Clearing Icon removes the entry from the set that SelectedItems returns.
        /// </summary>
        public void UnSelectItem(String uid)
        {
            AvMenuItem ami = projedRekurzivneANajdi(mnuSeznamAgend, uid);
            ami.Icon =  null;
        }
        public string[] VratIDSerazenychAgend()
        {
            // Form entries are stripped first, so the array holds agenda IDs, and nested ones, in
            // the order they appear in the menu.
            this.odstranFormyZMenu();
            ArrayList allUIDs = new ArrayList();
            this.projedRekurzivneAVratIDcka(mnuSeznamAgend, ref allUIDs, false, false, null);
            string[] dest = new string[allUIDs.Count];
            int j = 0;
            foreach (String uid in allUIDs)
            {
                dest[j] = uid;
                j++;
            }
            return dest;
        }
        public void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat)
        {
            AvMenuItem ami = projedRekurzivneANajdi(mnuSeznamAgend, uid);
            
            // A null ProbihaAkce clears the loading text that is set while data is loading.
            ami.ProbihaAkce = probihaNacitaniDat ? "probíhá načítání dat" : null;
        }
        #endregion
        #region ISeznamSpustenychAgend Members

        /// <summary>
        /// The show and hide members and AgendaJeHotova have no effect for a menu. Visible always
        /// reports true.
        /// </summary>
        public void NastavDefault() { }

        public void SkryjSe() { }

        public bool Visible
        {
            get { return true; }
            set { }
        }

        public void ZobrazSe() { }

        

        public void AgendaJeHotova(string uid)
        {
        
        }

        

        #endregion

        #region eventsProISeznamSpustenychAgend

        /// <summary>
        /// The event accessors keep their handlers in private delegate fields through
        /// Delegate.Combine and Delegate.Remove.
        /// </summary>
        public event OtevriSeznamAgendDelegate OnOtevriSeznamAgend
        {
            add
            {
                this.otevriSeznamAgendHandler = (OtevriSeznamAgendDelegate) Delegate.Combine(this.otevriSeznamAgendHandler, value);
            }
            remove
            {
                this.otevriSeznamAgendHandler = (OtevriSeznamAgendDelegate) Delegate.Remove(this.otevriSeznamAgendHandler, value);
            }
        }


        public event AgendaClickDelegate OnSelectEvent
        {
            add { this.selectHandler = (AgendaClickDelegate)Delegate.Combine(this.selectHandler, value); }
            remove { this.selectHandler = (AgendaClickDelegate)Delegate.Remove(this.selectHandler,value); }
        }


        public event EventHandler ZavriAgendu
        {
            add { this.zavriAgenduHandler = (EventHandler)Delegate.Combine(this.zavriAgenduHandler,value); }
            remove { this.zavriAgenduHandler = (EventHandler)Delegate.Remove(this.zavriAgenduHandler,value); }
        }


        public event EventHandler ProbehloZobrazeniSkryti
        {
            add { this.probehloZobrazeniSkrytiHandler = (EventHandler)Delegate.Combine(this.probehloZobrazeniSkrytiHandler, value); }
            remove { this.probehloZobrazeniSkrytiHandler = (EventHandler)Delegate.Remove(this.probehloZobrazeniSkrytiHandler, value); }
        }


        public event EventHandler DockChanged
        {
            add { this.dockChangedHandler = (EventHandler)Delegate.Combine(this.dockChangedHandler, value); }
            remove { this.dockChangedHandler = (EventHandler)Delegate.Remove(this.dockChangedHandler, value); }
        }

        #endregion
    }
}
