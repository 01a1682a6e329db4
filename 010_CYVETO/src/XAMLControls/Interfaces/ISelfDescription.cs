namespace CYVETO.XAMLControls.Interfaces
{
	/// <summary>
	/// Prvek, který o sobě umí podat popis (pro generovanou dokumentaci a analytiky).
	/// </summary>
	public interface ISelfDescription
	{
		string ID { get; set; }

		/// <summary>
		/// Popis prvku se má generovat.
		/// </summary>
		bool GenerovatPopis { get; set; }

		/// <summary>
		/// Pokud se nejedná o dokument, vrací null.
		/// </summary>
		string VratPopisProAnalytiky();

		/// <summary>
		/// Popis se vnoří do popisu nadřízeného prvku.
		/// </summary>
		bool Vnorit { get; }

		/// <summary>
		/// XPath dotaz doplňující popis okna.
		/// </summary>
		string DocUpresneniPopisu { get; set; }
	}
}
