namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of bank accounts. jenPlatne limits it to valid accounts, pobocka_id to the accounts of one
	/// branch, cisloUctuJakoDisplay shows the account number instead of its short code.
	/// </summary>
	public class CiselnikBankovniUcet : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikBankovniUcet()
			: this(true, null, false)
		{
		}

		public CiselnikBankovniUcet(bool jenPlatne, string pobocka_id, bool cisloUctuJakoDisplay)
		{
			KeyField = "id";
			DisplayField = cisloUctuJakoDisplay ? "cisloUctu" : "kod";
			DetailField = "nazev";
			IDProCache = "cBankovniUcet";
			AddPopupColumn(DisplayField, cisloUctuJakoDisplay ? "Číslo účtu" : "Kód", 120);
			AddPopupColumn("nazev", "Název", 200);
			Aktual = jenPlatne;
			if (pobocka_id != null)
			{
				PridejAdditionalParms("pobocka_id", pobocka_id);
			}
			Init("cBankovniUcet");
		}
	}
}
