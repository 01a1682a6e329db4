/*
 * Lookup list of legal form codes, with id as the key, kodPravniForma as the shown value and popis
 * as the detail. Its cache ID is built from the shared prefix, and the name passed to Init adds
 * the shared postfix, giving _eKodyPravniForma and _eKodyPravniFormaDD.
 */
namespace CYVETO.EDS.Ciselniky
{
    public class CiselnikKodyPravniForma : ciselnikPredek
    {
        private System.ComponentModel.Container components = null;

        public CiselnikKodyPravniForma()
        {
            InitializeComponent();
            KeyField         = "id"; 
            DisplayField     = "kodPravniForma";
            DetailField      = "popis";

            IDProCache       = is_SQLSpPrefix + "eKodyPravniForma";

            // Popup columns, given as field, header and width: code 50, description 500, grouping
            // 30.
            AddPopupColumn("kodPravniForma",  "Kód",      50);
            AddPopupColumn("popis",           "Popis",   500);
            AddPopupColumn("seskupeni",       "Seskupení",30);

            Init(IDProCache + is_SQLPostfix);
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DisplayWidth = 119;
            this.Name = "CiselnikKodyPravniForma";
            this.Size = new System.Drawing.Size(416, 26);
        }
        #endregion
    }
}
