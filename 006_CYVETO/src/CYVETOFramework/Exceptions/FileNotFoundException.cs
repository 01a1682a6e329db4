using System;
using System.Runtime.Serialization;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// FileNotFound exception. 
	/// </summary>
	/// <remarks>
	/// This exception is thrown when file does not exist on its location.
	///</remarks>
	[Serializable()]
	public class FileNotFoundException : Exception
	{
		private string file;
		private string path;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FileNotFoundException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public FileNotFoundException(string message)
			: base (message)
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected FileNotFoundException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
			// Keys must match GetObjectData. This type shares its name with
			// System.IO.FileNotFoundException, so the namespace decides which one a catch sees.
			file = info.GetString("file");
			path = info.GetString("path");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("file", this.file );
			info.AddValue("path", this.path );
		}

		public string File
		{
			get { return this.file; }
			set { this.file = value; }
		}

		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}
	}
}
