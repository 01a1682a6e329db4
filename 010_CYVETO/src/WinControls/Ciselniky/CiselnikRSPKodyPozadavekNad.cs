/*
 * Configures a lookup keyed by id that shows kod, with nazev as the detail field and both as popup
 * columns. Init is called last. The derived class adds only the name given in MDANameAttribute.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRSPKodyPozadavekNadGen : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
    {
        public CiselnikRSPKodyPozadavekNadGen()
        {            
            KeyField = "id";
            IDProCache= "cRSPKodyPozadavekNad";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód požadavku nad", 80);

            DetailField = "nazev";
            AddPopupColumn("nazev", "Název požadavku nad", 80);
           
            Init("cRSPKodyPozadavekNadAgenda");
        }
    }

    // ============================================================

    [MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyPozadavekNad")]
    public class CiselnikRSPKodyPozadavekNad : CiselnikRSPKodyPozadavekNadGen
    {
        public CiselnikRSPKodyPozadavekNad()
        {
        }
    }
}
