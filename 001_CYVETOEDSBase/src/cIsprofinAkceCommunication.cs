/*
 * Subclass of cIsprofinCommunication that adds no behaviour; its public constructor only hands the
 * session id to the base.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class cIsprofinAkceCommunication:cIsprofinCommunication
	{
		protected cIsprofinAkceCommunication()
		{
		}

		public cIsprofinAkceCommunication(DBGuid sId):base(sId)
		{
		}
	}
}
