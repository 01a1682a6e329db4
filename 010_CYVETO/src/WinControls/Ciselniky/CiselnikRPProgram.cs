/*
 * Configures a lookup control over cRPProgramFilter, which also serves as the cache identifier,
 * with code and description popup columns. In this file Init runs before the popup columns are
 * added. WHEre is assigned last, and any exception is shown in a message box.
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
    public class CiselnikRPProgram : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikRPProgram()
        {
            try
            {
                InitializeComponent();

                KeyField = "id";
                DisplayField = "kod";
                DetailField = "popis";
                IDProCache = "cRPProgramFilter";

                Init("cRPProgramFilter");

                AddPopupColumn("kod", "Kód", 2);
                AddPopupColumn("popis", "Popis", 150);


                // 1=1 holds for every row, so this WHEre filters nothing while still giving the
                // property a non-empty condition.
                WHEre = " 1=1 ";

            }
            catch (Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
