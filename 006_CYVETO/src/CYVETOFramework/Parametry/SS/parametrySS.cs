/*
 * Typed read and write wrappers for two settings; each class passes its klic name and the sId
 * handle to cParametrySingl_Proxy, casts reads to DBString and writes the value's ToString text.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.SS
{
	#region	fromEmailAdressPriPredaniPisemnosti
	public class fromEmailAdressPriPredaniPisemnosti
	{
		/// <summary>
		/// The key passed to the proxy by both methods of this class; its text equals the class
		/// name.
		/// </summary>
		private string klic ="fromEmailAdressPriPredaniPisemnosti";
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
	#endregion 	//	fromEmailAdressPriPredaniPisemnosti
	#region	poslatEmailPriPredaniPisemnosti
	public class poslatEmailPriPredaniPisemnosti
	{
		private string klic ="poslatEmailPriPredaniPisemnosti";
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
	#endregion 	//	poslatEmailPriPredaniPisemnosti
}
