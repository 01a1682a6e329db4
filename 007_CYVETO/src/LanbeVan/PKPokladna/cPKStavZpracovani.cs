using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Stav zpracování, ve kterém se uživatel přihlašuje k pokladně (PK): sloupce a chování jako cStavZpracovani, vlastní tabulka cPKStavZpracovani.
	/// </summary>
	[Serializable]
	public class cPKStavZpracovani : CYVETO.LanbeVan.Pokladna.cStavZpracovani
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKStavZpracovani(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPKStavZpracovani";}
		}

		#endregion  // CYVETOFramework
	}
}
