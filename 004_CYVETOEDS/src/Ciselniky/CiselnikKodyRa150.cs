using System.ComponentModel;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Budget-line code tree limited to form R150; the form code also becomes part of the cache
    /// key.
    /// </summary>
    public class CiselnikKodyRa150 : CiselnikKodyRadkuTree {

        private System.ComponentModel.Container components = null;

        public CiselnikKodyRa150() : base("R150") { }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            // 
            // ciselnikKodyRadku
            // 
            this.DisplayWidth = 80;

        }
        #endregion
    }
}
