namespace CYVETO.EDS.Base
{
	/// <summary>
    /// Definice jednotlivych druhu projektu
	/// </summary>
    public enum ProjektType
    {
		/// <summary>
		/// Formular - pouze pro hromadny tisk zadosti
		/// </summary>
		Formular,
		/// <summary>
		/// EDS
		/// </summary>
		EDS,
		/// <summary>
		/// SMVS
		/// </summary>
		SMVS,
		/// <summary>
		/// Ukonceni projektu
		/// </summary>
		UkonceniProjektu,
		/// <summary>
		/// Čerpání
		/// </summary>
		Cerpani
    }
}
