using System;
using System.Drawing;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Pravidlo nad hodnotou sloupce AvGridView: sloupec, hodnoty, podmínka a barva.
	/// </summary>
	public interface IAvGridViewColumnCondition
	{
		string ISloupec {get;}
		object IHodnotaProAvGridView1 {get;}
		object IHodnotaProAvGridView2 {get;}
		/// <summary>
		/// Sloupec, který se při splnění podmínky zamkne (jen pro čtení).
		/// </summary>
		string IROSloupec {get;}
		AvGridViewColumnCondition AbstractColumnCondition {get;}
		Guid ISortStyleId {get;}
		Color IColor {get;}
	}
}
