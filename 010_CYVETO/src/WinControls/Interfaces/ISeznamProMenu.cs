using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Seznam, nad kterým pracuje menu agendy.
	/// </summary>
	public interface ISeznamProMenu
	{
		/// <summary>
		/// Aktuální řádek seznamu.
		/// </summary>
		DataRow CurrentDataRow {get;}

		DataTable GetDataTable();

		/// <summary>
		/// Objekt, ze kterého se seznam načítá.
		/// </summary>
		IDataSource ObjektProLoad {get;set;}

		void RefreshDataset();

		/// <summary>
		/// Povolí nebo zakáže položku menu podle jejího UID.
		/// </summary>
		void SetEnableOnMenuItem(string UID, bool enable);
	}
}
