using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Menu agendy: položky (Item) s akcí, ikonou, klávesovou zkratkou a umístěním (menu, toolbar,
    /// kontextové menu). Klient z něj staví menu a toolbar agendy (AvFramesSeznamDetail).
    /// </summary>
    public class AvSeznamMenu
    {
        #region Delegáti
        /// <summary>
        /// Klik na položku menu s daným UID.
        /// </summary>
        public delegate void ClickDelegate(string uid);

        /// <summary>
        /// Změna povolení položky menu s daným UID.
        /// </summary>
        public delegate void ZmenaEnableNaMenuDelegate(string AgendID, string UID, bool enable);
        #endregion

        #region Item
        /// <summary>
        /// Položka menu agendy.
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Kde se položka zobrazuje a jak se seskupuje.
            /// </summary>
            [Flags]
            public enum ItemLocation
            {
                None = 0,
                Menu = 1,
                ToolBar = 2,
                Toolbar = ToolBar,
                Context_Menu = 4,
                MenuRightClick = Context_Menu,
                Button_Grup = 8,
                GridUp = 16,
                GridDown = 32,
                NewGroup = 64,
                BlockBegin = NewGroup,
                EndGroup = 128,
                SEPARATOR = 256,
                All_Menu = Menu | ToolBar | Context_Menu,
                All = All_Menu | Button_Grup | GridUp | GridDown
            }

            private string id;
            private string label;
            private string description;
            private string icoFile;
            private string icoFileNad;
            private bool enabled = true;
            private bool visible = true;
            private Shortcut shortcut = Shortcut.None;
            private ItemLocation group = ItemLocation.Menu | ItemLocation.ToolBar;
            private Item nadrizeneMenu;
            private AvSeznamMenu parent;
            private bool itemForDoubleClick;
            private string pravo;

            /// <summary>
            /// Klik na položku.
            /// </summary>
            public event ClickDelegate OnItemClick;

            public Item(string id, string label, string description)
                : this(id, label, description, null)
            {
            }

            public Item(string id, string label, string description, string icoFile)
            {
                this.id = id;
                this.label = label;
                this.description = description;
                this.icoFile = icoFile;
            }

            #region Vlastnosti
            /// <summary>
            /// UID položky.
            /// </summary>
            public string ID
            {
                get { return id; }
                set { id = value; }
            }

            /// <summary>
            /// Text položky ("-" je oddělovač).
            /// </summary>
            public string Label
            {
                get { return label; }
                set { label = value; }
            }

            /// <summary>
            /// Popis položky (tooltip).
            /// </summary>
            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            /// <summary>
            /// Ikona položky (cesta relativní k adresáři aplikace).
            /// </summary>
            public string IcoFile
            {
                get { return icoFile; }
                set { icoFile = value; }
            }

            /// <summary>
            /// Ikona kreslená přes IcoFile (cesta relativní k adresáři aplikace) nebo null.
            /// </summary>
            public string IcoFileNad
            {
                get { return icoFileNad; }
                set { icoFileNad = value; }
            }

            public bool Enabled
            {
                get { return enabled; }
                set { enabled = value; }
            }

            public bool Visible
            {
                get { return visible; }
                set { visible = value; }
            }

            public Shortcut Shortcut
            {
                get { return shortcut; }
                set { shortcut = value; }
            }

            /// <summary>
            /// Umístění a seskupení položky.
            /// </summary>
            public ItemLocation Group
            {
                get { return group; }
                set { group = value; }
            }

            /// <summary>
            /// Položka, v jejímž podmenu tato položka je (null = hlavní úroveň).
            /// </summary>
            public Item NadrizeneMenu
            {
                get { return nadrizeneMenu; }
                set { nadrizeneMenu = value; }
            }

            /// <summary>
            /// Menu, do kterého položka patří (nastaví SetItems).
            /// </summary>
            public AvSeznamMenu Parent
            {
                get { return parent; }
                set { parent = value; }
            }

            /// <summary>
            /// Položka se spouští dvojklikem v seznamu agendy.
            /// </summary>
            public bool ItemForDoubleClick
            {
                get { return itemForDoubleClick; }
                set { itemForDoubleClick = value; }
            }

            /// <summary>
            /// Právo potřebné ke spuštění položky; prázdné = bez kontroly práv.
            /// </summary>
            public string Pravo
            {
                get { return pravo; }
                set { pravo = value; }
            }
            #endregion

            /// <summary>
            /// Nastaví povolení položky (volá klient při změně povolení v menu).
            /// </summary>
            public virtual void SetPropertyEnabled(bool enable)
            {
                enabled = enable;
            }

            /// <summary>
            /// Vyvolá klik na položku.
            /// </summary>
            public virtual void ItemClick(string uid)
            {
                if (OnItemClick != null)
                {
                    OnItemClick(uid);
                }
            }
        }
        #endregion

        private PraAgenda agenda;
        private string caption;
        private bool popiskyToolbarVzdy;
        private Item[] items = new Item[0];

        /// <summary>
        /// Klik na libovolnou položku menu.
        /// </summary>
        public event ClickDelegate OnClick;

        /// <summary>
        /// Žádost o změnu povolení položky (zpracuje ji klient, který menu zobrazuje).
        /// </summary>
        public event ZmenaEnableNaMenuDelegate SetEnableOnMenuItemEvent;

        public AvSeznamMenu(PraAgenda agenda)
        {
            this.agenda = agenda;
        }

        #region Vlastnosti
        /// <summary>
        /// Agenda, ke které menu patří.
        /// </summary>
        public PraAgenda Agenda
        {
            get { return agenda; }
            set { agenda = value; }
        }

        /// <summary>
        /// Nadpis menu.
        /// </summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        /// <summary>
        /// Zda toolbar menu vždy zobrazuje popisky tlačítek.
        /// </summary>
        public bool PopiskyToolbarVzdy
        {
            get { return popiskyToolbarVzdy; }
            set { popiskyToolbarVzdy = value; }
        }

        /// <summary>
        /// Položky menu v pořadí zobrazení.
        /// </summary>
        public Item[] Items
        {
            get { return items; }
        }
        #endregion

        #region Položky
        /// <summary>
        /// Nastaví položky menu.
        /// </summary>
        public void SetItems(params Item[] polozky)
        {
            items = polozky ?? new Item[0];
            foreach (Item item in items)
            {
                item.Parent = this;
            }
        }

        /// <summary>
        /// Odebere všechny položky menu.
        /// </summary>
        public void RemoveItems()
        {
            items = new Item[0];
        }

        /// <summary>
        /// Vrátí položku s daným UID nebo null.
        /// </summary>
        public Item UIDToItem(string uid)
        {
            foreach (Item item in items)
            {
                if (item.ID == uid)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Povolí nebo zakáže položku s daným UID a oznámí to klientovi, který menu zobrazuje.
        /// </summary>
        public void SetEnableOnMenuItem(string UID, bool enable)
        {
            Item item = UIDToItem(UID);
            if (item != null)
            {
                item.Enabled = enable;
            }
            if (SetEnableOnMenuItemEvent != null && agenda != null)
            {
                SetEnableOnMenuItemEvent(agenda.ID, UID, enable);
            }
        }

        /// <summary>
        /// Povolí nebo zakáže položku UID v menu agendy agendID (jiné agendy se to netýká).
        /// </summary>
        public void SetEnableOnMenuItem(string agendID, string UID, bool enable)
        {
            if (agenda != null && agendID == agenda.ID)
            {
                SetEnableOnMenuItem(UID, enable);
            }
        }
        #endregion

        #region Události
        /// <summary>
        /// Klik na položku s daným UID (vyvolá OnClick).
        /// </summary>
        public virtual void Click(string uid)
        {
            if (OnClick != null)
            {
                OnClick(uid);
            }
        }

        /// <summary>
        /// Otevření kontextového menu agendy.
        /// </summary>
        public virtual void OnPopup(object sender, EventArgs e)
        {
        }
        #endregion

        #region Nastavení
        /// <summary>
        /// Uloží nastavení menu.
        /// </summary>
        public virtual void SaveOptionToXML()
        {
        }

        /// <summary>
        /// Načte nastavení menu.
        /// </summary>
        public virtual void ReadOptionFromXML()
        {
        }
        #endregion
    }
}
