using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// NeukoncenaTransakceException exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when transaction was not closed.
	///</remarks>
	[Serializable]
	public class NeukoncenaTransakceException : Exception
	{
		/// <summary>
		/// The transaction XML is not serialized, so it is null after the exception crosses a
		/// serialization boundary.
		/// </summary>
		[NonSerialized()]	
		private byte[] innerXmlOfTransaction;

		/// <summary>
		/// Constructor.
		/// </summary>
		public NeukoncenaTransakceException()
			: base()
        { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public NeukoncenaTransakceException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NeukoncenaTransakceException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{ }

		public byte[] InnerXmlOfTransaction
		{
			get { return this.innerXmlOfTransaction; }
			set { this.innerXmlOfTransaction = value; }
		}
	}
}
