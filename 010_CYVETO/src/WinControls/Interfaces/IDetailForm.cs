using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Detailový formulář agendy (přidání, oprava, prohlížení záznamu ze seznamu).
	/// </summary>
	public interface IDetailForm
	{
		/// <summary>
		/// Načte záznam; uid null znamená nový záznam.
		/// </summary>
		void Nacti(string uid, DataRow dr);

		/// <summary>
		/// Nadpis nad formulářem.
		/// </summary>
		string NadpisNadForm {get;set;}

		/// <summary>
		/// Objekt (seznam), který se po uložení obnoví.
		/// </summary>
		object RefreshObject {get;set;}

		/// <summary>
		/// Druh položky menu, kterou byl formulář otevřen.
		/// </summary>
		MenuItemType ItemType {get;set;}

		/// <summary>
		/// Naplní formulář výchozími hodnotami nového záznamu.
		/// </summary>
		void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e);

		DialogResult ShowAsDialog();

		void ShowAsForm(PraAgenda agenda);
	}
}
