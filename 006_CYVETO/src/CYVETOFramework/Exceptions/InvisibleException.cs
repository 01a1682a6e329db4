using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Invisible exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when exception is needed, but no exception message is
	/// supposed to appear to user
	///</remarks>
	[Serializable()]
	public class InvisibleException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public InvisibleException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public InvisibleException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected InvisibleException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
		}
	}
}
