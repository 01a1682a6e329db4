/*
 * Four setting wrappers, each a class with a read that casts the result of
 * cParametrySingl_Proxy.DejHodnotu to DBString and a write that sends the value's ToString text to
 * UlozHodnotu. Every call passes the class's klic name and the sId handle, and nothing is cached
 * or shared between the classes.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework.Parametry.VIS
{
	#region	VISWeightDatumDo
	public class VISWeightDatumDo
	{
		/// <summary>
		/// The name sent to the proxy on both read and write; it is the class name as text.
		/// </summary>
		private string klic ="VISWeightDatumDo";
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
	#endregion 	//	VISWeightDatumDo
	#region	VISWeightDatumOd
	public class VISWeightDatumOd
	{
		private string klic ="VISWeightDatumOd";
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
	#endregion 	//	VISWeightDatumOd
	#region	VISWeightPriorita
	public class VISWeightPriorita
	{
		private string klic ="VISWeightPriorita";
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
	#endregion 	//	VISWeightPriorita
	#region	VISWeightStatus
	public class VISWeightStatus
	{
		private string klic ="VISWeightStatus";
		public DBString VratHodnotuZDB(DBGuid sId)
		{
			// This setting also comes back as DBString; any conversion to another type is left to
			// the caller.
			DBString hodnota = (DBString)cParametrySingl_Proxy.DejHodnotu(klic, sId);
			return hodnota;
		}
		public void UlozHodnotuDoDB(DBGuid sId, DBString _hodnota)
		{
			cParametrySingl_Proxy.UlozHodnotu(klic, sId, _hodnota.ToString());
		}
	}
	#endregion 	//	VISWeightStatus
}
