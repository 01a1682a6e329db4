namespace CYVETO.DMS
{
	/// <summary>
	/// Dokument ze scanneru: dokument se vybírá ze souboru.
	/// </summary>
	public class frmDokumentyEloScanner : frmDokumentyEloFile
	{
		public frmDokumentyEloScanner(EloDocFrmParametr parametr)
			: base(parametr)
		{
			this.NadpisNadForm = "Dokument ze scanneru";
		}
	}
}
