namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of orders tied to a contract.
	/// </summary>
	public class CiselnikZakazkaSmlouva : CiselnikZakazka
	{
		public CiselnikZakazkaSmlouva()
		{
			IDProCache = "cZakazkaSmlouva";
			Init("cZakazkaSmlouva");
		}
	}
}
