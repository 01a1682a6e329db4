using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Organisation list that shows "nazev" as both display and detail. It loads through
    /// LoadSeznam, not Init, and has no try/catch, so setup errors escape the constructor.
    /// </summary>
    public class CiselnikOrganizace : CYVETO.WinControls.Custom.AvCiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikOrganizace()
        {
            InitializeComponent();

            KeyField = "id";
            DisplayField = "nazev";
            DetailField = "nazev";

            LoadSeznam("cOrganizace");

            AddPopupColumn("nazev", "Název", 150);

            // The label is hidden because display and detail are the same column.
            PopisekVisible = false;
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
