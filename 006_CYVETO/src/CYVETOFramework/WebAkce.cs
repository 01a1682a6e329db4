namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// WebAkce ke klientské situaci
	/// </summary>
	public class WebAkce
	{
		private string idZvolenehoZaznamuVSeznamu;
		private string idPosledniVybranePolozkyMenu;
		private bool refreshSeznam;
		private string wusrControlProAkci;
		private object[] parametryProAkci;
		private string wusrControlProSeznam;
		private string nastavenyWhere;

		#region "Akcelerátory" 

		/// <summary>
		/// Je potřeba provést akci v usrControlu (buďto ACTN nebo WREF)
		/// </summary>
		public bool JePozadavekNaVyrizeni
		{
			get
			{
				// A pending request is either a list refresh or a non-empty control ID for an
				// action. The other fields do not count.
				bool bResult = this.refreshSeznam;
				if (!bResult)
				{
					// Both null and an empty string mean no action is requested.
					bResult = (this.wusrControlProAkci != null) && (this.wusrControlProAkci != "");
				}
				return bResult;
			}

		}
		#endregion

		/// <summary>
		/// ID záznamu, který byl označen při akci v seznamu
		/// </summary>
		public string IdZvolenehoZaznamuVSeznamu
		{
			get { return this.idZvolenehoZaznamuVSeznamu; }
			set { this.idZvolenehoZaznamuVSeznamu = value; }
		}

		/// <summary>
		/// ID posledního vybraného menu
		/// </summary>
		public string IdPosledniVybranePolozkyMenu
		{
			get { return this.idPosledniVybranePolozkyMenu; }
			set { this.idPosledniVybranePolozkyMenu = value; }
		}

		/// <summary>
		/// Zda je záznam WebAkce výzvou k refreshi seznamu (bylo provedeno WREF)
		/// </summary>
		public bool RefreshSeznam
		{
			get { return this.refreshSeznam; }
			set { this.refreshSeznam = value; }
		}

		/// <summary>
		/// ID usrControlu, který má provést akci (ACTN)
		/// </summary>
		public string WusrControlProAkci
		{
			get { return this.wusrControlProAkci; }
			set { this.wusrControlProAkci = value; }
		}

		/// <summary>
		/// Parametry pro s akcí v usrControlu
		/// </summary>
		public object[] ParametryProAkci
		{
			get { return this.parametryProAkci; }
			set { this.parametryProAkci = value; }
		}

        /// <summary>
		/// ID usrControlu, na který se má provést refresh
        /// </summary>
        public string WusrControlProSeznam
		{
			get { return this.wusrControlProSeznam; }
			set { this.wusrControlProSeznam = value; }
		}

        /// <summary>
        /// Pokud se do seznamu nastavil where, tak tady by se to měl dozvědět
        /// </summary>
        public string NastavenyWhere
		{
			get { return this.nastavenyWhere; }
			set { this.nastavenyWhere = value; }
		}

	}

}
