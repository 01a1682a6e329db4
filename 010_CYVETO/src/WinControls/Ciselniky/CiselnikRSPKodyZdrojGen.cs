namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of financing sources, showing the code and its description.
	/// </summary>
	public class CiselnikRSPKodyZdrojGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRSPKodyZdrojGen()
		{
			KeyField="id";
			IDProCache="cRSPKodyZdroj";
			DisplayField = "kod";
			AddPopupColumn("kod","Kód zdroje",80);
			DetailField = "popis";
			AddPopupColumn("popis","Popis zdroje",80);
			Init("cRSPKodyZdroj");
		}
	}
}
