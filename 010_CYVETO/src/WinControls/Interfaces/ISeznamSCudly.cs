namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Seznam s tlačítky (grid agendy).
	/// </summary>
	public interface ISeznamSCudly
	{
		/// <summary>
		/// Název sloupce s ID záznamu.
		/// </summary>
		string IDIdentifier {get;set;}

		/// <summary>
		/// Zda právě probíhá načítání dat.
		/// </summary>
		bool ProbihaNacitaniDat {get;}

		void RefreshDataset();

		void RefreshRow(string uid);
	}
}
