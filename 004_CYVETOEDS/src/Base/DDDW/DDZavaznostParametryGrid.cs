/*
 * Grid drop-down with four choices: min, max, int (shown as Interval) and pre.
 * DDZavaznostBilanceGrid derives from it and overwrites this list in its own constructor.
 */
using System.Collections.Generic;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base.DDDW {
    public class DDZavaznostParametryGrid : DDGridPredek {

        public DDZavaznostParametryGrid() {

            // Codes must stay unique, because DDDItems keys its dictionary by code.
            List<WinControls.Custom.DropDownSeznam.DDItem> seznam = new List<WinControls.Custom.DropDownSeznam.DDItem>();
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("min","MIN"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("max","MAX"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("int","Interval"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("pre","Přesně"));

            WinControls.Custom.DropDownSeznam kody = new WinControls.Custom.DropDownSeznam();
            kody.Items = seznam.ToArray();
            base.DDItems = kody;
        }
    }
}
