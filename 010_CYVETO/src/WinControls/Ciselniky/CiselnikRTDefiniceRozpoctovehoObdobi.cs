/*
 * Configures a lookup keyed by id that shows nazev, with popis as the detail field. The popup
 * lists nazev, popis and typ, and typ is neither the display nor the detail field. Init is called
 * after the columns are added. The derived class adds only its MDANameAttribute name.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRTDefiniceRozpoctovehoObdobiGen : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        public CiselnikRTDefiniceRozpoctovehoObdobiGen()
        {
            KeyField = "id";
            IDProCache = "cRTDefiniceRozpoctovehoObdobi";
            DisplayField = "nazev";
            AddPopupColumn("nazev", "Název", 80);

            DetailField = "popis";
            AddPopupColumn("popis", "Popis", 80);

            AddPopupColumn("typ", "Typ", 80);
           
            Init("cRTDefiniceRozpoctovehoObdobiAgenda");
        }
    }

    // ============================================================

    [MDANameAttribute("CYVETOCiselniky:CiselnikRTDefiniceRozpoctovehoObdobi")]
    public class CiselnikRTDefiniceRozpoctovehoObdobi : CiselnikRTDefiniceRozpoctovehoObdobiGen
    {
        public CiselnikRTDefiniceRozpoctovehoObdobi()
        {
        }
    }
}
