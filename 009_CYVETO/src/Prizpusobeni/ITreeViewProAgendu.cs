/*
 * Agenda tree contract: string properties for identifier, parent, text and image settings, row
 * refresh by uid, RequeryVeVlakne and a SynchronizeEvent.
 */
using CYVETO.WinControls.Interfaces;

namespace CYVETO.Prizpusobeni
{
	/// <summary>
	/// Summary description for ITreeViewProAgendu.
	/// </summary>
	public interface ITreeViewProAgendu
	{
		void RefreshRow(string uid);
		void AddImage(string imageFileName);
		string UID {get;set;}
		string IDIdentifier {get;set;}
		bool IgnorujChybejiciNody { get;set;}
		string IDParentIdentifier {get;set;}
		string IDText {get;set;}
		string Picture{get;set;}
		string ImageIndexField{get;set;}
		string SelectedImageIndexField{get;set;}

		void RequeryVeVlakne();

		/// <summary>
		/// Uses the same SynchronizeDelegate as IDataGridProAgendu.
		/// </summary>
		event SynchronizeDelegate SynchronizeEvent;
	}
}
