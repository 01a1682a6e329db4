/*
 * Grid drop-down preloaded with three fixed code and description pairs, VSR, UZ and NEUZ, through
 * a guarded DDItems property.
 */
using System.Collections.Generic;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;

namespace CYVETO.EDS.Base.DDDW {
    public class DDSpolufinancovaniGrid : DDGridPredek {

        /// <summary>
        /// Hides the base DDItems so that a null list, or one whose Items is null, is ignored and
        /// the current list stays in place.
        /// </summary>
        public new DropDownSeznam DDItems {
            set {
                if (value != null && value.Items != null)
                    base.DDItems = value;
            }
            get {
                return base.DDItems;
            }
        }

        public DDSpolufinancovaniGrid() {
            List<WinControls.Custom.DropDownSeznam.DDItem> seznam = new List<WinControls.Custom.DropDownSeznam.DDItem>();
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("VSR",  "Výdaj SR"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("UZ" ,  "Výdaj uznatelný EU"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("NEUZ", "Výdaj neuznatelný EU"));

            WinControls.Custom.DropDownSeznam kody = new DropDownSeznam();
            kody.Items = seznam.ToArray();
            // Goes through the guarded setter above rather than base.DDItems, so the null check
            // applies here too.
            this.DDItems = kody;
        }
    }
}
