using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;

namespace CYVETO.Sestavy
{
	/// <summary>
	/// Menu agendy sestav: strom sestav se obnovuje z menu, sestava se spousti z detailu
	/// (frmReports).
	/// </summary>
	public class SestavyMenu : AvSeznamMenu
	{
		#region M_E_M_B_E_R_S
		private AgendaSestavy agendaSestavy;
		private Item itemObnovit;
		#endregion M_E_M_B_E_R_S

		public SestavyMenu(AgendaSestavy agenda) : base(agenda)
		{
			agendaSestavy = agenda;
			Caption = "&Sestavy";

			itemObnovit = new Item("OBNOVIT", "&Obnovit", "Znovu načte strom sestav", @"\Images\univerzalni\obnovit.ico");
			itemObnovit.Shortcut = Shortcut.F5;
			SetItems(itemObnovit);

			this.OnClick += new ClickDelegate(sestavyMenu_OnClick);
		}

		/// <summary>
		/// Synchronizace se stromem sestav: obnovit lze vzdy, i kdyz neni vybrana zadna sestava.
		/// </summary>
		public void Synchronize(string UID, DataRow dr)
		{
			SetEnableOnMenuItem(itemObnovit.ID, true);
		}

		private void sestavyMenu_OnClick(string uid)
		{
			if (uid == itemObnovit.ID)
			{
				((AvTreeViewSCudly)agendaSestavy.Seznam).Requery();
			}
		}
	}
}
