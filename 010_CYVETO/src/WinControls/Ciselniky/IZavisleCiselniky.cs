namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník, který se znovu filtruje, když se změní hodnota jiného, nadřazeného číselníku.
	/// </summary>
	public interface IZavisleCiselniky
	{
		/// <summary>
		/// Přefiltruje se podle změněného číselníku zavislak.
		/// </summary>
		void PrenactiSe(IZavisleCiselniky zavislak);
	}
}
