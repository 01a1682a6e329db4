/*
 * Variant of cIsprofinCommunication that switches AutoSaveHistory off after the base constructor
 * has run with the session id.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class cIsprofinCommunicationBezHistorie:cIsprofinCommunication
	{
		public cIsprofinCommunicationBezHistorie(DBGuid asId):base(asId)
		{
			AutoSaveHistory = false;
		}
    }
}
