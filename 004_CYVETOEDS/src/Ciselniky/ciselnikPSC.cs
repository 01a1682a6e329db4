/*
 * Lookup control over postal-code rows, with popup columns for code, municipality and delivery
 * post office. The key column is ID, and the cache id is the source name without is_SQLPostfix.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys;

namespace CYVETO.EDS.Ciselniky {
    public class ciselnikPSC : ciselnikPredek {

        private System.ComponentModel.Container components = null;

        public ciselnikPSC() {
            InitializeComponent();
            KeyField = "ID";
            DisplayField = "psc";
            DetailField = "obec";
            IDProCache = is_SQLSpPrefix + "ePSC";

            AddPopupColumn("psc", "PSČ", 60);
            AddPopupColumn("obec", "Obec", 150);
            AddPopupColumn("posta", "Doručovací pošta", 150);
            // Runs after InitializeComponent has set DisplayWidth to 50, so the display width
            // becomes whatever Width the control has at this point.
            DisplayWidth = this.Width;

            Init(IDProCache + is_SQLPostfix);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the fixed identifier EDS_PSC for the base class to use.
        /// </summary>
        public override string GetIdProAgenduNaCudliku() {
            return "EDS_PSC";
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ciselnikPSC
            // 
            this.DisplayWidth = 50;
            this.Name = "ciselnikPSC";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
