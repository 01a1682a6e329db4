/*
 * Composite split button: avButton1 fills the control and shows one item of an attached
 * AvContextMenu, and avArrow1 on the right opens that menu. The menu setter hooks every item's
 * MouseEnter, so hovering over an item moves its UID and text onto the button. Clicking the button
 * raises this control's Click and then performs the menu item whose UID matches. The button's UID
 * can be stored in and restored from the user config. Teardown through OdstranSiObjekty is
 * postponed while a button click is running. Once teardown has run, every handler checks
 * odstranSiObjektyVolano and does nothing, because the child controls are gone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Vznikl jako pokus i o nove souborove okna
    /// posledni revize 13.2.2007
    /// </summary>
    public class AvArrowButton : UserControl, IButtonPodForm, IOdstranSiObjekty
    {

        #region  OdstranSiObjekty implementace


        /// <summary>
        /// True only after teardown has really run, not merely been requested; from then on
        /// avButton1 and avArrow1 are null.
        /// </summary>
        public bool OdstranSiObjektyVolano
        {
            get
            {
                return odstranSiObjektyVolano;
            }
        }
        #endregion

        private AvButton avButton1;
        private AvArrow avArrow1;

        #region  OdstranSiObjekty implementace

        private bool odstranSiObjektyVolano;
        #endregion
        /// <summary>
        /// Menu whose items the button offers; assigned through the AvContextMenu property.
        /// </summary>
        AvContextMenu cmenu;
        #region  OD/PridejSiOdebirace - Menu

        /// <summary>
        /// Item RefreshMenu prefers for the button, if it is visible in the menu and enabled.
        /// </summary>
        AvMenuItem defaultMenuItem;
        #endregion


        /// <summary>
        /// Set while avButton1_Click runs the item handlers, so a teardown requested by one of them
        /// is only recorded and not run under the running click.
        /// </summary>
        private bool probihaClick = false;
        /// <summary>
        /// Records a teardown request so that avButton1_Click can carry it out after the click has
        /// finished.
        /// </summary>
        private bool bylPozadavekNaOdstraneniObjektu = false;

        #region  Poradi

        private byte poradi;
        #endregion

        #region  JsemVidet
        private bool jsemVidet = true;
        #endregion


        #region  konstruktori a k nim patrici metody...
        public AvArrowButton()
        {
            InitializeComponent();
        }


        #endregion







        #region   implementace OD/PODebiratel

        /// <summary>
        /// While a click is running, this only sets the request flag, and avButton1_Click calls it
        /// again afterwards. Otherwise it empties and disposes the menu, unhooks both click
        /// handlers, drops the child controls and clears Controls. Any other exception goes to the
        /// developer error report instead of reaching the caller.
        /// </summary>
        public virtual void OdstranSiObjekty()
        {
            try
            {
                bylPozadavekNaOdstraneniObjektu = true;
                if (!probihaClick)
                {
                    odstranSiObjektyVolano = true;

                    // Vyjmout z pole
                    if (cmenu != null)
                    {
                        // Items are cleared before the menu is disposed.
                        cmenu.MenuItems.Clear();
                        cmenu.Dispose();
                    }

                    avButton1.Click -= new EventHandler(avButton1_Click);
                    avButton1 = null;
                    avArrow1.Click -= new EventHandler(avArrow1_Click);
                    avArrow1 = null;

                    try
                    {
                        Controls.Clear();
                    }
                    catch (NullReferenceException)
                    {
                        //Forma uz je automaticky destructovana
                        //nic nedelat...
                    }
                }
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrorsDeveloperOnly(e);
            }
        }
        #endregion



        #region   implementace podrizeneho rozhrani
        /// <summary>
        /// Spoluprace s implicitnim formem
        /// </summary>
        public AvContextMenu AvContextMenu
        {
            get
            {
                return cmenu;
            }
            // Every item must be an AvMenuItem, because the foreach casts each one. The button is
            // refreshed only when the menu already has items, and each item's MouseEnter is routed
            // to menuSelect.
            set
            {
                cmenu = value;
                if (cmenu != null)
                {
                    if (cmenu.MenuItems.Count > 0)
                    {
                        RefreshMenu();
                    }
                    foreach (AvMenuItem aMi in cmenu.MenuItems)
                    {
                        aMi.MouseEnter += new EventHandler(menuSelect);
                    }
                }
            }
        }

        /// <summary>
        /// Setting the default item immediately re-evaluates which item the button shows.
        /// </summary>
        public AvMenuItem DefaultMenuItem
        {
            get
            {
                return defaultMenuItem;
            }
            set
            {
                defaultMenuItem = value;
                RefreshMenu();
            }
        }


        /// <summary>
        /// The button gets the default item if it is visible in the menu and enabled, otherwise the
        /// first item that is. If there is no such item, the button keeps its previous UID and
        /// text. The arrow is then shown only when more than one item qualifies: for example, 3
        /// items with 1 disabled gives 2, so the arrow is visible, while a single qualifying item
        /// hides it.
        /// </summary>
        public void RefreshMenu()
        {

            if (!odstranSiObjektyVolano)
            {

                if (cmenu != null)
                {
                    if (defaultMenuItem != null && defaultMenuItem.ViditelneVMenu && defaultMenuItem.Enabled)
                    {
                        avButton1.UID = defaultMenuItem.UID;
                        avButton1.Text = defaultMenuItem.Text;
                    }
                    else
                    {
                        foreach (AvMenuItem aMi in cmenu.MenuItems)
                        {

                            bool NotSeparatorAndEnabled = ((aMi.ViditelneVMenu) && (aMi.Enabled));
                            if (NotSeparatorAndEnabled)
                            {
                                avButton1.UID = aMi.UID;
                                avButton1.Text = aMi.Text;
                                break;
                            }
                        }
                    }
                    // Pokud jen jeden item je viditelny, neni treba sipek
                    int pocetViditelnych = 0;
                    foreach (AvMenuItem aMi in cmenu.MenuItems)
                    {
                        if (aMi.ViditelneVMenu && aMi.Enabled)
                        {
                            pocetViditelnych++;
                        }
                    }

                    avArrow1.Visible = pocetViditelnych > 1;
                }
            }
        }

        private void menuSelect(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano)
            {
                AvMenuItem ami = (AvMenuItem)sender;
                string x = ami.UID;
                napchejItemDoCudlu(ami);
            }
        }

        /// <summary>
        /// Copies the item onto the button only when it is Visible and Enabled; otherwise the
        /// button stays unchanged.
        /// </summary>
        private void napchejItemDoCudlu(AvMenuItem it)
        {
            if (it.Visible && it.Enabled)
            {
                avButton1.UID = it.UID;
                avButton1.Text = it.Text;
            }

        }



        protected void nastavMenuPodleID()
        {
        }

        /// <summary>
        /// This control's own Click subscribers run first. Then the first menu item that has the
        /// button's UID and is visible in the menu is performed. The UID is read before OnClick, so
        /// a handler that changes the button does not change which item runs.
        /// </summary>
        private void avButton1_Click(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano)
            {
                try
                {
                    probihaClick = true;
                    string iuid = avButton1.UID;
                    OnClick(e);
                    if (cmenu != null)
                    foreach (AvMenuItem aMi in cmenu.MenuItems)
                    {
                        if ((aMi.UID == iuid) && aMi.ViditelneVMenu)
                        {
                            aMi.PerformClick();
                            break;
                        }
                    }
                }
                finally
                {
                    // Reset in finally so that an exception from a handler cannot leave teardown
                    // blocked for good.
                    probihaClick = false;
                }
                // Runs the teardown that was requested during the click.
                if (bylPozadavekNaOdstraneniObjektu && !odstranSiObjektyVolano)
                {
                    OdstranSiObjekty();
                }
            }
        }
        #endregion


        #region Metody treh z tech prekvapujicich UserControlu
        /// <summary>
        /// The button docks Fill and the arrow docks Right, 16 px wide, in a 90 × 23 control, so
        /// the button takes the remaining 74 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.avButton1 = new AvButton();
            this.avArrow1 = new AvArrow();
            this.SuspendLayout();
            // 
            // avButton1
            // 
            this.avButton1.Dock = DockStyle.Fill;
            this.avButton1.Name = "avButton1";
            this.avButton1.Size = new Size(74, 23);
            this.avButton1.TabIndex = 0;
            this.avButton1.Text = "Čudlík";
            this.avButton1.Click += new EventHandler(avButton1_Click);
            // 
            // avArrow1
            // 
            this.avArrow1.Dock = DockStyle.Right;
            this.avArrow1.Location = new System.Drawing.Point(74, 0);
            this.avArrow1.Name = "avArrow1";
            this.avArrow1.Size = new Size(16, 23);
            this.avArrow1.TabIndex = 1;
            this.avArrow1.TabStop = false;
            this.avArrow1.Click += new EventHandler(avArrow1_Click);
            // 
            // AvArrowButton
            // 
            this.Controls.AddRange(new Control[] { this.avButton1, this.avArrow1 });
            this.Name = "AvArrowButton";
            this.Size = new Size(90, 23);
            this.ResumeLayout(false);

        }




        /// <summary>
        /// Opens the menu at the control's left edge, just below the arrow, in this control's
        /// coordinates.
        /// </summary>
        private void avArrow1_Click(object sender, EventArgs e)
        {
            if (!odstranSiObjektyVolano)
            {
                if (cmenu != null)
                {
                    cmenu.Show(this, new Point(0, avArrow1.Bottom));
                }
            }
        }
        #endregion


        #region IPodrizeny implementace

        /// <summary>
        /// Zapise moznost do XMLka
        /// </summary>
        /// <param name="iuid">Pokud moznost nema definovany text, je ukladana podle tohoto identifikatoru</param>
        public void SaveOptionToXML(string iuid)
        {
            // Stores the button's UID under "AvArrowButton\<iuid>\UID". For example, iuid "Tisk"
            // gives the key "AvArrowButton\Tisk\UID".
            string pomKey = iuid;
            string fieldUid = "AvArrowButton\\" + pomKey; //klic, pod kterym prohledavame uzivatelsky config
            AvClientUserConfigSingl.SetProperty(fieldUid + @"\UID", (this.avButton1).UID);
        }


        /// <summary>
        /// Nacte moznost z XMLka
        /// </summary>
        /// <param name="iuid">Pokud moznost nema definovany text, je ukladana podle tohoto identifikatoru</param>
        public void ReadOptionFromXML(string iuid)
        {
            string pomKey = "AvArrowButton\\" + iuid; //klic, pod kterym prohledavame uzivatelsky config

            // A null result means nothing is stored, and the button is left as it is. Otherwise
            // every item with the stored UID is pushed onto the button, so the last match wins.
            // This needs the menu to be assigned.
            string sel = AvClientUserConfigSingl.GetProperty(pomKey + @"\UID", null);
            if (sel != null)
            {
                foreach (AvMenuItem aMi in (cmenu.MenuItems))
                {
                    if (aMi.UID == sel)
                    {
                        napchejItemDoCudlu(aMi);
                    }
                }
            }
        }

        #endregion



        public byte Poradi
        {
            get
            {
                return poradi;
            }
            set
            {
                // Refreshing the parent lets it redraw with the new order value.
                poradi = value;
                if (this.Parent != null) this.Parent.Refresh();
            }
        }

        public bool JsemVidet
        {
            get
            {
                return jsemVidet;
            }
            set
            {
                // Only stores the flag; the control's Visible property is not touched.
                jsemVidet = value;
            }
        }

        #region IButtonControl Members

        /// <summary>
        /// Nevim proc, ale toto se musi kvuli tomu, aby se to preneslo na AvButton..
        /// </summary>
        /// <param name="val"></param>
        public void NotifyDefault(bool val)
        {
            // Forwards the default-button state to the inner button, which actually draws and
            // handles it.
            if (!odstranSiObjektyVolano && avButton1 != null) avButton1.NotifyDefault(val);
        }

        public void PerformClick()
        {
            if (!odstranSiObjektyVolano)
                avButton1.PerformClick();
        }

        /// <summary>
        /// Reads and writes the inner button's DialogResult, so a form sees this control's result
        /// as the result of avButton1.
        /// </summary>
        public DialogResult DialogResult
        {
            get
            {
                return avButton1.DialogResult;
            }
            set
            {
                avButton1.DialogResult = value;
            }
        }


        #endregion


    }
}
