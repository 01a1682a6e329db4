/*
 * Sets up an AvCiselnik keyed by id that displays kod with popis as detail and shows seven popup
 * columns. It then calls Init with cVPSVydajDruhAgenda.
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
    public class CiselnikVPSVydajDruhAgenda : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent is not called, so components stays null and Dispose skips it.
        /// </summary>
        public CiselnikVPSVydajDruhAgenda()
        {
            KeyField = "id";

            DisplayField = "kod";
            DetailField = "popis";
            AddPopupColumn("kod", "Kód", 20);
            AddPopupColumn("popis", "Popis", 100);
            AddPopupColumn("ciselnyKod", "Číselný kód", 20);
            AddPopupColumn("typLong", "Typ", 40);
            AddPopupColumn("cerpani", "Čerpání", 30);
            AddPopupColumn("platnostOd", "Platnost Od", 30);
            AddPopupColumn("platnostDo", "Platnost Do", 30);

            Init("cVPSVydajDruhAgenda");
            // Set after Init, and under a different name from the one passed to Init: the cache
            // identifier is cVPSVydajDruh while the list is initialised from cVPSVydajDruhAgenda.
            IDProCache = "cVPSVydajDruh";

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
    } // konec tridy CiselnikVPSVydajDruhAgenda
} // konec namespacu Ciselniky
