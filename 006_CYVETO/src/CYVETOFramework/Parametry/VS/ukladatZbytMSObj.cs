/*
 * Accesses one DBDateTime setting through the proxy's leading-true overloads: reads are cast to
 * DBDateTime, and writes store the value's ToString text.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.VS
{
	#region	ukladatZbytMSObj
	public class ukladatZbytMSObj
	{
		private string klic ="ukladatZbytMSObj";
		public DBDateTime VratHodnotuZDB(DBGuid sId)
		{
			DBDateTime hodnota = (DBDateTime)cParametrySingl_Proxy.DejHodnotu(true, klic, sId);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBDateTime _hodnota)
		{
			cParametrySingl_Proxy.UlozHodnotu(true, klic, sId, _hodnota.ToString());
		}
	}
	#endregion 	//	ukladatZbytMSObj
}
