using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
	/// <summary>
	/// Parametry formulářů pro přidání a záměnu dokumentů v DMS: entita, ke které dokument patří,
	/// záznam jejího hlavního dokumentu a záznam, se kterým se právě pracuje.
	/// </summary>
	public class EloDocFrmParametr
	{
		/// <summary>
		/// Entita s hlavním dokumentem (např. písemnost)
		/// </summary>
		public IObjectDMS primaryEntity;

		/// <summary>
		/// Záznam hlavního dokumentu entity v DMS
		/// </summary>
		public PrimaryDocContainer primaryContainer;

		/// <summary>
		/// Záznam v DMS, se kterým se pracuje (při záměně nebo přidání doplňujícího dokumentu), jinak null
		/// </summary>
		public BaseDocContainer activeContainer;

		/// <summary>
		/// Záznam o dokumentu, se kterým se pracuje (při záměně nebo přidání doplňujícího dokumentu), jinak null
		/// </summary>
		public cDokumentDMS activeDokument;
	}
}
