using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Keyed by "idNNV" rather than "id"; the popup shows the two processing flags.
    /// </summary>
    public class CiselnikRTRozpadNNVMRZ : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent is not called, so components stays null and Dispose skips it. There
        /// is no try/catch, so errors escape the constructor.
        /// </summary>
        public CiselnikRTRozpadNNVMRZ()
        {
            KeyField = "idNNV";
            DisplayField = "nazev";
            DetailField = "popis";

            AddPopupColumn("nazev", "Název", 30);
            AddPopupColumn("popis", "Popis", 80);
            AddPopupColumn("zpracovavatNNV", "Zpravovávat NNV", 20);
            AddPopupColumn("zpracovavatMRZ", "Zpravovávat MRZ", 20);

            IDProCache = "cRTRozpad";

            Init("cRTRozpadNNVMRZCiselnik");
        }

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

        #region Component Designer generated code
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
