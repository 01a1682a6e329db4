namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Lookup of orders (zakázky). A change of the order makes the linked lookups reload.
	/// </summary>
	public class CiselnikZakazka : CYVETO.WinControls.Custom.AvCiselnik, IZavisleCiselniky, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private IZavisleCiselniky[] ciselnikyKPrenacteni;
		private bool uzSemPriradilUdalost;

		public CiselnikZakazka()
		{
			KeyField = "id";
			IDProCache = "cZakazka";
			DisplayField = "kod";
			AddPopupColumn("kod", "Kód zakázky", 80);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název zakázky", 200);
			Init("cZakazka");
		}

		/// <summary>
		/// Číselníky, které se po změně zakázky přefiltrují.
		/// </summary>
		public IZavisleCiselniky[] CiselnikyKPrenacteni
		{
			get { return ciselnikyKPrenacteni; }
			set
			{
				ciselnikyKPrenacteni = value;
				if (value != null && !uzSemPriradilUdalost)
				{
					uzSemPriradilUdalost = true;
					AfterKeyChangeEvent += new KeyChangeEventHandler(this_AfterKeyChangeEvent);
				}
			}
		}

		private void this_AfterKeyChangeEvent(object sender, string newKey)
		{
			if (Enabled && ciselnikyKPrenacteni != null)
			{
				foreach (IZavisleCiselniky ic in ciselnikyKPrenacteni)
				{
					ic.PrenactiSe(this);
				}
			}
		}

		/// <summary>
		/// Zakázka na jiných číselnících nezávisí.
		/// </summary>
		public virtual void PrenactiSe(IZavisleCiselniky zavislak)
		{
		}
	}
}
