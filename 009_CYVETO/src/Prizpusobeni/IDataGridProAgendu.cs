/*
 * Agenda grid contract: reload, row refresh by uid, and synchronization through
 * SynchronizeDelegate events and an AvISynchronize object.
 */
using System.Data;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for IDataGridProAgendu.
	/// </summary>
	public interface IDataGridProAgendu
	{
		void Requery();
		void RefreshRow(string uid);
		string UID { get; set; }
		string IDIdentifier { get; set; }
		bool NevyvolavejSynchroEventy { get; set; }
		/// <summary>
		/// Has the same signature as SynchronizeDelegate, so it can be attached to
		/// SynchronizeEvent.
		/// </summary>
		void OnSynchronize(string UID, DataRow dr);
		void FirstSynchronize();
		bool ProbihaNacitaniDat { get; }
		void RequeryVeVlakne();

		event SynchronizeDelegate SynchronizeEvent;
		AvISynchronize ObjektProSynchronizaci { get; set; }
	}
}
