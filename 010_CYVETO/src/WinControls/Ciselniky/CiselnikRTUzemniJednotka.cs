namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of territorial units, showing the code and the name.
	/// </summary>
	public class CiselnikRTUzemniJednotka : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRTUzemniJednotka()
		{
			KeyField = "id";
			IDProCache = "cRTUzemniJednotka";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód územní jednotky", 80);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název územní jednotky", 200);
			Init("cRTUzemniJednotka");
		}
	}
}
