namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of asset movements (pohyby majetku), showing the number and the name.
	/// </summary>
	public class CiselnikPohybyMajetku : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikPohybyMajetku()
		{
			KeyField = "id";
			DisplayField = "cislo";
			DetailField = "nazev";
			IDProCache = "cPohybyMajetku";
			AddPopupColumn("cislo", "Číslo pohybu", 30);
			AddPopupColumn("nazev", "Název", 200);
			Init("cPohybyMajetku");
		}
	}
}
