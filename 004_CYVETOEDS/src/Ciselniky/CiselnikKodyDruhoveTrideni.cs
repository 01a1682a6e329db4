/*
 * Lookup control over eKodyDruhoveTrideni rows with code and name popup columns, limited at
 * runtime to rows whose rok is 2009. The Tree subclass adds a tree-view button that arranges the
 * same rows by a parent-id column.
 */
using System.ComponentModel;


namespace CYVETO.EDS.Ciselniky {
    public class CiselnikKodyDruhoveTrideni : ciselnikPredek{

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent runs first and sets DisplayWidth to 80, which this constructor then
        /// overrides with 100.
        /// </summary>
        public CiselnikKodyDruhoveTrideni() {
            InitializeComponent();
            KeyField = "id";
            DisplayField = "kodPolozky";
            DisplayWidth = 100;
            DetailField = "nazevPolozky";
            // The cache id leaves out is_SQLPostfix, while the Init source below includes it.
            IDProCache = is_SQLSpPrefix + "eKodyDruhoveTrideni";

            AddPopupColumn("kodPolozky", "Kód", 60);
            AddPopupColumn("nazevPolozky", "Název", 300);

            Init(is_SQLSpPrefix + "eKodyDruhoveTrideni" + is_SQLPostfix);

            // The filter is applied only when SharedFramework.NotDesignMode is true, so the
            // designer never receives it.
            if (CYVETO.Sys.SharedFramework.NotDesignMode) {
                Rok = 2009;
            }
        }

        public int Rok {
            // Whatever value is assigned, Where is set to the same condition on rok of alias D.
            set { Where = " D.rok = 2009"; }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // ciselnikKodyRadku
            // 
            this.DisplayWidth = 80;
            this.Name = "ciselnikKodyDruhoveTrideni";
            this.ResumeLayout(false);
        }
        #endregion
    }


    public class CiselnikKodyDruhoveTrideniTree : CiselnikKodyDruhoveTrideni {

        /// <summary>
        /// The base constructor has already set KeyField and the year filter, so the tree uses the
        /// same key column and the filtered rows.
        /// </summary>
        public CiselnikKodyDruhoveTrideniTree()  {

            CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams treeParams = new CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams();

            treeParams.Column_id = this.KeyField;
            // Rows point to their parent through eKodyDruhoveTrideni_ID, and the vybratelny column
            // decides which nodes can be picked.
            treeParams.Column_parent_id = "eKodyDruhoveTrideni_ID";
            treeParams.Column_isSelectAllowed = "vybratelny";
            treeParams.UseRowFilter = true;
            treeParams.Column_text = "proStrom";
            treeParams.Column_imageIndexField = "ikona";
            treeParams.Width = 600;
            treeParams.Pictures = new string[] { @"\EDSImages\EDS_Kolecko.ico", @"\EDSImages\EDS_Vydaje_Bloky_d.ico", @"\EDSImages\EDS_Vydaje_Okruhy_d.ico", @"\EDSImages\EDS_Vydaje_Mnozina.ico" };

            base.AddTreeViewButton(treeParams);

        }

    }
}
