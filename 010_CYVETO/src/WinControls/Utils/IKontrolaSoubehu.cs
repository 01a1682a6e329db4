namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Formulář, u kterého se hlídá souběžná oprava téhož záznamu více uživateli.
	/// </summary>
	public interface IKontrolaSoubehu
	{
		/// <summary>
		/// Identifikátor formuláře (klíč nastavení frekvence kontroly).
		/// </summary>
		string IDFormulareProSoubeh {get;}

		/// <summary>
		/// Identifikátor opravovaného záznamu.
		/// </summary>
		string IDZaznamuProSoubeh {get;}

		/// <summary>
		/// Kontrolní součet poslední kontroly.
		/// </summary>
		string PosledniKontrolniSoucetSoubeh {get;set;}
	}
}
