using CYVETO.CYVETOFramework.Security;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek, jehož přístupnost se řídí právy uživatele.
	/// </summary>
	public interface ISecurityWinControl
	{
		string GuidProPravo {get;set;}

		ConditionList CondList {get;set;}

		Pristupnosti Pristup {get;set;}

		/// <summary>
		/// Znovu zjistí práva a nastaví Pristup.
		/// </summary>
		void RefreshSecurityStatus();
	}
}
