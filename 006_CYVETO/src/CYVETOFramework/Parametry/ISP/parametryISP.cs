/*
 * Wraps three settings, each as a class whose read and write methods pass the class's klic name
 * and the sId handle to cParametrySingl_Proxy. Reads cast the proxy's result to DBString, and
 * writes send the value's ToString text. The classes share no state with one another.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.ISP
{
	#region	InterniUcastnik
	public class InterniUcastnik
	{
		/// <summary>
		/// The name passed to the proxy by both methods, identical to the class name.
		/// </summary>
		private string klic ="InterniUcastnik";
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
	#endregion 	//	InterniUcastnik
	#region	PovolitNavrhyRozpoctu
	public class PovolitNavrhyRozpoctu
	{
		private string klic ="PovolitNavrhyRozpoctu";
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
	#endregion 	//	PovolitNavrhyRozpoctu
	#region	ZamknoutSchvalenaAkceUctem
	public class ZamknoutSchvalenaAkceUctem
	{
		private string klic ="ZamknoutSchvalenaAkceUctem";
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
	#endregion 	//	ZamknoutSchvalenaAkceUctem
}
