/*
 * Holds one error-log record as DB-typed fields and moves it to and from the database through the
 * base class under the SQL object name cErrorLog. ServerLoad fills every field from the first row
 * of the dataset loaded by key, and ServerSave copies each field into the row of an empty dataset
 * and saves it. Most properties check access per field: a denied read returns that type's
 * AccessDeny value and a denied write is ignored without error. Session_ID and SPID skip these
 * checks.
 */
using CYVETO.Sys.Data;
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	[Serializable]
	public class cErrorLog : SmallBaseObject 
	{

		/// <summary>
		/// Each field maps to the column of the same name in ServerLoad and ServerSave; apart from
		/// session_id and spid, the name is also the key passed to IsAccessRead and IsAccessWrite.
		/// </summary>
		private DBGuid session_id;
		private DBDateTime errorDateTime;
		private DBString pcName;
		private DBString userName;
		private DBString agenda;
		private DBString className;
		private DBString procName;
		private DBInt line;
		private DBString sqlCommand;
		private DBString hlUradovaHL;
		private DBString errorType;
		private DBString osVersion;
		private DBString errorMessage;
		private DBString callStack;
		private DBInt sqlMessageNumber;
		private DBInt spid;
		private DBString port;
		private DBString sqlServer;
		private DBString sqlProcName;
		
		/// <summary>
		/// Only passes the session id to the base; no field is given a value here.
		/// </summary>
		public cErrorLog(DBGuid sId)
			: base(sId)
		{

		}	

		public override string SQLObjectName
		{
			get { return "cErrorLog"; }
		}

		/// <summary>
		/// method loads data from DB by primary key
		/// </summary>
		/// <param name="Guid">Primary key of table/view in string format</param>
		public override void ServerLoad(string Guid)
		{
			// If the first table has no row, Rows[0] throws before any field is set.
			DataSet data = LoadDataset(Guid);

			// Each column is read through ToString and then converted by the DB type's string
			// cast, so a DBNull arrives as an empty string and that cast decides what it becomes.
			ID = data.Tables[0].Rows[0]["ID"].ToString();
			errorDateTime = (DBDateTime)data.Tables[0].Rows[0]["errorDateTime"].ToString();
			pcName = (DBString)data.Tables[0].Rows[0]["pcName"].ToString();
			userName = (DBString)data.Tables[0].Rows[0]["userName"].ToString();
			agenda = (DBString)data.Tables[0].Rows[0]["agenda"].ToString();
			className = (DBString)data.Tables[0].Rows[0]["className"].ToString();
			procName = (DBString)data.Tables[0].Rows[0]["procName"].ToString();
			// Numeric columns also pass through text: an int 42 becomes "42", which the DBInt cast
			// then converts.
			line = (DBInt)data.Tables[0].Rows[0]["line"].ToString();
			errorType = (DBString)data.Tables[0].Rows[0]["errorType"].ToString();
			errorMessage = (DBString)data.Tables[0].Rows[0]["errorMessage"].ToString();
			callStack = (DBString)data.Tables[0].Rows[0]["callStack"].ToString();
			sqlMessageNumber = (DBInt)data.Tables[0].Rows[0]["sqlMessageNumber"].ToString();
			sqlServer = (DBString)data.Tables[0].Rows[0]["sqlServer"].ToString();
			port = (DBString)data.Tables[0].Rows[0]["port"].ToString();
			sqlProcName = (DBString)data.Tables[0].Rows[0]["sqlProcName"].ToString();
			session_id = (DBGuid)data.Tables[0].Rows[0]["session_id"].ToString();
			spid = (DBInt)data.Tables[0].Rows[0]["spid"].ToString();
			sqlCommand = (DBString)data.Tables[0].Rows[0]["sqlCommand"].ToString();
			osVersion = (DBString)data.Tables[0].Rows[0]["osVersion"].ToString();
			hlUradovaHL = (DBString)data.Tables[0].Rows[0]["hlUradovaHL"].ToString();
		}

		/// <summary>
		/// method saves data to DB
		/// </summary>
		public override void ServerSave()
		{
			// Assumes FillEmpty supplies at least one row in its first table, which every field is
			// copied into.
			DataSetMain ds = FillEmpty();
			DataRow row = ds.Tables[0].Rows[0];
			// Values are assigned by column name, so the order of these lines does not matter.
			row["errorDateTime"] = errorDateTime.Value;
			row["pcName"] = pcName.Value;
			row["userName"] = userName.Value;
			row["agenda"] = agenda.Value;
			row["className"] = className.Value;
			row["procName"] = procName.Value;
			row["line"] = line.Value;
			row["errorType"] = errorType.Value;
			row["errorMessage"] = errorMessage.Value;
			row["callStack"] = callStack.Value;
			row["sqlMessageNumber"] = sqlMessageNumber.Value;
			row["sqlServer"] = sqlServer.Value;
			row["port"] = port.Value;
			row["sqlProcName"] = sqlProcName.Value;
			row["session_id"] = session_id.Value;
			row["spid"] = spid.Value;
			row["sqlCommand"] = sqlCommand.Value;
			row["osVersion"] = osVersion.Value;
			row["hlUradovaHL"] = hlUradovaHL.Value;
			
			// Saved only after every column has been filled.
			SaveDataSet(ds);
		}

		/// <summary>
		/// No access check here, unlike most properties of this class.
		/// </summary>
		public DBGuid Session_ID
		{
			get { return session_id; }
			set { session_id = value; }
		}

		public DBDateTime ErrorDateTime
		{
			get {
				// Read access is checked by field name on every call; on denial the AccessDeny
				// marker comes back instead of the stored value, so callers must test for it
				// rather than expect an exception.
				if (IsAccessRead("errorDateTime"))
				{
					return errorDateTime;
				}
				else
				{
					return (DBDateTime)DBDateTime.AccessDeny;
				} }
			set {
				// A denied write is dropped without error, and the field keeps its previous value.
				if (IsAccessWrite("errorDateTime"))
				{
					errorDateTime = value;
				}
			}
		}

		/// <summary>
		/// Same access pattern as ErrorDateTime, keyed by pcName.
		/// </summary>
		public DBString PCName
		{
			get {

				if (IsAccessRead("pcName"))
				{
					return pcName;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {

				if (IsAccessWrite("pcName"))
				{
					pcName = value;
				}
			}
		}

		public DBString UserName
		{
			get {
				if (IsAccessRead("userName"))
				{
					return userName;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("userName"))
				{
					userName = value;
				}
			}
		}

		public DBString Agenda
		{
			get {
				if (IsAccessRead("agenda"))
				{
					return agenda;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("agenda"))
				{
					agenda = value;
				}
			}
		}

		public DBString ClassName
		{
			get {
				if (IsAccessRead("className"))
				{
					return className;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("className"))
				{
					className = value;
				}
			}
		}

		public DBString ProcName
		{
			get {
				if (IsAccessRead("procName"))
				{
					return procName;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("procName"))
				{
					procName = value;
				}
			}
		}

		/// <summary>
		/// DBInt has its own AccessDeny marker, returned when the key line is not readable.
		/// </summary>
		public DBInt Line
		{
			get {
				if (IsAccessRead("line"))
				{
					return line;
				}
				else
				{
					return (DBInt)DBInt.AccessDeny;
				} }
			set {
				if (IsAccessWrite("line"))
				{
					line = value;
				}
			}
		}

		/// <summary>
		/// SqlCommand uses the same pattern; a denied write leaves the command text stored by
		/// ServerLoad unchanged.
		/// </summary>
		public DBString SqlCommand
		{
			get {
				if (IsAccessRead("sqlCommand"))
				{
					return sqlCommand;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("sqlCommand"))
				{
					sqlCommand = value;
				}
			}
		}

		public DBString HlUradovaHL
		{
			get {
				if (IsAccessRead("hlUradovaHL"))
				{
					return hlUradovaHL;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("hlUradovaHL"))
				{
					hlUradovaHL = value;
				}
			}
		}

		public DBString ErrorType
		{
			get {
				if (IsAccessRead("errorType"))
				{
					return errorType;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("errorType"))
				{
					errorType = value;
				}
			}
		}

		public DBString OsVersion
		{
			get {
				if (IsAccessRead("osVersion"))
				{
					return osVersion;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("osVersion"))
				{
					osVersion = value;
				}
			}
		}

		public DBString ErrorMessage
		{
			get {
				if (IsAccessRead("errorMessage"))
				{
					return errorMessage;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("errorMessage"))
				{
					errorMessage = value;
				}
			}
		}

		public DBString CallStack
		{
			get {
				if (IsAccessRead("callStack"))
				{
					return callStack;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("callStack"))
				{
					callStack = value;
				}
			}
		}

		public DBInt SqlMessageNumber
		{
			get {
				if (IsAccessRead("sqlMessageNumber"))
				{
					return sqlMessageNumber;
				}
				else
				{
					return (DBInt)DBInt.AccessDeny;
				} }
			set {
				if (IsAccessWrite("sqlMessageNumber"))
				{
					sqlMessageNumber = value;
				}
			}
		}

		/// <summary>
		/// Like Session_ID, SPID skips the access checks and can always be read and written.
		/// </summary>
		public DBInt SPID
		{
			get { return spid; }
			set { spid = value; }
		}

		public DBString Port
		{
			get {
				if (IsAccessRead("port"))
				{
					return port;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("port"))
				{
					port = value;
				}
			}
		}

		public DBString SqlServer
		{
			get {
				if (IsAccessRead("sqlServer"))
				{
					return sqlServer;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("sqlServer"))
				{
					sqlServer = value;
				}
			}
		}

		/// <summary>
		/// Last access-checked property; its key sqlProcName is the same name used as the column
		/// when loading and saving.
		/// </summary>
		public DBString SqlProcName
		{
			get {
				if (IsAccessRead("sqlProcName"))
				{
					return sqlProcName;
				}
				else
				{
					return (DBString)DBString.AccessDeny;
				} }
			set {
				if (IsAccessWrite("sqlProcName"))
				{
					sqlProcName = value;
				}
			}
		}
	}
}
