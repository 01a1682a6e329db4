using CYVETO.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.WinControls.Data;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Base;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Drop-down of funding forms filled from cFormaDotace.
    /// </summary>
    public class DDFormaDotace : DropDownComboBox {
        public DDFormaDotace() {
            this.DDItems = new cFormaDotace();
        }
    }
}
