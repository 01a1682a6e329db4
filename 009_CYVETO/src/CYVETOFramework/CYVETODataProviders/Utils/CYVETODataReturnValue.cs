/*
 * Defines the serializable value objects passed to and from the data-provider layer: connection
 * and login settings, request descriptions, results, transaction options, process-kill options and
 * transaction tracking records. A caller fills a CYVETODataProviderRequestParams with an object
 * name, a command type and parameters, and FullObjectName turns those into a database procedure
 * name. The answer comes back as a CYVETODataProviderReturnValue holding either a dataset or a row
 * count. Connection and auto-login settings share a base class that keeps the password only in
 * encrypted form, and each subclass chooses the cipher query type. CYVETOTransactionInfo counts
 * nested transaction levels and records which class and method touched the database and when.
 */
namespace CYVETO.CYVETOFramework.CYVETODataProviders.Utils
{
    using System;
    using System.Collections.Generic;

    using System.Xml.Serialization;
    using CYVETO.Sys.Data;
    using System.Data;
    using System.Runtime.Serialization;
    using CYVETO.CYVETOFramework.Security;

	/// <summary>
	/// Three values read back from a data store, all kept as strings; nothing here parses or
	/// formats them.
	/// </summary>
	[Serializable]
	public class GetDateAndDecimalInStringFromDataStoreReturnValue
	{
		public string Date1;
		public string Date2;
		public string Number;
	}
	
	/// <summary>
	/// Connection identity that can be shown outside the session; the two flags decide whether the
	/// server and database names are kept at all.
	/// </summary>
	[Serializable]
    public class SessionConnectPublicInfo
    {
        public string DBServerName;

        public string DBName;

        public bool UseSettingsForNonLoggedUsers;

        public bool StateServer;

        /// <summary>
        /// UseSettingsForNonLoggedUsers - true - nemělo by si vyžádat loginName a password 
        /// </summary>
        public SessionConnectPublicInfo(string dbServerName, string dbName, bool stateServer = false, bool useSettingsForNonLoggedUsers =false)
        {
            StateServer = stateServer;
            UseSettingsForNonLoggedUsers = useSettingsForNonLoggedUsers;
            // The names are stored only when both flags are false. With a state server or with
            // non-logged-user settings they stay null, e.g. ("srv", "db", stateServer: true)
            // leaves DBServerName and DBName null. The non-short-circuit & gives the same result
            // as && here because both operands are plain bool values.
            if (!stateServer & !useSettingsForNonLoggedUsers)
            {
                DBServerName = dbServerName;
                DBName = dbName;
            }

        }

    }

    /// <summary>
    /// Pairs the public connection info with a string slot; the constructor sets only the info, and
    /// LastExecErrorSqlCommand starts null.
    /// </summary>
    [Serializable]
    public class SessionConnectInfoContainer
    {
        public SessionConnectPublicInfo SessionConnectInfoObject;

        public string LastExecErrorSqlCommand;

        public SessionConnectInfoContainer(SessionConnectPublicInfo sessionConnectInfoObject)
        {
            SessionConnectInfoObject = sessionConnectInfoObject;
        }
    }


    /// <summary>
    /// Result of one provider call: each constructor fills one of the two values and leaves the
    /// other null. Both getters are virtual and have no setters, so a subclass may supply the
    /// values another way.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderReturnValue
    {
        private CYVETO.Sys.Data.DataSetMain resultDataset;

        public CYVETODataProviderReturnValue(CYVETO.Sys.Data.DataSetMain resultDataset)
        {
            this.resultDataset = resultDataset;
        }

        public CYVETODataProviderReturnValue(int? rowCount)
        {
            // The field initializer for rowCount runs before this body, so the value assigned here
            // is what RowCount returns.
            this.rowCount = rowCount;
        }

        public virtual CYVETO.Sys.Data.DataSetMain ResultDataset
        {
            get { return resultDataset; }
        }

        private int? rowCount = null;

        public virtual int? RowCount
        {
            get { return rowCount; }
        }


    }

    /// <summary>
    /// Dictionary of public connection infos keyed by a caller-chosen string. Binary
    /// deserialization of a Dictionary subclass calls the (SerializationInfo, StreamingContext)
    /// constructor, so [Serializable] round trips need it.
    /// </summary>
    [Serializable]
    public class SessionConnectInfoCollection : Dictionary<string, SessionConnectPublicInfo>
    {

