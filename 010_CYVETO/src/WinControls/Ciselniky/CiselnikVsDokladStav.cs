/*
 * Lookup control over cVsDokladStav, which is also its cache identifier, with kod shown and popis
 * as detail. There is no try/catch, so errors from Init reach the caller.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    [MDANameAttribute("CYVETOCiselniky:CiselnikVsDokladStav")]
    public class CiselnikVsDokladStav : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        public CiselnikVsDokladStav()
        {
            KeyField = "id";
            IDProCache = "cVsDokladStav";
            DisplayField = "kod";
            AddPopupColumn("kod", "kod", 80);
            DetailField = "popis";
            AddPopupColumn("popis", "popis", 80);
            Init("cVsDokladStav");
        }
    }
}
