using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Serverová obsluha dokladů cFaPrijatyDoklad.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cFaPrijatyDokladSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cFaPrijatyDokladSingl()
		{
		}

		/// <summary>
		/// Sazba DPH řádků dokladu (cFaPrijatyDokladRadek): sazba prvního řádku se sazbou, jinak "0".
		/// </summary>
		[MethodSingl]
		public string VratSazbuRadku(string cFaPrijatyDoklad_id, DBGuid sId)
		{
			return cFaDokladSingl.VratSazbuRadku("cFaPrijatyDokladRadek", "cFaPrijatyDoklad_id", cFaPrijatyDoklad_id, sId);
		}
	}
}
