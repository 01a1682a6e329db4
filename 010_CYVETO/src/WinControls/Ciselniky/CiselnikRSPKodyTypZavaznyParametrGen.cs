namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of binding parameter types, showing the code and its description.
	/// </summary>
	public class CiselnikRSPKodyTypZavaznyParametrGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRSPKodyTypZavaznyParametrGen()
		{
			KeyField="id";
			IDProCache="cRSPKodyTypZavaznyParametr";
			DisplayField = "kod";
			AddPopupColumn("kod","Kód typu závazného parametru",80);
			DetailField = "popis";
			AddPopupColumn("popis","Popis typu závazného parametru",80);
			Init("cRSPKodyTypZavaznyParametr");
		}
	}
}
