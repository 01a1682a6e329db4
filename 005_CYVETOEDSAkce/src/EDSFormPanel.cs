namespace CYVETO.EDS.Akce
{
    #region

    using System;
    using System.Windows.Forms;

    using CYVETO.CYVETOFramework;
    using CYVETO.WinControls.Basic;
    using CYVETO.WinControls.Interfaces;

    #endregion

    /// <summary>
    /// Základ panelů (záložek) formuláře projektu. Panel načítá svá data, hlídá změny
    /// a vrací business objekt k uložení; sdílená data záložek jsou v ObjDataZalozek.
    /// </summary>
    public class EDSFormPanel : AvUserControl
    {
        protected bool zmeneno;

        private cDataZalozek objDataZalozek;

        /// <summary>
        /// Data sdílená záložkami jednoho formuláře (nastavuje formulář).
        /// </summary>
        public cDataZalozek ObjDataZalozek
        {
            get { return this.objDataZalozek; }
            set { this.objDataZalozek = value; }
        }

        /// <summary>
        /// Zda uživatel na panelu něco změnil (po NastavOnChangeUdalosti).
        /// </summary>
        public virtual bool Zmeneno
        {
            get { return this.zmeneno; }
        }

        #region Přepisované metody

        /// <summary>
        /// Vrací business objekt panelu k uložení; null = není co ukládat.
        /// </summary>
        public virtual T VratBusiness<T>() where T : class
        {
            return default(T);
        }

        public virtual bool ValidujHodnoty()
        {
            return true;
        }

        public virtual bool jeNacteno()
        {
            return false;
        }

        /// <summary>
        /// Načte data panelu pro projekt ze sdílených dat záložek.
        /// </summary>
        public virtual void Nacti()
        {
            this.Nacti(this.objDataZalozek != null ? this.objDataZalozek.eProjektID : DBGuid.Null);
        }

        public virtual void Nacti(DBGuid businessId)
        {
        }

        #endregion

        #region Nastavení ovládacích prvků

        protected void NastavVisible(bool hodnota, params Control[] prvky)
        {
            foreach (Control c in prvky)
            {
                c.Visible = hodnota;
            }
        }

        protected void NastavEnabled(bool hodnota, params Control[] prvky)
        {
            foreach (Control c in prvky)
            {
                c.Enabled = hodnota;
            }
        }

        protected void NastavPovinne(bool hodnota, params Control[] prvky)
        {
            foreach (Control c in prvky)
            {
                if (c is ICheckable)
                {
                    ((ICheckable)c).Povinne = hodnota;
                }
            }
        }

        /// <summary>
        /// Napojí změnové události prvku a všech jeho vnořených prvků; každá změna nastaví Zmeneno.
        /// Opakované volání obsluhu nezdvojí.
        /// </summary>
        protected void NastavOnChangeUdalosti(Control prvek)
        {
            foreach (Control c in prvek.Controls)
            {
                c.TextChanged -= new EventHandler(this.prvek_Zmena);
                c.TextChanged += new EventHandler(this.prvek_Zmena);
                if (c is CheckBox)
                {
                    ((CheckBox)c).CheckedChanged -= new EventHandler(this.prvek_Zmena);
                    ((CheckBox)c).CheckedChanged += new EventHandler(this.prvek_Zmena);
                }
                else if (c is RadioButton)
                {
                    ((RadioButton)c).CheckedChanged -= new EventHandler(this.prvek_Zmena);
                    ((RadioButton)c).CheckedChanged += new EventHandler(this.prvek_Zmena);
                }
                else if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndexChanged -= new EventHandler(this.prvek_Zmena);
                    ((ComboBox)c).SelectedIndexChanged += new EventHandler(this.prvek_Zmena);
                }
                this.NastavOnChangeUdalosti(c);
            }
        }

        private void prvek_Zmena(object sender, EventArgs e)
        {
            this.zmeneno = true;
        }

        #endregion
    }
}
