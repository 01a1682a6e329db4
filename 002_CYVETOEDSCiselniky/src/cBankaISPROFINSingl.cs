using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.EDS.Ciselniky
{
	
	/// <summary>
	/// Summary description for cBankaISPROFINSingl.
	/// </summary>
	[ServerSide(ServerMode.Singleton)]
	internal class cBankaISPROFINSingl : cBaseForSingl
	{
		public cBankaISPROFINSingl()
		{
		}

		[MethodSinglAttribute()]
		public void PriradBankyKIsprofinu(string[] bids, DBGuid sId)
		{
			//Если что то было передано то.
			if (bids!=null && bids.Length>0)
			{
				cBankaISPROFIN bi=new cBankaISPROFIN(sId);
				
				//Добавление всех записей в транзации.
				try
				{
					bi.BeginTransaction();
					foreach (string b in bids)
					{
						// One object is reused, so Reset clears the previous bank before each new
						// row; all rows commit together or none do.
						bi.Reset();
						bi.CBanka_id=(DBGuid)b;
						bi.ServerSave();
					}
					bi.CommitTransaction();
				}
				catch (System.Exception)
				{
					bi.RollbackTransaction();
					throw;
				}
			}
		}

		[MethodSinglAttribute()]
		public void VyradBankyZIsprofinu(string[] bids, DBGuid sId)
		{
			//Если что то было передано то.
			if (bids!=null && bids.Length>0)
			{
				cBankaISPROFIN bi=new cBankaISPROFIN(sId);
				
				//Удаление всех записей в транзации.
				try
				{
					bi.BeginTransaction();
					foreach (string b in bids)
					{
						bi.Reset();
						// Each ID is loaded before it is deleted; an unknown ID throws and rolls
						// back every deletion in the batch.
						bi.ServerLoad(b);
						bi.ServerHardDelete(b);
					}
					bi.CommitTransaction();
				}
				catch (System.Exception)
				{
					bi.RollbackTransaction();
					throw;
				}
			}
		}
	}
}
