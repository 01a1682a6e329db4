/*
 * Typed read and write wrappers for two settings, each passing its klic name and the sId handle to
 * cParametrySingl_Proxy, with values stored as text and read back cast to DBString.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.FA
{
	#region	strediskParamVF
	public class strediskParamVF
	{
		private string klic ="strediskParamVF";
		public DBString VratHodnotuZDB(DBGuid sId)
		{
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(klic, sId);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota)
		{
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, _hodnota.ToString());
		}
	}
	#endregion 	//	strediskParamVF
	#region	tiskPodPrilohVF
	public class tiskPodPrilohVF
	{
		private string klic ="tiskPodPrilohVF";
		/// <summary>
		/// Takes a _cStredisko_id and passes it to the proxy without the leading true flag that
		/// some other settings use.
		/// </summary>
		public DBString VratHodnotuZDB(DBGuid sId, string _cStredisko_id)
		{
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(klic, sId, _cStredisko_id);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota, string _cStredisko_id)
		{
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, _hodnota.ToString(), _cStredisko_id);
		}
	}
	#endregion 	//	tiskPodPrilohVF
}
