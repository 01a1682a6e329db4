using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Znackovani
{
	/// <summary>
	/// Údaje o organizaci a klientovi aktuální session, které se předávají akcím ve workflow.
	/// </summary>
	[Serializable]
	public class SessionOrgData
	{
		#region Fields

		private Guid cOrganizace_id;
		private string cUzivatel_id;
		private string loginName;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cOrganizace_id">Organizace (Guid.Empty - organizace přihlášeného klienta)</param>
		public SessionOrgData(Guid cOrganizace_id)
		{
			this.cOrganizace_id = cOrganizace_id;
		}

		#endregion

		#region Metody

		/// <summary>
		/// Načte údaje přihlášeného klienta z aktuální session.
		/// </summary>
		public void LoadCurrentClient()
		{
			cUzivatel_id = Session.Current.CUzivatel_id.ToString();
			loginName = Session.Current.LoginName.ToString();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Přihlašovací jméno klienta, který akci provádí
		/// </summary>
		public string LoginName
		{
			get { return loginName; }
		}

		#endregion
	}
}
