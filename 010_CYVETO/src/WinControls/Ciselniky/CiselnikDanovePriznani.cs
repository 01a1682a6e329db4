/*
 * Sets up an AvCiselnik lookup entirely in its constructor: it names the key, display and detail
 * columns, adds six popup columns, sets the cache identifier and finally calls Init with a source
 * name. Dispose frees the designer container and then hands off to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// CiselnikDanovePriznani
    /// </summary>
    public class CiselnikDanovePriznani : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
    {
        /// <summary>
        /// Vyžadována proměnná konstruktoru návrháře.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikDanovePriznani()
        {
            KeyField = "id";
            DisplayField = "priznani";
            DetailField = "typ";
            
            AddPopupColumn("priznani", "Přiznání", 30);
            AddPopupColumn("zdobRok", "Rok", 30);
            AddPopupColumn("zdobMesic", "Měsíc", 30);
            AddPopupColumn("zdobCtvrtleti", "Čtvrtletí", 30);
            AddPopupColumn("typ", "Typ přiznání", 30);
            AddPopupColumn("financniUrad", "Finanční úřad", 100);
            
            // The cache identifier is assigned before Init, so it is already set when Init runs.
            IDProCache = "cFaDPHVypocetHlav";
            Init("cFaDPHVypocetHlavAgenda");
        }


        #region Kod vygenerovany Component Designerem
        /// <summary>
        /// Uvolněte všechny používané prostředky.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The constructor never calls InitializeComponent, so components stays null unless
                // that method has run, and the check covers that case.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Dispose runs on both the disposing and the finalizer path, after this class
            // has freed its own container.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Metoda vyžadovaná pro podporu Návrháře - neupravovat 
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
