/*
 * Gives each named setting its own small class with a typed read and write pair, and every pair
 * delegates to the static cParametrySingl_Proxy. Each class holds its setting name in klic. It
 * passes that name, with the sId handle, to DejHodnotu when reading and to UlozHodnotu when
 * writing, so a value written through a class is read back under the same name. Values go to
 * storage as text via ToString and come back as an object that is cast to DBString. The classes
 * share no state beyond the proxy itself, and no call order is required.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.EDS
{
	#region	hesloNaplneni
	public class hesloNaplneni
	{
		/// <summary>
		/// The setting name passed to the proxy by both methods; its text is the same as the class
		/// name.
		/// </summary>
		private string klic ="hesloNaplneni";
		public DBString VratHodnotuZDB(DBGuid sId)
		{
			// The proxy's result is cast to DBString, so the stored entry must yield a value
			// convertible to that type.
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(klic, sId);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota)
		{
			// The value is handed to the proxy as its ToString text, not as a DBString.
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, _hodnota.ToString());
		}
	}
	#endregion 	//	hesloNaplneni
	#region	OdlozenyImportDo
	public class OdlozenyImportDo
	{
		private string klic ="OdlozenyImportDo";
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
	#endregion 	//	OdlozenyImportDo
	#region	OdlozenyImportOd
	public class OdlozenyImportOd
	{
		private string klic ="OdlozenyImportOd";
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
	#endregion 	//	OdlozenyImportOd
	#region	OdlozenyImportSlozka
	public class OdlozenyImportSlozka
	{
		private string klic ="OdlozenyImportSlozka";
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
	#endregion 	//	OdlozenyImportSlozka
	#region	PrenosDebugSlozka
	public class PrenosDebugSlozka
	{
		private string klic ="PrenosDebugSlozka";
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
	#endregion 	//	PrenosDebugSlozka
	#region	PrenosyVelikostDavky
	public class PrenosyVelikostDavky
	{
		private string klic ="PrenosyVelikostDavky";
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
	#endregion 	//	PrenosyVelikostDavky
	#region	PrenosyVychoziSlozka
	public class PrenosyVychoziSlozka
	{
		private string klic ="PrenosyVychoziSlozka";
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
	#endregion 	//	PrenosyVychoziSlozka
	#region	PrevodDB
	public class PrevodDB
	{
		private string klic ="PrevodDB";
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
	#endregion 	//	PrevodDB
	#region	PrevodServer
	public class PrevodServer
	{
		private string klic ="PrevodServer";
		/// <summary>
		/// Unlike the other classes here, this one also takes a _cStredisko_id and calls the proxy
		/// overloads with a leading true argument, for both reading and writing.
		/// </summary>
		public DBString VratHodnotuZDB(DBGuid sId, string _cStredisko_id)
		{
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(true, klic, sId, _cStredisko_id);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota, string _cStredisko_id)
		{
			// Uses the same true flag and _cStredisko_id as the read, so the write goes through
			// the matching overload.
			cParametrySingl_Proxy.UlozHodnotu(true, klic, sId, _hodnota.ToString(), _cStredisko_id);
		}
	}
	#endregion 	//	PrevodServer
}
