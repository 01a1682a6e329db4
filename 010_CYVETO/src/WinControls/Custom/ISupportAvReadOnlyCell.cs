using System.Collections.Generic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Buňka AvGridView, kterou lze zamknout podle hodnoty jiné buňky.
	/// </summary>
	public interface ISupportAvReadOnlyCell
	{
		bool ReadOnly {get;set;}

		/// <summary>
		/// Sloupce, které tato buňka zamkla.
		/// </summary>
		List<string> ReadOnlyColumn {get;set;}
	}
}
