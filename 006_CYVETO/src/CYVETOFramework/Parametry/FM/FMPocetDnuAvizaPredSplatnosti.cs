/*
 * Reads and writes one setting through cParametrySingl_Proxy under the name in klic, storing the
 * DBString as its ToString text and casting the read result back to DBString.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.FM
{
	#region	FMPocetDnuAvizaPredSplatnosti
	public class FMPocetDnuAvizaPredSplatnosti
	{
		private string klic ="FMPocetDnuAvizaPredSplatnosti";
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
	#endregion 	//	FMPocetDnuAvizaPredSplatnosti
}
