/*
 * Lookup control over row codes restricted to one form code and shown as a tree built from the
 * parent-id column eKodyRadku_ID. The form code passed to the constructor selects both the cache
 * id and the filter. Derived classes such as CiselnikKodyRa150 reuse the control by passing their
 * own code.
 */
using System;
using System.ComponentModel;

namespace CYVETO.EDS.Ciselniky {
    public class CiselnikKodyRadkuTree : ciselnikPredek {

        private System.ComponentModel.Container components = null;

        public CiselnikKodyRadkuTree() : this("") { }

        public CiselnikKodyRadkuTree(string co) {
            InitializeComponent();

            this.AutoWidth = false;

            KeyField = "id";
            DisplayField = "kodRadku";
            DetailField = "popis";
            // Appending co gives each form code its own cache entry; for example, R150 is cached
            // under the prefix plus eKodyRadkuR150.
            IDProCache = is_SQLSpPrefix + "eKodyRadku" + co;

            AddPopupColumn("kodRadku", "Kód", 50);
            AddPopupColumn("popis", "Popis", 500);
            AddPopupColumn("charakter", "Charakter", 50);
            AddPopupColumn("sr", "SVSR", 50);

            Init(is_SQLSpPrefix + "eKodyRadku" + is_SQLPostfix);

            // Single quotes are doubled for SQL, so co "A'B" gives kodFormulare = 'A''B'. A null
            // co becomes an empty literal.
            WHEre = " kodFormulare = '" + (co ?? "").Replace("'", "''") + "'"; 

            // The same condition is copied into Where so that both filters agree.
            Where = WHEre;

            CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams treeParams = new CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams();

            treeParams.Column_id = this.KeyField;
            treeParams.Column_parent_id = "eKodyRadku_ID";
            treeParams.UseRowFilter = true;
            treeParams.Column_text = "proStrom";
            treeParams.Column_imageIndexField = "ikona";
            treeParams.Column_isSelectAllowed = "vybratelny";
            treeParams.Width = 600;
            // Icon files are listed in order, and each row's image index is read from the ikona
            // column.
            treeParams.Pictures = new string[] { @"\EDSImages\EDS_Vydaje.ico", @"\EDSImages\EDS_Vydaje_Bloky.ico", @"\EDSImages\EDS_Vydaje_Okruhy.ico", @"\EDSImages\EDS_Vydaje_Mnozina.ico" };

            base.AddTreeViewButton(treeParams);
        }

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
