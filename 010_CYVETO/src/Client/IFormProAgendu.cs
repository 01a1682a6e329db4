using System;
using CYVETO.CYVETOFramework;

namespace CYVETO
{
	/// <summary>
	/// Okno, ve kterem bezi agendy (hlavni okno nebo samostatne okno agendy).
	/// </summary>
	public interface IFormProAgendu
	{
		#region Menu
		void PrihodItemDoMenu(object mi);
		void OdeberItemZMenu(object mi);
		#endregion

		#region Agendy
		void ZapojAgenduDoObehu(PraAgenda agenda);
		void SwitchTo(string uid);
		void ZavriAgendu(string uid);
		void RefreshniZahlaviAplikacePriZavPoslAg();
		#endregion

		#region Nastaveni
		void SaveOptionToXML(string uid);
		void ReadOptionFromXML(string uid);
		#endregion
	}
}
