namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Seznam, který umí vrátit počet záznamů.
	/// </summary>
	public interface ICount
	{
		int Count {get;}
	}
}
