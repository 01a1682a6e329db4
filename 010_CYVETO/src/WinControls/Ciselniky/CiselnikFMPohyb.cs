/*
 * A lookup control over the "cFMPohyb" source that lists movements by number and name, keyed by
 * id. The constructor shows any setup error in a message box and continues, and SetJenCenove
 * narrows the list to price movements.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikFMPohyb : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikFMPohyb()
        {
            // An exception leaves the control with whatever settings were applied before it; the
            // error is shown and not rethrown.
            try
            {
                InitializeComponent();

                this.Width = 296;
                DisplayWidth = 96;

                KeyField = "id";
                DisplayField = "cislo";
                DetailField = "nazev";
                IDProCache = "cFMPohyb";
                Init("cFMPohyb");
                AddPopupColumn("cislo", "Číslo pohybu", 30);
                AddPopupColumn("nazev", "Název", 30);
            }
            catch (System.Exception ex)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Appends cenovy=1 to the existing Where, bracketing the earlier condition so an "or"
        /// inside it stays grouped: "a=1 or b=2" becomes "(a=1 or b=2) and cenovy=1". Each call
        /// appends the condition again.
        /// </summary>
        public void SetJenCenove()
        {
            if(string.IsNullOrEmpty(this.Where))
            {
                this.Where = "cenovy=1";
            }
            else
            {
                this.Where = "(" + this.Where + ") and cenovy=1";
            }
        }

        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
