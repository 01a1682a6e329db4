/*
 * Configures a lookup control on the AvCiselnik base. The constructor sets the key, display and
 * detail columns, a cache identifier and two popup columns, then calls Init with a source name.
 * Any exception during setup is shown in a message box rather than thrown. VyberPrioritAkci then
 * reads the rows already loaded behind CurrentDataView and sets Key to the first row whose
 * priorita is 1, optionally limited to one prgKodyProgramPodprogram_id.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikAkceISP : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikAkceISP()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "evid_cis";
                DetailField = "nazev";
                IDProCache = "_akce";

                AddPopupColumn("evid_cis", "Evidenční číslo", 30);
                AddPopupColumn("nazev", "Název akce", 80);

                Init("cCiselnikAkceISP");
            }
            catch (Exception ex)
            {
                // Exceptions from every setup step end here, so the control is still constructed,
                // possibly only partly configured, and the user sees the message.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Scans rows in table order and stops at the first match. A null or empty argument matches
        /// every row, so the first priority row overall wins. Example: rows (A, priorita 0), (B,
        /// priorita 1), (C, priorita 1) with matching program ids give Key = B's id. If no row
        /// matches or no view exists, Key is left unchanged.
        /// </summary>
        public void VyberPrioritAkci(string prgKodyProgramPodprogram_id)
        {
            DataTable dt = null;

            // Reads the view's underlying Table, not the view itself, so rows hidden by the view's
            // RowFilter are scanned too.
            if (CurrentDataView != null)
                dt = CurrentDataView.Table;

            if (dt != null)
                foreach (DataRow dr in dt.Rows)
                {
                    // Both checks compare ToString text, so a DBNull program id compares as an
                    // empty string and matches only when the argument is null or empty.
                    if (String.IsNullOrEmpty(prgKodyProgramPodprogram_id)
                         || dr["prgKodyProgramPodprogram_id"].ToString() == prgKodyProgramPodprogram_id)
                        if (dr["priorita"].ToString() == "1")
                        {
                            Key = dr["id"].ToString();
                            return;
                        }
                }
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
