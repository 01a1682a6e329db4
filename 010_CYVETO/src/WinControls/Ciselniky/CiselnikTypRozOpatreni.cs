/*
 * Configures an AvCiselnik lookup keyed on id that shows typ with popis as detail, plus three
 * popup columns ending with cjCZ. It is loaded from the "cTypRozOpatreni" source, which is also
 * its IDProCache value. Constructor errors are shown in a message box instead of being thrown,
 * leaving the control with whatever settings were applied before the failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikTypRozOpatreni : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public CiselnikTypRozOpatreni()
        {
            try
            {
                InitializeComponent();

                IDProCache = "cTypRozOpatreni";

                this.KeyField = "id";
                this.DisplayField = "typ";
                this.DetailField = "popis";

                this.AddPopupColumn("typ", "Typ rozpočtového opatření", 30);
                this.AddPopupColumn("popis", "Popis typu rozpočtového opatření", 150);
                this.AddPopupColumn("cjCZ", "Číslo jednací", 30);
                // Init runs last, after the key, display and detail fields and the popup columns
                // are set.
                Init("cTypRozOpatreni");
            }
            catch (Exception exc)
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
