/*
 * Server-side check that returns true when any row of the object's SQL source has kodyRaCleneni_ID
 * equal to the guid.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Ciselniky
{
	[ServerSide(ServerMode.Server)]
	class cKodRaSeskupeniSingl : cBaseForSingl
	{
		/// <summary>
		/// Obsahuje dany objekt podpolozky?
		/// </summary>
		/// <param name="guid"></param>
		/// <param name="bus"></param>
		/// <returns></returns>
		[MethodSingl]
		public bool MaPodVetve(string guid, cKodRaSeskupeni bus)
		{			
			// A null guid concatenates as nothing, so the filter compares against ''. Quotes are
			// doubled.
			int result = CYVETODataCommunication.GetResultRowCountFromDataStore(bus.SQLObjectName, bus.SessionId, " kodyRaCleneni_ID = '" + (guid == null ? null : guid.Replace("'", "''")) + "' ", null);
			return (result > 0);
		}
	}
}
