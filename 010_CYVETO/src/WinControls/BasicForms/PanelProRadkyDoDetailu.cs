/*
 * Fills this panel with the given list-with-buttons control, and the panel in turn fills its
 * parent. The constructor casts the list to Control, so the object passed in must derive from
 * Control.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Panel, který v detailu dokladu zobrazí seznam řádků.
	/// </summary>
	public class PanelProRadkyDoDetailu : AvPanel
	{
		private ISeznamSCudlySeVsemaVlastnostma seznamSCudly;

		public PanelProRadkyDoDetailu(ISeznamSCudlySeVsemaVlastnostma seznamSCudly)
		{
			this.seznamSCudly = seznamSCudly;
			Control seznam = (Control)seznamSCudly;
			seznam.Dock = DockStyle.Fill;
			Controls.Add(seznam);
			Dock = DockStyle.Fill;
		}
	}
}
