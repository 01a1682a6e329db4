namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of postal codes (PSČ) with the post office name.
	/// </summary>
	public class CiselnikPSC : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikPSC()
		{
			KeyField = "id";
			IDProCache = "cPSC";
			DisplayField = "psc";
			AddPopupColumn("psc", "PSČ", 60);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Pošta", 200);
			Init("cPSC");
		}
	}
}
