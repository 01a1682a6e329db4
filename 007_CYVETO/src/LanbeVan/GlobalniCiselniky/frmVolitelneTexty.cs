using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
	/// <summary>
	/// Zadání a oprava volitelného textu (cGcText).
	/// </summary>
	public partial class frmVolitelneTexty : frmUlozAPridej, IDetailForm
	{
		private cGcText gcText;

		/// <summary>
		/// Seznam, ve kterém se po uložení obnoví řádek
		/// </summary>
		public object ObjektProRefresh
		{
			get { return RefreshObject; }
			set { RefreshObject = value; }
		}

		public frmVolitelneTexty(PraAgenda agenda)
			: base(agenda)
		{
			InitializeComponent();
			this.gcText = new cGcText(Session.Current.ID);
			this.btnUloz.ItemUloz.Click += this.btnUloz_Click;
			this.btnUloz.ItemUlozAPridej.Click += this.btnUlozAPridej_Click;
		}

		/// <summary>
		/// Načte text podle uid; bez uid zůstane formulář pro nový záznam.
		/// </summary>
		public void Nacti(string uid, DataRow dr)
		{
			if (uid != null)
			{
				this.gcText = (cGcText)this.gcText.ClientLoad(uid);
				this.txtPopis.Text = this.gcText.Popis.ToString();
				this.txtVolitelnyText.Text = this.gcText.VolitelnyText.ToString();
				this.datePlatnostOd.Datum = this.gcText.PlatnostOd;
				this.datePlatnostDo.Datum = this.gcText.PlatnostDo;
			}
		}

		/// <summary>
		/// Vyprázdní formulář pro nový záznam.
		/// </summary>
		public void ClearForm()
		{
			this.gcText.Reset();
			this.txtPopis.Text = "";
			this.txtVolitelnyText.Text = "";
			this.datePlatnostOd.Datum = null;
			this.datePlatnostDo.Datum = null;
		}

		/// <summary>
		/// Uloží text; chyby se ohlásí a formulář zůstane otevřený. Po uložení se obnoví řádek seznamu.
		/// </summary>
		private bool uloz()
		{
			try
			{
				if (!this.CheckControl())
					return false;
				this.gcText.Popis = this.txtPopis.Text;
				this.gcText.VolitelnyText = this.txtVolitelnyText.Text;
				this.gcText.PlatnostOd = this.datePlatnostOd.Datum;
				this.gcText.PlatnostDo = this.datePlatnostDo.Datum;
				this.gcText.ID = this.gcText.ClientSave();
			}
			catch (Exception exc)
			{
				CYVETOErrors.UserErrors(exc, Session.Current.ID, Session.Current.LoginName);
				return false;
			}
			if (this.RefreshObject != null && this.gcText.ID != null)
				((ISeznamSCudly)this.RefreshObject).RefreshRow(this.gcText.ID);
			return true;
		}

		private void btnUloz_Click(object sender, EventArgs e)
		{
			if (this.uloz())
				this.Thisform.Close();
		}

		private void btnUlozAPridej_Click(object sender, EventArgs e)
		{
			if (this.uloz())
			{
				ClearForm();
				NadpisNadForm = "Volitelné texty - zadání nového";
			}
		}
	}
}
