namespace CYVETO
{
	/// <summary>
	/// Zmena vyberu v seznamu; pocet = pocet vybranych radku.
	/// </summary>
	public delegate void EventHandlerAA(int pocet);
}
