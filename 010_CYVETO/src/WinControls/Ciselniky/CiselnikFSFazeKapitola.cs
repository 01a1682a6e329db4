using DevExpress.XtraEditors.Controls;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Třída {CiselnikFSFazeKapitola}.
    /// </summary>
    [MDANameAttribute("CYVETOCiselniky:CiselnikFSFazeKapitola")]
    public  class CiselnikFSFazeKapitola: CiselnikFSFazeKapitolaGen
    {
        // ====================
        /// <summary>
        /// Constructor.
        /// </summary>
        public CiselnikFSFazeKapitola()
        {
             
        }

		 
    }

}
