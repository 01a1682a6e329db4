/*
 * Two drop-down list types that, when constructed, copy their items from a DropDownSeznam built
 * for the "legislativniVykazy" source with the "stav" or "vykaz" key.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.UTPodvojneUcetnictvi.Seznamy
{
    public class cStav : DropDownSeznam
    {
        public cStav()
        {
            Items = new DropDownSeznam("legislativniVykazy", "stav").Items;
        }
    }

    public class cVykaz : DropDownSeznam
    {
        public cVykaz()
        {
            Items = new DropDownSeznam("legislativniVykazy", "vykaz").Items;
        }
    }

}
