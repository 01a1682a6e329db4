using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Forms
{
	/// <summary>
	/// Výběr výstrojního skladu, ke kterému má uživatel přístup; vybraný řádek (sloupec cVsSklad_id)
	/// čte volající po OK z GridSeznamPristupu.
	/// </summary>
	public partial class frmPrihlaseniVsSkladu : frmOkZrus
	{
		public frmPrihlaseniVsSkladu()
		{
			InitializeComponent();

			GridSeznamPristupu.FilterTabPageVisible = false;
			DataProSeznam dataZdroj = new DataProSeznam("cVsSkladPristupy", Session.Current.ID);
			dataZdroj.PridejAdditionalParms("cUzivatel_id", Session.Current.CUzivatel_id.ToString());
			GridSeznamPristupu.ColumnMapping(new string[] { "kod", "nazev" }, new string[] { "Kód skladu", "Název skladu" });
			GridSeznamPristupu.IDIdentifier = "cVsSklad_id";
			GridSeznamPristupu.ObjektProLoad = dataZdroj;
			GridSeznamPristupu.Requery();
		}
	}
}
