using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Prvek filtru sestavy, který podle zadané hodnoty mění šablonu sestavy (soubor .rpt) a orientaci papíru.
	/// </summary>
	public interface ZmenaPathRPT
	{
		/// <summary>
		/// Název souboru šablony (bez cesty).
		/// </summary>
		string VratCestuRPT();

		/// <summary>
		/// Orientace papíru pro šablonu; puvodni je dosavadní orientace.
		/// </summary>
		ReportUtility.ReportPaperOrientations VratOrientaciPapiru(ReportUtility.ReportPaperOrientations puvodni);
	}
}
