namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Výběr skladové karty skladu včetně zrušených karet.
	/// </summary>
	public class frmUsKartaZruseneChoiceBrowse : frmUsKartaBrowse
	{
		public frmUsKartaZruseneChoiceBrowse(string cUsSklad_id)
			: base(cUsSklad_id, JakyKartyVracetEnum.Vsechny)
		{
		}
	}
}
