using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// CrystalReport exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when error appears from crystal report and 
    /// the message has to be rewrite.
	///</remarks>
	[Serializable()]
	public class CrystalReportException : Exception
	{
		/// <summary>
		/// Has no message constructor. Callers pass the rewritten text through NewMessage and
		/// NewStackTrace, which are not serialized.
		/// </summary>
		private string typeException;
		private string newMessage;
		private string newStackTrace;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CrystalReportException() : base() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		protected CrystalReportException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{}

		public string TypeException
		{
			get
			{
				return typeException;
			}
			set
			{
				typeException = value;
			}
		}

		public string NewMessage
		{
			get
			{
				return newMessage;
			}
			set
			{
				newMessage = value;
			}
		}

		public string NewStackTrace
		{
			get
			{
				return newStackTrace;
			}
			set
			{
				newStackTrace = value;
			}
		}
	}
}
