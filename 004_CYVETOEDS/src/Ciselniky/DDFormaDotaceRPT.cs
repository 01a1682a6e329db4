/*
 * Report-filter combo box whose items come from cFormaDotace(true) and whose selection becomes a
 * WHERE fragment. It starts on code "V", which yields no condition, and any other code yields UID
 * = 'code'. Setting ModAddParams switches it to add-parameter mode, in which VratVyrazWhere
 * returns null. Changes of the selected value are re-raised as AfterValueChange through a handler
 * that InitializeComponent attaches.
 */
using System;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Interfaces;
using System.Data;
using System.Collections;
using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.EDS.Ciselniky {
    public class DDFormaDotaceRPT : DropDownComboBox, ISourceProFiltry, IWhereAbleControl {

        #region ISourceProFiltry Members
        /// <summary>
        /// Settings for the filter dialog, kept as plain fields with no checks on assignment.
        /// </summary>
        private string[] povoleneOperatory;
        private string prednastavitOperator;
        private string hodnotaKPredvyplneni;

        public string[] PovoleneOperatory {
            set { povoleneOperatory = value; }
            get { return povoleneOperatory; }
        }
        public string PrednastavitOperator {
            set { prednastavitOperator = value; }
            get { return prednastavitOperator; }
        }
        public string HodnotaKPredvyplneni {
            set { hodnotaKPredvyplneni = value; }
            get { return hodnotaKPredvyplneni; }
        }

        public string GuidProXML {
            get { return null; }
        }

        private CYVETO.Sestavy.DefiniceSestavy definiceSestavy;
        public CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy {
            get {
                return definiceSestavy;
            }
            set {
                definiceSestavy = value;
            }
        }

        public virtual System.Data.DataView DataProCiselnik {
            get { return null; }
        }

        public bool Multiselect {
            get { return false; }
        }

        public bool UseTempTable {
            get { return false; }
        }

        public bool NewWindow {
            get { return false; }
        }

        public string[] DataSetNames {
            get { return null; }
        }

        public string[] PublicNames {
            get { return null; }
        }

        public string DetailField {
            get { return "DetailField"; }
        }

        public string DisplayField {
            get { return "DisplayField"; }
        }

        public string KeyField {
            get { return "KeyField"; }
        }

        public virtual void ZpracujZmenuPriZadani() {
        }

        CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;
        public CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty {
            set { objektVyplneneHodnoty = value; }
            get { return objektVyplneneHodnoty; }
        }

        public object Clone() {
            return null;
        }

        #endregion

        /// <summary>
        /// Kod starts at "V", the code that VratVyrazWhere treats as no filter.
        /// </summary>
        public DDFormaDotaceRPT() {
            InitializeComponent();
            this.DDItems = new cFormaDotace(true);

            Kod = "V";
        }

        /// <summary>
        /// Raised with this control as the sender whenever the base ValueChanged fires. It is null
        /// when nobody has subscribed, which the handler checks.
        /// </summary>
        public event EventHandler AfterValueChange;

        [System.ComponentModel.DefaultValue(CYVETO.WinControls.CiselnikyWhere.FilterRezim.Normalni)]
        private FilterRezim rezim = CYVETO.WinControls.CiselnikyWhere.FilterRezim.Normalni;

        public CYVETO.WinControls.CiselnikyWhere.FilterRezim Rezim {
            get { return this.rezim; }
            set { this.rezim = value; }
        }

        /// <summary>
        /// TopProSimple starts at -1, while the other layout values start at 0.
        /// </summary>
        private int topProSimple = -1;
        public int TopProSimple {
            get { return this.topProSimple; }
            set { this.topProSimple = value; }
        }

        private int tabIndexProSimple = 0;
        public int TabIndexProSimple {
            get { return this.tabIndexProSimple; }
            set { this.tabIndexProSimple = value; }
        }

        private int topProDetail = 0;
        public int TopProDetail {
            get { return this.topProDetail; }
            set { this.topProDetail = value; }
        }

        private int tabIndexProDetail = 0;
        public int TabIndexProDetail {
            get { return this.tabIndexProDetail; }
            set { this.tabIndexProDetail = value; }
        }

        public void Smaz() {
        }

        public void RozeberVyraz(string vyraz) {

        }

        /// <summary>
        /// Rozbor vlastnich vyrazu, na zaklade nichz se dosazuji vlastni "and" do where 
        /// </summary>
        public virtual string VratVyrazWhere(bool cesky) {
            // In add-parameter mode the selection is never written into WHERE.
            if (this.ModAddParams) {
                return null;
            }
            // string.Compare is case-sensitive, so only an uppercase "V" means no filter. A
            // lowercase v or a null Kod falls through to the else branch.
            if (string.Compare(this.Kod, "V") == 0) {
                return null;
            }
            else {
                // Doubling single quotes keeps the literal intact. With Kod D the result is UID
                // followed by = 'D', and a null Kod gives UID = ''.
                string vyraz = this.UID + " = '" + (this.Kod ?? "").Replace("'", "''") + "'";
                return vyraz;
            }
        }

        /// <summary>
        /// Pridani addparameteru (v pripade, ze neni prazdna kolekce) 
        /// </summary>
        public virtual string PridejAddParams(ref System.Collections.Hashtable addp, bool cesky) {
            string returnKlic = null;
            if (!this.ModAddParams) {
                return returnKlic;
            }
            if (!cesky) {
                returnKlic = null;
            }
            return returnKlic;
        }

        /// <summary>
        /// False by default, so the control starts in WHERE mode.
        /// </summary>
        private bool modAddParams = false;

        /// <summary>
        /// Urci, zda se jedna o mod bez addparams 
        /// </summary>
        public virtual bool ModAddParams {
            set { this.modAddParams = value; }
            get { return this.modAddParams; }
        }

        private string dalsiWhere;

        /// <summary>
        /// dalsiWhere slouzi k zakompnovani where do where prvku. Timto se neovlivni zbytek where, ktery generuje allWhere dialog.
        /// </summary>
        public virtual string DalsiWhere {
            get { return this.dalsiWhere; }
            set { this.dalsiWhere = value; }
        }


        /// <summary>
        /// Attaches ValueChanged to the relay handler below, and sets the control name to
        /// DDFormaDotace.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // DDFormaDotace
            // 
            this.Name = "DDFormaDotace";


            this.ValueChanged += new EventHandler(DDFormaDotace_ValueChanged_1);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Passes this as the sender and a new EventArgs instead of forwarding e.
        /// </summary>
        private void DDFormaDotace_ValueChanged_1(object sender, EventArgs e) {
            if (this.AfterValueChange != null) {
                this.AfterValueChange(this, new EventArgs());
            }
        }
    }
}
