/*
 * Builds a base user control for lists of defined agendas. It creates three context menus for
 * agendas: a general one, one for the Po spuštění tab and one for the user tab. They differ only
 * in which copy and remove items they offer, and their clicks go to virtual handlers that are
 * empty here. The three module-display handlers raise ZmenaTypuZobrazeni and pass a string naming
 * the layout as the sender. Static fields hold image-list cache state shared by every instance,
 * and VymazCacheProVsechnyImageListy resets it. Events are raised through helpers that catch
 * subscriber exceptions and report them through CYVETOErrors with the current session.
 * VratDefiniciAgendy finds an agenda by Guid in the session's cached agenda XML.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using CYVETO.WinControls.Basic;
using CYVETO.Client;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
    public class AvSeznamDefinovanychAgend : UserControl
    {
        #region Fields
        /// <summary>
        /// The three menus stay null until vytvorCMenuProAgendy runs; they hold separate item
        /// instances but share the same icon bitmaps.
        /// </summary>
        protected AvContextMenu cMenuProVetsinuModulu, cMenuProPospusteni, cMenuProUzivatelskou;
        /// <summary>
        /// Static, so one value is shared by all instances of this control and its subclasses;
        /// VymazCacheProVsechnyImageListy sets it to null.
        /// </summary>
        protected static ImageList imgListForTreeView;
        /// <summary>
        /// Static table shared across instances; VymazCacheProVsechnyImageListy discards the whole
        /// table by setting it to null.
        /// </summary>
        protected static Hashtable htImgLists;
        /// <summary>
        /// Static flags shared across instances; clearing the cache resets both to false.
        /// </summary>
        protected static bool zmeniloSePospusteni, zmenilaSeUzivatelska;
        public bool KesujSiImageListy;
        #endregion

        /// <summary>
        /// The constructor does nothing, so menus and events have no setup until a subclass calls
        /// vytvorCMenuProAgendy.
        /// </summary>
        public AvSeznamDefinovanychAgend() { }

        #region Methods
        /// <summary>
        /// Methody pro vytvoření kontextového menu
        /// </summary>
        /// <param name="typZobrazeni"></param>
        protected void vytvorCMenuProAgendy(TypZobrazeniEnum typZobrazeni)
        {
            #region const fields
            // Icon paths are built by plain concatenation, e.g. appPath + "\Images\menu\" +
            // "konec.ico", so appPath is expected to have no trailing backslash.
            String appPath = Enviroment.GetAppPath();
            const String iconPath = @"\Images\menu\";
            const Int32 iconSize = 16;

            // These are the three submenu items under "Zobrazení modulů". The item matching
            // typZobrazeni gets a check mark, but only Zalozky and ListView are tested, so passing
            // Strom leaves none checked.
            AvMenuItem[] tabMenuItems = new AvMenuItem[3];
            tabMenuItems[0] = new AvMenuItem("Záložky", new EventHandler(nastavModulyZalozky));
            if (typZobrazeni == TypZobrazeniEnum.Zalozky)
                tabMenuItems[0].Checked = true;
            // Every display-related item in all three menus gets the same UID "vseobecny"; the
            // action items (open, copy, remove) get no UID.
            tabMenuItems[0].UID = "vseobecny";
            tabMenuItems[0].Visible = true;
            tabMenuItems[1] = new AvMenuItem("Ikony", new EventHandler(nastavModulyIkony));
            if (typZobrazeni == TypZobrazeniEnum.ListView)
                tabMenuItems[1].Checked = true;
            tabMenuItems[1].UID = "vseobecny";
            tabMenuItems[1].Visible = true;
            tabMenuItems[2] = new AvMenuItem("Strom", new EventHandler(nastavModulyStrom));
            tabMenuItems[2].UID = "vseobecny";
            tabMenuItems[2].Visible = true;
            #endregion

            #region definice menu

            // Each bitmap is loaded once at 16 px and then assigned to items in more than one
            // menu, so the menus share these Bitmap objects.
            Bitmap imgOpen = IcoManager.NavalBitmapuZIkony(appPath + iconPath + @"otevrit_agendu.ico", iconSize);
            Bitmap imgPoSp = IcoManager.NavalBitmapuZIkony(appPath + iconPath + @"po_spusteni.ico", iconSize);
            Bitmap imgUziv = IcoManager.NavalBitmapuZIkony(appPath + iconPath + @"uzivatelska_zalozka.ico", iconSize);
            Bitmap imgDel = IcoManager.NavalBitmapuZIkony(appPath + iconPath + @"konec.ico", iconSize);

            // The item order matters because the following lines address items by index: 0–2 are
            // agenda actions, 3–7 are list view styles, and 8 is the parent of the display
            // submenu.
            AvMenuItem[] vsechnyMenuItems = new AvMenuItem[]{ 
                new AvMenuItem("Otevřít", new EventHandler(otevrit)), 
                new AvMenuItem("Zkopírovat do záložky Po spuštění", new EventHandler(zkopDoPoSpusteni)),     
                new AvMenuItem("Zkopírovat do Uživatelské záložky", new EventHandler(zkopDoUzivatelZal)),     
                new AvMenuItem("Malé ikony", new EventHandler(nastavMaleIkony)),
                new AvMenuItem("Velké ikony", new EventHandler(nastavVelkeIkony)),
                new AvMenuItem("Ikony", new EventHandler(nastavLargeIcon)),
                new AvMenuItem("Seznam", new EventHandler(nastavList)),
                new AvMenuItem("Podrobnosti", new EventHandler(nastavDetails)),
                new AvMenuItem("Zobrazení modulů", new EventHandler(menuClick))
            };
            // The three action items get icons but start hidden, while items 3–8 start visible.
            vsechnyMenuItems[0].Icon = imgOpen;
            vsechnyMenuItems[0].Visible = false;
            vsechnyMenuItems[1].Icon = imgPoSp;
            vsechnyMenuItems[1].Visible = false;
            vsechnyMenuItems[2].Icon = imgUziv;
            vsechnyMenuItems[2].Visible = false;
            vsechnyMenuItems[3].UID = "vseobecny";
            vsechnyMenuItems[3].Visible = true;
            vsechnyMenuItems[4].UID = "vseobecny";
            vsechnyMenuItems[4].Visible = true;
            vsechnyMenuItems[5].UID = "vseobecny";
            vsechnyMenuItems[5].Visible = true;
            vsechnyMenuItems[6].UID = "vseobecny";
            vsechnyMenuItems[6].Visible = true;
            vsechnyMenuItems[7].UID = "vseobecny";
            vsechnyMenuItems[7].Visible = true;
            vsechnyMenuItems[8].UID = "vseobecny";
            vsechnyMenuItems[8].Visible = true;

            #region Zobrazení modulů - vytvoreni submenu
            // The display submenu is attached to item 8, whose own click goes to menuClick.
            vsechnyMenuItems[8].MenuItems.AddRange(new AvMenuItem[] 
            { 
                tabMenuItems[0], tabMenuItems[1], tabMenuItems[2] 
            });
            #endregion vytvoreni submenu

            // The general menu offers copying into both the Po spuštění and user tabs but has no
            // Odebrat item.
            cMenuProVetsinuModulu = new AvContextMenu(vsechnyMenuItems);
            #endregion menu pro prvni dva dodatecny

            #region definice menu

            // New item objects are built for each menu rather than reusing the earlier ones. In
            // this menu Záložky is always checked, whatever typZobrazeni says.
            tabMenuItems = new AvMenuItem[3];
            tabMenuItems[0] = new AvMenuItem("Záložky", new EventHandler(nastavModulyZalozky));
            tabMenuItems[0].Checked = true;
            tabMenuItems[0].UID = "vseobecny";
            tabMenuItems[0].Visible = true;
            tabMenuItems[1] = new AvMenuItem("Ikony", new EventHandler(nastavModulyIkony));
            tabMenuItems[1].UID = "vseobecny";
            tabMenuItems[1].Visible = true;
            tabMenuItems[2] = new AvMenuItem("Strom", new EventHandler(nastavModulyStrom));
            tabMenuItems[2].UID = "vseobecny";
            tabMenuItems[2].Visible = true;


            // This menu leaves out copying into Po spuštění and adds Odebrat in slot 2, so index 2
            // now means remove with the delete icon.
            vsechnyMenuItems = new AvMenuItem[]{ 
                new AvMenuItem("Otevřít", new EventHandler(otevrit)), 
                new AvMenuItem("Zkopírovat do Uživatelské záložky", new EventHandler(zkopDoUzivatelZal)),     
                new AvMenuItem("Odebrat", new EventHandler(odebrat)),         
                new AvMenuItem("Malé ikony", new EventHandler(nastavMaleIkony)),
                new AvMenuItem("Velké ikony", new EventHandler(nastavVelkeIkony)),
                new AvMenuItem("Ikony", new EventHandler(nastavLargeIcon)),
                new AvMenuItem("Seznam", new EventHandler(nastavList)),
                new AvMenuItem("Podrobnosti", new EventHandler(nastavDetails)),
                new AvMenuItem("Zobrazení modulů", new EventHandler(menuClick))
            };                         
         
            vsechnyMenuItems[0].Icon = imgOpen;
            vsechnyMenuItems[0].Visible = false;
            vsechnyMenuItems[1].Icon = imgUziv;
            vsechnyMenuItems[1].Visible = false;
            vsechnyMenuItems[2].Icon = imgDel;
            vsechnyMenuItems[2].Visible = false;
            vsechnyMenuItems[3].UID = "vseobecny";
            vsechnyMenuItems[3].Visible = true;
            vsechnyMenuItems[4].UID = "vseobecny";
            vsechnyMenuItems[4].Visible = true;
            vsechnyMenuItems[5].UID = "vseobecny";
            vsechnyMenuItems[5].Visible = true;
            vsechnyMenuItems[6].UID = "vseobecny";
            vsechnyMenuItems[6].Visible = true;
            vsechnyMenuItems[7].UID = "vseobecny";
            vsechnyMenuItems[7].Visible = true;
            vsechnyMenuItems[8].UID = "vseobecny";
            vsechnyMenuItems[8].Visible = true;

            #region Zobrazení modulů - vytvoreni submenu
            vsechnyMenuItems[8].MenuItems.AddRange(new AvMenuItem[] 
            { 
                tabMenuItems[0], tabMenuItems[1], tabMenuItems[2]
            });
            #endregion vytvoreni submenu

            #endregion menu

            // The menu for the Po spuštění tab is built from the second item set.
            cMenuProPospusteni = new AvContextMenu(vsechnyMenuItems);

            #region definice menu

            tabMenuItems = new AvMenuItem[3];
            tabMenuItems[0] = new AvMenuItem("Záložky", new EventHandler(nastavModulyZalozky));
            tabMenuItems[0].Checked = true;
            tabMenuItems[0].UID = "vseobecny";
            tabMenuItems[0].Visible = true;
            tabMenuItems[1] = new AvMenuItem("Ikony", new EventHandler(nastavModulyIkony));
            tabMenuItems[1].UID = "vseobecny";
            tabMenuItems[1].Visible = true;
            tabMenuItems[2] = new AvMenuItem("Strom", new EventHandler(nastavModulyStrom));
            tabMenuItems[2].UID = "vseobecny";
            tabMenuItems[2].Visible = true;


            // This is the mirror of the previous set: it copies into Po spuštění instead of the
            // user tab and also has Odebrat in slot 2.
            vsechnyMenuItems = new AvMenuItem[]{ 
                new AvMenuItem("Otevřít", new EventHandler(otevrit)), 
                new AvMenuItem("Zkopírovat do záložky Po spuštění", new EventHandler(zkopDoPoSpusteni)),     
                new AvMenuItem("Odebrat", new EventHandler(odebrat)),         
                new AvMenuItem("Malé ikony", new EventHandler(nastavMaleIkony)),
                new AvMenuItem("Velké ikony", new EventHandler(nastavVelkeIkony)),
                new AvMenuItem("Ikony", new EventHandler(nastavLargeIcon)),
                new AvMenuItem("Seznam", new EventHandler(nastavList)),
                new AvMenuItem("Podrobnosti", new EventHandler(nastavDetails)),
                new AvMenuItem("Zobrazení modulů", new EventHandler(menuClick))
            };            
          
            vsechnyMenuItems[0].Icon = imgOpen;
            vsechnyMenuItems[0].Visible = false;
            vsechnyMenuItems[1].Icon = imgPoSp;
            vsechnyMenuItems[1].Visible = false;
            vsechnyMenuItems[2].Icon = imgDel;
            vsechnyMenuItems[2].Visible = false;
            vsechnyMenuItems[3].UID = "vseobecny";
            vsechnyMenuItems[3].Visible = true;
            vsechnyMenuItems[4].UID = "vseobecny";
            vsechnyMenuItems[4].Visible = true;
            vsechnyMenuItems[5].UID = "vseobecny";
            vsechnyMenuItems[5].Visible = true;
            vsechnyMenuItems[6].UID = "vseobecny";
            vsechnyMenuItems[6].Visible = true;
            vsechnyMenuItems[7].UID = "vseobecny";
            vsechnyMenuItems[7].Visible = true;
            vsechnyMenuItems[8].UID = "vseobecny";
            vsechnyMenuItems[8].Visible = true;

            #region Zobrazení modulů - vytvoreni submenu
            vsechnyMenuItems[8].MenuItems.AddRange(new AvMenuItem[] 
            { 
               tabMenuItems[0], tabMenuItems[1], tabMenuItems[2]
            });
            #endregion vytvoreni submenu

            #endregion menu

            // The menu for the user tab is built from the third item set and is the last one
            // assigned, so all three fields are set once this method returns.
            cMenuProUzivatelskou = new AvContextMenu(vsechnyMenuItems);
        }

        /// <summary>
        /// This handles a click on the "Zobrazení modulů" parent item in all three menus. It is
        /// empty here and can be overridden.
        /// </summary>
        protected virtual void menuClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Spustí událost - zobrazení modulů na záložkách.
        /// </summary> 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavModulyZalozky(object sender, EventArgs e)
        {
            // The layout strings "Tabs", "ListView" and "TreeView" differ from the
            // TypZobrazeniEnum names, so subscribers must compare against these strings.
            vyvolejZmenaTypuZobrazeni("Tabs");
        }   
     
        /// <summary>
        /// Spustí událost - zobrazení modulů v jedné záložce jako ikony.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavModulyIkony(object sender, EventArgs e)
        {
            vyvolejZmenaTypuZobrazeni("ListView");
        }  

        /// <summary>
        /// Spustí událost - zobrazení modulů v jedné záložce jako strom.
        /// </summary>        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavModulyStrom(object sender, EventArgs e)
        {
            vyvolejZmenaTypuZobrazeni("TreeView");
        }

        /// <summary> 
        /// Malé ikony.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavMaleIkony(object sender, EventArgs e)
        {

        }        

        /// <summary>
        /// Velké ikony.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavVelkeIkony(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Otevře označenou agendu.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void otevrit(object sender, EventArgs e)
        {

        }       

        /// <summary>
        /// Zkopírování agendy do záložky Po spuštění.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void zkopDoPoSpusteni(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is the handler for "Zkopírovat do Uživatelské záložky" in the general and Po
        /// spuštění menus; it does nothing unless overridden.
        /// </summary>
        protected virtual void zkopDoUzivatelZal(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zobrazení ikon.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavLargeIcon(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Zobrazení jen seznamu bez malé ikony.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavList(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zobrazení detailů - včetně popisku.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void nastavDetails(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This is the handler for Odebrat, which appears only in the Po spuštění and user-tab
        /// menus; it is empty here.
        /// </summary>
        protected virtual void odebrat(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// The base always returns null; subclasses can override it to expose a single item.
        /// </summary>
        public virtual AvSeznamAgend.Item OnlyOneItem
        {
            get { return null; }
        }
        #endregion

        #region fce Public
        /// <summary>
        /// Smaže zástupce agendy ze záložky.
        /// </summary>
        /// <param name="seznam">Vybraný agendy.</param>
        /// <param name="tabUID">ID záložky.</param>
        protected void deleteFromZalozka(AvSeznamAgend seznam, String tabUID)
        {
            // Only tab IDs "UZ" and "SU" are handled; for any other ID the method returns without
            // removing anything or showing a message.
            if (tabUID == "UZ" || tabUID == "SU")
            {
                // With no marked agenda the method does nothing and gives no feedback.
                if (seznam.OznacenaAgenda != null)
                {
                    // A shortcut whose ID ends with "_NODEL" (e.g. "ABC_NODEL") is protected. The
                    // user gets an info box naming the tab, and the method returns before any
                    // removal.
                    if (seznam.OznacenaAgenda.ID.EndsWith("_NODEL"))
                    {
                        if (tabUID == "UZ")
                        {
                            #region Nelze smazat z uzivatelske
                            // "UZ" is the user tab, so this message names the Uživatelská záložka;
                            // the else branch can only be "SU", the Po spuštění tab.
                            AvMessageBox.Show("Tohoto zástupce nelze z Uživatelské záložky odstranit.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            #endregion
                        }
                        else
                        {
                            #region Nelze smazat z Po spusteni
                            AvMessageBox.Show("Tohoto zástupce nelze ze záložky Po spuštění odstranit.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            #endregion
                        }
                        return;
                    }
                    else
                    {
                        #region Je mozne smazat z uzivatelske a Po spusteni
                        // The item is removed from the list by the ID of the currently marked
                        // agenda, so the selection must still point at it here.
                        seznam.RemoveItem(seznam.OznacenaAgenda.ID);
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Vymaže statické informace, že image listy jsou již uloženy v cache a způsobí tím, že se 
        /// seznam znovu vytvoří.
        /// </summary>
        public static void VymazCacheProVsechnyImageListy()
        {
            try
            {
                // Both change flags and both cached image structures are reset together, so no
                // instance keeps a partial cache.
                zmeniloSePospusteni = false;
                zmenilaSeUzivatelska = false;
                imgListForTreeView = null;
                htImgLists = null;
            }
            catch (Exception ex)
            {
                // Any exception is reported with the current session's ID and login name instead
                // of being rethrown.
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Nastavení položky v kontextovém menu podle aktuálního Data.
        /// </summary>
        public virtual void InicializujZobrazeni()
        {

        }

        /// <summary>
        /// Nastavení startovní polohy záložky.
        /// </summary>
        public virtual void InicializujZvolenouZalozku()
        {

        }
        #endregion
        #region Events
        /// <summary>
        /// Raised by the three module-display handlers. The sender is a layout string rather than
        /// the control, and EventArgs carries no data.
        /// </summary>
        public event EventHandler ZmenaTypuZobrazeni;

        /// <summary>
        /// With no subscribers this is a no-op. If a subscriber throws, invocation of the multicast
        /// delegate stops there, so later subscribers are not called; the exception is then
        /// reported, not propagated.
        /// </summary>
        protected void vyvolejZmenaTypuZobrazeni(String typ)
        {
            try
            {
                if (ZmenaTypuZobrazeni != null)
                {
                    // The layout string is passed as the sender, so subscribers must cast sender
                    // to String to read it.
                    ZmenaTypuZobrazeni(typ, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        #region definice delegata
        /// <summary>
        /// The delegate carries module UID, agenda UID and description along with the sender; the
        /// next delegate has the identical shape.
        /// </summary>
        public delegate void ZmenaOznaceniAgendyDelegat(Object sender, String UIDModulu, String UIDAgendy, String Description);
        #endregion definice delegata

        public event ZmenaOznaceniAgendyDelegat ZmenaOznaceniAgendy;

        /// <summary>
        /// This raises ZmenaOznaceniAgendy with the caller's sender and values unchanged. The null
        /// check and error reporting follow the same pattern as the other raisers.
        /// </summary>
        protected void vyvolejZmenaOznaceniAgendy(Object sender, String UIDModulu, String UIDAgendy, String Description)
        {
            try
            {
                if (ZmenaOznaceniAgendy != null)
                {
                    ZmenaOznaceniAgendy(sender, UIDModulu, UIDAgendy, Description);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        #region definice delegata
        /// <summary>
        /// This signature is identical to ZmenaOznaceniAgendyDelegat but is a separate type, so
        /// handlers cannot be shared between the two events without conversion.
        /// </summary>
        public delegate void ZmenaZalozkyModuluDelegat(Object sender, String UIDModulu, String UIDAgendy, String Description);
        #endregion definice delegata

        public event ZmenaZalozkyModuluDelegat ZmenaZalozkyModulu;

        /// <summary>
        /// This forwards the module UID, agenda UID and description to ZmenaZalozkyModulu
        /// subscribers. Exceptions are caught and reported the same way as in the other raisers.
        /// </summary>
        protected void vyvolejZmenaZalozkyModulu(Object sender, String UIDModulu, String UIDAgendy, String Description)
        {
            try
            {
                if (ZmenaZalozkyModulu != null)
                {
                    ZmenaZalozkyModulu(sender, UIDModulu, UIDAgendy, Description);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        #region definice delegata
        /// <summary>
        /// This delegate type is used by OnSelect and passes the agenda uid plus an untyped
        /// argument object.
        /// </summary>
        public delegate void EventDoubleClick(String uid, Object e);
        #endregion

        public event EventDoubleClick OnSelect;

        /// <summary>
        /// The method matches the EventDoubleClick signature, so it can be hooked directly to a
        /// child list's event to pass selections up through OnSelect.
        /// </summary>
        protected void agenda_OnSelect(String uid, Object e)
        {
            try
            {
                if (OnSelect != null)
                {
                    OnSelect(uid, e);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }
        #endregion

        /// <summary>
        /// The explicit values 0–2 fix the order. Only Zalozky and ListView are tested when the
        /// first menu is built.
        /// </summary>
        protected enum TypZobrazeniEnum
        {
            Zalozky = 0,
            ListView = 1,
            Strom = 2
        }

        /// <summary>
        /// This is empty in the base class; the parameters describe form size and position, the
        /// view style and tree dimensions for a subclass to persist.
        /// </summary>
        public virtual void SaveOptionToXML(Int32 heightForm, Int32 widthForm, Int32 left, Int32 top, String viewStyle, Int32 treeHeight, Int32 treeWidth)
        {

        }

        /// <summary>
        /// The method walks the document element's MODUL children and then their AGENDA children,
        /// skipping non-element nodes. It does not stop at the first match, so if several agendas
        /// share the Guid the last one wins, and it returns null when none match.
        /// </summary>
        public static IDefiniceAgendy VratDefiniciAgendy(String uid)
        {
            AvSeznamAgend.Item ag = null;
            // The XML comes from a cache keyed by the current session ID, so the lookup depends on
            // an active Session.Current.
            XmlDocument doc = CYVETO.Client.Agendy.GetAgendyXMLFileZCache(Session.Current.ID);
            foreach (XmlNode nModule in doc.DocumentElement )
            {
                if (nModule.NodeType == XmlNodeType.Element)
                {
                    if (nModule.Name == "MODUL")
                    {
                        XmlElement eModule = (XmlElement)nModule;
                        // agendy
                        foreach (XmlNode nAgenda in eModule)
                        {
                            if (nAgenda.NodeType == XmlNodeType.Element)
                            {
                                if (nAgenda.Name == "AGENDA")
                                {
                                    XmlElement eAgenda = (XmlElement)nAgenda;
                                    // The comparison is an exact, case-sensitive string equality
                                    // against uid.
                                    if (eAgenda.GetAttribute("Guid").ToString() == uid)
                                    {
                                        // Only a matching agenda creates a new Item, so an earlier
                                        // match is replaced rather than merged.
                                        ag = new AvSeznamAgend.Item();
                                        ag.ID = eAgenda.GetAttribute("Guid").ToString();
                                        // Every '&' is removed from the label, e.g. "&Faktury"
                                        // becomes "Faktury".
                                        ag.Label = eAgenda.GetAttribute("Label").ToString().Replace("&", "");
                                        ag.Description = eAgenda.GetAttribute("Description").ToString();
                                        // Picture receives the ICOFile attribute value as stored,
                                        // with no path added.
                                        ag.Picture = eAgenda.GetAttribute("ICOFile").ToString();
                                        ag.AssemblyName = eAgenda.GetAttribute("AssemblyName").ToString();
                                        ag.ClassName = eAgenda.GetAttribute("ClassName").ToString();
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
            // This returns null when no AGENDA element has the requested Guid, so callers must
            // handle null.
            return ag;
        }
    }
}
