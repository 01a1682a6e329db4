/*
 * Saves and deletes an address together with its optional bank-code link, each as one server-side
 * operation. UlozAdresu saves the address first so its ID can be written into the link, and
 * SmazAdresu deletes the link before the address. Both run their work inside the address object's
 * transaction, and on any exception they roll back and rethrow.
 */
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{

	/// <summary>
	/// Summary description for cAdresaSingl.
	/// </summary>
	[ServerSide(ServerMode.Singleton)]
	public class cAdresaSingl : cBaseForSingl
	{
		public cAdresaSingl()
		{
		}

		[MethodSinglAttribute()]
		public string UlozAdresu(cAdresa _cAdresa, cKodyBankyEAdresa _cKodyBankyEAdresa)
		{
			string id="";

			_cAdresa.BeginTransaction();

			try
			{
				_cAdresa.ServerSave();				
				id=_cAdresa.ID;

				if (_cKodyBankyEAdresa!=null)
				{
					// The link points at the address just saved, so this step must come after
					// ServerSave on _cAdresa has produced the ID.
					_cKodyBankyEAdresa.EAdresa_id=(DBGuid)_cAdresa.ID;
					_cKodyBankyEAdresa.ServerSave();
				}

				_cAdresa.CommitTransaction();
			}
			catch (System.Exception)
			{
				_cAdresa.RollbackTransaction();
				throw;
			}
	
			return id;
		}

		[MethodSinglAttribute()]
		public void SmazAdresu(string cAdresa_id, string cKodyBankyEAdresa_id, DBGuid sId)
		{
			cAdresa adresa=new cAdresa(sId);
			adresa.ServerLoad(cAdresa_id);

			cKodyBankyEAdresa kodyBankyEAdresa=null;

			if (cKodyBankyEAdresa_id!=null && cKodyBankyEAdresa_id!="" )
			{
				kodyBankyEAdresa=new cKodyBankyEAdresa(sId);
				kodyBankyEAdresa.ServerLoad(cKodyBankyEAdresa_id);
			}

			adresa.BeginTransaction();
			
			try
			{
				// The link references the address through EAdresa_id, so it is removed before the
				// address.
				if(kodyBankyEAdresa!=null)
					kodyBankyEAdresa.ServerHardDelete();
				adresa.ServerHardDelete();
				adresa.CommitTransaction();
			}
			catch (System.Exception)
			{				
				adresa.RollbackTransaction();
				throw;
			}
		}
	}
}
