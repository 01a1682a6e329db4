namespace CYVETO
{
	/// <summary>
	/// Formular postaveny na UserControlu (okno agendy otevrene nad seznamem).
	/// </summary>
	public interface IFormBasedOnUserControl
	{
		/// <summary>
		/// Nadpis okna.
		/// </summary>
		string NadpisNadForm { get; set; }

		/// <summary>
		/// Prenese okno do popredi.
		/// </summary>
		void HodSeDoPopredi();

		/// <summary>
		/// Ukonci okno spustene automatem.
		/// </summary>
		void UkonciSeZAutomat();
	}
}
