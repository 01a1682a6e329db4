using System.Windows.Forms;
using CYVETO.CYVETOFramework; 
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys; 
using CYVETO.Sys.XamlPrizpusobeni; 

namespace CYVETO.XAMLControls.Basic
{
    /// <summary>
    /// Lisi se tim, ze je to control s nastavenym uchem na CYVETO:.....
    /// posledni revize 16.5.2007
    /// </summary>
    [MDANameAttribute("CYVETOBasic:CYVETOCheckBox")]
    public class CYVETOCheckBox : AvCheckBox
    {
        
    }
}
