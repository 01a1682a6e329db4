/*
 * Grid drop-down with two choices, Ano and Ne, whose codes equal their display texts, so DDKey and
 * the description hold the same string.
 */
using System.Collections.Generic;

namespace CYVETO.EDS.Base.DDDW {
    public class DDZavaznostVyhovujeGrid : DDGridPredek {

        public DDZavaznostVyhovujeGrid() {

            List<WinControls.Custom.DropDownSeznam.DDItem> seznam = new List<WinControls.Custom.DropDownSeznam.DDItem>();
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("Ano","Ano"));
            seznam.Add(new WinControls.Custom.DropDownSeznam.DDItem("Ne","Ne"));

            WinControls.Custom.DropDownSeznam kody = new WinControls.Custom.DropDownSeznam();
            kody.Items = seznam.ToArray();
            base.DDItems = kody;
        }
    }
}
