/*
 * A lookup control over the "cUsSkladoveKartyTreeView" source that shows storage cards with their
 * parent, warehouse and unit. Its four properties (warehouse id and three flags) each rebuild
 * AdditionalParms through nastavParam when set, and nastavParam also chooses which cards the
 * browse dialog returns. An extra caption button opens frmUsKartaBrowse for the current warehouse
 * and copies the chosen card id into Key.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyVyber;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUsKarta : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Recomputes all derived state from the four fields. takJaky takes the first matching
        /// rule: jenNeurcKZANeZruseni gives JenNeurcKZANeZrus, else jenNezrusene gives JenNezrus,
        /// else Vsechny. AdditionalParms is cleared and refilled, so any entry put there elsewhere
        /// is dropped. The warehouse id is added only when non-empty, vcetneNeprANeplSkladu only
        /// when true, strom as false, and both flags unconditionally. No data is reloaded here.
        /// </summary>
        public void nastavParam()
        {
            if (jenNeurcKZANeZruseni)
            {
                takJaky = frmUsKartaBrowse.JakyKartyVracetEnum.JenNeurcKZANeZrus;
            }
            else
            if (jenNezrusene)
            {
                takJaky = frmUsKartaBrowse.JakyKartyVracetEnum.JenNezrus;
            }
            else
            {
                takJaky = frmUsKartaBrowse.JakyKartyVracetEnum.Vsechny;
            }
            if (this.AdditionalParms == null)
            {
                this.AdditionalParms = new Hashtable();
            }

            this.AdditionalParms.Clear();
            if (cUsSklad_id != null && cUsSklad_id != "")
            {
                this.AdditionalParms.Add("cUsSklad_id", cUsSklad_id);
            }
            if (vcetneNeprANeplSkladu)
            {
                this.AdditionalParms.Add("vcetneNeprANeplSkladu", true);
            }
            this.AdditionalParms.Add("strom", false);
            this.AdditionalParms.Add("jenNeurcKZANeZruseni", jenNeurcKZANeZruseni);
            this.AdditionalParms.Add("jenNezrusene", jenNezrusene);
        }
        /// <summary>
        /// Starts as a freshly generated GUID string, so it is non-empty and goes into
        /// AdditionalParms from the first nastavParam call.
        /// </summary>
        string cUsSklad_id = Guid.NewGuid().ToString();
        /// <summary>
        /// This setter and the three below each call nastavParam, so the parameters and takJaky
        /// follow every change at once.
        /// </summary>
        public string CUsSklad_id
        {
            get { return cUsSklad_id; }
            set { cUsSklad_id = value; nastavParam(); }
        }

        bool jenNeurcKZANeZruseni = false;
        public bool JenNeurcKZANeZruseni
        {
            get { return jenNeurcKZANeZruseni; }
            set { jenNeurcKZANeZruseni = value; nastavParam(); }
        }

        bool jenNezrusene = false;
        public bool JenNezrusene
        {
            get { return jenNezrusene; }
            set { jenNezrusene = value; nastavParam(); }
        }

        bool vcetneNeprANeplSkladu = false;
        public bool VcetneNeprANeplSkladu
        {
            get { return vcetneNeprANeplSkladu; }
            set { vcetneNeprANeplSkladu = value; nastavParam();}
        }
        /// <summary>
        /// This initial value is replaced in the constructor: nastavParam runs with both flags
        /// false, so takJaky becomes Vsechny.
        /// </summary>
        frmUsKartaBrowse.JakyKartyVracetEnum takJaky = frmUsKartaBrowse.JakyKartyVracetEnum.JenNeurcKZANeZrus;


        public CiselnikUsKarta()
        {
            try
            {
                InitializeComponent();

                #region Nastaveni Z Cisleniku obecneho z Discriminatoru
                // nastavParam runs before Init so the parameters and takJaky are in place before
                // the source is initialised.
                nastavParam();

                KeyField = "id";
                IDProCache = "cUsKarta";
                DisplayField = "nazev";
                DetailField = "nazevSkladu";

                DisplayWidth = 250;

                AddPopupColumn("nazev", "Název umístění", 110);
                AddPopupColumn("nazevNadriz", "Název nadříz. členění", 110);
                AddPopupColumn("nazevSkladu", "Sklad", 110);
                AddPopupColumn("kodMJ", "Měrná jednotka", 110);
                this.ButtonCaptionPressed += new EventHandler(CiselnikUsKarta_ButtonPressed);
                AddButtonCaption(" •");
                #endregion
                
                Init("cUsSkladoveKartyTreeView");
            }
            catch (System.Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the browse dialog for the current warehouse, restricted by takJaky, and requeries
        /// it before showing. Only an OK result changes Key; cancelling keeps the previous
        /// selection.
        /// </summary>
        void CiselnikUsKarta_ButtonPressed(object sender, EventArgs e)
        {
            frmUsKartaBrowse frm = new frmUsKartaBrowse(cUsSklad_id);
            frm.JakyKartyVracet = this.takJaky;
            frm.Requery();
            if (frm.ShowAsDialog() == DialogResult.OK)
            {
                Key = frm.CUsKarta_id;
            }
        }

        /// Clean up any resources being used.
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
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
