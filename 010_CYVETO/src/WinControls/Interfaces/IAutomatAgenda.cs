namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Agenda, kterou umí spustit automat (automatické testy).
	/// </summary>
	public interface IAutomatAgenda
	{
		void SpustAutomat();
	}
}
