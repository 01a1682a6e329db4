// Stand-in for the Windows printing support types: the access rights requested from the print
// spooler when a printer or port monitor is opened.
namespace SharedClasses.DokumentyElo
{
	/// <summary>
	/// Přístupová práva pro otevření tiskárny nebo serveru tisku.
	/// </summary>
	public enum PrinterAccess : int
	{
		/// <summary>
		/// Správa serveru tisku (přidávání a mazání portů)
		/// </summary>
		ServerAdmin = 0x01,
	}
}
