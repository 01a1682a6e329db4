namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek s textem nápovědy pro vývojáře.
	/// </summary>
	public interface IDeveloperToolTip
	{
		string TextProDeveloperToolTip {get;set;}
	}
}
