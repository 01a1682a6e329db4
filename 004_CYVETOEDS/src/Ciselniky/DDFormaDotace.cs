/*
 * Combo box whose item list is a new cFormaDotace instance assigned at construction; it adds
 * nothing else.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.EDS.Ciselniky {
    public class DDFormaDotace : DropDownComboBox {
        public DDFormaDotace() {
            this.DDItems = new cFormaDotace();
        }
    }
}
