using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.Sys;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
/// <summary>
/// Třída Ciselnik je logickou reprezentací číselníku je_typ_pozadavku_nad v databázi WinGRANIT
/// </summary>
[MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyTypPozadavekNad")]
public class CiselnikRSPKodyTypPozadavekNad : CiselnikRSPKodyTypPozadavekNadGen
{

    /// <summary>
    /// konstruktor třídy CiselnikRSPKodyTypPozadavekNad
    /// </summary>
    public CiselnikRSPKodyTypPozadavekNad() { }

}
}
