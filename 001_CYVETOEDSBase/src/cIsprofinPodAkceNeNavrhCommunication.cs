using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	[Serializable]
	public class cIsprofinPodAkceNeNavrhCommunication:cIsprofinPodAkceCommunication 
	{
		public cIsprofinPodAkceNeNavrhCommunication(DBGuid sId):base(sId)
		{
		}

		/// <summary>
		/// Deletion is refused while the parent project is in a proposal or locked by another user.
		/// The base delete is then called directly, so the parent class's lock check is not run as
		/// well.
		/// </summary>
		public override void ServerDelete(string guid) 
		{
			ServerLoad(guid);
			if (!EProjekt_ID.IsNull)
			{
				string uzivatel = cZamek.JeZamcenoNavrhem(EProjekt_ID.ToString(), SessionId);
                if (uzivatel.Length > 0)
                {
                    throw new AkceZamcenaException(uzivatel);
                }
			}
			ServerDeleteObejdeTe(guid);
		}

		/// <summary>
		/// Uses the proposal-based lock check, then calls the base FillEmpty directly so the parent
		/// class's lock check is not run as well.
		/// </summary>
		public override DataSetMain FillEmpty() 
		{
			if (!EProjekt_ID.IsNull) 	
			{
                string uzivatel = cZamek.JeZamcenoNavrhem(EProjekt_ID.ToString(), SessionId);
				if (uzivatel.Length > 0)
				{
                    throw new AkceZamcenaException(uzivatel); 
				}
			}
			return FillEmptyObejdeTe();
		}
	}
}
