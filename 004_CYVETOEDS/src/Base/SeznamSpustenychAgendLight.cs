/*
 * Keeps the list of open agendas as items under one menu, which ZapojSeDoObehu creates and adds to
 * the MDI container's menu; that call must come before any method that touches the menu.
 * tableOfItems maps each agenda ID to its definition, and each agenda's menu item has that ID as
 * its UID, so a clicked or searched item leads back to the definition. Agendas with a parent are
 * placed after that parent. Agendas whose label has two lines are grouped under a disabled header
 * item whose UID is "AAA" plus the second line. An item counts as selected while its Icon is set,
 * and the layout properties are fixed constants whose setters do nothing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CYVETO.WinControls.Agendy; //for onSelect and onZavri
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;


namespace CYVETO.EDS.Base
{
    [DefaultEvent("OnSelectEvent")]
    public class SeznamSpustenychAgendLight : CYVETO.WinControls.Prizpusobeni.ISeznamSpustenychAgend
    {
        /// <summary>
        /// Root menu item; it is created in ZapojSeDoObehu and is null before that.
        /// </summary>
        protected AvMenuItem mnuSeznamAgend;

        #region Event
        public event OtevriSeznamAgendDelegate OnOtevriSeznamAgend;
        public event AgendaClickDelegate OnSelectEvent;
        public event EventHandler ZavriAgendu;
        public event EventHandler ProbehloZobrazeniSkryti;
        public event EventHandler DockChanged;
        #endregion

        #region Constructors
        /// <summary>
        /// Maps agenda ID to IDefiniceAgendy; a duplicate ID makes AddItem throw ExModulUzBezi.
        /// </summary>
        private Hashtable tableOfItems = new Hashtable();
        public SeznamSpustenychAgendLight()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fixed values: the list always sits at the bottom, is shown and cannot be hidden, and the
        /// setters ignore what they are given.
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

        public bool JsemCtrlUmistVMDICtrl
        {
            get { return false; }
        }

        public bool JsouZobrazenyVelkeIkony
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Collects the UIDs of items with an Icon set, in menu order, and maps each back to its
        /// agenda definition through tableOfItems.
        /// </summary>
        public IDefiniceAgendy[] SelectedItems
        {
            get
            {
                System.Collections.ArrayList alIDs = new ArrayList();
                projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, true, false, null);
                IDefiniceAgendy[] arr = new IDefiniceAgendy[alIDs.Count];
                int a = 0;
                foreach (string s in alIDs)
                {
                    arr[a] = (IDefiniceAgendy)tableOfItems[s];
                    a++;
                }
                return arr;
            }
        }

        public bool JeSkryvatelny
        {
            get
            {
                return false;
            }
        }

        public bool JeUmistitelnyNahoreDoleVpravoVlevo
        {
            get
            {
                return false;
            }
        }

        public bool MaVelkemMaleIkony
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the root menu item and hands it to the MDI container; AddItem and every lookup
        /// rely on it existing.
        /// </summary>
        public void ZapojSeDoObehu(IMainMdiContainer mdi)
        {
            this.mnuSeznamAgend = new AvMenuItem();
            this.mnuSeznamAgend.Text = "Otevřené a&gendy";
            this.mnuSeznamAgend.UID = "mnuSeznamAgend";
            AvMenuItem item = new AvMenuItem();
            mdi.PrihodItemDoMenu(this.mnuSeznamAgend);
        }


        /// <summary>
        /// Registers an agenda and inserts its menu item. Top-level agendas go to the front; child
        /// and grouped agendas go after the last existing item of their parent or group.
        /// </summary>
        public void AddItem(IDefiniceAgendy agenda)
        {
            string sNazev = "";
            ArrayList alIDs = new ArrayList();
            try
            {
                // Hashtable.Add fails for an ID that is already present or null; any failure is
                // reported as ExModulUzBezi, and no menu item is made.
                this.tableOfItems.Add(agenda.ID, agenda);
            }
            catch (Exception e)
            {
                throw new ExModulUzBezi();
            }

            AvMenuItem avItem = new AvMenuItem();
            avItem.Icon = null;
            // The 16-pixel bitmap is kept in IconTmp and shown as Icon only while the item is
            // selected.
            avItem.IconTmp = IcoManager.NavalBitmapuZIkony(agenda.Picture, 16);
            avItem.UID = agenda.ID;
            avItem.ParentUID = agenda.IDNadrizenaAgenda;
            avItem.Click += new System.EventHandler(this.menuItem_Select);

            if (agenda.IDNadrizenaAgenda == null)
            {
                avItem.Text = agenda.Label;
                mnuSeznamAgend.Add(0, avItem);
            }
            else
            {
                string nazevSAkci = agenda.Label;
                // A two-line label groups the agenda: the first line becomes the item text and the
                // second names the group header.
                string[] nazev = nazevSAkci.Split('\n');
                int nPodlehlaVzdalenostVD = 1;
                if (nazev.Length == 2)
                {
                    sNazev = "AAA" + nazev[1];
                    avItem.ParentUID = sNazev;
                    avItem.Text = "        " + nazev[0];
                    AvMenuItem mi = this.projedRekurzivneANajdi(this.mnuSeznamAgend, sNazev);
                    if (mi == null)
                    {
                        AvMenuItem miText = new AvMenuItem();
                        miText.UID = sNazev;
                        miText.Text = nazev[1];
                        miText.Enabled = false;
                        this.mnuSeznamAgend.MenuItems.Add(miText);
                        // A new header goes to the end of the root's items, with the agenda
                        // directly below it; for example, a header at index 4 gives position 5.
                        nPodlehlaVzdalenostVD = miText.Owner.Items.IndexOf(miText) + 1;
                    }
                    else
                    {
                        this.projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, false, false, sNazev);
                        // Position is one past the header plus the items already in the group; for
                        // example, a header at index 3 with 2 members gives 1 + 2 + 3 = 6.
                        nPodlehlaVzdalenostVD += alIDs.Count + mi.Owner.Items.IndexOf(mi);
                    }
                }
                else
                {
                    // The parent must already be in the menu, otherwise miRodic is null and the
                    // index lookup throws. Position is one past the parent plus its existing
                    // children; for example, a parent at index 2 with one child gives 4.
                    AvMenuItem miRodic = this.projedRekurzivneANajdi(this.mnuSeznamAgend, agenda.IDNadrizenaAgenda);
                    nPodlehlaVzdalenostVD += miRodic.Owner.Items.IndexOf(miRodic);
                    avItem.Text = "    " + nazev[0];
                    this.projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, false, false, agenda.IDNadrizenaAgenda);
                    nPodlehlaVzdalenostVD += alIDs.Count;
                }

                mnuSeznamAgend.Add(nPodlehlaVzdalenostVD, avItem);
            }
        }

        /// <summary>
        /// Separator clicks are ignored, the open-list item raises OnOtevriSeznamAgend, and any
        /// other item raises OnSelectEvent with its agenda's definition.
        /// </summary>
        private void menuItem_Select(object sender, System.EventArgs e)
        {
            if (((AvMenuItem)sender).UID != "aTedToPekneOddelime")
            {
                if (((AvMenuItem)sender).UID == "chciOtevritAeznamAgend")
                {
                    if (OnOtevriSeznamAgend != null)
                        OnOtevriSeznamAgend();
                }
                else
                {
                    IDefiniceAgendy ida = (IDefiniceAgendy)tableOfItems[((AvMenuItem)sender).UID];
                    if (this.OnSelectEvent != null)
                        this.OnSelectEvent(ida.ID, ida);
                }
            }
        }

        /// <summary>
        /// Removes the agenda's item and, if it was the last member of its group, the group header
        /// too. uid must be registered, because a missing uid gives a null definition and reading
        /// Label then throws.
        /// </summary>
        public void RemoveItem(string uid)
        {
            ArrayList alIDs = new ArrayList();
            string nazev = ((IDefiniceAgendy)this.tableOfItems[uid]).Label;
            string[] nazevSAkci = nazev.Split('\n');
            this.mnuSeznamAgend.MenuItems.Remove(this.projedRekurzivneANajdi(this.mnuSeznamAgend, uid));
            if (nazevSAkci.Length == 2)
            {
                this.projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, false, false, "AAA" + nazevSAkci[1]);
                if (alIDs.Count == 0)
                {
                    this.mnuSeznamAgend.MenuItems.Remove(this.projedRekurzivneANajdi(this.mnuSeznamAgend, "AAA" + nazevSAkci[1]));
                }
            }
            // The table entry is removed last because the label above is read from it.
            this.tableOfItems.Remove(uid);
        }

        /// <summary>
        /// Depth-first search for the item with the given UID, skipping the open-list item; returns
        /// null when nothing matches.
        /// </summary>
        private AvMenuItem projedRekurzivneANajdi(AvMenuItem mi, string uid)
        {
            AvMenuItem mio = null;
            foreach (AvMenuItem currMi in mi.MenuItems)
            {
                if (currMi.UID != "chciOtevritAeznamAgend")
                {
                    if (currMi.UID == uid)
                    {
                        mio = currMi;
                        break;
                    }
                    else if (mio == null)
                    {
                        if (currMi.MenuItems != null && currMi.MenuItems.Count > 0)
                        {
                            mio = projedRekurzivneANajdi(currMi, uid);
                        }
                    }
                }
            }
            return mio;
        }

        /// <summary>
        /// Appends UIDs in menu order, walks into submenus and always skips the two special items.
        /// With no parentID it takes every item, or only those with an Icon when jenVybrane is set,
        /// and odoznacOznacene clears the Icon of each one taken. With a parentID it takes the
        /// items whose ParentUID equals it, and both flags are ignored.
        /// </summary>
        private void projedRekurzivneAVratIDcka(AvMenuItem mi, ref System.Collections.ArrayList alIDs, bool jenVybrane, bool odoznacOznacene, string parentID)
        {
            foreach (AvMenuItem currMi in mi.MenuItems)
            {
                if (currMi.UID != "chciOtevritAeznamAgend" && currMi.UID != "aTedToPekneOddelime")
                {
                    if (parentID == null || parentID == "")
                    {
                        if (!jenVybrane || currMi.Icon != null)
                        {
                            alIDs.Add(currMi.UID);
                            if (odoznacOznacene) currMi.Icon = null;
                        }
                    }
                    else
                    {
                        if (currMi.ParentUID == parentID)
                        {
                            alIDs.Add(currMi.UID);
                        }
                    }
                    if (currMi.MenuItems != null && currMi.MenuItems.Count > 0)
                    {
                        projedRekurzivneAVratIDcka(currMi, ref alIDs, jenVybrane, odoznacOznacene, parentID);
                    }
                }
            }
        }

        /// <summary>
        /// With odznacOstatni, the walk first clears every shown Icon so that only this item ends
        /// up marked. uid must be in the menu, because a null result throws.
        /// </summary>
        public void SelectItem(string uid, bool odznacOstatni)
        {
            ArrayList alIDs = new ArrayList();
            if (odznacOstatni)
            {
                projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, true, odznacOstatni, null);
            }
            AvMenuItem mi = projedRekurzivneANajdi(this.mnuSeznamAgend, uid); ;
            mi.Icon = (System.Drawing.Image)mi.IconTmp;
        }

        public void UnSelectItem(string uid)
        {
            AvMenuItem mi = projedRekurzivneANajdi(this.mnuSeznamAgend, uid); ;
            mi.Icon = null;
        }

        /// <summary>
        /// Returns agenda IDs in menu order. A first pass counts the UIDs not starting with AAA,
        /// which is the group header prefix, so the array can be sized; a second pass fills it.
        /// </summary>
        public string[] VratIDSerazenychAgend()
        {
            ArrayList alIDs = new ArrayList();
            projedRekurzivneAVratIDcka(this.mnuSeznamAgend, ref alIDs, false, false, null);
            int nPocAs = 0;
            foreach (string s in alIDs)
            {
                if (!s.StartsWith("AAA"))
                {
                    nPocAs++;
                }
            }
            string[] arrIDs = new string[nPocAs];
            nPocAs = 0;
            foreach (string s in alIDs)
            {
                if (!s.StartsWith("AAA"))
                {
                    arrIDs[nPocAs] = s;
                    nPocAs++;
                }
            }
            return arrIDs;
        }

        /// <summary>
        /// The loading text shows on the item while data loads and is cleared with null afterwards.
        /// </summary>
        public void NastavNacitaniProAgendu(string uid, bool probihaNacitaniDat)
        {
            AvMenuItem mi = projedRekurzivneANajdi(this.mnuSeznamAgend, uid); ;
            mi.ProbihaAkce = (probihaNacitaniDat) ? "probíhá načítání dat" : null;
        }


        public bool Visible
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Interface members with nothing to do for this menu-based list.
        /// </summary>
        public void NastavDefault() { }

        public void SkryjSe() { }

        public void ZobrazSe() { }

        public void AgendaJeHotova(string uid) { }

        #endregion
    }
}
