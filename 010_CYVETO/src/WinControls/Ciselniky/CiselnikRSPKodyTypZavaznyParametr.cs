using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.Sys;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
/// <summary>
/// Třída Ciselnik je logickou reprezentací číselníku je_typ_zavazneho_parametru v databázi WinGRANIT
/// </summary>
[MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyTypZavaznyParametr")]
public class CiselnikRSPKodyTypZavaznyParametr : CiselnikRSPKodyTypZavaznyParametrGen
{

    /// <summary>
    /// konstruktor třídy CiselnikRSPKodyTypZavaznyParametr
    /// </summary>
    public CiselnikRSPKodyTypZavaznyParametr() { }

}
}
