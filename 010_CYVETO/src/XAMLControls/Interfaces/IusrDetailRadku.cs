namespace CYVETO.XAMLControls.Interfaces
{
	/// <summary>
	/// Formulář jednoho řádku dokladu.
	/// </summary>
	public interface IusrDetailRadku
	{
		/// <summary>
		/// Formulář dokladu, do jehož tabulky řádků se řádek ukládá.
		/// </summary>
		IfrmDoklad DokladForm { get; set; }

		/// <summary>
		/// Řádek byl úspěšně načten do formuláře.
		/// </summary>
		bool Nacteno { get; set; }
	}
}
