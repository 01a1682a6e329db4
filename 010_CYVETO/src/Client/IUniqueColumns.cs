namespace CYVETO
{
	/// <summary>
	/// Agenda, ktera zna sloupec jednoznacne urcujici radek (pro hromadne akce nad vybranymi radky).
	/// </summary>
	public interface IUniqueColumns
	{
		/// <summary>
		/// Vrati nazev jednoznacneho sloupce.
		/// </summary>
		string GetUniqueColumns();
	}
}
