namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek s jednoznačným identifikátorem.
	/// </summary>
	public interface IUID
	{
		string UID {get;set;}
	}
}
