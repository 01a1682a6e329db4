/*
 * Typed access to five settings through cParametrySingl_Proxy. Each class keeps its setting name
 * in klic and uses it for both DejHodnotu and UlozHodnotu, along with the sId handle, so reading
 * and writing one class address the same name. No class caches a value, so every read goes to the
 * proxy.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.RT
{
	#region	RTCislZPKDelka
	public class RTCislZPKDelka
	{
		/// <summary>
		/// The setting name for this class; each class in this file carries its own, equal to the
		/// class name.
		/// </summary>
		private string klic ="RTCislZPKDelka";
		public DBString VratHodnotuZDB(DBGuid sId)
		{
			// Whatever the proxy returns is cast to DBString; the method adds no parsing, default
			// or validation of its own.
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(klic, sId);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota)
		{
			// Only the ToString text of the value reaches the proxy.
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, _hodnota.ToString());
		}
	}
	#endregion 	//	RTCislZPKDelka
	#region	RTCislZPKPozice
	public class RTCislZPKPozice
	{
		private string klic ="RTCislZPKPozice";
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
	#endregion 	//	RTCislZPKPozice
	#region	RTSamostatnaPraceSKapitolami
	public class RTSamostatnaPraceSKapitolami
	{
		private string klic ="RTSamostatnaPraceSKapitolami";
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
	#endregion 	//	RTSamostatnaPraceSKapitolami
	#region	RTZPKTiskZaznamu
	public class RTZPKTiskZaznamu
	{
		private string klic ="RTZPKTiskZaznamu";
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
	#endregion 	//	RTZPKTiskZaznamu
	#region	RTZPKVytvaretPriNeschv
	public class RTZPKVytvaretPriNeschv
	{
		private string klic ="RTZPKVytvaretPriNeschv";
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
	#endregion 	//	RTZPKVytvaretPriNeschv
}
