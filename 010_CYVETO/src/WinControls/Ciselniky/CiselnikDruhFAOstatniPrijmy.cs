/*
 * Configures a lookup control whose popup shows code, description, account and drawing columns,
 * and catches any setup error in a message box. TypPlatby holds a single payment letter, E by
 * default. Each assignment rewrites the data view's RowFilter so that only rows whose charakter is
 * O or the chosen letter pass, added to the base filter from VratRowFilter.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikDruhFAOstatniPrijmy : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikDruhFAOstatniPrijmy()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "kod";
                DetailField = "popis";
                IDProCache = "cDruhFaVydanyDoklad";

                AddPopupColumn("kod", "Kód", 30);
                AddPopupColumn("popis", "Popis", 80);
                AddPopupColumn("bankovniUcet", "Účet", 80);
                AddPopupColumn("cerpani", "Čerpání", 30);

                Init("cCiselnikDruhFAOstatniPrijmy");
            }
            catch (Exception ex)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// This default alone never touches the RowFilter, because only the TypPlatby setter
        /// rebuilds the filter.
        /// </summary>
        private string typPlatby = "E";

        /// <summary>
        /// E nebo S
        /// </summary>
        public string TypPlatby
        {
            get
            {
                return typPlatby;
            }
            set
            {
                typPlatby = value;

                if (CurrentDataView != null)
                {
                    // The filter is rebuilt from VratRowFilter on every set rather than appended
                    // to the current RowFilter, so repeated sets do not stack conditions. Example:
                    // base filter x=1 with TypPlatby S gives x=1 AND charakter in ('O','S'). While
                    // CurrentDataView is null the letter is only stored.
                    CurrentDataView.RowFilter = VratRowFilter() + " AND charakter in ('O','" + typPlatby + "')";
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
