/*
 * Cost-centre lookup that, outside design mode, replaces the base module with "RT" and switches to
 * RO-type centres when the budget-manager parameter is true.
 */
using System.Windows.Forms;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikStrediskoRO.
	/// </summary>
	public class CiselnikStrediskoRO : CiselnikStredisko
	{
		public CiselnikStrediskoRO() : base()
		{
            if (NotDesignMode)
            {
                this.Modul = "RT";
                this.ZjistiANastavSiJestliPouzitSpravceRozpoctu();
            }
		}
	}
}
