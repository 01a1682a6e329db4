using System;
using System.ComponentModel;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;
using CYVETO.XAMLControls.Interfaces;

namespace CYVETO.XAMLControls.BasicForms
{
	/// <summary>
	/// Formulář s tlačítky Uložit / Uložit a přidat nad business objektem typu T.
	/// Potomci plní formulář (DataDoFormu) a čtou z něj (DataZFormu); uložení jde přes ClientSave objektu
	/// a po něm se v seznamu (RefreshObject) obnoví uložený řádek.
	/// </summary>
	public class CYVETOFormUlozAPridej<T> : frmUlozAPridej, IDetailForm
		where T : SmallBaseObject
	{
		private T busObject;

		#region Konstruktory
		public CYVETOFormUlozAPridej()
			: this(null)
		{
		}

		public CYVETOFormUlozAPridej(PraAgenda agenda)
			: base(agenda)
		{
			if (this.btnUloz != null)
			{
				this.btnUloz.ItemUloz.Click += new EventHandler(itemUloz_Click);
				this.btnUloz.ItemUlozAPridej.Click += new EventHandler(itemUlozAPridej_Click);
			}
		}
		#endregion

		#region Vlastnosti
		/// <summary>
		/// Business objekt formuláře.
		/// </summary>
		public T BusObject
		{
			get { return busObject; }
			set { busObject = value; }
		}

		/// <summary>
		/// Formulář je sestaven z XAML.
		/// </summary>
		protected virtual bool XamlForm
		{
			get { return true; }
		}
		#endregion

		#region Metody pro potomky
		/// <summary>
		/// Připraví nový business objekt (pro přidání záznamu).
		/// </summary>
		protected virtual void createNewBusObject()
		{
		}

		/// <summary>
		/// Naplní ovládací prvky z business objektu.
		/// </summary>
		protected virtual void DataDoFormu()
		{
		}

		protected virtual void AfterDataDoFormu(DataDoFormuPoUlozitAPridatEnum jak)
		{
		}

		/// <summary>
		/// Přenese hodnoty ovládacích prvků do business objektu.
		/// </summary>
		protected virtual void DataZFormu()
		{
		}

		protected virtual void AfterDataZFormu()
		{
		}
		#endregion

		#region Načtení a uložení
		/// <summary>
		/// Načte záznam uid do formuláře; bez uid připraví nový záznam.
		/// </summary>
		public virtual void Nacti(string uid, DataRow dr)
		{
			this.createNewBusObject();
			if (!String.IsNullOrEmpty(uid) && this.BusObject != null)
			{
				this.BusObject = (T)this.BusObject.ClientLoad(uid);
			}
			this.DataDoFormu();
			this.AfterDataDoFormu(DataDoFormuPoUlozitAPridatEnum.NovyPrazdny);
		}

		/// <summary>
		/// Přenese data z formuláře do objektu a uloží jej; vrací výsledek a ID uloženého objektu.
		/// </summary>
		protected virtual NH_ulozObjektBezRefreshATryCatch ulozObjektBezRefreshATryCatch(DataDoFormuPoUlozitAPridatEnum jak)
		{
			this.DataZFormu();
			this.AfterDataZFormu();
			string id = this.BusObject == null ? null : this.BusObject.ClientSave();
			return new NH_ulozObjektBezRefreshATryCatch(true, id);
		}

		/// <summary>
		/// Zkontroluje formulář, uloží objekt a obnoví řádek v seznamu; chyba se zobrazí uživateli.
		/// </summary>
		protected virtual bool ulozObjektARefreshGridVTryCatch(DataDoFormuPoUlozitAPridatEnum jak)
		{
			bool vratSuccess = false;
			try
			{
				if (this.CheckControl())
				{
					NH_ulozObjektBezRefreshATryCatch result = this.ulozObjektBezRefreshATryCatch(jak);
					vratSuccess = result.Success;
					this.refreshSeznamObject(result.SavedObject_ID);
				}
			}
			catch (Exception ex)
			{
				CYVETOAplication.CYVETOErrors.UserErrors(ex);
			}
			return vratSuccess;
		}

		/// <summary>
		/// Obnoví v seznamu (RefreshObject) řádek s daným ID.
		/// </summary>
		protected void refreshSeznamObject(string id)
		{
			if (!String.IsNullOrEmpty(id) && this.RefreshObject is IDataGridProAgendu)
			{
				((IDataGridProAgendu)this.RefreshObject).RefreshRow(id);
			}
		}

		private void itemUloz_Click(object sender, EventArgs e)
		{
			if (this.ulozObjektARefreshGridVTryCatch(DataDoFormuPoUlozitAPridatEnum.NovyPrazdny))
			{
				this.CloseWithDialogResult();
			}
		}

		private void itemUlozAPridej_Click(object sender, EventArgs e)
		{
			if (this.ulozObjektARefreshGridVTryCatch(DataDoFormuPoUlozitAPridatEnum.NovyPrazdny))
			{
				this.createNewBusObject();
				this.DataDoFormu();
				this.AfterDataDoFormu(DataDoFormuPoUlozitAPridatEnum.NovyPrazdny);
			}
		}
		#endregion
	}
}
