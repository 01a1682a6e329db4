using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky {
    /// <summary>
    /// Seznam forem poskytnutí dotace (převodní tabulka zkratek cProjekt / formaDotace).
    /// </summary>
    public class cFormaDotace : DropDownSeznam {
        public cFormaDotace() {
            Items = new DropDownSeznam("cProjekt", "formaDotace").Items;
        }

        /// <summary>
        /// S volbou "V" (Vše) na začátku seznamu - pro filtry sestav.
        /// </summary>
        public cFormaDotace(bool sVolbouVse) : this() {
            if (!sVolbouVse) {
                return;
            }
            DDItem[] puvodni = Items ?? new DDItem[0];
            DDItem[] polozky = new DDItem[puvodni.Length + 1];
            polozky[0] = new DDItem("V", "Vše");
            puvodni.CopyTo(polozky, 1);
            Items = polozky;
        }
    }
}
