namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of sector classification codes (paragraphs) offered as a tree. Its widths are shared by
	/// the other tree-button lookups so that they line up.
	/// </summary>
	public class CiselnikFSKodyOdvetvoveTrideni : CiselnikRSPKodyOdvetvoveTrideni
	{
		/// <summary>
		/// Šířka číselníků se stromem.
		/// </summary>
		public static int ciselnikyWidth = 400;

		/// <summary>
		/// Šířka kódu v číselnících se stromem.
		/// </summary>
		public static int ciselnikyDisplayWidth = 120;

		public CiselnikFSKodyOdvetvoveTrideni()
		{
			this.Width = ciselnikyWidth;
			this.DisplayWidth = ciselnikyDisplayWidth;
		}
	}
}
