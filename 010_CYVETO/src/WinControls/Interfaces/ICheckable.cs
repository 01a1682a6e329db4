namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Prvek, u kterého se kontroluje vyplnění povinné hodnoty.
	/// </summary>
	public interface ICheckable
	{
		bool Povinne {get;set;}

		/// <summary>
		/// Zda je hodnota vyplněna správně.
		/// </summary>
		bool IsValid();

		/// <summary>
		/// Vyplní náhodnou hodnotu (automatické testy); vrací false, pokud to nešlo.
		/// </summary>
		bool NastavSiNahodnouHodnotu();

		string ErrorMessageProNevyplneny {get;}

		string ErrorMessageToolTipNadVykricnikemProNevyplneny {get;}
	}
}
