using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
	/// <summary>
	/// Přístup klienta k záznamům v DMS (archiv DMS zastupuje EloArchiv).
	/// </summary>
	public static class EloClientSingle_Proxy
	{
		/// <summary>
		/// Záznam v DMS podle ID nebo null, pokud neexistuje.
		/// </summary>
		public static object GetDocumentById(DBGuid sId, DBString dmsID)
		{
			if (dmsID.IsNull)
				return null;
			return EloArchiv.Najdi(dmsID.ToString());
		}

		/// <summary>
		/// Uloží (zachekuje) záznam do DMS.
		/// </summary>
		public static void CheckInDocument(DBGuid sId, BaseDocContainer doc)
		{
			EloArchiv.Uloz(doc);
		}
	}
}
