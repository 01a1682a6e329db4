using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// CiselnikFSUzemniJednotka
    /// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikFSUzemniJednotka")]
    public class CiselnikFSUzemniJednotka : CiselnikRTUzemniJednotka
    {

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikFSUzemniJednotka()
        {
            //Ciselniky SplitterWidth a DisplayWidth musi byt synchronni se sirkou jako je u treebuttonu (aby byl na obrazovce videt)
            this.Width = CiselnikFSKodyOdvetvoveTrideni.ciselnikyWidth;
            // The width comes from the shared static fields so this picker lines up with the other
            // tree-button pickers.
            this.DisplayWidth = CiselnikFSKodyOdvetvoveTrideni.ciselnikyDisplayWidth;
        }
    }
}
