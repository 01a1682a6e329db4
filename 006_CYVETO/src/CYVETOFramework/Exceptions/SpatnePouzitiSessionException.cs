using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// SpatnePouzitiSession exception. 
	/// </summary>
	[Serializable()]
	public class SpatnePouzitiSessionException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public SpatnePouzitiSessionException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public SpatnePouzitiSessionException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected SpatnePouzitiSessionException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{ }
	}
}
