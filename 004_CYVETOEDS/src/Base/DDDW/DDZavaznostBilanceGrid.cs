/*
 * Grid drop-down offering the codes min, max and int, all shown in uppercase.
 */
using System.Collections.Generic;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base.DDDW {
    public class DDZavaznostBilanceGrid : DDZavaznostParametryGrid {

        /// <summary>
        /// The DDZavaznostParametryGrid constructor runs first and installs its four items. This
        /// body then replaces them, so only the three items below remain: pre is dropped and int
        /// shows as INT.
        /// </summary>
        public DDZavaznostBilanceGrid() {
            List<WinControls.Custom.DropDownSeznam.DDItem> seznam = new List<WinControls.Custom.DropDownSeznam.DDItem>();
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("min", "MIN"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("max", "MAX"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("int", "INT"));

            WinControls.Custom.DropDownSeznam kody = new WinControls.Custom.DropDownSeznam();
            kody.Items = seznam.ToArray();
            base.DDItems = kody;
        }
    }
}
