/*
 * Models one command in an agenda's menu and runs it. Its MenuItemType decides the label, ID,
 * icon, shortcut, separator, the default handler attached to Action and the right it needs. A
 * click goes through AvItem_OnItemClick, which raises BeforeRightsCheck, RightsCheck,
 * AfterRightsCheck, BeforeAction, Action and AfterAction in that order and stops at the first step
 * that sets Cancel. The built-in handlers work on the parent menu's Agenda and SeznamProMenu list:
 * they open a detail form to add or edit, delete one or several rows, print the list or a record's
 * history, and reload or filter the data. OdstranSiObjekty removes the click and rights-check
 * handlers that the private constructor subscribes.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Collections;
using static CYVETO.Prizpusobeni.CYVETOAplication;
using CekaciOkno = CYVETO.Prizpusobeni.CYVETOAplication.CekaciOkno;
using CYVETOErrors = CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors;
using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using System.Data;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.XAMLControls.Agendy
{
	/// <summary>
	/// Položka menu agendy.
	/// </summary>
	public class AvItem : AvSeznamMenu.Item, CYVETO.CYVETOFramework.IOdstranSiObjekty
	{
        /// <summary>
        /// Supplies Agenda, SeznamProMenu, Sdc and Form_type to almost every method below. It is
        /// null until the public constructor sets it, and SetAction and the click handler read it
        /// without a null check.
        /// </summary>
        protected CYVETOObecneMenu parentMenu;

        private bool databaseTypeAccessSensitive = false;

        /// <summary>
        /// metoda OdstranSiObjekty() byla již volána
        /// </summary>
        protected bool odstranSiObjektyVolano = false;

        private bool ucetniRokSensitive = false;
        private string nazevObjektu;
        private string jmenoSestavy = "";
        private string popisSestavy;
        private bool historyObject = true;
        private bool useSureDeleteQuestion = true;  //!< pokud je true, před smazáním se zobrazí dotaz
        /// <summary>
        /// With the default All, AvItem_DatabaseTypeAccessCheck returns at its first test and never
        /// queries the database; narrow it to limit the item to certain database types.
        /// </summary>
        public DatabaseTypeAccess DatabaseTypeAccess = DatabaseTypeAccess.All;
        private bool automat = false;
        private MenuItemType menuItemType;
        private bool setActionForWebJizProbehlo = false;
        /// <summary>
        /// SmallBaseObject formuláře z něhož menu pochází - tedy tabulka, která v něm jsou zobrazena
        /// </summary>
        private CYVETO.CYVETOFramework.SmallBaseObject sdc;
        private string wusrControlProPridatOpravit = null;

        //Události
        /// <summary> Provádi se před kontrolou práv. CancelEventArgs.Cancel -> Zrušní událost (v Action) </summary>
        public System.ComponentModel.CancelEventHandler BeforeRightsCheck;
        /// <summary> Provadi se pri kontrole prav. CancelEventArgs.Cancel -> Nemá práva </summary>
        public System.ComponentModel.CancelEventHandler RightsCheck;
        /// <summary> Provadi se po kontrole prav. CancelEventArgs.Cancel -> Zrušní událost (v Action) </summary>
        public System.ComponentModel.CancelEventHandler AfterRightsCheck;
        /// <summary> Provadi se před zpracováním akce. CancelEventArgs.Cancel -> Zrušní událost (v Action) </summary>
        public System.ComponentModel.CancelEventHandler BeforeAction;
        /// <summary> Provádi se po zpracování akce </summary>
        public System.EventHandler AfterAction;
        /// <summary>
        /// Raised by the Add and Edit handlers once the detail form is set up and before it is
        /// shown; setting Cancel keeps the form from being shown.
        /// </summary>
        public System.ComponentModel.CancelEventHandler BeforeShowFormAction;
        /// <summary> Provádi se při kliku v Menu </summary>
        public System.ComponentModel.CancelEventHandler Action;
        /// <summary>
        /// Raised only through OnActionWeb and is not part of the click sequence run by
        /// AvItem_OnItemClick.
        /// </summary>
        public System.ComponentModel.CancelEventHandler ActionWeb;


        /// <summary>
        /// When a row fails in multiDeleteRows, this delegate builds that row's label for the
        /// error; without it the label is "Zaznam: id " followed by the row id.
        /// </summary>
        public RowHashCode GetRowHashCode;

        #region AvItem - konstructor

        /// <summary>
        /// Passes nulls to the base item and then assigns MenuItemType through the property, so ID,
        /// label, icon, description, shortcut and separator are filled before the public
        /// constructor runs.
        /// </summary>
        private AvItem(MenuItemType menuItemType)
            : base(null, null, null, null)
        {
            this.MenuItemType = menuItemType;
            this.OnItemClick += new AvSeznamMenu.ClickDelegate(AvItem_OnItemClick);

            // The database-type check is subscribed before the rights check, so it runs first.
            // Both handlers get the same args, and the rights check runs even when the first
            // handler has already set Cancel.
            this.RightsCheck += new CancelEventHandler(this.AvItem_DatabaseTypeAccessCheck);
            this.RightsCheck += new CancelEventHandler(this.AvItem_RightsCheck);
        }
        #endregion

        #region AvItem - konstruktor(MenuItemType menuItemType, CYVETOObecneMenu _parentMenu) - vstupní bod

        /// <summary>
        /// vstupní bod menu a jeho položek
        /// </summary>
        /// <param name="menuItemType"></param>
        /// <param name="_parentMenu"></param>
        public AvItem(MenuItemType menuItemType, CYVETOObecneMenu _parentMenu)
            : this(menuItemType)
        {
            // Must be assigned before SetAction, which reads parentMenu.Agenda and
            // parentMenu.SeznamProMenu to choose the handler.
            this.parentMenu = _parentMenu;
            this.SetAction(menuItemType);
            // Sets the field directly and skips the Sdc setter, so Pravo is not computed here; it
            // is computed only when Sdc is assigned through the property.
            this.sdc = _parentMenu.Sdc;
            // Reads agenda.Picture without a null check, so the parent menu needs an Agenda with a
            // Picture at this point.
            this.SetIcoBase(this.parentMenu.Agenda);
        }
        #endregion

        #region implementace IOdstranSiObjekty
        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }
        public virtual bool DatabaseTypeAccessSensitive
        {
            get { return databaseTypeAccessSensitive; }
            set { databaseTypeAccessSensitive = value; }
        }

        public virtual bool UcetniRokSensitive
        {
            get { return ucetniRokSensitive; }
            set { ucetniRokSensitive = value; }
        }

        /// <summary>
        /// Sets the flag first, so callers can see the cleanup has run. The removals use new
        /// delegate instances, which match the stored ones because delegates compare by target and
        /// method. Handlers that SetAction added to Action are not removed here.
        /// </summary>
        public virtual void OdstranSiObjekty()
        {
            odstranSiObjektyVolano = true;

            this.OnItemClick -= new CYVETO.CYVETOFramework.AvSeznamMenu.ClickDelegate(AvItem_OnItemClick);

            this.RightsCheck -= new CancelEventHandler(this.AvItem_DatabaseTypeAccessCheck);
            this.RightsCheck -= new CancelEventHandler(this.AvItem_RightsCheck);

        }
        #endregion

        #region named ... Properties
        /// <summary>
        /// Passed as the last argument to ShowReport.TiskHistorie when the history is printed.
        /// </summary>
        public string NazevObjektu
        {
            get { return nazevObjektu; }
            set { nazevObjektu = value; }
        }
        /// <summary>
        /// Defaults to an empty string and is passed as a report argument by
        /// AvItem_PrintGrid_Action, together with PopisSestavy.
        /// </summary>
        public string JmenoSestavy
        {
            get { return jmenoSestavy;}
            set { jmenoSestavy = value; }
        }
        public string PopisSestavy
        {
            get { return popisSestavy; }
            set { popisSestavy = value; }

        }
        /// <summary>
        /// Returns false when there is no parent menu or no list, so deletion then takes the
        /// single-row path.
        /// </summary>
        private bool isSeznamMultiSelect
        {
            get
            {
                bool isMultiSelect = false;
                if (this.parentMenu != null && this.parentMenu.SeznamProMenu != null)
                {
                    isMultiSelect = this.parentMenu.SeznamProMenu.IsMultiSelect;
                }
                return isMultiSelect;
            }
        }
        /// <summary>
        /// Write-only. False stops AvItem_PrintHistoryGrid_Action from printing, even when the list
        /// has rows.
        /// </summary>
        public bool HistoryObject
        {
            set { this.historyObject = value; }
        }

        public bool Automat
        {
            get {return this.automat;}
            set {this.automat=value;}
        }

        public bool UseSureDeleteQuestion { get => useSureDeleteQuestion; set => useSureDeleteQuestion = value; }
        /// <summary>
        /// The setter reruns all six Set methods for the new type, and each throws for a value
        /// outside the nine handled types. It does not call SetAction, so changing the type after
        /// construction leaves the Action handlers as they were.
        /// </summary>
        public MenuItemType MenuItemType
        {
            get
            {
                return menuItemType;
            }
            set
            {
                this.menuItemType = value;
                this.SetIcoNad(menuItemType);
                this.SetID(menuItemType);
                this.SetLabel(menuItemType);
                this.SetDescription(menuItemType);
                this.SetShortcut(menuItemType);
                this.SetSeparator(menuItemType);
            }
        }


        #endregion

        #region nastavovani vlastnnosti z typu AvMenuItemType

        /// <summary>
        /// Icon paths are relative, starting with a backslash. Custom and CustomWrite get null, so
        /// the caller provides their icon.
        /// </summary>
        public void SetIcoNad(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.IcoFileNad = @"\Images\univerzalni\pridat.ico";
                    break;
                case MenuItemType.Edit:
                    this.IcoFileNad = @"\Images\univerzalni\opravit.ico";
                    break;
                case MenuItemType.Delete:
                    this.IcoFileNad = @"\Images\univerzalni\smazat.ico";
                    break;
                case MenuItemType.Print:
                    this.IcoFileNad = @"\Images\univerzalni\tisk.ico";
                    break;
                case MenuItemType.PrintHistory:
                    this.IcoFileNad = @"\Images\univerzalni\tisk_historie.ico";
                    break;
                case MenuItemType.Refresh:
                    this.IcoFileNad = @"\Images\univerzalni\obnovit.ico";
                    break;
                case MenuItemType.RefreshCriteria:
                    this.IcoFileNad = @"\Images\univerzalni\vybrat.ico";
                    break;
                case MenuItemType.Custom:
                    this.IcoFileNad = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.IcoFileNad = null;
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }
        /// <summary>
        /// This ID is copied into Agenda.Operace on each click, so the agenda can tell which
        /// command is running. Custom items get null.
        /// </summary>
        public void SetID(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.ID = "ADD";
                    break;
                case MenuItemType.Edit:
                    this.ID = "EDIT";
                    break;
                case MenuItemType.Delete:
                    this.ID = "DELETE";
                    break;
                case MenuItemType.Print:
                    this.ID = "PRINT";
                    break;
                case MenuItemType.PrintHistory:
                    this.ID = "PRINTHISTORY";
                    break;
                case MenuItemType.Refresh:
                    this.ID = "REFRESH";
                    break;
                case MenuItemType.RefreshCriteria:
                    this.ID = "REFRESHCRITERIA";
                    break;
                case MenuItemType.Custom:
                    this.ID = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.ID = null;
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }

        /// <summary>
        /// The ampersand marks the following letter as the keyboard access key in Windows Forms
        /// menus; for example "Ob&amp;novit" makes N the key for Refresh.
        /// </summary>
        public void SetLabel(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.Label = "&Přidat";
                    break;
                case MenuItemType.Edit:
                    this.Label = "&Opravit";
                    break;
                case MenuItemType.Delete:
                    this.Label = "&Smazat";
                    break;
                case MenuItemType.Print:
                    this.Label = "&Tisk";
                    break;
                case MenuItemType.PrintHistory:
                    this.Label = "Tisk &historie";
                    break;
                case MenuItemType.Refresh:
                    this.Label = "Ob&novit";
                    break;
                case MenuItemType.RefreshCriteria:
                    this.Label = "&Vybrat";
                    break;
                case MenuItemType.Custom:
                    this.Label = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Label = null;
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }

        public void SetDescription(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.Description = "Přidá záznam do agendy.";
                    break;
                case MenuItemType.Edit:
                    this.Description = "Opraví záznam z agendy.";
                    break;
                case MenuItemType.Delete:
                    this.Description = "Smaže záznam z agendy.";
                    break;
                case MenuItemType.Print:
                    this.Description = "Vytiskne seznam.";
                    break;
                case MenuItemType.PrintHistory:
                    this.Description = "Vytiskne seznam změn.";
                    break;
                case MenuItemType.Refresh:
                    this.Description = "Znovu načte seznam.";
                    break;
                case MenuItemType.RefreshCriteria:
                    this.Description = "Výběr dat podle zadaných kritérií z SQL Serveru.";
                    break;
                case MenuItemType.Custom:
                    this.Description = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Description = null;
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }

        /// <summary>
        /// Refresh uses F5 and RefreshCriteria uses Ctrl+F5. PrintHistory, Custom and CustomWrite
        /// have no shortcut.
        /// </summary>
        public void SetShortcut(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
                    break;
                case MenuItemType.Edit:
                    this.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
                    break;
                case MenuItemType.Delete:
                    this.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
                    break;
                case MenuItemType.Print:
                    this.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
                    break;
                case MenuItemType.PrintHistory:
                    this.Shortcut = System.Windows.Forms.Shortcut.None;
                    break;
                case MenuItemType.Refresh:
                    this.Shortcut = System.Windows.Forms.Shortcut.F5;
                    break;
                case MenuItemType.RefreshCriteria:
                    this.Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
                    break;
                case MenuItemType.Custom:
                    this.Shortcut = System.Windows.Forms.Shortcut.None;
                    break;
                case MenuItemType.CustomWrite:
                    this.Shortcut = System.Windows.Forms.Shortcut.None;
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }

        /// <summary>
        /// Attaches a handler only when the agenda exists and its PrirazovatUdalostMenu flag is
        /// set. Edit is attached even without a list, because AvItem_EditGrid_Action can open a
        /// form without a row. The other list-based types need SeznamProMenu. Each call adds
        /// another subscription, so calling it twice makes the handler run twice per click.
        /// </summary>
        public void SetAction(MenuItemType menuItemType)
        {
            if (this.parentMenu.Agenda != null && this.parentMenu.Agenda.PrirazovatUdalostMenu)
            {
                switch (menuItemType)
                {
                    case MenuItemType.Add:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_AddToGrid_Action);
                        }
                        break;
                    case MenuItemType.Edit:
                        this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_EditGrid_Action);
                        break;
                    case MenuItemType.Delete:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_DeleteFromGrid_Action);
                        }
                        break;
                    case MenuItemType.Print:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_PrintGrid_Action);
                        }
                        break;
                    case MenuItemType.PrintHistory:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_PrintHistoryGrid_Action);
                        }
                        break;
                    case MenuItemType.Refresh:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_RefreshGrid_Action);
                        }
                        break;
                    case MenuItemType.RefreshCriteria:
                        if (this.parentMenu.SeznamProMenu != null)
                        {
                            this.Action += new System.ComponentModel.CancelEventHandler(this.AvItem_RefreshCriteriaGrid_Action);
                        }
                        break;
                    case MenuItemType.Custom:
                        break;
                    case MenuItemType.CustomWrite:
                        break;
                    default:
                        throw new Exception(menuItemType.ToString() + "neni osetren!");
                }
            }
        }
        /// <summary>
        /// Only ORs the SEPARATOR flag into Group and never clears it, so an item keeps the
        /// separator after its type changes from Delete or PrintHistory to another type.
        /// </summary>
        public void SetSeparator(MenuItemType menuItemType) 
        {
            if (menuItemType == MenuItemType.Delete || menuItemType == MenuItemType.PrintHistory)
            {
                this.Group = this.Group | AvSeznamMenu.Item.ItemLocation.SEPARATOR;
            }
        }

        /// <summary>
        /// Searches a lower-cased copy of Picture but cuts the original string, so the case is
        /// kept. For example, "C:\App\Images\a.ico" finds "\images" at index 6, and IcoFile becomes
        /// "\Images\a.ico". The three markers are tried in order, and if none is found IcoFile is
        /// left unchanged.
        /// </summary>
        public void SetIcoBase(PraAgenda agenda)
        {
            //Nastavení IcoFile
            int indPicture = agenda.Picture.ToLower().IndexOf("\\images");
            if (indPicture == -1)
            {
                indPicture = agenda.Picture.ToLower().IndexOf("\\isprofinimages");
            }
            if (indPicture == -1)
            {
                indPicture = agenda.Picture.ToLower().IndexOf("\\edsimages");
            }
            if (indPicture > -1)
            {
                string icoFile = agenda.Picture.Substring(indPicture);
                this.IcoFile = icoFile;
            }

        }

        /// <summary>
        /// Each assignment recomputes Pravo from the new object. Assigning null throws in SetPravo
        /// for every type except Custom, because it reads SQLObjectName.
        /// </summary>
        public CYVETO.CYVETOFramework.SmallBaseObject Sdc 
        {
            get { return this.sdc; }
            set 
            { 
                this.sdc = value;
                this.SetPravo(this.MenuItemType, this.sdc);
            }
        }

        /// <summary>
        /// Builds the right name from the object's SQL name plus a suffix: for example,
        /// SQLObjectName "cOsoba" gives "cOsoba_save" for Add, Edit and CustomWrite,
        /// "cOsoba_delete" for Delete and "cOsoba_load" for the print and refresh types. Custom
        /// gets null, which does not equal "" and so still goes through the rights check.
        /// </summary>
        public void SetPravo(MenuItemType menuItemType, CYVETO.CYVETOFramework.SmallBaseObject sdc)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.Pravo = sdc.SQLObjectName + "_save";
                    break;
                case MenuItemType.Edit:
                    this.Pravo = sdc.SQLObjectName + "_save";
                    break;
                case MenuItemType.Delete:
                    this.Pravo = sdc.SQLObjectName + "_delete";
                    break;
                case MenuItemType.Print:
                    this.Pravo = sdc.SQLObjectName + "_load";
                    break;
                case MenuItemType.PrintHistory:
                    this.Pravo = sdc.SQLObjectName + "_load";
                    break;
                case MenuItemType.Refresh:
                    this.Pravo = sdc.SQLObjectName + "_load";
                    break;
                case MenuItemType.RefreshCriteria:
                    this.Pravo = sdc.SQLObjectName + "_load";
                    break;
                case MenuItemType.Custom:
                    this.Pravo = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Pravo = sdc.SQLObjectName + "_save";
                    break;
                default:
                    throw new Exception(menuItemType.ToString() + "neni osetren!");
            }
        }

        public string WusrControlProPridatOpravit { get => wusrControlProPridatOpravit; set => wusrControlProPridatOpravit = value; }
        #endregion


        #region metody OnX() pro udalosti

        /// <summary>
        /// Each OnX method does nothing if Cancel is already set, so a handler that sets Cancel
        /// ends that step; the next click step then gets fresh args.
        /// </summary>
        public void OnBeforeRightsCheck(object sender, CancelEventArgs e)
        {
            if (e.Cancel) return;

            if (this.BeforeRightsCheck != null)
            {
                this.BeforeRightsCheck(sender, e);
            }
        }

        public void OnRightsCheck(object sender, CancelEventArgs e)
        {
            if (e.Cancel) return;

            if (this.RightsCheck != null)
            {
                this.RightsCheck(sender, e);
            }
        }

        public void OnAfterRightsCheck(object sender, CancelEventArgs e)
        {
            if (e.Cancel) return;

            if (this.AfterRightsCheck != null)
            {
                this.AfterRightsCheck(sender, e);
            }
        }

        public void OnBeforeAction(object sender, CancelEventArgs e)
        {
            if (e.Cancel) return;

            if (this.BeforeAction != null)
            {
                this.BeforeAction(sender, e);
            }
        }

        /// <summary>
        /// Has no Cancel test because it takes plain EventArgs; it runs only when Action did not
        /// set Cancel.
        /// </summary>
        public void OnAfterAction(object sender, EventArgs e)
        {
            if (this.AfterAction != null)
            {
                this.AfterAction(sender, e);
            }
        }

        public void OnBeforeShowFormAction(object sender, CancelEventArgs e)
        {
            if (e.Cancel) return;

            if (this.BeforeShowFormAction != null)
            {
                this.BeforeShowFormAction(sender, e);
            }
        }
        /// <summary>
        /// Vyvolá akci položky; případnou chybu zobrazí uživateli.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnAction(object sender, CancelEventArgs e)
        {
            // Does not test e.Cancel. Instead, any exception from an Action handler is shown to
            // the user here and not passed on. Handlers that set Cancel before throwing, such as
            // Add when it has no form, still stop AfterAction, because the click code checks
            // Cancel after this call.
            try
            {
                if (this.Action != null)
                {
                    Action(sender, e);
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        public virtual void OnActionWeb(object sender, CancelEventArgs e)
        {
            // Unlike OnAction, exceptions from ActionWeb handlers are not caught here and reach
            // the caller.
            if (e.Cancel) return;

            if (this.ActionWeb != null)
            {
                this.ActionWeb(sender, e);
            }
        }

        #endregion


        /// <summary>
        /// metoda vykonava jednotlive udalosti pro Item v menu
        /// </summary>
        /// <param name="uid"></param>
        public void AvItem_OnItemClick(string uid)
        {
            // Records the running command's ID on the agenda before any check, so it is set even
            // when a later step cancels.
            if (this.parentMenu.Agenda != null)
            {
                this.parentMenu.Agenda.Operace = this.ID;
            }

            //1
            CancelEventArgs ex = new CancelEventArgs(false);
            // Each of the five steps gets new args, so a Cancel set in one step does not pass to
            // the next; a step stops the sequence only through its own args.
            this.OnBeforeRightsCheck(this, ex);
            if (ex.Cancel) return;

            //2
            ex = new CancelEventArgs(false);
            this.OnRightsCheck(this, ex);
            if (ex.Cancel) return;

            //3
            ex = new CancelEventArgs(false);
            this.OnAfterRightsCheck(this, ex);
            if (ex.Cancel) return;

            //4
            ex = new CancelEventArgs(false);
            this.OnBeforeAction(this, ex);
            if (ex.Cancel) return;

            //5
            ex = new CancelEventArgs(false);
            this.OnAction(this, ex);
            if (ex.Cancel) return;

            // Gets the same args object that Action used, which at this point is known to be not
            // cancelled.
            this.OnAfterAction(this, ex);
        }


        #region metody prace nad polozky menu
        /// <summary>
        /// Metoda kontroluje, zda je polozka povolena pro typ databaze, na ktere aplikace stoji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AvItem_DatabaseTypeAccessCheck(object sender, CancelEventArgs e)
        {
            // DatabaseTypeAccess is used as a bit set: the OR leaves the value unchanged only when
            // every bit of All is already in it. For the default All this returns without any
            // query.
            if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | DatabaseTypeAccess.All))
            {
                return;
            }

            // Runs two database queries on each click of an item restricted to certain database
            // types.
            DatabaseTypeAccess uzelType = DatabaseType();
            // Passes when the current database's type bit is already in the allowed set; for
            // example, an item set to Urad | Reditelstvi passes on a Reditelstvi database.
            if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | uzelType))
            {
                return;
            }

            switch (uzelType)
            {
                case DatabaseTypeAccess.Urad:
                    MessageBox.Show("Tuto funkci není možné použít na úřadové databázi!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                    break;
                case DatabaseTypeAccess.Reditelstvi:
                    MessageBox.Show("Tuto funkci není možné použít na ředitelské databázi!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                    break;
                case DatabaseTypeAccess.RENNONIX:
                    MessageBox.Show("Tuto funkci není možné použít na databázi UFDŘ!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                    break;
                // A GRC database always passes this check, even when GRC is not among the allowed
                // types.
                case DatabaseTypeAccess.GRC: {
                        return;
                    }
            }
            // Reached after the warning for Urad, Reditelstvi and RENNONIX, and also silently for
            // any other type value.
            e.Cancel = true;
        }

        /// <summary>
        /// Metoda kontroluje prava polozky
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AvItem_RightsCheck(object sender, CancelEventArgs e)
        {
            // An empty right skips the check. A null right, as set for Custom, is still passed to
            // IsAccessExecuteWithMessage.
            if (this.Pravo == "") return;

            if (!this.IsAccessExecuteWithMessage(this.Pravo))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Metoda kontroluje prava pro polozku a pokud je false zobrazi chybu.
        /// </summary>
        /// <param name="polozka"></param>
        /// <returns></returns>
        public bool IsAccessExecuteWithMessage(string polozka)
        {
            // Shows the access-denied message itself, so callers only need to cancel when this
            // returns false.
            if (!Session.Current.Rights.IsAccessExecute(polozka))
            {
                MessageBox.Show("Přístup k funkci odmítnut.", "Info", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Metoda vytvori instanci formulare podle typu formulare nastaveneho v menu.
        /// </summary>
        /// <returns>Instance formulare.</returns>
        private IDetailForm vytvorAvFormBasedOnUserControl()
        {
            // Builds the form from the parent menu's Form_type and passes the agenda to it.
            IDetailForm frm = null;
            frm = VytvorFormZTypu(this.parentMenu.Agenda, this.parentMenu.Form_type);
            return frm;
        }

        /// <summary>
        /// Returns null only when t_form is null. It first tries a constructor that takes the
        /// agenda and falls back to the parameterless one only on MissingMethodException. A type
        /// that is not an IDetailForm throws on the cast, and if neither constructor exists the
        /// second CreateInstance throws.
        /// </summary>
        public static IDetailForm VytvorFormZTypu(CYVETO.CYVETOFramework.PraAgenda ag, System.Type t_form)
        {
            IDetailForm frm = null;
            if (t_form != null)
            {
                try
                {
                    frm = (IDetailForm)Activator.CreateInstance(t_form, new object[] { ag });
                }
                catch (MissingMethodException)
                {
                    // nepodarilo se nadit konstructor s parametrem agendy.. zkusim cist konstruktor bez parametru
                    frm = (IDetailForm)Activator.CreateInstance(t_form);
                }
            }
            return frm;
        }


        #endregion

        /// <summary>
		/// Prida dalsi zaznam do gridu
		/// </summary>
		public void AvItem_AddToGrid_Action(object sender, CancelEventArgs e)
		{
            // The exception after setting Cancel is caught by OnAction and shown to the user, and
            // the Cancel value then stops the click sequence before AfterAction.
            IDetailForm frm = this.vytvorAvFormBasedOnUserControl();
            if (frm == null)
            {
                e.Cancel = true;
                throw new Exception("Predany formular " + this.parentMenu.Form_type + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
            }
            frm.NadpisNadForm = this.parentMenu.Agenda.Label + " - zadání nového";
            // The form gets the list so it can reload it after saving.
            frm.RefreshObject = this.parentMenu.SeznamProMenu;
            frm.ItemType = MenuItemType.Add;
            // The incoming args are not cancelled here, because Action runs only on uncancelled
            // args. A BeforeShowFormAction handler that sets Cancel skips both
            // NactiDoTextBoxuNewBusiness and the form.
            this.OnBeforeShowFormAction(this, e);
            if (!e.Cancel)
            {
                // This call also receives the args and can still cancel after the show-form
                // handlers have run; that is why Cancel is tested again on the next line.
                frm.NactiDoTextBoxuNewBusiness(this, e);
            }
            if (e.Cancel) return;

            // Null id and row load the form as a new, empty record.
            frm.Nacti(null, null);
            frm.ShowAsForm(this.parentMenu.Agenda);

            // Runs only after the form has been shown, and does nothing unless the user type is
            // ProTest.
            this.zpracujFormularJakoAutomat(frm, "ADD");
        }

        /// <summary>
        /// Zkontroluje zda je v gridu vybrán řádek
        /// </summary>
        public bool IsSelectedRow(ISeznamProMenu grid)
        {
            // Both tests are needed: a row number of -1 or a missing data row counts as nothing
            // selected, and the warning uses the agenda label as its caption.
            if (parentMenu.SeznamProMenu.CurrentRowNumber < 0 || parentMenu.SeznamProMenu.CurrentDataRow == null)
            {
                MessageBox.Show("Nebyl vybrán žádný záznam!", this.parentMenu.Agenda.Label, CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

		/// <summary>
		/// Edituje aktualne oznaceny zaznam v gridu
		/// </summary>
		public void AvItem_EditGrid_Action(object sender, CancelEventArgs e)
		{
            // An AgendaCustomForm agenda may have no list, so the selection check is skipped for
            // it.
            if (!(this.parentMenu.Agenda is AgendaCustomForm))
            {
                if (!this.IsSelectedRow(parentMenu.SeznamProMenu))
                {
                    e.Cancel = true;
                    return;
                }
            }

            IDetailForm frm = this.vytvorAvFormBasedOnUserControl();
            
            if (frm == null)
            {
                e.Cancel = true;
                throw new Exception("Predany formular " + this.parentMenu.Form_type + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
            }

            frm.NadpisNadForm = this.parentMenu.Agenda.Label + " - oprava ";
            frm.RefreshObject = this.parentMenu.SeznamProMenu;
            frm.ItemType = MenuItemType.Edit;

            if (this.parentMenu.SeznamProMenu != null)
            {
                // The record is loaded by the value of the row's "id" column, and the row itself
                // is passed so the form can use the columns already loaded.
                frm.Nacti(this.parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString(), this.parentMenu.SeznamProMenu.CurrentDataRow);
            }
            else
            {
                // With no list there is no current row, so the form loads without an id, as for
                // Add.
                frm.Nacti(null, null);
            }

            // Here the show-form event comes after the form has loaded the record, unlike Add,
            // where it comes before.
            this.OnBeforeShowFormAction(this, e);
            if (e.Cancel) return;

            frm.ShowAsForm(this.parentMenu.Agenda);

            this.zpracujFormularJakoAutomat(frm, "EDIT");
		}


        /// <summary>
        /// Zobrazi dialog zda si uživatel přeje smazat záznam a vrátí odpoveď
        /// </summary>
        /// <returns>True pokud se maže a false pokud se nemaže</returns>
        public bool SureDelete()
        {
            // Only an explicit Yes returns true; No or closing the box returns false.
            if (CYVETODialogResult.Yes ==
                MessageBox.Show("Opravdu si přejete smazat tento záznam?", this.parentMenu.Agenda.Label,
                CYVETOMessageBoxButtons.YesNo, CYVETOMessageBoxIcon.Question))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
		/// Smaze aktualne oznaceny zaznam v gridu
		/// </summary>
		public void AvItem_DeleteFromGrid_Action(object sender, CancelEventArgs e)
		{
            // With multi-select on, the whole delete goes through the multi-row path, which asks
            // its own question and ignores UseSureDeleteQuestion.
            if (this.isSeznamMultiSelect)
            {
                this.AvItem_MultiDeleteFromGrid_Action(sender, e);
                return;
            }

            if (!this.IsSelectedRow(parentMenu.SeznamProMenu))
            {
                e.Cancel = true;
                return;
            }

            DataRow row = this.parentMenu.SeznamProMenu.CurrentDataRow;
            // A row whose id is DBNull has no stored record, so it only gets an information
            // message, and Cancel stays false.
            if (row["id"] != DBNull.Value)
            {
                // UseSureDeleteQuestion set to false skips the question for this one delete,
                // because the finally block sets it back to true.
                if(this.UseSureDeleteQuestion && !this.SureDelete()){
                    e.Cancel = true;
                    return;
                }

                // The returned handle closes the wait window. ShodOkno is called from the catch
                // and the finally blocks, so the window can be closed more than once on a failure.
                string okno1 = CekaciOkno.NahodOkno("Probíhá mazání záznamu...");
                try
                {
                    if (this.Sdc != null)
                    {
                        // Reloads the object for the selected id through the Sdc setter, which
                        // also recomputes Pravo from the loaded object.
                        this.Sdc = this.Sdc.ClientLoad(this.parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());

                        if (this.Sdc is SmallHistoricObject)
                        {
                            try
                            {
                                ((SmallHistoricObject)this.Sdc).ClientDelete(this.parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
                                if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                                {
                                    CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "Záznam smazán", true, null);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only an error whose message contains "deleted" leads to a hard
                                // delete. If that fails too, the error is shown and Cancel is set
                                // but not rethrown, so the list is still refreshed.
                                if (ex.Message.IndexOf("deleted") > -1) // jde o vazbu na smazane pridruzene data - smazat natvrdo
                                {
                                    try
                                    {
                                        ((SmallHistoricObject)this.Sdc).ClientHardDelete(this.parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
                                        if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                                        {
                                            CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "Záznam smazán", true, null);
                                        }
                                    }
                                    catch (Exception exc)
                                    {
                                        e.Cancel = true;
                                        CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
                                        if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                                        {
                                            CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "chyba při mazání záznamu", true, exc);
                                        }
                                    }
                                }
                                else
                                {
                                    e.Cancel = true;
                                    CekaciOkno.ShodOkno(okno1);
                                    if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                                    {
                                        CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "chyba při mazání záznamu", true, ex);
                                    }
                                    // The rethrown error goes to the outer catch, which shows it
                                    // to the user and, under ProTest, logs it again.
                                    throw ex;
                                }
                            }
                        }
                        else
                        {
                            this.Sdc.ClientDelete(this.parentMenu.SeznamProMenu.CurrentDataRow["id"].ToString());
                            if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                            {
                                CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "Záznam smazán", true, null);
                            }
                        }
                    }
                    // Runs only when no exception reached the outer catch, and also when Sdc is
                    // null and nothing was deleted.
                    this.parentMenu.SeznamProMenu.RefreshDataset();
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    CekaciOkno.ShodOkno(okno1);
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                    if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
                    {
                        CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "chyba při mazání záznamu", true, ex);
                    }
                }
                finally
                {
                    // Runs on every path through the try, so the delete question is back on for
                    // the next delete.
                    this.UseSureDeleteQuestion = true;
                    CekaciOkno.ShodOkno(okno1);
                }
            }
            else
            {
                MessageBox.Show("Tento záznam nelze smazat.", "Info", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Deletes each row by its "id" and collects the failures instead of stopping: historic
        /// objects are hard-deleted directly, and other objects use ClientDelete. An empty table
        /// returns an empty collection. Each loop replaces sdc with the object loaded for that row.
        /// </summary>
        private ExceptionCollection multiDeleteRows(DataTable dt, CYVETO.CYVETOFramework.SmallBaseObject sdc)
        {
            var ec = new ExceptionCollection();
            string id = "";
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                try
                {
                    id = dr["id"].ToString();
                    sdc = sdc.ClientLoad(id);
                    if (sdc is CYVETO.CYVETOFramework.SmallHistoricObject)
                    {
                        ((SmallHistoricObject)sdc).ClientHardDelete(id);
                    }
                    else
                    {
                        sdc.ClientDelete(id);
                    }
                }
                catch (Exception ex)
                {
                    string s = "";
                    if (this.GetRowHashCode != null)
                    {
                        s = this.GetRowHashCode(this, dr);
                    } else {
                        s = "Zaznam: id " + dr["id"].ToString();
                    }
                    // Each failure stores the row label and the error's display text, wrapped in
                    // an InvisibleException, together with the current object's session id.
                    HromadnaZmenaException hze = new HromadnaZmenaException(s, new InvisibleException(CYVETOError.GetExceptionMessageCYVETOPopis(ex)),sdc.SessionId);
                    ec.Add(hze);
                }
            }

            return ec;
        }
        /// <summary>
        /// Smaže více označených řádků  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AvItem_MultiDeleteFromGrid_Action(object sender, CancelEventArgs e)
        {
            // Requires a current row even when several rows are marked, and then deletes only the
            // rows returned by GetSelectedRows.
            if (!this.IsSelectedRow(parentMenu.SeznamProMenu))
            {
                e.Cancel = true;
                return;
            }

            DataTable dt = this.parentMenu.SeznamProMenu.GetSelectedRows();
            int pocet = dt.Rows.Count;
            // The count is shown only for more than one row: for example, three marked rows give
            // "...(celkem: 3)", and one row gives the single-record question.
            string question = (pocet > 1 ? "Opravdu si přejete smazat všechny označené záznamy? (celkem: " + pocet.ToString() + ")" : "Opravdu si přejete smazat tento záznam?");
            if (CYVETODialogResult.Yes !=
                MessageBox.Show(question, this.parentMenu.Agenda.Label,
                CYVETOMessageBoxButtons.YesNo, CYVETOMessageBoxIcon.Question))
            {
                e.Cancel = true;
                return;
            }

            string okno1 = CekaciOkno.NahodOkno("Probíhá mazání záznamů...");
            try
            {

                try
                {
                    // Deletes the marked rows with the current Sdc. Any exception it throws is
                    // handled by the inner catch, which shows it, reloads the list so rows already
                    // deleted disappear, and returns.
                    AvMenuFunctions.DeleteDataTable(dt, this.Sdc);
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    CekaciOkno.ShodOkno(okno1);
                    CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                    this.parentMenu.SeznamProMenu.RefreshDataset();
                    CekaciOkno.ShodOkno(okno1);
                    return;
                }
                // The outer catch covers this refresh. If it throws, the error is shown and the
                // refresh is tried again there.
                this.parentMenu.SeznamProMenu.RefreshDataset();

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                CekaciOkno.ShodOkno(okno1);
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                this.parentMenu.SeznamProMenu.RefreshDataset();
                return;
            }

            finally
            {
                CekaciOkno.ShodOkno(okno1);
            }

        }

		/// <summary>
		/// Vytiskne grid
		/// </summary>
		public void AvItem_PrintGrid_Action(object sender, CancelEventArgs e)
		{
            //dialog prubehu
			string okno1 = CekaciOkno.NahodOkno("Probíhá tisk...");
			try
			{
                // An empty list prints nothing and shows no message. The report gets a copy of the
                // table, so later changes to the list do not affect the data being printed.
                if (parentMenu.SeznamProMenu.GetDataTable().Rows.Count > 0)
                {
                    ShowReport.ReportGrid(parentMenu.SeznamProMenu, parentMenu.Agenda, "General.rpt", true, false, true, true, parentMenu.SeznamProMenu.GetDataTable().Copy(), true, null, jmenoSestavy, null, popisSestavy, null, null);
                }
			}
			catch(Exception ex)
			{
                CekaciOkno.ShodOkno(okno1);

                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(okno1);
			}
		}

		/// <summary>
		/// Vytiskne historii zmen vybraneho zaznamu
		/// </summary>
		public void AvItem_PrintHistoryGrid_Action(object sender, CancelEventArgs e)
		{
			string okno1 = CekaciOkno.NahodOkno("Probíhá tisk...");
			try
			{
                // The thrown exception is caught by this method's own catch and shown to the user.
                // It does not reach OnAction, so the click continues to its Cancel check, which
                // stops it.
                if (!(this.parentMenu.Agenda is IUniqueColumns))
                {
                    e.Cancel = true;
                    CekaciOkno.ShodOkno(okno1);
                    throw new Exception("Agenda neimplementuje IUniqueColumns");
                }
                string uniqueColumns = ((IUniqueColumns)this.parentMenu.Agenda).GetUniqueColumns();
                // Uses the list's load object by default, and Sdc's SQL name when Sdc is set.
                string sqlName = this.parentMenu.SeznamProMenu.ObjektProLoad.SQLObjectName;
                if (this.Sdc != null)
                {
                    sqlName = this.Sdc.SQLObjectName;
                }
                if (this.parentMenu.SeznamProMenu.GetDataTable().Rows.Count > 0 && this.historyObject)
                {
                    if (!this.IsSelectedRow(this.parentMenu.SeznamProMenu))
                    {
                        e.Cancel = true;
                        CekaciOkno.ShodOkno(okno1);
                        return;
                    }                    

                    // The agenda names the column whose value identifies the record in the
                    // history. That value is taken from the current row and passed, with the
                    // unique columns and the SQL name, to the history report.
                    string jmenoFinalPro__IDHistorie = parentMenu.Agenda.IDProHistorii;

					//hlavni tisk
					ShowReport.TiskHistorie(parentMenu.Agenda, "cHistoryShow", sqlName, uniqueColumns,
						parentMenu.SeznamProMenu.CurrentDataRow[jmenoFinalPro__IDHistorie].ToString(), nazevObjektu);
				}
			}
			catch(Exception ex)
			{
                CekaciOkno.ShodOkno(okno1);
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
			finally
			{
				CekaciOkno.ShodOkno(okno1);
			}
		}

		/// <summary>
		/// Refresh pro grid
		/// </summary>
		public void AvItem_RefreshGrid_Action(object sender, CancelEventArgs e)
		{
            // Has no error handling of its own; exceptions from the reload reach OnAction, which
            // shows them.
            parentMenu.SeznamProMenu.RefreshDataset();

            return;
		}

        public void AvItem_RefreshCriteriaGrid_Action(object sender, CancelEventArgs e)
        {
            try
            {
                // Errors from filtering are shown here, so they never reach OnAction.
                parentMenu.SeznamProMenu.FilterData();
            }
            catch(Exception ex)
            {
                CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Metoda zjisti typ korenoveho uzlu databaze, na niz aplikace stoji.
        /// </summary>
        /// <returns>Typ databáze urad, reditelstvi, rennonix nebo GRC</returns>
        public static DatabaseTypeAccess DatabaseType()
        {
            // Finds the root unit, the cUtvar row whose cUtvar_id is null, then loads its cUzel
            // node and maps that node's typUzlu code to a database type. If either query returns
            // no rows, Rows[0] throws, and a code other than the four listed ends in the exception
            // at the bottom.
            System.Collections.Hashtable PropertyParams = new System.Collections.Hashtable();
            PropertyParams.Add("where", " U.cUtvar_id is null ");
            DataTable dt = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", Session.Current.ID, null, PropertyParams);
            dt = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(dt.Rows[0]["cUzel_id"].ToString(), "cUzel", Session.Current.ID, null, null);

            string typUzlu = dt.Rows[0]["typUzlu"].ToString();
            switch (typUzlu)
            {
                case "U":
                    return DatabaseTypeAccess.Urad;
                case "R":
                    return DatabaseTypeAccess.Reditelstvi;
                case "C":
                    return DatabaseTypeAccess.GRC;
                case "M":
                    return DatabaseTypeAccess.RENNONIX;
            }
            throw new Exception("Chyba rootoveho uzlu");
        }

        /// <summary>
        /// Metoda kontroluje jestli je aplikace supštěna na databázi UFDŘ.
        /// </summary>
        /// <returns>true pokud databáze je databáze UFDŘ a false pokud neni databáze UFDŘ</returns>
        public static bool IsRENNONIXWithMessage()
        {
            // Runs the same two queries as DatabaseType, but returns true only for the code "M"
            // and shows the warning for any other code.
            System.Collections.Hashtable PropertyParams = new System.Collections.Hashtable();
            PropertyParams.Add("where", " U.cUtvar_id is null ");
            DataTable dt = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", Session.Current.ID, null, PropertyParams);
            dt = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(dt.Rows[0]["cUzel_id"].ToString(), "cUzel", Session.Current.ID, null, null);

            if (dt.Rows[0]["typUzlu"].ToString() != "M")
            {
                MessageBox.Show("Tuto funkci je mozne provest pouze na databazi UFDŘ!", "Upozornění", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>Metoda aplikuje logiku akce automatu v případě, že aplikace běží v režimu XAML automatu.
        /// Formulář vyplní náhodnými hodnotami, uloží změny a výsledek zapíše do informací automatu.
        /// V ostatních případech metoda nedělá nic.
        /// </summary>
        private void zpracujFormularJakoAutomat(IDetailForm form, string idAkce)
        {
            // Does nothing outside the ProTest user type. Under it, the form must support autofill
            // and the agenda must be an AgendaGridBase, or only an informational entry is written.
            if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.ProTest)
            {
                if (form is CYVETO.Sys.XamlPrizpusobeni.IAutofillForm && this.parentMenu.Agenda is CYVETO.CYVETOFramework.AgendaGridBase)
                {
                    CYVETO.CYVETOFramework.AgendaGridBase AG = (CYVETO.CYVETOFramework.AgendaGridBase)this.parentMenu.Agenda;
                    try
                    {
                        ((CYVETO.Sys.XamlPrizpusobeni.IAutofillForm)form).VyplnVsechnyPolozkyNahodnymiHodnotami();
                        // UlozZmeny returns the new record's id. Any exception from filling or
                        // saving is logged to the automat information and not rethrown, so the
                        // click sequence continues.
                        string newId = ((CYVETO.Sys.XamlPrizpusobeni.IAutofillForm)form).UlozZmeny();       // ulozi zmeny formulare
                        CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, idAkce, true, null);
                        // After ADD, the saved row is selected by its ID. Without an ID, the last
                        // row is selected: with ten rows that is index 9, and with an empty table
                        // the index is -1.
                        if (idAkce == "ADD")
                        {
                            if (!String.IsNullOrEmpty(newId))
                            {
                                AG.GridProZobrazeniDat.SelectRows("ID", newId);
                            }
                            else
                            {
                                // na posledni radek
                                AG.GridProZobrazeniDat.SelectRows(new int[] { ((ISeznamProMenu)AG.GridProZobrazeniDat).GetDataTable().Rows.Count - 1 });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "Chyba při akci : " + idAkce, true, ex);
                    }
                }
                else
                {
                    CYVETO.Sys.XamlPrizpusobeni.AutomatInfo.ZapisZpravu(this.parentMenu.Agenda.ID, "Nebylo možné provést akci : " + idAkce +", protože formulář neimplementuje "+
                    "rozhraní 'CYVETO.Sys.XamlPrizpusobeni.IAutofillForm' nebo agenda není typu 'CYVETO.CYVETOFramework.AgendaGridBase'", true, null);
                }
            }
        }
	}
}
