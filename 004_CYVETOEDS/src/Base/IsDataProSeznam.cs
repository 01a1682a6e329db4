using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Zdroj dat pro seznamy agend EDS (SQL objekt + doplňkové parametry).
	/// </summary>
	public class IsDataProSeznam : DataProSeznam
	{
		public IsDataProSeznam(string jmenoProcedury, DBGuid sId) : base(jmenoProcedury, sId)
		{
		}
	}
}
