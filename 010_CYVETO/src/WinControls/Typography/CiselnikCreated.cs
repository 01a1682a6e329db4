using System;

namespace CYVETO.WinControls.Typography
{
	/// <summary>
	/// Vyvolá se, když grid vytvoří číselník jako editor buňky; sender je vytvořený číselník.
	/// </summary>
	public delegate void CiselnikCreated(object sender, EventArgs e);
}
