using System.ComponentModel;
using System.Collections;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Summary description for CiselnikKodyHarmonogram.
    /// </summary>
    public class CiselnikKodyHarmonogram : ciselnikPredek
	{
		private Container components = null;

		public CiselnikKodyHarmonogram()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.KeyField = "id";
            this.DisplayField = "kodRadku";
            this.DetailField = "popisRadku";
            this.IDProCache = is_SQLSpPrefix + "eKodyHarmonogram";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("kodRadku", "Kód", 40);
            this.AddPopupColumn("popisRadku", "Popis", 300);

            // Init runs after the columns and fields are set and loads from the cache ID with
            // is_SQLPostfix.
            Init(IDProCache + is_SQLPostfix);
		}

        /// <summary>
        /// This override passes the parameters to the base unchanged.
        /// </summary>
        public override string PridejAddParams(ref Hashtable addp, bool cesky)
        {
            return base.PridejAddParams(ref addp, cesky);
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
