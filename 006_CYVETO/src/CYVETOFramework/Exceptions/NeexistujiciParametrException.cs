using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// NeexistujiciParametr exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when request for not-existing parameter appears.
	///</remarks>
	[Serializable()]
	public class NeexistujiciParametrException : Exception
	{
		/// <summary>
		/// This name is not serialized, so it is lost when the exception is serialized.
		/// </summary>
		private string nazevParametru;

		/// <summary>
		/// Constructor.
		/// </summary>
		public NeexistujiciParametrException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public NeexistujiciParametrException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NeexistujiciParametrException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{ }

		/// <summary>
		/// Set by the thrower to name the missing parameter.
		/// </summary>
		public string NazevParametru
		{
			get { return this.nazevParametru; }
			set { this.nazevParametru = value; }
		}
	}
}
