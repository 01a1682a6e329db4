/*
 * Sets up an AvCiselnik that shows the obdobi column, is initialised with cCiselnikUcObdobi and is
 * cached as cUcObdobi. All three constructors end in init, which puts the jakaObdobi extra
 * parameter into AdditionalParms before Init loads the list. The JakaObdobi property can replace
 * that parameter later. Each read of DataProCiselnik first runs NactiRucneData and sets FillText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUcObdobi13 : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        private int jakaObdobi;
        /// <summary>
        /// Setting the value also rewrites the jakaObdobi extra parameter through
        /// PridejAdditionalParms; the getter only returns the stored field.
        /// </summary>
        public int JakaObdobi
        {
            get
            {
                return jakaObdobi;
            }
            set
            {
                jakaObdobi = value;
                PridejAdditionalParms("jakaObdobi", value);
            }
        }

        public CiselnikUcObdobi13(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
            : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
        {
            init(3);
        } // konec konstruktoru

        /// <summary>
        /// Chains to the int constructor, so the parameterless base constructor is used rather than
        /// the three-argument one.
        /// </summary>
        public CiselnikUcObdobi13()
            : this(3)
        { }

        public CiselnikUcObdobi13(int jakaObdobi)
        {
            init(jakaObdobi);
        }

        private void init(int jakaObdobi)
        {
            try
            {
                InitializeComponent();
                DisplayWidth = 40;
                // AdditionalParms may still be null at this point, so it is created before use.
                if (AdditionalParms == null)
                {
                    AdditionalParms = new System.Collections.Hashtable();
                }

                // Hashtable.Add throws on an existing key, so any earlier jakaObdobi entry is
                // removed first; the field below is kept in step with the stored entry.
                if (AdditionalParms.ContainsKey("jakaObdobi"))
                {
                    AdditionalParms.Remove("jakaObdobi");
                }
                AdditionalParms.Add("jakaObdobi", 5);
                this.jakaObdobi = 5;
                IDProCache = "cUcObdobi";
                KeyField = "id";
                DisplayField ="obdobi";
              
                DetailField = null;
                AddPopupColumn("obdobi", "Období", 30);
                Sort = false;
                PopisekVisible = false;
                Init("cCiselnikUcObdobi");
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } // konec init()


        /// <summary>
        /// Every read calls NactiRucneData and sets FillText before returning the base view, so
        /// that work is repeated on each access.
        /// </summary>
        public override DataView DataProCiselnik
        {
            get
            {
                NactiRucneData();
                FillText = true;
                return base.DataProCiselnik;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion
      
    } // konec tridy CiselnikUcObdobi13
} // konec namespacu Ciselniky
