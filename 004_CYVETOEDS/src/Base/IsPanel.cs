/*
 * Panel type derived from AvPanel that adds no behaviour of its own; its constructor only calls
 * the base constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;


namespace CYVETO.EDS.Base
{
	public class IsPanel : AvPanel
	{
        public IsPanel()
            : base()
        {
        }
	}
}
