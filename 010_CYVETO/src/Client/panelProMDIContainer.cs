using System;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.Client
{
	/// <summary>
	/// Ramecek hlavniho okna, ve kterem lezi panel pro agendy; prekresluje se i pri zmene velikosti.
	/// </summary>
	public class panelProMDIContainer : AvUserControl
	{
		public panelProMDIContainer()
		{
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
