using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek filtru nad výčtem hodnot.
	/// </summary>
	public interface IEnumerable
	{
		cDefiniceEnum DefiniceEnum {get;set;}

		bool ZobrazitOperatorVycet {get;set;}
	}
}
