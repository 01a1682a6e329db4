using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// AccessDenied exception. 
	/// </summary>
	[Serializable()]
	public class AccessDeniedException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public AccessDeniedException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public AccessDeniedException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected AccessDeniedException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{ }
	}
}
