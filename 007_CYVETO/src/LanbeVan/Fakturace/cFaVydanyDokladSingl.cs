using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.LanbeVan.Fakturace
{
	/// <summary>
	/// Serverová obsluha dokladů cFaVydanyDoklad.
	/// </summary>
	[ServerSide(ServerMode.Server)]
	public class cFaVydanyDokladSingl : cBaseForSingl
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cFaVydanyDokladSingl()
		{
		}

		/// <summary>
		/// Sazba DPH řádků dokladu (cFaVydanyDokladRadek): sazba prvního řádku se sazbou, jinak "0".
		/// </summary>
		[MethodSingl]
		public string VratSazbuRadku(string cFaVydanyDoklad_id, DBGuid sId)
		{
			return cFaDokladSingl.VratSazbuRadku("cFaVydanyDokladRadek", "cFaVydanyDoklad_id", cFaVydanyDoklad_id, sId);
		}
	}
}
