using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Storno pohybu exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown from exception handlind of storno pohybu.
	///</remarks>
	[Serializable()]
	public class StornoPohybException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public StornoPohybException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public StornoPohybException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected StornoPohybException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
		}
	}
}
