/*
 * Grid drop-down with three fixed choices, min, max and pre, set once in the constructor through
 * base.DDItems.
 */
using System.Collections.Generic;

namespace CYVETO.EDS.Base.DDDW
{
    public class DDZavaznostHarmonogramGrid : DDGridPredek
    {
        public DDZavaznostHarmonogramGrid()
        {
            List<WinControls.Custom.DropDownSeznam.DDItem> seznam = new List<WinControls.Custom.DropDownSeznam.DDItem>();
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("min", "MIN"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("max", "MAX"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("pre", "Přesně"));

            WinControls.Custom.DropDownSeznam kody = new WinControls.Custom.DropDownSeznam();
            kody.Items = seznam.ToArray();
            // Assigns base.DDItems directly, so the null guard that DDSpolufinancovaniGrid adds is
            // not involved.
            base.DDItems = kody;
        }
    }
}
