/*
 * Configures a lookup keyed by id that shows kod in a 20-wide popup column and popis, labelled
 * Název, at 260, then calls Init.
 */
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRTSestavaGen : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        public CiselnikRTSestavaGen()
        {
            KeyField = "id";
            IDProCache= "cRTSestava";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód", 20);

            DetailField = "popis";
            AddPopupColumn("popis", "Název", 260);

            Init("cRTSestava");
        }
    }
}
