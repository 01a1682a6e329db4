using System;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Exception vyhazovaná z oken CYVETOWindow na klientu při nepřipraveném Dotazu
	/// </summary>
	[Serializable()]
	public class DotazException : Exception
	{
		/// <summary>
		/// Has no message, so the base Exception default message applies.
		/// </summary>
		public DotazException()
		{
		}

		public DotazException(string message) : base (message)
		{
		}

		protected DotazException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base (info, context)
		{
		}
	}
}
