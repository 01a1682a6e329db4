namespace CYVETO.DMS
{
	/// <summary>
	/// Dokument ze souboru: dokument se vybírá ze souboru.
	/// </summary>
	public class frmDokumentyEloFile : frmDokumentyElo
	{
		public frmDokumentyEloFile(EloDocFrmParametr parametr)
			: base(parametr)
		{
			this.NadpisNadForm = "Dokument ze souboru";
		}

		/// <summary>
		/// Nabídnout zařazení dokumentu do elektronické výpravny
		/// </summary>
		public bool ZaraditDoElVypravnyVisible
		{
			get { return chkZaradit.Visible; }
			set { chkZaradit.Visible = value; }
		}
	}
}