        public SessionConnectInfoCollection() : base() {; }

        public SessionConnectInfoCollection(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
    
    }

    /// <summary>
    /// Named values sent with a request; values are typed object, so the receiver must know each
    /// value's type.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderRequestAdditionalParams : Dictionary<string, object>
    {

        public CYVETODataProviderRequestAdditionalParams() : base() { ; }

        public CYVETODataProviderRequestAdditionalParams(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
        /// <summary>
        /// Builds a one-entry dictionary; a null name makes Dictionary.Add throw
        /// ArgumentNullException.
        /// </summary>
        public CYVETODataProviderRequestAdditionalParams(string oneParameterName, object oneParameterValue) : this()
        {
            
            this.Add(oneParameterName, oneParameterValue);
        }

    }


    /// <summary>
    /// Describes one data-provider call: the database object, the kind of command, extra
    /// parameters, a timeout and the calling class and method names.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderRequestParams
    {
        /// <summary>
        /// Action values are distinct bits (1, 2, 4, 8, 16), although the enum has no [Flags]
        /// attribute.
        /// </summary>
        [Serializable]
        public enum CYVETODataProviderRequestActionEnum
        {
            GetData = 1
        ,
            GetRowsCount = 2
        ,
            ExecuteNonQuery = 4
        ,
            Store = 8
        ,
            StoreRowscount = 16
        }

        /// <summary>
        /// Command kinds, also distinct bits. FullObjectName compares them with ==, and in its last
        /// branch the lower-cased member name becomes the procedure suffix, so renaming a member
        /// changes the procedure that gets called.
        /// </summary>
        public enum CYVETOCommandTypeEnum
        {
            Select = 1
            ,
            Insert = 2
            ,
            Update = 4
            ,
            Delete = 8
            ,
            Custom = 16
            ,
            _BeginTransaction = 32
            ,
			_CommitTransaction = 64
			,
			_RollbackTransaction = 128
			,
			Procedure = 256
			,
			StoredProcedure = 512
			,
			ExecuteCommand = 1024
			,
			ExecuteCommandScalarThisFirst = 2048
		};

		/// <summary>
		/// Select is the default, so a request that never sets CommandType maps to
		/// dsp_&lt;ObjectName&gt;_select.
		/// </summary>
		private CYVETOCommandTypeEnum commandType = CYVETOCommandTypeEnum.Select;

		private string objectName;

		private CYVETODataProviderRequestAdditionalParams parameters;

		private int timeoutInSec;

        public string ObjectName
        {
			get { return objectName; }
			set { objectName = value; }
        }

		public string ClassName { get; set; }
		
		public string BaseMethodName { get; set; }

		public string CallFromMethodName { get; set; }

		public CYVETODataProviderRequestAdditionalParams Parameters
        {
			get { return parameters; }
			set { parameters = value; }
        }

        /// <summary>
        /// Creates the dictionary on first use and writes through the indexer, so setting the same
        /// name twice keeps the last value instead of throwing as Add would.
        /// </summary>
        public void SetParam(string paramName, object value)
        {
            if (parameters == null) parameters = new CYVETODataProviderRequestAdditionalParams();
            parameters[paramName] = value; 
        }

		public CYVETOCommandTypeEnum CommandType
		{
			get { return commandType; }
			set { commandType = value; }
		}

		/// <summary>
		/// Kept out of XML because it is rebuilt from ObjectName and CommandType on every read.
		/// </summary>
		[XmlIgnore()]
		public string FullObjectName
		{
			get
			{
				string dbObjectName;
                // A Custom command uses ObjectName unchanged. Every other type builds a procedure
                // name, e.g. ObjectName "Person" with Update gives "dsp_Person_update", and
                // _BeginTransaction gives "dsp_Person__begintransaction".
                // Procedure, StoredProcedure and ExecuteCommand also name the procedure in full;
                // ExecuteCommandScalarThisFirst reads through the select procedure (the provider
                // tries ObjectName itself first).
                if (commandType == CYVETOCommandTypeEnum.Custom || commandType == CYVETOCommandTypeEnum.Procedure
                    || commandType == CYVETOCommandTypeEnum.StoredProcedure || commandType == CYVETOCommandTypeEnum.ExecuteCommand)
                {
                    dbObjectName = objectName;                    
                }
                else if (commandType == CYVETOCommandTypeEnum.ExecuteCommandScalarThisFirst)
                {
                    // Only the suffix is lower-cased and ObjectName keeps its case, e.g. "Order"
                    // gives "dsp_Order_select".
                    dbObjectName = "dsp" + "_" + objectName + "_" + CYVETOCommandTypeEnum.Select.ToString().ToLower();
                }
                else
                {
                    // Enum ToString yields the member name, e.g. Delete gives "delete". A null
                    // ObjectName gives "dsp__delete" because string concatenation treats null as
                    // empty.
                    dbObjectName = "dsp" + "_" + objectName + "_" + commandType.ToString().ToLower();
                }

				return dbObjectName;
			}
		}

		/// <summary>
		/// Zero unless set; this class enforces no range.
		/// </summary>
		public int TimeoutInSec
		{
			get { return timeoutInSec; }
			set { timeoutInSec = value; }
		}



    }


    /// <summary>
    /// Transaction options handed to the provider: isolation level and transaction name.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderTranParams
    {
        public enum CYVETOIsolationLevelEnum
        {
            ReadUncommitted = 1,
            ReadCommitted   = 2,
            /// <summary>
            /// Second name for the same value 2, so both spellings compare equal and both parse
            /// from text.
            /// </summary>
            ReadCommited    = ReadCommitted
        }

        /// <summary>
        /// Defaults to ReadCommitted, with the transaction name "CYVETOTransaction".
        /// </summary>
        CYVETOIsolationLevelEnum isolationLevel = CYVETOIsolationLevelEnum.ReadCommitted;

        public CYVETOIsolationLevelEnum IsolationLevel
        {
            get { return isolationLevel; }
            set { isolationLevel = value; }
        }

        string transactionName = "CYVETOTransaction";

        public string TransactionName
        {
            get { return transactionName; }
            set { transactionName = value; }
        }

    }

    /// <summary>
    /// Options for ending running database work: by session, by object name, for a whole session or
    /// for all sessions. Nothing here checks that the flags and the session id agree.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderKillProcessParams
    {

        public DBGuid SessionId
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        /// <summary>
        /// Starts from DBGuid's conversion of a null string rather than from the type's default
        /// value.
        /// </summary>
        DBGuid sessionId = (string)null;

        public string KillOnlyObjecName
        {
            get { return killOnlyObjecName; }
            set { killOnlyObjecName = value; }
        }

        string killOnlyObjecName;


        public string Executor
        {
            get { return executor; }
            set { executor = value; }
        }

        string executor;

        public bool AllForSessionId
        {
            get { return allForSessionId; }
            set { allForSessionId = value; }
        }

        bool allForSessionId = false;

        public bool AllForAllSessionIds
        {
            get { return allForAllSessionIds; }
            set { allForAllSessionIds = value; }
        }

        bool allForAllSessionIds = false;


    }


    /// <summary>
    /// Base class for stored connection-like settings. Subclasses must override deCryptQueryType,
    /// ID and Description, because the base getters throw NotImplementedException; without the
    /// first override, reading or writing Password fails the same way.
    /// </summary>
    [Serializable]
    public abstract class CYVETODataProviderActionParamsBase
    {
        string alias;

        /// <summary>
        /// Used for manual dataprovider creation. This alias must be unique. Property ID return Alias
        /// </summary>
        [XmlAttribute()]
        public string Alias
        {
            get { return alias; }
            set { alias = value; }
        }


        string dbServerName;

        public string DBServerName
        {
            get { return dbServerName; }
            set { dbServerName = value; }
        }

        string dbName;

        public string DBName
        {
            get { return dbName; }
            set { dbName = value; }
        }

        string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// Excluded from XML, so serialized settings carry only CryptedPassword. Each get decrypts
        /// again and each set encrypts again with a new Cipher, both using the subclass's
        /// deCryptQueryType.
        /// </summary>
        [XmlIgnore()]
        public string Password
        {
            get 
            {
                string decryptedPassword = null;

                // Null or empty ciphertext gives a null password without using the cipher.
                if (!string.IsNullOrEmpty(cryptedPassword))
                {
                    CYVETO.CYVETOFramework.Security.Cipher c = new CYVETO.CYVETOFramework.Security.Cipher();
                    decryptedPassword = c.Decrypt(cryptedPassword, deCryptQueryType);
                }

                return decryptedPassword;
            }
            set 
            {
                // A null or empty value leaves CryptedPassword unchanged, so this setter cannot
                // clear a stored password; assigning CryptedPassword null does that.
                if (!string.IsNullOrEmpty(value))
                {
                    CYVETO.CYVETOFramework.Security.Cipher c = new CYVETO.CYVETOFramework.Security.Cipher();
                    cryptedPassword = c.Encrypt(value, deCryptQueryType);
                }

            }
        }

        protected virtual CYVETO.CYVETOFramework.Security.Cipher.DeCryptQueryTypeEnum deCryptQueryType
        {
            get { throw new NotImplementedException();}
        }

        string cryptedPassword;

        /// <summary>
        /// Holds the ciphertext. Writing it directly bypasses encryption, so the value must already
        /// be in the form Decrypt expects for the subclass's query type.
        /// </summary>
        public string CryptedPassword
        {
            get { return cryptedPassword; }
            set { cryptedPassword = value; }
        }
        

        [XmlIgnore()]
        public virtual string ID
        {
            get { throw new NotImplementedException(); }
        }

        [XmlIgnore()]
        public virtual string Description
        {
            get { throw new NotImplementedException(); }
        }

    }


    /// <summary>
    /// Auto-login settings identified by Alias alone; ID and Description both return it, so an
    /// unset Alias gives null for both.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderAutoLoginParams : CYVETODataProviderActionParamsBase
    {
        /// <summary>
        /// alias
        /// </summary>
        public override string ID
        {
            get
            {
                return Alias;
            }
        }

        public override string Description
        {
            get
            {
                return Alias;
            }
        }

        /// <summary>
        /// Passwords of this class are encrypted and decrypted with the DALogin query type.
        /// </summary>
        protected override CYVETO.CYVETOFramework.Security.Cipher.DeCryptQueryTypeEnum deCryptQueryType
        {
            get
            {
                return CYVETO.CYVETOFramework.Security.Cipher.DeCryptQueryTypeEnum.DALogin;
            }
        }

    }


    /// <summary>
    /// Connection settings for one server and database, identified by the lower-cased
    /// server/database pair.
    /// </summary>
    [Serializable]
    public class CYVETODataProviderConnectionParams : CYVETODataProviderActionParamsBase
    {
        /// <summary>
        /// Trims and lower-cases both parts and joins them with '/', e.g. (" SQL01 ", "Main") gives
        /// "sql01/main". A null or empty part throws a plain Exception before any trimming.
        /// </summary>
        public static string GetCYVETOProviderIdentifier(string dbServerName, string dbName)
        {
            if (string.IsNullOrEmpty(dbServerName)) throw new Exception("dbServerName cannot be empty");

            if (string.IsNullOrEmpty(dbName)) throw new Exception("dbName cannot be empty");

            string result = dbServerName.Trim().ToLower() + "/" + dbName.Trim().ToLower();
            return result;
        }


        /// <summary>
        /// (DBServerName/DBName), tolower(srv)+/tolower(db)
        /// </summary>
        [XmlIgnore()]
        public override string ID
        {
            get
            {
                // Computed on every read, so it throws while either DBServerName or DBName is
                // empty.
                return GetCYVETOProviderIdentifier(this.DBServerName, this.DBName);
            }
        }

        /// <summary>
        /// Display text only; unlike ID it does not throw on missing names, e.g. both null gives
        /// "DBServerName= and DBName=".
        /// </summary>
        public override string Description
        {
            get
            {
                return "DBServerName=" + DBServerName + " and DBName=" + DBName;
            }
        }



        /// <summary>
        /// Provider kinds as distinct bits; MSSQLServer is the default set below.
        /// </summary>
        public enum CYVETODataProviderTypeEnum
        {
            MSSQLServer = 1
            ,
            Oracle = 2
            ,
            XMLFile = 4
            ,
            ADONET = 8
        }

        private CYVETODataProviderTypeEnum cyvetoDataProviderType = CYVETODataProviderTypeEnum.MSSQLServer;

        public CYVETODataProviderTypeEnum CYVETODataProviderType
        {
            get { return cyvetoDataProviderType; }
            set { cyvetoDataProviderType = value; }
        }

        private bool useWindowsAuthentication;

        public bool UseWindowsAuthentication
        {
            get { return useWindowsAuthentication; }
            set { useWindowsAuthentication = value; }
        }

        /// <summary>
        /// Both timeouts default to 1200 seconds, which is 20 minutes.
        /// </summary>
        private int requestTimeoutInSec = 1200;

        public int RequestTimeoutInSec
        {
            get { return requestTimeoutInSec; }
            set { requestTimeoutInSec = value; }
        }

        private int connectionTimeoutInSec = 1200;

        public int ConnectionTimeoutInSec
        {
            get { return connectionTimeoutInSec; }
            set { connectionTimeoutInSec = value; }
        }

        /// <summary>
        /// Defaults to true; this class only stores it.
        /// </summary>
        private bool connectionReset = true;

        public bool ConnectionReset
        {
            get { return connectionReset; }
            set { connectionReset = value; }
        }

        private string dbDataProviderName = "CYVETODataProvider";

        public string DBDataProviderName
        {
            get { return dbDataProviderName; }
            set { dbDataProviderName = value; }
        }

        /// <summary>
        /// This flag and UseForNonLoggedUsers have counterparts in SessionConnectPublicInfo's
        /// constructor, where either one being true drops the server and database names.
        /// </summary>
        private bool stateServer;

        
        
        public bool StateServer
        {
            get { return stateServer; }
            set { stateServer = value; }
        }
       
        
        private bool useForNonLoggedUsers;

        public bool UseForNonLoggedUsers
        {
            get { return useForNonLoggedUsers; }
            set { useForNonLoggedUsers = value; }
        }



        /// <summary>
        /// Passwords of this class use the DACommon query type, not the DALogin type of the
        /// auto-login subclass.
        /// </summary>
        protected override CYVETO.CYVETOFramework.Security.Cipher.DeCryptQueryTypeEnum deCryptQueryType
        {
            get
            {
                return CYVETO.CYVETOFramework.Security.Cipher.DeCryptQueryTypeEnum.DACommon;
            }
        }

    
    }

    /// <summary>
    /// Separator characters for flattening tables into a string: U+0010 between rows and U+0011
    /// between columns. Both are control characters, not printable ones.
    /// </summary>
    public class StringSerialization
    {
        public const char  ColumnsCharSeparator
                    = '\u0011';
        public const char RowsCharSeparator
                    = '\u0010';

    }



    /// <summary>
    /// Tracks one transaction across provider calls: its identity, nesting depth, timestamps, state
    /// and a log of the calls made inside it.
    /// </summary>
    [Serializable]
    public class CYVETOTransactionInfo
    {
        public CYVETOTransactionInfo()
        {
            TransactionId = Guid.Empty;
        }

        /// <summary>
        /// Clone without cloning copy of this CYVETOTransactionInfo.
        /// </summary>
        public CYVETOTransactionInfo Clone()
        {
            // Copies every property into a new object; the call log is copied entry by entry with
            // each entry's own Clone, so changes to the copy's list do not reach the original.
            CYVETOTransactionInfo newCYVETOTransactionInfo = new CYVETOTransactionInfo();
            newCYVETOTransactionInfo.TransactionId = this.TransactionId;
            
            newCYVETOTransactionInfo.SessionId = this.SessionId;
            newCYVETOTransactionInfo.DBServerName = this.DBServerName;
            newCYVETOTransactionInfo.DBName = this.DBName;

            newCYVETOTransactionInfo.TransactionCout = this.TransactionCout;
            newCYVETOTransactionInfo.TransactionCoutMax = this.TransactionCoutMax;
            newCYVETOTransactionInfo.TransactionInit = this.TransactionInit;
            newCYVETOTransactionInfo.TransactionStart = this.TransactionStart;
            newCYVETOTransactionInfo.TransactionEnd = this.TransactionEnd;
            newCYVETOTransactionInfo.TransactionState = this.TransactionState;


            // An empty source list leaves the copy's list null, not empty.
            if (this.ListOfClassesAndMethods != null && this.ListOfClassesAndMethods.Count > 0)
            {
                newCYVETOTransactionInfo.ListOfClassesAndMethods = new System.Collections.Generic.List<CYVETOTransactionInfo_ClassMethod>();
                foreach (var clsMethod in this.ListOfClassesAndMethods)
	            {
                    newCYVETOTransactionInfo.ListOfClassesAndMethods.Add(clsMethod.Clone());
	            }                
            }
            return newCYVETOTransactionInfo;
        }


        public Guid TransactionId { get; set; }

        public DBGuid SessionId { get; set; }
        public string DBServerName { get; set; }
        public string DBName { get; set; }

        /// <summary>
        /// Values are distinct bits, with _ = 0 as the unset state.
        /// </summary>
        public enum TransactionStateEnum
        {
            _ = 0,
            WaitForBeginn = 1,
            Beginned = 2,
            Commited = 4,
            Rollbacked = 8,
        }

        private int transactionCout;

        public virtual int TransactionCout
        {
            get { return transactionCout; }
            // Each write also raises TransactionCoutMax to the highest count seen, e.g. writing 1,
            // 2 and then 1 leaves the count at 1 and the max at 2. This setter never lowers the
            // max, but the max's own setter can.
            set { transactionCout = value; TransactionCoutMax = Math.Max(this.TransactionCoutMax, value); }
        }

        /// <summary>
        /// DefaultValue assigns nothing; the property starts at 0 like any int, and the attribute
        /// lets XmlSerializer skip writing it while it is 0.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public virtual int TransactionCoutMax { get; set; }


        public virtual bool IsInTransaction
        {
            get
            {
                // True for any positive count; zero or a negative count reads as not in a
                // transaction.
                return this.TransactionCout > 0;
            }
        }

        public DateTime? TransactionInit { get; set; }

        public DateTime? TransactionStart { get; set; }

        public DateTime? TransactionEnd { get; set; }

        /// <summary>
        /// The attribute lets XmlSerializer leave the state out while it is _. A value read back
        /// without it is also _, since that is the enum's zero.
        /// </summary>
        [System.ComponentModel.DefaultValue(TransactionStateEnum._)]
        public TransactionStateEnum TransactionState { get; set; }

        /// <summary>
        /// Null until the first AddClassAndMethodName call or an explicit assignment.
        /// </summary>
        public List<CYVETOTransactionInfo_ClassMethod> ListOfClassesAndMethods { get; set; }

        /// <summary>
        /// Store ClassAndMethodName into transaction info.
        /// </summary>
        public void AddClassAndMethodName(string className, string methodName, string callFromMethodName, string dbProcedureName, DateTime startTime, DateTime? endTime)
        {
            // Creates the list lazily, so entries can be added without setting it first;
            // duplicates are kept, one entry per call.
            if (this.ListOfClassesAndMethods == null) this.ListOfClassesAndMethods = new List<CYVETOTransactionInfo_ClassMethod>();

            this.ListOfClassesAndMethods.Add(new CYVETOTransactionInfo_ClassMethod(className, methodName, callFromMethodName, dbProcedureName, startTime, endTime));
        }

    }

    /// <summary>
    /// One log entry: the class and method that ran, the method it was called from, the procedure
    /// it named, and its start and end times. EndTime is nullable, so an entry can be stored
    /// without an end.
    /// </summary>
    [Serializable]
    public class CYVETOTransactionInfo_ClassMethod
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the type.
        /// </summary>
        public CYVETOTransactionInfo_ClassMethod()
        {
        }

        public CYVETOTransactionInfo_ClassMethod(string className, string methodName, string callFromMethodName, string dbProcedureName, DateTime startTime, DateTime? endTime)
        {
            this.ClassName = className;
            this.MethodName = methodName;
            this.CallFromMethodName = callFromMethodName;
            this.DBProcedureName = dbProcedureName;
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        /// <summary>
        /// Strings are shared and DateTime values are copied, so assigning a property later on
        /// either object does not affect the other.
        /// </summary>
        public CYVETOTransactionInfo_ClassMethod Clone()
        {
            return new CYVETOTransactionInfo_ClassMethod(this.ClassName, this.MethodName, this.CallFromMethodName, this.DBProcedureName, this.StartTime, this.EndTime);           
        }

        public string ClassName { get; set; }

        public string MethodName { get; set; }

        public string CallFromMethodName { get; set; }

        public string DBProcedureName { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime? EndTime { get; set; }


    }

    
}
