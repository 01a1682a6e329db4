/*
 * Server-side check that reports whether rows of the same SQL object reference the loaded record
 * through cRozOdvetvi_id.
 */
using System;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Ciselniky
{
	[ServerSide(ServerMode.Server)]
	class cKodOdvetvoveTrideniSingl : cBaseForSingl
	{
		[MethodSingl]
		public bool MaParagrafy(string guid, cKodOdvetvoveTrideni bus)
		{
			bus.ServerLoad(guid);
			bool vracet = false;
			// Only a record whose own cRozOdvetvi_id is DB null gets counted; any other returns
			// false without a query.
			if (bus.CRozOdvetvi_id.Value == System.DBNull.Value)
			{
				int result = CYVETODataCommunication.GetResultRowCountFromDataStore(bus.SQLObjectName, bus.SessionId, " O.cRozOdvetvi_id = '" + ((string)bus.ID).ToString().Trim().Replace("'", "''") + "' ", null);
				if (result == 0)
				{
					vracet = false;
				}
				else
				{
					vracet = true;
				}
			}
			return vracet;
		}
	}
}
