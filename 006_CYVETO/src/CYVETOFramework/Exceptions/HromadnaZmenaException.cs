using System;
using System.Data;
using System.Runtime.Serialization;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework.Exceptions
{
	/// <summary>
	/// Exception na hromadnou zmenu
	/// </summary>
	[Serializable()]
	public class HromadnaZmenaException : Exception
	{
		/// <summary>
		/// Pocet uspesne provedenych zmen
		/// </summary>
		private int pocetOK;
		/// <summary>
		/// Posledni sql prikaz, ktery se provadel na serveru.
		/// </summary>
		private string lastSqlCommand;
		/// <summary>
		/// UID nazev pro ulozeni.
		/// </summary>
		private string uid = Guid.NewGuid().ToString();
		/// <summary>
		/// Starts as a DBGuid built from a null string until a session is supplied.
		/// </summary>
		private DBGuid sessionID = (DBGuid)(string)null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public HromadnaZmenaException()
			: base()
		{ }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		public HromadnaZmenaException(string message)
			: base (message)
		{ }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="innerException"></param>
        /// <param name="SessionID"></param>
		public HromadnaZmenaException(string message, Exception innerException, DBGuid SessionID)
			: base (message, innerException)
		{
			sessionID = SessionID;
			// Looks up the last failed SQL command for this session as soon as the exception is
			// built.
			lastSqlCommand = CYVETODataProviderSingl_Proxy.GetLastExecErrorSqlCommand(sessionID);
		}

		protected HromadnaZmenaException(SerializationInfo info, StreamingContext context) 
			: base (info, context)
		{
			// Reads back the keys written by GetObjectData, and the names must stay in step.
			lastSqlCommand = info.GetString("lastSqlCommand");
			pocetOK = Convert.ToInt32(info.GetString("pocetOK"));
			sessionID = (DBGuid)info.GetString("sessionID");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("lastSqlCommand", this.lastSqlCommand);
			info.AddValue("pocetOK", this.pocetOK);
			info.AddValue("sessionID", this.sessionID);
		}

		/// <summary>
		/// Pocet uspesne provedenych zmen
		/// </summary>
		public int PocetOK
		{
			get { return this.pocetOK; }
			set { this.pocetOK = value; }
		}

		/// <summary>
		/// UID nazev pro ulozeni.
		/// </summary>
		public string UID
		{
			get { return this.uid; }
			set { this.uid = value; }
		}

		/// <summary>
		/// SessionID
		/// </summary>
		public DBGuid SessionID
		{
			get { return this.sessionID; }
			set { this.sessionID = value; }
		}

		/// <summary>
		/// Zde se predava posledni sql prikaz
		/// </summary>
		public string LastSqlCommand
		{
			// Read-only. It is set only by the session constructor or by deserialization.
			get { return this.lastSqlCommand; }
		}

	}
}
