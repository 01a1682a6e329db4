using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// OnlyErrorLog exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when exception is used only to copy exception data to errorlog.
	///</remarks>
	[Serializable()]
	public class OnlyErrorLogException : DBExceptionBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public OnlyErrorLogException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public OnlyErrorLogException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected OnlyErrorLogException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
		}
	}
}
