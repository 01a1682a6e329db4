using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Třída CiselnikRSPKodyZdroj
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyZdroj")]
    public class CiselnikRSPKodyZdroj : CiselnikRSPKodyZdrojGen
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRSPKodyZdroj()
        {
        }
    }
}
