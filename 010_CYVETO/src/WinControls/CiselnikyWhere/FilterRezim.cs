namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Režim prvku filtru: na záložce jednoduchého (Normalni) nebo podrobného (Detail) filtru.
	/// </summary>
	public enum FilterRezim
	{
		Normalni = 0,
		Detail = 1,
		and = 2
	}
}
