/*
 * Combines the WinControls IWhereAbleControl contract with ICloneable, so every implementer must
 * also provide Clone.
 */
using System;
using System.Windows.Forms;
using CYVETO.WinControls;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// prepsani rozhrani CYVETO.WinControls.Interfaces.IWhereAbleControl
	/// </summary>
	public interface IWhereAbleControlRozsireny : CYVETO.WinControls.Interfaces.IWhereAbleControl, ICloneable
	{
		/// <summary>
		/// Both methods take no arguments and return a string.
		/// </summary>
		string VratVyrazWhereProSQL();

		string VratVyrazWhereProFilter();
	}
}
