using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Seznam s cudly jako prvek Windows Forms: k vlastnostem seznamu pridava umisteni na formulari
	/// a vazbu na ramec agendy.
	/// </summary>
	public interface ISeznamSCudlySeVsemaVlastnostmaWin : ISeznamSCudlySeVsemaVlastnostma
	{
		#region Vlastnosti prvku
		DockStyle Dock { get; set; }
		Point Location { get; set; }
		string Name { get; set; }
		Size Size { get; set; }
		int TabIndex { get; set; }
		#endregion

		#region Vlastnosti
		string FilterExpression { get; set; }
		string HlavickaIdParamertName { get; set; }
		string LoadKeyValue { get; set; }
		AvFramesSeznamDetail MainFrame { get; set; }
		bool SortEnabled { get; set; }
		string UID { get; set; }
		#endregion

		#region Metody
		DataTable GetSelectedRows();
		#endregion
	}
}
