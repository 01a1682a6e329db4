/*
 * A detail tab for a document form that can hold either of two row-detail forms. Assigning either
 * one through its property passes it on to the inherited DetailForm. There the form is placed on
 * the first tab and the record-loading handler is attached to SynchronizeEvent. Dispose releases
 * the designer container before handing over to the base class.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.CYVETOFramework;
using CYVETO.XAMLControls.Interfaces;

namespace CYVETO.WinControls.BasicForms
{
    /// <summary>
    /// Třída <c>DetailFrmDoklad</c> je samotný detail pro <c>frmDoklad</c>. 
    /// </summary>
    public class DetailFrmDoklad : AvDetailTabProAgendu
    {
        #region Uvolnění paměti objektů

        ///<summary>
        /// Uvolnění prostředků
        ///</summary>
        ///<param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null here because InitializeComponent is empty, so this check
                // is what keeps Dispose from throwing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        private System.ComponentModel.Container components = null;
        private usrDetailRadku2 frmRadek=null;
        private CYVETO.XAMLControls.Interfaces.IusrDetailRadku frmRadekG = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DetailFrmDoklad()
        {
            InitializeComponent();
        }

        #region get, set
        public usrDetailRadku2 FrmRadek
        {
            get { return frmRadek; }
            set
            {
                frmRadek = value;
                // Going through DetailForm rather than storing the field alone is what puts the
                // form on screen and subscribes the load handler. FrmRadek and FrmRadekG therefore
                // fill the same detail slot.
                DetailForm = frmRadek;
            }
        }
        public IusrDetailRadku FrmRadekG
        {
            get { return frmRadekG; }
            set
            {
                frmRadekG = value;
                // The object behind the interface must derive from AvFormBasedOnUserControl, or
                // this cast throws InvalidCastException.
                DetailForm = (CYVETO.WinControls.Custom.AvFormBasedOnUserControl)frmRadekG;
            }
        }
        #endregion

        private void InitializeComponent()
        {
        }


	}
}
