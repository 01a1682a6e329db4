using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// OnlyMessageBox exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when exception is used only to 
    /// open a message box instead of exception handler form.
    /// A timer is primary used for displaying an exception.
	///</remarks>
	[Serializable]
	public class OnlyMessageBoxException : Exception
	{
		private string parametr;

		/// <summary>
		/// Constructor.
		/// </summary>
		public OnlyMessageBoxException() : base()
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public OnlyMessageBoxException(string message) : base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected OnlyMessageBoxException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
			// The key must match the one written in GetObjectData.
			parametr = info.GetString("parametr");
		}

		/// <summary>
		/// The parametr value is carried across serialization alongside the base exception data.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("parametr", this.parametr);
		}

		public string Parametr
		{
			get { return this.parametr; }
			set { this.parametr = value; }
		}
	}
}
