using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.LanbeVan.UcetniSklad
{
	/// <summary>
	/// Výběr účetního skladu, ke kterému se uživatel přihlásí; po OK je sklad nastaven v
	/// Prihlaseni_UsSklad.ID_Skladu.
	/// </summary>
	public partial class frmPrihlaseniKUsSkladu : frmOkZrus
	{
		public frmPrihlaseniKUsSkladu()
		{
			InitializeComponent();

			GridSeznamSkladu.FilterTabPageVisible = false;
			DataProSeznam dataZdroj = new DataProSeznam("cUsSklad", Session.Current.ID);
			dataZdroj.PridejAdditionalParms("jenPlatne", 0);
			GridSeznamSkladu.ColumnMapping(new string[] { "cisloSkladu", "nazev" }, new string[] { "Číslo skladu", "Název skladu" });
			GridSeznamSkladu.IDIdentifier = "id";
			GridSeznamSkladu.ObjektProLoad = dataZdroj;
			GridSeznamSkladu.Requery();
		}

		/// <summary>
		/// Přihlásí ke skladu na vybraném řádku; bez vybraného řádku zůstane dialog otevřený.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			DataRow vybrany = GridSeznamSkladu.AvROGrid1.CurrentDataRow;
			if (vybrany == null)
			{
				this.Thisform.DialogResult = DialogResult.None;
				return;
			}
			Prihlaseni_UsSklad.ID_Skladu = vybrany["id"].ToString();
			AvDefinicePopiskuKModulumAgendam.NastavPopisek("US", "Přihlášen ke skladu : " + vybrany["cisloSkladu"].ToString() + ", " + vybrany["nazev"].ToString());
		}
	}
}
