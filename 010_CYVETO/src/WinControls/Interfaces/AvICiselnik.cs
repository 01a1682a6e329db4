namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// Číselník, jehož data lze načíst na pozadí (ReadLookups formuláře spouští DoReadData ve vlákně).
	/// </summary>
	public interface AvICiselnik
	{
		/// <summary>
		/// Načte data číselníku.
		/// </summary>
		void DoReadData();

		/// <summary>
		/// Klíč, podle kterého se sdružuje čtení stejných číselníků.
		/// </summary>
		string IdentString {get;}

		/// <summary>
		/// Zda číselník nebude čekat na dokončení načtení.
		/// </summary>
		bool NoWait {get;}

		/// <summary>
		/// Zda se číselník čte ve vlákně.
		/// </summary>
		bool ThreadingRead {get;}

		/// <summary>
		/// Zda již čtení proběhlo.
		/// </summary>
		bool ReadLookupsProbehlo {get;}

		/// <summary>
		/// Označí, že čtení proběhlo.
		/// </summary>
		void SetReadLookupsProbehlo();
	}
}
