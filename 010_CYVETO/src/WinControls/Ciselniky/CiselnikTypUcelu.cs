/*
 * Sets up an AvCiselnik keyed by id that displays kodUcelu1 with popisUcelu as detail and lists
 * both in its popup. It limits loading to the current session's accounting year by passing
 * cUcetniRok_id as an extra parameter before Init("cTypUcelu") is called.
 */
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
    public class CiselnikTypUcelu : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        public CiselnikTypUcelu()
        {
            InitializeComponent();
            KeyField = "id";
            DisplayField = "kodUcelu1";
            DetailField = "popisUcelu";
            AddPopupColumn("kodUcelu1", "Typ účelu", 30);
            AddPopupColumn("popisUcelu", "Popis", 80);

            // The year is read once, as a string, when the control is constructed, and it is added
            // before Init runs.
            PridejAdditionalParms("cUcetniRok_id", Session.Current.CUcetniRok_id.ToString());

            Init("cTypUcelu");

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
    } // konec tridy CiselnikTypUcelu
} // konec namespacu
