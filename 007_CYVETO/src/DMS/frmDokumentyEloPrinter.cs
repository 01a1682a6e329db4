namespace CYVETO.DMS
{
	/// <summary>
	/// Dokument prostřednictvím štítku s čárovým kódem: dokument se vybírá ze souboru.
	/// </summary>
	public class frmDokumentyEloPrinter : frmDokumentyEloFile
	{
		public frmDokumentyEloPrinter(EloDocFrmParametr parametr)
			: base(parametr)
		{
			this.NadpisNadForm = "Dokument prostřednictvím štítku s čárovým kódem";
		}
	}
}
