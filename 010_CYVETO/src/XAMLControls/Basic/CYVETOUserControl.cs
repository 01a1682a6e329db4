using System;

using System.Resources;
using System.ComponentModel;

using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.XAMLControls.Interfaces;
using CYVETO.XAMLControls.BasicForms;

namespace CYVETO.XAMLControls.Basic
{
	public class CYVETOUserControl : AvUserControl, CYVETO.XAMLControls.Interfaces.ISelfDescription, ISecurityWinControl
	{
		/// <summary>
		/// This declaration hides the VisibleChanged event of Control rather than overriding it.
		/// </summary>
		public event System.EventHandler VisibleChanged;

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			System.EventHandler handler = VisibleChanged;
			if (handler != null)
				handler(this, e);
		}
		
		private bool readOnly;
		private string id;

		/// <summary>
		/// This property indicates, whether or not we are in a read only status.
		/// Default value is <c>false</c>.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
		}
		/// <summary>
		/// This method sets all Child controls to a read only status.
		/// It sets the <code>ReadOnly</code> property to <c>true</c>.
		/// </summary>
		public virtual void SetReadOnly()
		{
			SetReadOnly(true);
		}
		/// <summary>
		/// This method sets all Child controls to a read only status if <code>readOnly</code> parameter is set to <c>true</c>.
		/// It sets the <code>ReadOnly</code> property to the value of <code>readOnly</code> parameter.
		/// </summary>
		/// <param name="readOnly">A value indicating whether or not we should set this control as readonly or not.</param>
		/// <remarks>If set to true, it should disable all controls that can change.
		/// Sets the <code>ReadOnly</code> property to the same value as the <code>readOnly</code> parameter is.</remarks>
		public virtual void SetReadOnly(bool readOnly)
		{
			this.readOnly = readOnly;
			// The field is set before the controls are updated, so ReadOnly reports the new state
			// even if the update fails.
			SetReadOnly(this, readOnly);
		}

		/// <summary>
		/// Only a UserControl that is not a label, a canvas or a base edit form has its Enabled
		/// property changed. Child controls are not walked here.
		/// </summary>
		public static void SetReadOnly(Control control, bool readOnly)
		{
			bool enable = true;
			bool jsem = false;
			

			if (!jsem && control is AvLabel) {
				enable = false;
				jsem = true;
			}

			if (!jsem) 
			{
				if (control is CYVETOCanvas || control is CYVETOBaseEditForm) {
					jsem = true;
				}
			}

			if (!jsem && control is UserControl) {
				control.Enabled = !readOnly;
				enable = false;
				jsem = true;
			}
		}

		public void ZvyrazniPovinne(object o, bool b)
		{
			
		}

		public string ID 
		{
			get 
			{
				return this.id;
			}
			set 
			{
				this.id = value;
				
			}
		}

		private bool generovatPopis = true;
		public bool GenerovatPopis
		{
			get
			{
				return generovatPopis;
			}
			set
			{
				generovatPopis = value;
			}
		}

		/// <summary>
		/// Pokud se nejedna o dokument, tak vrací null
		/// </summary>
		/// <returns></returns>
		public virtual string VratPopisProAnalytiky() 
		{
			return null;
		}

		public virtual bool Vnorit 
		{
			get 
			{
				return false;
			}
		}

		#region DocUpresneniPopisu
		string docUpresneniPopisu;
		/// <summary>
		/// Xpath dotaz doplňující dotaz do okna
		/// </summary>
		public string DocUpresneniPopisu
		{
			get
			{
				return docUpresneniPopisu;
			}
			set
			{
				docUpresneniPopisu = value;
			}
		}
		#endregion DocUpresneniPopisu

		#region GuidProPravo

		string guidProPravo;

		/// <summary>
		/// Guid práva podle kterého se bude kontrolovat oprávnění k tomuto oknu
		/// </summary>
		public string GuidProPravo
		{
			get
			{
				return guidProPravo;
			}
			set
			{
				guidProPravo = value;
			}
		}

		#endregion GuidProPravo

		#region CondList

		CYVETO.CYVETOFramework.Security.ConditionList condList;
		/// <summary>
		/// Vlastnost, do které je vkládána kolekce podmínek do práva
		/// </summary>
		public CYVETO.CYVETOFramework.Security.ConditionList CondList
		{
			get
			{
				return condList;
			}
			set
			{
				condList = value;
			}
		}


        #endregion CondList

		#region Pristup


		private CYVETO.CYVETOFramework.Security.Pristupnosti pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.readWrite;
		public CYVETO.CYVETOFramework.Security.Pristupnosti Pristup
		{
			get
			{
				return pristup;
			}
			set
			{
				pristup = value;
				// Every assignment refreshes the display.
				refreshniZobrazeni();
			}
		}

		/// <summary>
		/// Metoda udela refresh controlu podle prav: bez prava zapisu, nebo je-li jen pro cteni, je control zakazan
		/// </summary>
		private void refreshniZobrazeni() 
		{
			this.Enabled = !this.readOnly && Pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.readWrite);
		}

		#endregion Pristup


		#region MetodyProImplementaciSecurity

		/// <summary>
		/// With no GUID set, the current access stays unchanged. Otherwise checks run in the order
		/// write, read, deny, and the first one that passes wins.
		/// </summary>
		public void RefreshSecurityStatus() 
		{
			// prozatim lehve domeldani
			if (this.GuidProPravo != null) 
			{
				// jsem vyrobil vlastni nastaveni prav
				bool dorovnavatPrava = true;

				// When conditions are present, the rights are checked together with CondList.
				bool temacisloSPodminkouNelzeDisabledSetovat = CYVETOFramework.Security.Utils.PravaSPodminkama(this.CondList);
				if (!temacisloSPodminkouNelzeDisabledSetovat)
				{
					if (dorovnavatPrava && CYVETOFramework.Session.Current.Rights.IsAccessWrite(this.GuidProPravo))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.readWrite;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;
					}

					if (dorovnavatPrava && CYVETOFramework.Session.Current.Rights.IsAccessRead(this.GuidProPravo))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.readOnly;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;	
					}

					if (dorovnavatPrava && CYVETOFramework.Session.Current.Rights.IsAccessDeny(this.GuidProPravo))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.denyAll;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;	
						// Returns only from the branch without conditions. This has no extra
						// effect, because nothing follows it.
						return;					
					}
				}
				else 
				{
					if (dorovnavatPrava && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(this.GuidProPravo, this.CondList))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.readWrite;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;
					}

					if (dorovnavatPrava && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(this.GuidProPravo, this.CondList))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.readOnly;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;	
					}

					if (dorovnavatPrava && CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(this.GuidProPravo, this.CondList))
					{
						// zjistim pristupnost
						this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.denyAll;
						// zarizuju se, aby nenastalo prepsani prav
						dorovnavatPrava = false;
					}

				}
			}
		}

		#endregion MetodyProImplementaciSecurity




	}
}
