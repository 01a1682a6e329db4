using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PKPokladna
{
	/// <summary>
	/// Druh pokladního dokladu (PK): sloupce a chování jako cDruhPoDokladu, vlastní tabulka cPKDokladDruh.
	/// </summary>
	[Serializable]
	public class cPKDokladDruh : CYVETO.LanbeVan.Pokladna.cDruhPoDokladu
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"></param>
		public cPKDokladDruh(DBGuid sId):base(sId){}

		#endregion //Constructors

		#region CYVETOFramework

		/// <summary>
		/// Implement
		/// </summary>
		public override string SQLObjectName
		{
			get{return "cPKDokladDruh";}
		}

		#endregion  // CYVETOFramework
	}
}
