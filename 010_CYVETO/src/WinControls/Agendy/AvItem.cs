/*
 * Builds a menu item for an agenda list whose kind (add, edit, delete, print, print history,
 * refresh, refresh by criteria or custom) sets its icon, ID, label, description, shortcut,
 * separator and required right. Setting Agenda works out whether the agenda's list is a grid or a
 * tree. SetAction then subscribes the matching built-in handlers to Action, or to ActionWeb when
 * the application runs with the web interface. A click runs AvItem_OnItemClick, which passes a
 * fresh CancelEventArgs through BeforeRightsCheck, RightsCheck, AfterRightsCheck, BeforeAction,
 * Action or ActionWeb, and AfterAction, stopping at the first stage that cancels. The grid, tree,
 * Sdc and form type are shared state read by the handlers, so the constructor chain sets them
 * before any click can happen.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Summary description for AvItem.
	/// </summary>
	public class AvItem : CYVETOFramework.AvSeznamMenu.Item, CYVETOFramework.IOdstranSiObjekty
	{
        /// <summary>
        /// OdstranSiObjekty sets this to true and nothing here resets it, so it tells whether the
        /// item's handlers have already been detached.
        /// </summary>
        protected bool odstranSiObjektyVolano = false;
        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
        }

        /// <summary>
        /// Detaches the click handler and the three rights checks that the first constructor
        /// subscribes. Removing freshly created delegates works because delegate equality compares
        /// target and method. Handlers that SetAction added to Action or ActionWeb stay subscribed.
        /// </summary>
        public virtual void OdstranSiObjekty()
        {
            odstranSiObjektyVolano = true;
            base.OnItemClick -= new CYVETOFramework.AvSeznamMenu.ClickDelegate(AvItem_OnItemClick);
            this.RightsCheck -= new CancelEventHandler(AvItem_DatabaseTypeAccessCheck);
            this.RightsCheck -= new CancelEventHandler(AvItem_RightsCheck);
            this.RightsCheck -= new CancelEventHandler(AvItem_UzavrenaInventuraCheck);
        }

        private bool multiDeleteWithReport;
        public bool MultiDeleteWithReport
        {
            get { return multiDeleteWithReport; }
            // Turning this on also turns MultiDelete on, so deletes go through the multi-row path
            // that reports errors row by row. Turning it off leaves MultiDelete as it is.
            set { 
                multiDeleteWithReport = value;
                if (multiDeleteWithReport)
                {
                    this.MultiDelete = multiDeleteWithReport;
                }
            }
        }
        

        /// <summary>
        /// These are public delegate fields rather than events. Outside code can assign them with
        /// =, which drops handlers already subscribed, such as the three rights checks the
        /// constructor adds to RightsCheck. Each stage is invoked by its matching On method during
        /// AvItem_OnItemClick.
        /// </summary>
        public System.ComponentModel.CancelEventHandler BeforeRightsCheck;
        public System.ComponentModel.CancelEventHandler RightsCheck;
        public System.ComponentModel.CancelEventHandler AfterRightsCheck;
        public System.ComponentModel.CancelEventHandler BeforeAction;
        public System.EventHandler AfterAction;
        public System.ComponentModel.CancelEventHandler BeforeShowFormAction;
        public System.ComponentModel.CancelEventHandler Action;
        public System.ComponentModel.CancelEventHandler ActionWeb;

        /// <summary>
        /// Only AvItem_UzavrenaInventuraCheck reads this, together with UzavrenaInventura. When it
        /// is null the inventory check is skipped.
        /// </summary>
        private string cVsSklad_id;
        public string CVsSklad_id
        {
            get { return cVsSklad_id; }
            set { cVsSklad_id = value; }
        }

        /// <summary>
        /// When true, the rights stage looks for an unfinished inventory for CVsSklad_id and
        /// cancels the click if one exists.
        /// </summary>
        private bool uzavrenaInventura;
        public bool UzavrenaInventura
        {
            get { return uzavrenaInventura; }
            set { uzavrenaInventura = value; }
        }

        /// <summary>
        /// Both history print handlers pass this as the object name to the history report.
        /// </summary>
        private string nazevObjektu;
        public string NazevObjektu
        {
            get { return nazevObjektu; }
            set { nazevObjektu = value; }
        }

        /// <summary>
        /// Report name used by the tree print and the grid print. It defaults to an empty string
        /// rather than null.
        /// </summary>
        private string jmenoSestavy = "";
        public string JmenoSestavy
        {
            get { return jmenoSestavy; }
            set { jmenoSestavy = value; }
        }

        private string popisSestavy;
        public string PopisSestavy
        {
            get { return popisSestavy; }
            set { popisSestavy = value;}
        }

        /// <summary>
        /// When true, AvItem_DeleteFromGrid_Action hands over to AvItem_MultiDeleteFromGrid_Action.
        /// It is also set automatically when the agenda's grid allows multi-select.
        /// </summary>
        private bool multiDelete = false;
        public bool MultiDelete
        {
            get { return multiDelete; }
            set { multiDelete = value; }
        }

        /// <summary>
        /// Write-only. True, the default, makes the history prints require a selected row or node
        /// and print only its history. False prints with a null record id.
        /// </summary>
        private bool historyObject = true;
        public bool HistoryObject
        {
            set { historyObject = value; }
        }

        /// <summary>
        /// The edit handlers use this to save the opened form automatically by clicking its save
        /// button.
        /// </summary>
        private bool automat = false;
        public bool Automat
        {
            get { return automat; }
            set { automat = value; }
        }

        /// <summary>
        /// Lets the owner supply the text that identifies a row in the error list built by
        /// multiDeleteRows. Without it, the text is built from the row's id.
        /// </summary>
        public delegate string RowHashCode(object sender, DataRow row);
        public RowHashCode GetRowHashCode;

        /// <summary>
        /// Bez otazky preberu DatabaseTypeAccess.All, vetsinou se pouzije
        /// DatabaseTypeAccess.UrednaAReditelska.
        /// </summary>
        public DatabaseTypeAccess DatabaseTypeAccess = DatabaseTypeAccess.All;



        /// <summary>
        /// A false value suppresses the confirmation for one grid delete only, because
        /// AvItem_DeleteFromGrid_Action sets it back to true in its finally block.
        /// </summary>
        private bool useSureDeleteQuestion = true;
        public bool UseSureDeleteQuestion
        {
            get { return useSureDeleteQuestion; }
            set { useSureDeleteQuestion = value; }
        }

        #region MenuItemType
        /// <summary>
        /// Zero is the enum's default value; the constructor sets the real kind straight away
        /// through the property.
        /// </summary>
        private MenuItemType menuItemType = 0;
        public MenuItemType MenuItemType
        {
            get
            {
                return menuItemType;
            }
            // Setting the kind reapplies icon, ID, label, description, shortcut and separator. The
            // right (Pravo) and the action handlers are not updated here. They keep the values set
            // for the previous kind until Sdc is assigned or SetAction runs.
            set
            {
                menuItemType = value;

                this.SetIcoNad(menuItemType);
                this.SetID(menuItemType);
                this.SetLabel(menuItemType);
                this.SetDescription(menuItemType);
                this.SetShortcut(menuItemType);
                this.SetSeparator(menuItemType);
            }
        }

        /// <summary>
        /// Each setter below covers the same nine kinds and throws for any other enum value.
        /// Function and Custom share one branch and CustomWrite has its own, but all three clear
        /// the value.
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
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.IcoFileNad = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.IcoFileNad = null;
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
            }
        }

        /// <summary>
        /// The IDs ADD and EDIT matter beyond display: OnAction checks them to decide on the wait
        /// cursor, and AvItem_OnItemClick copies the ID into agenda.Operace.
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
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.ID = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.ID = null;
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
            }
        }

        /// <summary>
        /// The ampersand marks the mnemonic letter in the menu label.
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
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.Label = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Label = null;
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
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
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.Description = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Description = null;
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
            }
        }

        /// <summary>
        /// PrintHistory and the three custom kinds get no shortcut.
        /// </summary>
        public void SetShortcut(MenuItemType menuItemType)
        {
            switch (menuItemType)
            {
                case MenuItemType.Add:
                    this.Shortcut = Shortcut.CtrlN;
                    break;
                case MenuItemType.Edit:
                    this.Shortcut = Shortcut.CtrlE;
                    break;
                case MenuItemType.Delete:
                    this.Shortcut = Shortcut.CtrlD;
                    break;
                case MenuItemType.Print:
                    this.Shortcut = Shortcut.CtrlP;
                    break;
                case MenuItemType.PrintHistory:
                    this.Shortcut = Shortcut.None;
                    break;
                case MenuItemType.Refresh:
                    this.Shortcut = Shortcut.F5;
                    break;
                case MenuItemType.RefreshCriteria:
                    this.Shortcut = Shortcut.CtrlF5;
                    break;
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.Shortcut = Shortcut.None;
                    break;
                case MenuItemType.CustomWrite:
                    this.Shortcut = Shortcut.None;
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
            }
        }

        /// <summary>
        /// Works in two modes. With the web interface, handlers go to ActionWeb, and a flag makes
        /// this subscription happen only once whatever the kind. Otherwise handlers go to Action,
        /// but only when the agenda is set and PrirazovatUdalostMenu is true. That branch has no
        /// such flag, so each call subscribes again; the only caller shown is the constructor that
        /// takes an agenda.
        /// </summary>
        public void SetAction(MenuItemType menuItemType)
        {
            if (HlavniTrida.Instance.BezimSWebovymRozhranim)
            {
                if (!setActionForWebJizProbehlo)
                {
                    switch (menuItemType)
                    {
                        #region ADD, EDIT
                        case MenuItemType.Add:
                            this.ActionWeb += new CancelEventHandler(AvItem_AddEditGrid_ActionWeb);
                            // The goto joins the shared branch that sets the once-only flag; every
                            // kind with a web handler below follows the same pattern.
                            goto case MenuItemType.RefreshCriteria;

                        case MenuItemType.Edit:
                            this.ActionWeb += new CancelEventHandler(AvItem_AddEditGrid_ActionWeb);
                            goto case MenuItemType.RefreshCriteria;
                        #endregion

                        case MenuItemType.Delete:
                            this.ActionWeb += new CancelEventHandler(AvItem_DeleteFromGrid_ActionWeb);
                            goto case MenuItemType.RefreshCriteria;

                        case MenuItemType.Print:
                            this.ActionWeb += new CancelEventHandler(AvItem_PrintList_ActionWeb);
                            goto case MenuItemType.RefreshCriteria;

                        case MenuItemType.PrintHistory:
                            this.ActionWeb += new CancelEventHandler(AvItem_PrintHistory_ActionWeb);
                            goto case MenuItemType.RefreshCriteria;

                        case MenuItemType.Refresh:
                            this.ActionWeb += new CancelEventHandler(AvItem_RefreshGrid_ActionWeb);
                            goto case MenuItemType.RefreshCriteria;

                        // Kinds without a web handler end here, as does every goto above, which
                        // marks the web subscription as done.
                        case MenuItemType.RefreshCriteria:
                        case MenuItemType.Function:
                        case MenuItemType.Custom:
                        case MenuItemType.CustomWrite:
                            setActionForWebJizProbehlo = true;
                            break;
                        default:
                            throw new Exception(menuItemType + "neni osetren!");
                    }
                }
            }
            else
            {
                // grid and tree come from SetAgendaSeznamObjects, which the Agenda setter runs
                // before this, so the checks below reflect the agenda's list type.
                if (agenda != null && agenda.PrirazovatUdalostMenu)
                {
                    switch (menuItemType)
                    {
                        case MenuItemType.Function:
                        case MenuItemType.Custom:
                            break;
                        case MenuItemType.CustomWrite:
                            break;
                        // When both grid and tree are set, both handlers are subscribed, grid
                        // first. The return inside the tree branch leaves the method just as the
                        // break would.
                        case MenuItemType.Add:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_AddToGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_AddToTree_Action);
                                return;
                            }
                            break;
                        case MenuItemType.Edit:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_EditGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_EditTree_Action);
                                return;
                            }
                            break;
                        case MenuItemType.Delete:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_DeleteFromGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_DeleteFromTree_Action);
                                return;
                            }
                            break;
                        case MenuItemType.Print:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_PrintGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_PrintTree_Action);
                                return;
                            }
                            break;
                        case MenuItemType.PrintHistory:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_PrintHistoryGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_PrintHistoryTree_Action);
                                return;
                            }
                            break;
                        case MenuItemType.Refresh:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_RefreshGrid_Action);
                            }
                            if (tree != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_RefreshTree_Action);
                                return;
                            }
                            break;
                        // Refresh by criteria has only a grid handler; with a tree alone, nothing
                        // is subscribed.
                        case MenuItemType.RefreshCriteria:
                            if (grid != null)
                            {
                                this.Action += new CancelEventHandler(AvItem_RefreshCriteriaGrid_Action);
                                return;
                            }
                            break;
                        default:
                            throw new Exception(menuItemType + "neni osetren!");
                    }
                }
            }
        }

        /// <summary>
        /// Only adds the BlockBegin flag with OR and never clears it, so an item once set to Delete
        /// or PrintHistory keeps the flag if its kind changes later.
        /// </summary>
        public void SetSeparator(MenuItemType menuItemType)
        {
            if (menuItemType == MenuItemType.Delete || menuItemType == MenuItemType.PrintHistory)
            {
                this.Group |= CYVETOFramework.AvSeznamMenu.Item.ItemLocation.BlockBegin;
            }
        }
        #endregion

        #region Agenda
        private CYVETOFramework.PraAgenda agenda;

        public CYVETOFramework.PraAgenda Agenda
        {
            get { return agenda; }
            // The order matters: the icon and the grid or tree are taken from the new agenda, and
            // SetAction, which the constructor calls afterwards, depends on them. A null agenda
            // fails at agenda.Picture.
            set
            {
                agenda = value;
                this.SetIcoBase(agenda);
                this.SetAgendaSeznamObjects(agenda);
            }
        }

        /// <summary>
        /// Searches the lowercased Picture path for three folder markers in turn and keeps the tail
        /// from the first match. The tail is cut from the original string, so letter case is kept.
        /// Example: Picture "C:\App\Images\a.ico" gives "\Images\a.ico". If no marker matches,
        /// IcoFile is left unchanged.
        /// </summary>
        public void SetIcoBase(CYVETOFramework.PraAgenda agenda)
        {
            int pozice = agenda.Picture.ToLower().IndexOf(@"\images");
            if (pozice == -1)
            {
                pozice = agenda.Picture.ToLower().IndexOf(@"\isprofinimages");
            }
            if (pozice == -1)
            {
                pozice = agenda.Picture.ToLower().IndexOf(@"\edsimages");
            }
            if (pozice > -1)
            {
                string relativePathToIcon = agenda.Picture.Substring(pozice);
                this.IcoFile = relativePathToIcon;
            }
        }

        /// <summary>
        /// A list that matches neither type leaves grid and tree as they were; nothing here clears
        /// them when a different agenda is assigned.
        /// </summary>
        public void SetAgendaSeznamObjects(CYVETOFramework.PraAgenda agenda)
        {
            if (agenda.Seznam is ISeznamSCudlySeVsemaVlastnostmaWin)
            {
                grid = (ISeznamSCudlySeVsemaVlastnostmaWin)agenda.Seznam;
                // A multi-select grid switches MultiDelete on; nothing here switches it off.
                if (grid.IsMultiSelect)
                {
                    this.MultiDelete = true;
                }
            }
            if (agenda.Seznam is AvTreeViewSCudly)
            {
                tree = (AvTreeViewSCudly)agenda.Seznam;
            }
        }
        #endregion

        #region Sdc
        private CYVETOFramework.SmallBaseObject sdc;

        public CYVETOFramework.SmallBaseObject Sdc
        {
            get { return sdc; }
            // SetPravo reads the current MenuItemType, so the kind must be set first, which the
            // constructor chain ensures. Passing null fails inside SetPravo for every kind except
            // Function and Custom.
            set
            {
                sdc = value;
                this.SetPravo(this.MenuItemType, sdc);
            }
        }

        /// <summary>
        /// Builds the right name from the object's SQL name plus a suffix: save for Add, Edit and
        /// CustomWrite, delete for Delete, and load for the print and refresh kinds. Example: an
        /// SQLObjectName of "X" with Delete gives "X_delete". Function and Custom get null.
        /// </summary>
        public void SetPravo(MenuItemType menuItemType, CYVETOFramework.SmallBaseObject sdc)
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
                case MenuItemType.Function:
                case MenuItemType.Custom:
                    this.Pravo = null;
                    break;
                case MenuItemType.CustomWrite:
                    this.Pravo = sdc.SQLObjectName + "_save";
                    break;
                default:
                    throw new Exception(menuItemType + "neni osetren!");
            }
        }
        #endregion

        #region Form_type
        /// <summary>
        /// vytvorAvFormBasedOnUserControl uses this detail form type for the add and edit handlers.
        /// </summary>
        private Type form_type;

        public Type Form_type
        {
            get { return form_type; }
            set { form_type = value; }
        }
        #endregion

        #region WusrControlProPridatOpravit
        /// <summary>
        /// AvItem_AddEditGrid_ActionWeb hands this value to the web layer as the control to use for
        /// add and edit.
        /// </summary>
        private string wusrControlProPridatOpravit;

        public string WusrControlProPridatOpravit
        {
            get { return wusrControlProPridatOpravit; }
            set { wusrControlProPridatOpravit = value; }
        }
        #endregion

        #region Grid
		/// <summary>
		/// Only SetAgendaSeznamObjects assigns grid and tree; the handlers use them to choose
		/// between grid and tree behaviour.
		/// </summary>
		private ISeznamSCudlySeVsemaVlastnostmaWin grid;

        public ISeznamSCudlySeVsemaVlastnostmaWin Grid
		{
			get
			{
				return grid;
			}
		}
        #endregion

        #region Tree
		private AvTreeViewSCudly tree;

		public AvTreeViewSCudly Tree
		{
			get
			{
				return tree;
			}
		}
        #endregion

        #region Konstruktory
        /// <summary>
        /// MenuItemType is set first, so icon, ID and label are filled before any handler is
        /// attached. The three rights checks are subscribed in this order. A multicast delegate
        /// calls every one of them even after an earlier one sets Cancel, so a single click can
        /// show more than one warning.
        /// </summary>
        public AvItem(MenuItemType menuItemType): base(null, null, null, null)
		{
            this.MenuItemType = menuItemType;
			this.OnItemClick +=new CYVETOFramework.AvSeznamMenu.ClickDelegate(AvItem_OnItemClick);
            this.RightsCheck += new CancelEventHandler(AvItem_DatabaseTypeAccessCheck);
            this.RightsCheck += new CancelEventHandler(AvItem_RightsCheck);
            this.RightsCheck += new CancelEventHandler(AvItem_UzavrenaInventuraCheck);
        }

        /// <summary>
        /// Agenda must be set before SetAction so that grid and tree are known when the handlers
        /// are chosen.
        /// </summary>
        public AvItem(MenuItemType menuItemType, CYVETOFramework.PraAgenda agenda) : this(menuItemType)
        {
            this.Agenda = agenda;
            SetAction(menuItemType);
        }

        public AvItem(MenuItemType menuItemType, CYVETOFramework.PraAgenda agenda, CYVETOFramework.SmallBaseObject sdc)
            : this(menuItemType, agenda)
        {
            // With no data object the constructor stops here, leaving Sdc null and Pravo as the
            // base item holds it.
            if (sdc == null)
            {
                return;
            }
            this.Sdc = sdc;
        }

        /// <summary>
        /// Only the form's type is kept, not the instance passed in; each add or edit creates a new
        /// form from that type.
        /// </summary>
        public AvItem(MenuItemType menuItemType, CYVETOFramework.PraAgenda agenda, CYVETOFramework.SmallBaseObject sdc, CYVETO.WinControls.Custom.AvFormBasedOnUserControl form)
            : this(menuItemType, agenda, sdc)
        {
            if (form == null)
            {
                return;
            }
            this.form_type = form.GetType();
        }

        public AvItem(MenuItemType menuItemType, CYVETOFramework.PraAgenda agenda, CYVETOFramework.SmallBaseObject sdc, CYVETO.WinControls.Custom.AvFormBasedOnUserControl form, string _usrControlProPridatOpravit)
            : this(menuItemType, agenda, sdc, form)
        {
            this.WusrControlProPridatOpravit = _usrControlProPridatOpravit;
        }

        /// <summary>
        /// Takes the form type directly and bypasses the form-instance constructor, so no form
        /// object has to be built just to supply its type.
        /// </summary>
        public AvItem(MenuItemType menuItemType, CYVETOFramework.PraAgenda agenda, CYVETOFramework.SmallBaseObject sdc, System.Type t_form, string _usrControlProPridatOpravit)
            : this(menuItemType, agenda, sdc)
        {
            this.WusrControlProPridatOpravit = _usrControlProPridatOpravit;
            this.form_type = t_form;
        }
        #endregion   

        #region OnMethods
        /// <summary>
        /// Each On method returns early if Cancel is already set, so a stage never starts on an
        /// argument that is already cancelled.
        /// </summary>
        public void OnBeforeRightsCheck(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            if (this.BeforeRightsCheck != null)
            {
                this.BeforeRightsCheck(sender, e);
            }
        }

		public void OnRightsCheck(object sender, CancelEventArgs e)
		{
			if (e.Cancel)
			{
				return;
			}

			if (this.RightsCheck != null)
			{
				this.RightsCheck(sender, e);
			}
		}

        public void OnAfterRightsCheck(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            if (this.AfterRightsCheck != null)
            {
                this.AfterRightsCheck(sender, e);
            }
        }

        public void OnBeforeAction(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            if (this.BeforeAction != null)
            {
                this.BeforeAction(sender, e);
            }
        }

        /// <summary>
        /// Unlike the other stages, this one has no Cancel check and always invokes its handlers.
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
            if (e.Cancel)
            {
                return;
            }

            if (this.BeforeShowFormAction != null)
            {
                this.BeforeShowFormAction(sender, e);
            }
        }

        /// <summary>
        /// Uses the sender's ID to decide whether the call is an add or edit. Only in that case
        /// does the grid's main frame get the wait cursor while the Action handlers run. The
        /// finally block resets the cursor whether the handlers succeed, cancel or throw, and
        /// exceptions are passed on to the caller.
        /// </summary>
        public virtual void OnAction(object sender, CancelEventArgs e)
        {
            bool add_edit = false;
            if (sender is CYVETOFramework.AvSeznamMenu.Item)
            {
                if (sender != null)
                {
                    if (((CYVETOFramework.AvSeznamMenu.Item)sender).ID == "ADD" || ((CYVETOFramework.AvSeznamMenu.Item)sender).ID == "EDIT")
                    {
                        add_edit = true;
                    }
                }
            }
            try
            {
                if (add_edit && this.Grid != null && this.Grid.MainFrame != null) Grid.MainFrame.Cursor = Cursors.WaitCursor;
                if (e.Cancel)
                {
                    if (this.Grid != null && this.Grid.MainFrame != null) Grid.MainFrame.Cursor = Cursors.Default;
                    return;
                }

                if (this.Action != null)
                {
                    this.Action(sender, e);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (this.Grid != null && this.Grid.MainFrame != null) Grid.MainFrame.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Web mode follows the same pattern: nothing runs if Cancel is already true.
        /// </summary>
        public virtual void OnActionWeb(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            if (this.ActionWeb != null)
            {
                this.ActionWeb(sender, e);
            }
        }

        #endregion     

        #region AvItem_OnItemClick
        /// <summary>
        /// Records the operation on the agenda, then runs each stage with a new CancelEventArgs so
        /// a cancel in one stage cannot carry into the next. The first stage that sets Cancel ends
        /// the click. The global web-interface flag picks ActionWeb or Action, matching how
        /// SetAction subscribed the handlers.
        /// </summary>
        public void AvItem_OnItemClick(string uid)
		{
            if (agenda != null)
            {
                agenda.Operace = this.ID;
            }

			
			#region BeforeRightsCheck
			CancelEventArgs cancelEvtArgs = new CancelEventArgs(false);

            OnBeforeRightsCheck(this, cancelEvtArgs);

            if (cancelEvtArgs.Cancel)
			{
				return;
			}
			#endregion

			#region RightsCheck
			cancelEvtArgs = new CancelEventArgs(false);

			OnRightsCheck(this, cancelEvtArgs);

			if (cancelEvtArgs.Cancel)
			{
				return;
			}
			#endregion

            #region AfterRightsCheck
            cancelEvtArgs = new CancelEventArgs(false);

            OnAfterRightsCheck(this, cancelEvtArgs);

            if (cancelEvtArgs.Cancel)
            {
                return;
            }
            #endregion

            #region BeforeAction
            cancelEvtArgs = new CancelEventArgs(false);

			OnBeforeAction(this, cancelEvtArgs);

			if (cancelEvtArgs.Cancel)
			{
				return;
			}
            #endregion

			#region Action
			// The add and edit handlers pass this same argument to BeforeShowFormAction, so a
			// cancel there also stops AfterAction from running.
			cancelEvtArgs = new CancelEventArgs(false);

            if (HlavniTrida.Instance.BezimSWebovymRozhranim)
            {
                OnActionWeb(this, cancelEvtArgs);
            }
            else
            {
                OnAction(this, cancelEvtArgs);
            }
            
            if (cancelEvtArgs.Cancel)
			{
				return;
			}
			#endregion

			#region AfterAction
			// Reached only when no stage cancelled.
			EventArgs eventArgs = new System.EventArgs();
			OnAfterAction(this, cancelEvtArgs);
			#endregion
        }
        #endregion

        #region AvItem_DatabaseTypeAccess
        /// <summary>
        /// The test a == (a | b) holds exactly when every bit of b is already set in a. If the
        /// allowed set covers all bits of UFDROrGRC, the database is not queried at all. Otherwise
        /// DatabaseType queries the root node. A type outside the allowed set shows a warning and
        /// cancels. GRC returns without cancelling, and an unmatched type cancels without any
        /// message.
        /// </summary>
        public void AvItem_DatabaseTypeAccessCheck(object sender, CancelEventArgs e)
        {
            if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | DatabaseTypeAccess.UFDROrGRC))
            {
                return;
            }
            DatabaseTypeAccess dbType = DatabaseType();
            if (this.DatabaseTypeAccess == (this.DatabaseTypeAccess | dbType))
            {
                return;
            }
            switch (dbType)
            {
                case DatabaseTypeAccess.Urad:
                    CYVETO.WinControls.Basic.AvMessageBox.Show("Tuto funkci není možné použít na úřadové databázi!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case DatabaseTypeAccess.Reditelstvi:
                    CYVETO.WinControls.Basic.AvMessageBox.Show("Tuto funkci není možné použít na ředitelské databázi!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;
                case DatabaseTypeAccess.UFDR:
                    CYVETO.WinControls.Basic.AvMessageBox.Show("Tuto funkci není možné použít na databázi UFDŘ!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    break;              
                case DatabaseTypeAccess.GRC:
                    return;
                default:
                    break;
            }
            e.Cancel = true;
        }
        #endregion

        #region AvItem_UzavrenaInventuraCheck
        /// <summary>
        /// Runs only when the inventory check is on and a store id is set. An unfinished inventory
        /// for that store cancels the action.
        /// </summary>
        public void AvItem_UzavrenaInventuraCheck(object sender, CancelEventArgs e)
        {
            if (!uzavrenaInventura || this.cVsSklad_id == null) return;
            if (VratIDNeuzavrenyInventuryProSklad(cVsSklad_id) != null)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Požadovanou akci nelze provést, protože na skladě probíhá inventura!", Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loads the store's inventories whose cUzivatel_id_Ukoncil is null and returns the id of
        /// the first row, or null when there are none.
        /// </summary>
        public string VratIDNeuzavrenyInventuryProSklad(string cVsSklad_id)
        {
            System.Collections.Hashtable new_criterias = new System.Collections.Hashtable();
            new_criterias.Add("cVsSklad_id", cVsSklad_id);
            DataTable dtInventura = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cVsInventura", CYVETO.CYVETOFramework.Session.Current.ID, " cUzivatel_id_Ukoncil is null ", new_criterias);
            if (dtInventura.Rows.Count > 0)
            {
                return dtInventura.Rows[0]["id"].ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region AvItem_RightsCheck
        /// <summary>
        /// An empty right skips the check. Any other value, including the null set for Function and
        /// Custom, goes to Rights.IsAccessExecuteWithMessage, and a denial cancels the click.
        /// </summary>
        public void AvItem_RightsCheck(object sender, CancelEventArgs e)
		{
			if (this.Pravo == "") return;

			if (!Rights.IsAccessExecuteWithMessage(this.Pravo))
			{
				e.Cancel = true;
			}
		}
        #endregion

        #region vytvorAvFormBasedOnUserControl
        /// <summary>
        /// Creates the detail form from form_type and the agenda. The edit handlers check the
        /// result for null before using it.
        /// </summary>
        private CYVETO.WinControls.Interfaces.IDetailForm vytvorAvFormBasedOnUserControl()
        {
            CYVETO.WinControls.Interfaces.IDetailForm avForm = null;


            avForm = CYVETO.WinControls.Custom.AvFormBasedOnUserControl.VytvorFormZTypu(Agenda, form_type);

            return avForm;
        }
        #endregion

        #region AvItem_ActionWeb
        /// <summary>
        /// Grid and tree are handled separately, so an agenda with both prints both. The tree is
        /// printed only when it has nodes.
        /// </summary>
        public void AvItem_PrintList_ActionWeb(object sender, CancelEventArgs e)
        {
            if (this.grid != null)
            {
                CYVETO.WinControls.Report.ShowReport.ReportGrid((ISeznamSCudlySeVsemaVlastnostma)Agenda.Seznam, Agenda, "General.rpt");
            }
            if (this.tree != null)
            {
                if (tree.TreeView.Nodes.Count > 0)
                {
                    CYVETO.WinControls.Report.ShowReport.TiskTree(tree.TreeView, Agenda, jmenoSestavy);
                }
            }
        }

        /// <summary>
        /// The record id comes from the web layer's selected record, not from the grid's current
        /// row. If the agenda lacks IUniqueColumns, the handler cancels and throws out of itself.
        /// </summary>
        public void AvItem_PrintHistory_ActionWeb(object sender, CancelEventArgs e)
        {
            IUniqueColumns iagenda = Agenda as IUniqueColumns;
            if (iagenda == null)
            {
                e.Cancel = true;
                throw new Exception("Agenda neimplementuje IUniqueColumns");
            }
            

            string uniqueColumn = iagenda.GetUniqueColumns();

            if (grid != null)
            {
                // Starts from the grid's load object name and is replaced by the data object's SQL
                // name when one is set.
                string sqlFrom = grid.ObjektProLoad.SQLObjectName;

                if (Sdc != null)
                {
                    sqlFrom = Sdc.SQLObjectName;
                }

                if (grid.GetDataTable().Rows.Count > 0)
                {
                    if (historyObject)
                    {
                        if (!IsSelectedRow(grid))
                        {
                            e.Cancel = true;
                            return;
                        }
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, Agenda.WebovaNadstavba.IdZvolenehoZaznamuVSeznamu, this.nazevObjektu);
                    }
                    else
                    {
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, null, this.nazevObjektu);
                    }
                }
            }
            if (this.tree != null)
            {
                if (tree.TreeView.Nodes.Count > 0)
                {
                    if (historyObject)
                    {
                        if (!IsSelectedNode(tree))
                        {
                            e.Cancel = true;
                            return;
                        }
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", tree.ObjektProLoad.SQLObjectName, uniqueColumn, Agenda.WebovaNadstavba.IdZvolenehoZaznamuVSeznamu, this.nazevObjektu);
                    }
                    else
                    {
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", tree.ObjektProLoad.SQLObjectName, uniqueColumn, null, this.nazevObjektu);
                    }
                }
            }
        }

        /// <summary>
        /// The web handlers only set state on the agenda's web layer; that layer decides what to
        /// show.
        /// </summary>
        public void AvItem_AddEditGrid_ActionWeb(object sender, CancelEventArgs e)
        {
            Agenda.WebovaNadstavba.WusrControlProAkci = this.WusrControlProPridatOpravit;
        }

        public void AvItem_DeleteFromGrid_ActionWeb(object sender, CancelEventArgs e)
        {
            // On the web, Delete opens a message dialog control; the deletion itself is not done
            // here.
            Agenda.WebovaNadstavba.WusrControlProAkci = "~/BasicUserControls/wusrMessageDialog.ascx";
        }

        public void AvItem_RefreshGrid_ActionWeb(object sender, CancelEventArgs e)
        {
            this.agenda.WebovaNadstavba.RefreshSeznam = true;
        }
        #endregion

        #region AvItem_Actions
        #region AvItem_AddToGrid_Action
        /// <summary>
        /// NactiDoTextBoxuNewBusiness is subscribed only around this call. It runs after any
        /// handlers the owner added to BeforeShowFormAction, and removing it keeps the next click
        /// from calling a stale form. The same argument as Action is used, so a cancel here stops
        /// the form and the rest of the click.
        /// </summary>
        public void AvItem_AddToGrid_Action(object sender, CancelEventArgs e)
	    {
			CYVETO.WinControls.Interfaces.IDetailForm avForm = vytvorAvFormBasedOnUserControl();

            avForm.NadpisNadForm = Agenda.Label + " - zadání nového";
            avForm.RefreshObject = grid;

            this.BeforeShowFormAction += new CancelEventHandler(avForm.NactiDoTextBoxuNewBusiness);

            OnBeforeShowFormAction(this, e);

            this.BeforeShowFormAction -= new CancelEventHandler(avForm.NactiDoTextBoxuNewBusiness);

            if (e.Cancel)
            {
                return;
            }

            avForm.ShowAsForm(Agenda);
		}

        /// <summary>
        /// Works like the grid version, with the tree as the object the form refreshes.
        /// </summary>
        public void AvItem_AddToTree_Action(object sender, CancelEventArgs e)
		{
			CYVETO.WinControls.Interfaces.IDetailForm avForm = vytvorAvFormBasedOnUserControl();

            avForm.NadpisNadForm = Agenda.Label + " - zadání nového";
			avForm.RefreshObject = this.tree;

            this.BeforeShowFormAction += new CancelEventHandler(avForm.NactiDoTextBoxuNewBusiness);

            OnBeforeShowFormAction(this, e);

            this.BeforeShowFormAction -= new CancelEventHandler(avForm.NactiDoTextBoxuNewBusiness);

            if (e.Cancel)
            {
                return;
            }

            avForm.ShowAsForm(Agenda);
		}
        #endregion

        #region IsSelected
        /// <summary>
        /// A negative current row number means nothing is selected; the warning uses the agenda
        /// label as its title.
        /// </summary>
        public bool IsSelectedRow(CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma grid)
        {
            if (grid.CurrentRowNumber < 0)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyl vybrán žádný záznam!", Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the item's own Label as the message title, unlike IsSelectedRow.
        /// </summary>
        public bool IsSelectedNode(AvTreeViewSCudly tree)
        {
            if (tree.TreeView.CurrentDataRow == null)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyla vybrána žádná položka!", this.Label, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }
        #endregion


        #region Edit_Actions
        /// <summary>
        /// Loads the current row into the form by its id before BeforeShowFormAction runs. Handlers
        /// there therefore see the loaded record and may cancel before the form is shown.
        /// </summary>
        public void AvItem_EditGrid_Action(object sender, CancelEventArgs e)
        {
            if (!IsSelectedRow(grid))
            {
                e.Cancel = true;
                return;
            }

			CYVETO.WinControls.Interfaces.IDetailForm avForm = vytvorAvFormBasedOnUserControl();
            if (avForm == null)
            {
                e.Cancel = true;
                throw new Exception("Predany formular " + form_type + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
            }
            avForm.Nacti(grid.CurrentDataRow["id"].ToString(), grid.CurrentDataRow);

		    avForm.NadpisNadForm = Agenda.Label + " - oprava ";
			avForm.RefreshObject = this.grid;

            OnBeforeShowFormAction(this, e);

            if (e.Cancel)
            {
                return;
            }

            avForm.ShowAsForm(Agenda);


            // Časovač pro autotest
            if (automat)
            {
                // Only a form of type frmUlozAPridej exposes the save button clicked here; other
                // forms stay open.
                if (avForm is CYVETO.WinControls.BasicForms.frmUlozAPridej)
                {
                    //resi zpozdene nahrani formulare pro opravu
                    CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
                    // Example: a delay of 3 gives a 3000 ms sleep, after pending messages are
                    // processed and before the save button is clicked.
                    int i = CYVETO.Sys.AvTrace.Automat.Prodleva * 1000; // v ms
                    System.Threading.Thread.Sleep(i);
                    ((CYVETO.WinControls.BasicForms.frmUlozAPridej)avForm).btnUloz.ItemUloz.PerformClick();
                }
            }
        }

        /// <summary>
        /// Unlike the grid version, the automatic save clicks without waiting.
        /// </summary>
        public void AvItem_EditTree_Action(object sender, CancelEventArgs e)
        {
            if (!IsSelectedNode(tree))
            {
                e.Cancel = true;
                CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyl vybrán žádný záznam!", Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            CYVETO.WinControls.Interfaces.IDetailForm avForm = vytvorAvFormBasedOnUserControl();
            if (avForm == null)
            {
                e.Cancel = true;
                throw new Exception("Predany formular " + form_type + " musi implementovat interface CYVETO.WinControls.Interfaces.IDetailForm!");
            }
            avForm.Nacti(tree.TreeView.CurrentDataRow["id"].ToString(), tree.TreeView.CurrentDataRow);

            avForm.NadpisNadForm = Agenda.Label + " - oprava ";
            avForm.RefreshObject = this.tree;

            OnBeforeShowFormAction(this, e);

            if (e.Cancel)
            {
                return;
            }

            avForm.ShowAsForm(Agenda);

            if (automat)
            {
                if (avForm is CYVETO.WinControls.BasicForms.frmUlozAPridej)
                {
                    ((CYVETO.WinControls.BasicForms.frmUlozAPridej)avForm).btnUloz.ItemUloz.PerformClick();
                }
            }
        }
        #endregion

        #region Delete_Actions
        /// <summary>
        /// Returns true only for OK; closing the dialog any other way counts as cancel.
        /// </summary>
        public bool SureDelete()
        {
            if (DialogResult.OK != CYVETO.WinControls.Basic.AvMessageBox.Show("Opravdu si přejete smazat tento záznam?", Agenda.Label, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                return false;
            }
            return true;
        }

        #region DeleteFromGrid_Action
        /// <summary>
        /// When MultiDelete is on, the multi-delete path replaces this one entirely. A row with a
        /// DBNull id is not deleted, and the click is not cancelled.
        /// </summary>
        public void AvItem_DeleteFromGrid_Action(object sender, CancelEventArgs e)
        {
			if (multiDelete)
			{
				AvItem_MultiDeleteFromGrid_Action(sender, e);
				return;
			}
			
			if (!IsSelectedRow(grid))
            {
                e.Cancel = true;
                return;
            }

            if (grid.CurrentDataRow["id"] != System.DBNull.Value)
            {
                if (this.UseSureDeleteQuestion)
                {
                    if (!SureDelete())
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The wait window is opened before the try so its id is available to every close
                // call, including the one in finally.
                string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá mazání záznamu...");

                try
                {
                    // With no data object nothing is deleted, but the grid is still refreshed.
                    if (this.Sdc != null)
                    {
                        // Reloading through the Sdc property also reruns SetPravo with the
                        // reloaded object.
                        this.Sdc = this.Sdc.ClientLoad(grid.CurrentDataRow["id"].ToString());

                        // Historic objects first try a normal delete. An error message containing
                        // "deleted" triggers a hard delete; any other error is rethrown to the
                        // outer catch, which reports it.
                        if (this.Sdc is CYVETOFramework.SmallHistoricObject)
                        {
                            try
                            {
                                ((CYVETOFramework.SmallHistoricObject)Sdc).ClientDelete(grid.CurrentDataRow["id"].ToString());
                            }
                            catch (Exception hardDelEx)
                            {
                                if (hardDelEx.Message.IndexOf("deleted") > -1) //kuli deletedam se lze potom v load osetrit a nemusim zadavat novou metodu do core - ClientDeleteHard
                                {
                                    //bud uz je zaznam smazany, nebo je deleted=1
                                    try { 
                                        ((CYVETOFramework.SmallHistoricObject)Sdc).ClientHardDelete(grid.CurrentDataRow["id"].ToString());
                                    }
                                    catch (Exception ern)
                                    {
                                        e.Cancel = true;
                                        CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ern, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
                                    }
                                }
                                else
                                {
                                    e.Cancel = true;
                                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                                    throw hardDelEx;
                                }
                            }
                        }
                        else
                        {
                            Sdc.ClientDelete(grid.CurrentDataRow["id"].ToString());
                        }
                    }
                    grid.RefreshDataset();
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
                }
                finally
                {
                    // Restores the default so that a suppressed question applies to one delete
                    // only.
                    this.UseSureDeleteQuestion = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                }
            }
            else
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Tento záznam nelze smazat.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Deletes each row on its own, loading the object by id first; historic objects are
        /// hard-deleted directly. A failing row does not stop the loop. Its label, from
        /// GetRowHashCode or its id, goes into the returned collection with the error text. The
        /// collection is empty when every row succeeds. Reassigning the sdc parameter leaves the
        /// Sdc field unchanged.
        /// </summary>
        private CYVETO.CYVETOFramework.ExceptionCollection multiDeleteRows(DataTable dt, CYVETO.CYVETOFramework.SmallBaseObject sdc)
        {
            //zaznamenat chybny zaznamy
            CYVETO.CYVETOFramework.ExceptionCollection excs = new CYVETO.CYVETOFramework.ExceptionCollection();
            string id = "";
            string errorRow;
            foreach (DataRow row in dt.Rows)
            {
                try
                {
                    id = row["id"].ToString();

                    sdc = sdc.ClientLoad(id);

                    if (sdc is CYVETOFramework.SmallHistoricObject)
                    {
                        ((CYVETOFramework.SmallHistoricObject)sdc).ClientHardDelete(id);
                    }
                    else
                    {
                        sdc.ClientDelete(id);
                    }
                }
                catch (Exception ex)
                {
                    errorRow = "";
                    if (GetRowHashCode != null)
                    {
                        errorRow = GetRowHashCode(this, row);
                    }
                    else
                    {
                        errorRow = "Zaznam: id " + row["id"].ToString();
                    }
                    // The session id comes from the last object loaded successfully, or from the
                    // one passed in if no load has succeeded.
                    CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException ern = new CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException(errorRow, new CYVETO.CYVETOFramework.Exceptions.InvisibleException(CYVETOFramework.CYVETOError.GetExceptionMessageCYVETOPopis(ex)), sdc.SessionId);
                    excs.Add(ern);
                }
            }

            return excs;
        }

        /// <summary>
        /// Slouží pro multimazani z menu typu AvItem_DeleteFromGrid_Action
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AvItem_MultiDeleteFromGrid_Action(object sender, CancelEventArgs e)
        {
            // A current row is still required, even though the rows deleted come from
            // GetSelectedRows.
            if (!IsSelectedRow(grid))
            {
                e.Cancel = true;
                return;
            }

            DataTable dt = grid.GetSelectedRows();
            int rows = dt.Rows.Count;
            // Example: three selected rows give the plural question ending "(celkem: 3)"; one or
            // zero rows give the single-record question.
            string text = rows > 1 ? "Opravdu si přejete smazat všechny označené záznamy? (celkem: " + rows.ToString() + ")" : "Opravdu si přejete smazat tento záznam?";

            if (DialogResult.OK != CYVETO.WinControls.Basic.AvMessageBox.Show(text, Agenda.Label, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                e.Cancel = true;
                return;
            }

            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá mazání záznamů...");
            try
            {
                // The report path deletes row by row and lists failures if the user asks. It does
                // not set Cancel even when some rows failed.
                if (this.MultiDeleteWithReport)
                {
                    // GetSelectedRows is called again here, so the rows come from this second
                    // call, not from dt.
                    CYVETO.CYVETOFramework.ExceptionCollection excs = multiDeleteRows(grid.GetSelectedRows(), sdc);
                    if (excs.Count > 0)
                    {
                        if (DialogResult.Yes == CYVETO.WinControls.Basic.AvMessageBox.Show("Během zpracování došlo k chybám. Přejete si zobrazit seznam chyb?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(excs, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, null);
                        }
                    }

                    grid.RefreshDataset();
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    return;
                }

                // Without a report, the whole table goes to DeleteDataTable in one call. A failure
                // reports the error, cancels and refreshes the grid.
                try
                {
                    CYVETO.CYVETOFramework.AvMenuFunctions.DeleteDataTable(dt, this.Sdc);
                }
                    catch (Exception ex)
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
                    grid.RefreshDataset();
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    return;
                }


                grid.RefreshDataset();

            }
            catch (Exception ex)
            {
                e.Cancel = true;
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
                grid.RefreshDataset();
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }
        #endregion

        #region DeleteFromTree_Action
        /// <summary>
        /// Cancels with a warning when no node is selected.
        /// </summary>
        public void AvItem_DeleteFromTree_Action(object sender, CancelEventArgs e)
        {
            if (!IsSelectedNode(tree))
            {
                e.Cancel = true;
                CYVETO.WinControls.Basic.AvMessageBox.Show("Nebyl vybrán žádný záznam!", Agenda.Label, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá mazání záznamu...");

            try
            {
                // tableName is added only when there is a data object. sHistorii is "1" only for
                // historic objects.
                Hashtable new_criterias = new Hashtable();
                if (this.Sdc != null)
                {
                    new_criterias.Add("tableName", this.Sdc.SQLObjectName);
                }

                if (this.Sdc != null && this.Sdc is CYVETOFramework.SmallHistoricObject)
                {
                    new_criterias.Add("sHistorii", "1");
                }
                else
                {
                    new_criterias.Add("sHistorii", "0");
                }

                DataTable odstranovaneZaznamy = null;
                try
                {
                    // Returns the rows to remove for the current node. If the query fails with a
                    // message containing "deleted", it is repeated once with sHistorii set to "0".
                    // Any other error goes to the outer catch.
                    odstranovaneZaznamy = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(tree.TreeView.CurrentNodeID, "AvExpandTree", CYVETO.CYVETOFramework.Session.Current.ID, null, new_criterias);
                }
                catch (Exception exep)
                {
                    if (exep.Message.IndexOf("deleted") > -1)
                    {
                        new_criterias = new Hashtable();
                        if (this.Sdc != null)
                        {
                            new_criterias.Add("tableName", this.Sdc.SQLObjectName);
                        }
                        new_criterias["sHistorii"] = "0";
                        odstranovaneZaznamy = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(tree.TreeView.CurrentNodeID, "AvExpandTree", CYVETO.CYVETOFramework.Session.Current.ID, null, new_criterias);
                    }
                    else
                    {
                        throw exep;
                    }
                }

                // More than one row selects the confirmation that also mentions subordinate
                // records.
                int rows = odstranovaneZaznamy.Rows.Count;
                string text = rows > 1 ? "Opravdu si přejete smazat tento záznam včetně podřízených?" : "Opravdu si přejete smazat tento záznam?";

                // Cancelling here closes the wait window and returns before anything is deleted.
                if (DialogResult.OK != CYVETO.WinControls.Basic.AvMessageBox.Show(text, Agenda.Label, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    return;
                }

                try
                {
                    // Without a data object nothing is deleted, but the tree is still refreshed.
                    if (this.Sdc != null)
                    {
                        CYVETO.CYVETOFramework.AvMenuFunctions.DeleteDataTable(odstranovaneZaznamy, this.Sdc);
                    }
                }
                catch (Exception ex)
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
                    tree.RefreshDataset();
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    return;
                }

                tree.RefreshDataset();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }
        #endregion
        #endregion

        #region Print_Actions
        /// <summary>
        /// Prints only when the grid has rows, passing a copy of the data table to the report. An
        /// error is reported but, unlike the tree print, does not cancel.
        /// </summary>
        public void AvItem_PrintGrid_Action(object sender, CancelEventArgs e)
        {
            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá tisk...");

            try
            {
                if (grid.GetDataTable().Rows.Count > 0)
                {
                    CYVETO.WinControls.Report.ShowReport.ReportGrid(grid, Agenda, "General.rpt", true, false, true, true, grid.GetDataTable().Copy(), true, null, this.jmenoSestavy, null, this.popisSestavy);
                }
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }

        public void AvItem_PrintTree_Action(object sender, CancelEventArgs e)
        {
            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá tisk...");

            try
            {
                if (tree.TreeView.Nodes.Count > 0)
                {
                    CYVETO.WinControls.Report.ShowReport.TiskTree(tree.TreeView, Agenda, jmenoSestavy);
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }

        /// <summary>
        /// Historic data objects print from their history SQL name and other data objects from
        /// their SQL name; with no data object, the grid's load object is used. This method's own
        /// catch reports the exception for a missing IUniqueColumns instead of passing it out.
        /// </summary>
        public void AvItem_PrintHistoryGrid_Action(object sender, CancelEventArgs e)
        {
            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá tisk...");

            try
            {
                IUniqueColumns iagenda = Agenda as IUniqueColumns;
                if (iagenda == null)
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    throw new Exception("Agenda neimplementuje IUniqueColumns");
                }

                string uniqueColumn = iagenda.GetUniqueColumns();

                string sqlFrom = grid.ObjektProLoad.SQLObjectName;

                if (Sdc != null)
                {
                    if (Sdc is CYVETOFramework.SmallHistoricObject)
                    {
                        sqlFrom = ((CYVETOFramework.SmallHistoricObject)Sdc).SQLObjectNameForHistory;
                    }
                    else
                    {
                        sqlFrom = Sdc.SQLObjectName;
                    }
                }

                if (grid.GetDataTable().Rows.Count > 0)
                {
                    if (historyObject)
                    {
                        if (!IsSelectedRow(grid))
                        {
                            e.Cancel = true;
                            CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                            return;
                        }
                        // The record id here is the grid's current row, unlike the web version,
                        // which takes it from the web layer.
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, grid.CurrentDataRow["id"].ToString(), this.nazevObjektu);
                    }
                    else
                    {
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, null, this.nazevObjektu);
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }

        /// <summary>
        /// Chooses the source the same way as the grid history print, with the current node id as
        /// the record.
        /// </summary>
        public void AvItem_PrintHistoryTree_Action(object sender, CancelEventArgs e)
        {
            string id = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno("Probíhá tisk...");

            try
            {
                IUniqueColumns iagenda = Agenda as IUniqueColumns;
                if (iagenda == null)
                {
                    e.Cancel = true;
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                    throw new Exception("Agenda neimplementuje IUniqueColumns");
                }

                string uniqueColumn = iagenda.GetUniqueColumns();

                string sqlFrom = tree.ObjektProLoad.SQLObjectName;

                if (Sdc != null)
                {
                    if (Sdc is CYVETOFramework.SmallHistoricObject)
                    {
                        sqlFrom = ((CYVETOFramework.SmallHistoricObject)Sdc).SQLObjectNameForHistory;
                    }
                    else
                    {
                        sqlFrom = Sdc.SQLObjectName;
                    }
                }

                if (tree.TreeView.Nodes.Count > 0)
                {
                    if (historyObject)
                    {
                        if (!IsSelectedNode(tree))
                        {
                            e.Cancel = true;
                            CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                            return;
                        }
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, tree.TreeView.CurrentNodeID, this.nazevObjektu);
                    }
                    else
                    {
                        CYVETO.WinControls.Report.ShowReport.TiskHistorie(Agenda, "cHistoryShow", sqlFrom, uniqueColumn, null, this.nazevObjektu);
                    }
                }
            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, Agenda);
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(id);
            }
        }
        #endregion

        #region Refresh_Actions
        /// <summary>
        /// There is no try here, so a failure passes through OnAction to the click handler's
        /// caller.
        /// </summary>
        public void AvItem_RefreshGrid_Action(object sender, CancelEventArgs e)
        {
            this.grid.RefreshDataset();
        }
		
		 

        /// <summary>
        /// Failures are reported, not rethrown, and do not cancel.
        /// </summary>
        public void AvItem_RefreshTree_Action(object sender, CancelEventArgs e)
        {
            try
            {
                this.tree.RefreshDataset();
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }
		 
		 
        #endregion

        #region RefreshCriteria_Actions
        /// <summary>
        /// Reloads the grid using its filter criteria; errors are reported without cancelling.
        /// </summary>
        public void AvItem_RefreshCriteriaGrid_Action(object sender, CancelEventArgs e)
        {
            try
            {
                this.grid.FilterData();
            }
            catch (Exception ex)
            {
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }
        #endregion
        #endregion

        #region DatabaseType
        /// <summary>
        /// Reads the cUtvar row whose cUtvar_id is null, then its cUzel row, and maps typUzlu to a
        /// database type; an unknown code throws. Both lookups read Rows[0], so each query must
        /// return at least one row.
        /// </summary>
        public static DatabaseTypeAccess DatabaseType()
        {
            System.Collections.Hashtable new_criterias = new System.Collections.Hashtable();
            new_criterias.Add("where", " U.cUtvar_id is null ");
            DataTable afterLoadUtvar = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", CYVETO.CYVETOFramework.Session.Current.ID, null, new_criterias);
            afterLoadUtvar = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(afterLoadUtvar.Rows[0]["cUzel_id"].ToString(), "cUzel", CYVETO.CYVETOFramework.Session.Current.ID, null, null);
            string typUzlu = afterLoadUtvar.Rows[0]["typUzlu"].ToString();
            switch (typUzlu)
            {
                case "U": //Urad
                    return DatabaseTypeAccess.Urad;
                case "R": //Reditelstvi
                    return DatabaseTypeAccess.Reditelstvi;
                case "C": //GRC
                    return DatabaseTypeAccess.GRC;
                case "M": //UFDR
                    return DatabaseTypeAccess.UFDR;
                default:
                    throw new Exception("Chyba rootoveho uzlu");
            }
        }

        /// <summary>
        /// Uses the same lookup as DatabaseType but returns true only for code "M" and shows a
        /// warning otherwise. Unknown codes return false instead of throwing.
        /// </summary>
        public static bool IsUFDRWithMessage()
        {
            System.Collections.Hashtable new_criterias = new System.Collections.Hashtable();
            new_criterias.Add("where", " U.cUtvar_id is null ");
            DataTable afterLoadUtvar = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(null, "cUtvar", CYVETO.CYVETOFramework.Session.Current.ID, null, new_criterias);
            afterLoadUtvar = CYVETO.CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL(afterLoadUtvar.Rows[0]["cUzel_id"].ToString(), "cUzel", CYVETO.CYVETOFramework.Session.Current.ID, null, null);
            string typUzlu = afterLoadUtvar.Rows[0]["typUzlu"].ToString();
            if (typUzlu != "M")
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Tuto funkci je mozne provest pouze na databazi UFDŘ!", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Set once SetAction has run in web mode, so later calls do not subscribe ActionWeb
        /// handlers a second time.
        /// </summary>
        private bool setActionForWebJizProbehlo=false; //win -> web zpusob
    }

}
