using System;
using System.Windows.Forms;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Shrnutí pro MenuIsprofinBase.
    /// Menu urcene pro agendy jmenovatele. Tzn agendy ktere slouzi k defeni nejakych
    /// urcitych zaznamu v tabulce ciselniku.
    /// </summary>
    public class MenuIsprofinBase : AvMenu
    {
        protected AgendaIsprofinBase iAgenda;
        private String[] my_Prom;

        public String[] isDisables
        {
            get { return my_Prom; }
            set { my_Prom = value; }
        }

        /// <summary>
        /// Six default items are set first; tree-view lists replace them with a set lacking the
        /// criteria refresh. Derived Init runs after that and may replace them again.
        /// </summary>
        public MenuIsprofinBase(AgendaIsprofinBase ag, String aCaption)
            : base((PraAgenda)ag, ag.of_GetTypeForm(), (SmallBaseObject)(ag.of_getBusinessObject()), ag.of_GetWebForm())
        {

            this.SetItems(
                ItemAdd,
                ItemEdit,
                ItemDelete,
                ItemPrint,
                ItemRefresh,
                ItemRefreshCriteria
                );

            if (ag.Seznam is AvTreeViewSCudly)
                this.SetItems(
                    ItemAdd,
                    ItemEdit,
                    ItemDelete,
                    ItemPrint,
                    ItemRefresh
                    );


            // The accelerator goes before the first "a" (case-insensitive), else where an "&" was,
            // else at the start; e.g. "Data" becomes "D&ata".
            int i = aCaption.ToLower().IndexOf("a");
            if (i < 0)
                i = aCaption.ToLower().IndexOf("&");

            aCaption = aCaption.Replace("&", "");
            aCaption = aCaption.Insert(Math.Max(0, i), "&");

            Caption = aCaption;
            iAgenda = ag;

            // Called from the base constructor, so overrides run before fields of derived classes
            // are initialized by their own constructors.
            Init();
            base.OnClick += new AvSeznamMenu.ClickDelegate(OnSelect);
        }

        protected virtual void Init()
        {

        }

        /// <summary>
        /// zabraneni dualniho volani synchronize pri sypani 
        /// a druhe lehke psychicky
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="dr"></param>
        /// <returns></returns>
        protected bool firstSynchronize(String UID, DataRow dr)
        {
            bool priStartu = false;
            // Only on the first light-mode synchronisation with no row are all items disabled; the
            // true result tells callers to skip their own enabling.
            if (UID == caMain.PrvniSynchro && dr == null)
            {
                if (HlavniTrida.Instance.LightMode)
                {
                    ISeznamSCudlySeVsemaVlastnostma seznam = (ISeznamSCudlySeVsemaVlastnostma)Agenda.Seznam;

                    priStartu = true;
                    foreach (AvSeznamMenu.Item i in Items)
                    {
                        seznam.SetEnableOnMenuItem(i.ID, false);
                    }
                }
            }
            return priStartu;
        }

        /// <summary>
        /// promenna rika, jestli v predchozim synchronizovani 
        /// data row nebyla null
        /// </summary>
        private bool naposledniStavDataRowNull = false;

        /// <summary>
        /// metoda vraci jestli  posledne data row null
        /// </summary>
        /// <param name="jeDataRowNull"></param>
        /// <returns></returns>
        protected bool naposledyBylaDataRowNull(bool jeDataRowNull)
        {
            // Records the new state and returns the previous one, so enabling can run only on a
            // null-to-row transition.
            bool last = naposledniStavDataRowNull;
            naposledniStavDataRowNull = jeDataRowNull;
            return last;
        }

        public virtual void Synchronize(String UID, DataRow dr)
        {}

        public void OnSelect( String uid )
        {
            ((AgendaIsprofinBase)Agenda).of_udalostMenu(uid);
        }

        public void SetEnableOnMenuItemMy(String my_UID, bool my_enable)
        {
            // IDs in isDisables can never be enabled through this method, only disabled.
            if (isDisables != null)
            {
                if (my_enable == true)
                {
                    foreach (string s in isDisables)
                    {
                        if (my_UID == s)
                        {
                            my_enable = false;
                        }
                    }
                }
            }
            if (Agenda.Seznam is ISeznamSCudlySeVsemaVlastnostma)
                ((ISeznamSCudlySeVsemaVlastnostma)(Agenda.Seznam)).SetEnableOnMenuItem(my_UID, my_enable);
            else
                ((AvTreeViewSCudly)(Agenda.Seznam)).SetEnableOnMenuItem(my_UID, my_enable);
        }

        public AvSeznamMenu.Item GetItemForDoubleClick( String itemName )
        {
            AvSeznamMenu.Item returnItem = null;
            // Scans all items, so with duplicate IDs the last match is returned; null if none.
            foreach (AvSeznamMenu.Item item in Items)
            {
                if (item.ID == itemName) returnItem = item;
            }

            return returnItem;
        }

        /// <summary>
        /// vsechny Item, predane jako parametry, budou viditelne
        /// vsechny ostatni budou skryte.
        /// Po zavolani, ci navratu z metody, je na vlastnikovi metody
        /// otevrit z tohoto komponentu odpovidajici menu
        /// </summary>
        /// <param name="uids">ocekava ze predane string pocinaji textem "MENU"</param>
        public void HideMenuItemsExcept(params String[] uids)
        {
            foreach (AvSeznamMenu.Item item in Items)
            {
                // Items whose ID is absent from uids are disabled, so an empty list disables
                // everything.
                this.SetEnableOnMenuItem(ID, item.ID, Array.IndexOf(uids, item.ID) > -1);
            }
        }


    }
}
