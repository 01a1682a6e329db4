using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.EDS.Ciselniky {
	/// <summary>
	/// Summary description for ciselnikKodyRadku.
	/// </summary>
	public class CiselnikKodyRadku : ciselnikPredek {
        /// <summary>
        /// Filter kept until ReadData applies it. The default " 1 = 1 " matches every row.
        /// </summary>
        private string _where = null;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public CiselnikKodyRadku() : this(" 1 = 1 ") {}

        /// <param name="where"></param>
        public CiselnikKodyRadku(string where) {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            this.AutoWidth = false;

			KeyField   = "id";
			DisplayField = "kodRadku";
			DetailField  = "popis";			
            IDProCache = is_SQLSpPrefix + "eKodyRadku";

			AddPopupColumn("kodRadku", "Kód", 50);
			AddPopupColumn("popis"   , "Popis", 500);
            AddPopupColumn("charakter", "Charakter", 50);
            AddPopupColumn("sr", "SVSR", 50);

            // Loads from eKodyRadkuCiselnik, while the cache key is eKodyRadku.
            Init(is_SQLSpPrefix + "eKodyRadkuCiselnik" + is_SQLPostfix);

            _where = where;
		}

        /// <summary>
        /// The stored filter is assigned on every read, so it replaces any WHEre set since
        /// construction.
        /// </summary>
        public override void ReadData(DataTable source) {
            WHEre = _where;

            base.ReadData(source);
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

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
