using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// DBExceptionBase exception. 
	/// </summary>
	/// <remarks>
	/// Base of the framework's own exceptions that are written to the error log.
	///</remarks>
	[Serializable()]
	public class DBExceptionBase : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DBExceptionBase()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public DBExceptionBase(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DBExceptionBase(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
		}
	}
}
