using System.Collections.Generic;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Rozbalovací seznam použitelný jako editor sloupce v AvGridView.
	/// </summary>
	public interface ISupportDDAvGridView
	{
		/// <summary>
		/// Položky seznamu: kód -> popis.
		/// </summary>
		Dictionary<string, string> DDDItems {get;}

		/// <summary>
		/// Vybraný kód.
		/// </summary>
		object DDKey {get;set;}
	}
}
