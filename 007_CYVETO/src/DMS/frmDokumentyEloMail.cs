namespace CYVETO.DMS
{
	/// <summary>
	/// Dokument ze zásobníku: dokument se vybírá ze souboru.
	/// </summary>
	public class frmDokumentyEloMail : frmDokumentyEloFile
	{
		public frmDokumentyEloMail(EloDocFrmParametr parametr)
			: base(parametr)
		{
			this.NadpisNadForm = "Dokument ze zásobníku";
		}
	}
}
