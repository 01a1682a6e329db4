using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// OnlyInformation exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown by cForm when form Show method discovers
	/// that form was already closed when opening. This can happen when
	/// for example opening form Change by double click and not updating seznam.
	/// We should not update seznam, since then row is not marked and there would be 
	/// more than one form open at the same time.
	///</remarks>
	[Serializable()]
	public class OnlyInformationException : Exception
	{
		/// <summary>
		/// Neither field is serialized. Both are null after deserialization.
		/// </summary>
		private Exception hlavniChyba;
		private object pomocnyObject;

		/// <summary>
		/// Constructor.
		/// </summary>
		public OnlyInformationException() : base()
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public OnlyInformationException(string message) : base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected OnlyInformationException(SerializationInfo info, StreamingContext context) : base (info, context)
		{}

		public Exception HlavniChyba
		{
			get
			{
				return hlavniChyba;
			}
			set
			{
				hlavniChyba = value;
			}
		}

		public object PomocnyObject
		{
			get
			{
				return pomocnyObject;
			}
			set
			{
				pomocnyObject = value;
			}
		}
	}
}
