using System.Data;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Agenda, kterou automat spouští nad jednotlivými řádky seznamu.
	/// </summary>
	public interface IAutomatAgendaLowLevel
	{
		void SpustLowLevelAutomat(string idZaznamuVGriduAg, DataRow dr);
	}
}
