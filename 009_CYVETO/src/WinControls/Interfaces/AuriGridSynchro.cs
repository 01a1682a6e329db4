using System.Data;

namespace CYVETO.WinControls.Interfaces
{
	///<summary>
	///tento delegat se použije
	///</summary>
	///<param name="UID">Aktuální primární klíč objektu. Pokud je primární kíč složený, je možné aby byly odděleny dvěmi lomítky jako v následujícím případě "12/55"</param>
	///<param name="dr">Načtený aktuální řádek - je možné načíst pouze data, která se nachází v selectu jinak se vrací null</param>
	public delegate void SynchronizeDelegate(string UID, DataRow dr);
	/// <summary>
	/// Summary description for AvISynchronize2.
	/// </summary>
	public interface AvISynchronize
	{
		/// <summary>
		/// Raised when the synchronized record changes.
		/// </summary>
		event SynchronizeDelegate SynchronizeEvent;

		/// <summary>
		/// UID may be a composite key joined by "/", e.g. "12/55"; dr may be null when the data is
		/// not in the select.
		/// </summary>
		void Synchronize(string UID, DataRow dr);

		/// <summary>
		/// Hidden state of the synchronized control.
		/// </summary>
		bool IsHidden {get;set;}
		/// <summary>
		/// Indikuje, jestli první synchronizace proběhla
		/// </summary>
		bool PrvniSynchronizaceProbehla {set;get;}

	}
}
