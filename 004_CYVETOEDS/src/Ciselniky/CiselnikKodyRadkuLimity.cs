/*
 * Lookup control over row codes whose key is a composite value built after loading. Because of
 * that key, one row code can appear several times with different rpd or spolufinancovani values
 * and still be selected separately.
 */
using System.ComponentModel;
using System.Data;
using CYVETO.EDS.Akce;


namespace CYVETO.EDS.Ciselniky {
    public class CiselnikKodyRadkuLimity : ciselnikPredek {

        private System.ComponentModel.Container components = null;

        public CiselnikKodyRadkuLimity() : this(" 1 = 1 ") { }

        /// <param name="where"></param>
        public CiselnikKodyRadkuLimity(string where) {
            InitializeComponent();

            this.AutoWidth = false;

            KeyField = "kodRadkuARPD";
            DisplayField = "kodRadku";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyRaLimity" + is_SQLPostfix;

            AddPopupColumn("kodRadku", "Kód", 50);
            AddPopupColumn("popis", "Popis", 400);
            AddPopupColumn("rpd", "RPD", 50);
            AddPopupColumn("spolufinancovani", "Spolufinancování", 50);
            AddPopupColumn("ucelovyZnak", "Účelový znak", 50);

            Init(is_SQLSpPrefix + "eKodyRaLimity" + is_SQLPostfix);

            // The caller's condition goes into WHEre. The default constructor passes " 1 = 1 ",
            // which matches every row.
            base.WHEre = where;
        }

        protected override void AfterLoad(DataTable table) {
            base.AfterLoad(table);
            foreach (DataRow row in table.Rows) {
                // Combines id, rpd and spolufinancovani into kodRadkuARPD, which is the KeyField.
                // The key therefore exists only after this loop has run over each row.
                row["kodRadkuARPD"] = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(row["id"].ToString(), row["rpd"].ToString(), row["spolufinancovani"].ToString());
            }
            // Marks the rewritten rows unchanged so that the computed keys do not count as pending
            // edits.
            table.AcceptChanges();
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
