/*
 * Configures an AvCiselnik keyed by typOperace that displays typOperaceLong. It loads its list
 * through LoadSeznam("cTypUcOperaceCis") rather than Init and shows one popup column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikTypyOperace : AvCiselnik
    {
        private System.ComponentModel.Container components = null;
        
        public CiselnikTypyOperace()
        {
            try
            {


                InitializeComponent();
                KeyField = "typOperace";
                DisplayField = "typOperaceLong";

                DetailField = "";
                LoadSeznam("cTypUcOperaceCis");
                AddPopupColumn("typOperaceLong", "Typ operace", 30);

            }
            catch (Exception ex)
            {
                // A failure during setup is shown in a message box and swallowed, so the
                // constructor still returns a control that may be only partly configured. For
                // example, if LoadSeznam throws, the popup column is never added.
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } // konec konstruktoru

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
        } // konec metody Dispose

        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        } // konec metody InitializeComponent
        #endregion

    } // konec tridy CiselnikTypyOperace
} // konec namespacu
