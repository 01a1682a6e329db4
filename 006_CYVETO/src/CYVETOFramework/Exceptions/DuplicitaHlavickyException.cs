using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Pri ukladani / rozpracovani doslo k prekroceni jedinecnosti v tabulce hlavicek.
	/// Tato vyjimka je proto, abychom zajistili konzistenci a nemuseli to overnovat
	/// jeste dom formulari tabulky hlavicek - toto overeni je totiz drazsi.
	/// </summary>
	[Serializable()]
	public class DuplicitaHlavickyException : Exception
	{
		/// <summary>
		/// Signals a uniqueness violation in the header table, so callers can skip a more costly
		/// check in the form.
		/// </summary>
		public DuplicitaHlavickyException()
		{
		}

		public DuplicitaHlavickyException(string message) : base (message)
		{
		}

		protected DuplicitaHlavickyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}
	}
}
