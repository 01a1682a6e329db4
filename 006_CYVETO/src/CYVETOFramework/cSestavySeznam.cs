/*
 * Holds one row of a report list, stored under the SQL object name cSestavySeznam with a separate
 * history object. ServerLoadMDA copies the first row of the loaded dataset into typed fields,
 * going through each column's string form. ServerSaveMDA writes those fields back into an empty
 * row from FillEmpty and passes the dataset to SaveDataSet. Every public property reaches its
 * field only after a per-column access check, which uses the lower-case column name as the key. A
 * denied read returns the type's AccessDeny value, and a denied write is dropped without any
 * signal.
 */
namespace CYVETO.CYVETOFramework
{
	using System;

	/// <summary>
	/// Summary description for cSestavySeznam.
	/// </summary>
	[Serializable]
	public class cSestavySeznam : SmallHistoricObject
	{
		/// <summary>
		/// Each field maps one-to-one to the dataset column with the same lower-case name used in
		/// load, save and the access checks, so renaming one means changing all four places.
		/// </summary>
		private DBString kodSestava;
		private DBString kodModul;
		private DBString poradi;
		private DBGuid idParent;
		private DBString text;
		private DBString uzivatelskyText;
		private DBString pathRpt;
		private DBString iDproc;
		private DBString cisloSestavy;
		/// <summary>
		/// Only obecnaSestava, portrait and posilatParametr have an initial value of false before
		/// any load. userDefined, web and the string and guid fields have no initializer.
		/// </summary>
		private DBBool obecnaSestava = (DBBool)false;
		private DBString guidProPravo;
		private DBString oIDoplnSestavuClassName;
		private DBString oIDoplnSestavuDllName;
		private DBBool portrait = (DBBool)false;
		private DBBool posilatParametr = (DBBool)false;
		private DBString sideProcesing;
		private DBBool userDefined;
		private DBGuid cSestavySeznam_id_filter;
		private DBBool web;

		/// <summary>
		/// The session id is passed to the base class, which uses it for loading, saving and access
		/// checks.
		/// </summary>
		public cSestavySeznam(DBGuid sId):base(sId)
		{

		}

		/// <summary>
		/// This returns a fixed true for the base class to read. The class has no logic of its own
		/// tied to it.
		/// </summary>
		public override bool NeukladatPokudNeniZjistenaZmena
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// This is also a fixed true for the base class. It is separate from the history object
        /// name below.
        /// </summary>
        public override bool UseHistoryVratMaxPoradoveCisloZmeny
        {
            get
            {
                return true;
            }
        }
		
		/// <summary>
		/// This names the SQL object used for history rows, while SQLObjectName names the main
		/// object.
		/// </summary>
		public override string SQLObjectNameOfHistory
		{
			get
			{
				return "cSestavySeznamHistoryMDA";
			}
		}

		public override string SQLObjectName
		{
			get
			{
				return "cSestavySeznam";
			}
		}

		/// <summary>
		/// Only row 0 of table 0 is read. When the dataset has no rows, Rows[0] throws
		/// IndexOutOfRangeException before any field is set.
		/// </summary>
		protected override void ServerLoadMDA(string Guid)
		{
		    System.Data.DataSet ds = this.LoadDataset(Guid);
		    // The base ID is set first from the id column. It is the only value that goes to the
		    // base class instead of a local field.
		    ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.kodSestava = (DBString) ds.Tables[0].Rows[0]["kodSestava"].ToString();
            this.kodModul = (DBString) ds.Tables[0].Rows[0]["kodModul"].ToString();
            this.poradi = (DBString) ds.Tables[0].Rows[0]["poradi"].ToString();
            // A database NULL becomes an empty string through DBNull.ToString, so every field here
            // is converted from text, and a NULL arrives as an empty string.
            this.idParent = (DBGuid) ds.Tables[0].Rows[0]["idParent"].ToString();
            this.text = (DBString) ds.Tables[0].Rows[0]["text"].ToString();
            this.uzivatelskyText = (DBString) ds.Tables[0].Rows[0]["uzivatelskyText"].ToString();
            this.pathRpt = (DBString) ds.Tables[0].Rows[0]["pathRpt"].ToString();
            this.iDproc = (DBString) ds.Tables[0].Rows[0]["iDproc"].ToString();
            this.cisloSestavy = (DBString) ds.Tables[0].Rows[0]["cisloSestavy"].ToString();
            // Booleans also go through their text form, for example "True", before the explicit
            // DBBool conversion.
            this.obecnaSestava = (DBBool) ds.Tables[0].Rows[0]["obecnaSestava"].ToString();
            this.guidProPravo = (DBString) ds.Tables[0].Rows[0]["guidProPravo"].ToString();
            this.oIDoplnSestavuClassName = (DBString) ds.Tables[0].Rows[0]["oIDoplnSestavuClassName"].ToString();
            this.oIDoplnSestavuDllName = (DBString) ds.Tables[0].Rows[0]["oIDoplnSestavuDllName"].ToString();
            this.portrait = (DBBool) ds.Tables[0].Rows[0]["portrait"].ToString();
            this.posilatParametr = (DBBool) ds.Tables[0].Rows[0]["posilatParametr"].ToString();
            this.sideProcesing = (DBString) ds.Tables[0].Rows[0]["sideProcesing"].ToString();
            this.userDefined = (DBBool) ds.Tables[0].Rows[0]["userDefined"].ToString();
            // The filter id is converted the same way as idParent, so a NULL reaches DBGuid as an
            // empty string.
            this.cSestavySeznam_id_filter = (DBGuid) ds.Tables[0].Rows[0]["cSestavySeznam_id_filter"].ToString();
            this.web = (DBBool) ds.Tables[0].Rows[0]["web"].ToString();
        }

		protected override void ServerSaveMDA()
		{
		    // FillEmpty supplies the dataset shape, and the code fills only its first row. The id
		    // column is not assigned here.
		    CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty();
		    System.Data.DataRow dr = ds.Tables[0].Rows[0];
            // Fields are read directly, not through the properties, so saving does not run the
            // per-column access checks.
            dr["kodSestava"] = this.kodSestava.Value;
            dr["kodModul"] = this.kodModul.Value;
            dr["poradi"] = this.poradi.Value;
            dr["idParent"] = this.idParent.Value;
            dr["text"] = this.text.Value;
            dr["uzivatelskyText"] = this.uzivatelskyText.Value;
            dr["pathRpt"] = this.pathRpt.Value;
            dr["iDproc"] = this.iDproc.Value;
            dr["cisloSestavy"] = this.cisloSestavy.Value;
            dr["obecnaSestava"] = this.obecnaSestava.Value;
            dr["guidProPravo"] = this.guidProPravo.Value;
            dr["oIDoplnSestavuClassName"] = this.oIDoplnSestavuClassName.Value;
            dr["oIDoplnSestavuDllName"] = this.oIDoplnSestavuDllName.Value;
            dr["portrait"] = this.portrait.Value;
            dr["posilatParametr"] = this.posilatParametr.Value;
            dr["sideProcesing"] = this.sideProcesing.Value;
            dr["userDefined"] = this.userDefined.Value;
            dr["cSestavySeznam_id_filter"] = this.cSestavySeznam_id_filter.Value;
            dr["web"] = this.web.Value;
            // The completed dataset goes to the base SaveDataSet, which does the actual
            // persistence.
            base.SaveDataSet(ds);
        }

		/// <summary>
		/// Every property below follows this pattern: the getter checks IsAccessRead and the setter
		/// checks IsAccessWrite, both keyed by the column name string.
		/// </summary>
		public DBString KodSestava
		{
			get
			{
				if (this.IsAccessRead("kodSestava"))
				{
					return kodSestava;
				}
				// A caller without read rights gets the AccessDeny value rather than an exception,
				// so callers need to tell it apart from real data.
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("kodSestava"))
				{
					// A write without rights changes nothing and reports nothing, so the later
					// save keeps the earlier value.
					kodSestava = value;
				}
			}
		}

		public DBString KodModul
		{
			get
			{
				if (this.IsAccessRead("kodModul"))
				{
					return kodModul;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("kodModul"))
				{
					kodModul = value;
				}
			}
		}

		public DBString Poradi
		{
			get
			{
				if (this.IsAccessRead("poradi"))
				{
					return poradi;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("poradi"))
				{
					poradi = value;
				}
			}
		}

		public DBGuid IdParent
		{
			get
			{
				if (this.IsAccessRead("idParent"))
				{
					return idParent;
				}
				// Guid properties return the DBGuid form of AccessDeny, which matches the
				// property's type.
				return (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("idParent"))
				{
					idParent = value;
				}
			}
		}

		public DBString Text
		{
			get
			{
				if (this.IsAccessRead("text"))
				{
					return text;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("text"))
				{
					text = value;
				}
			}
		}

		public DBString UzivatelskyText
		{
			get
			{
				if (this.IsAccessRead("uzivatelskyText"))
				{
					return uzivatelskyText;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("uzivatelskyText"))
				{
					uzivatelskyText = value;
				}
			}
		}

		public DBString PathRpt
		{
			get
			{
				if (this.IsAccessRead("pathRpt"))
				{
					return pathRpt;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("pathRpt"))
				{
					pathRpt = value;
				}
			}
		}

		public DBString IDproc
		{
			get
			{
				if (this.IsAccessRead("iDproc"))
				{
					return iDproc;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("iDproc"))
				{
					iDproc = value;
				}
			}
		}

		public DBString CisloSestavy
		{
			get
			{
				if (this.IsAccessRead("cisloSestavy"))
				{
					return cisloSestavy;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("cisloSestavy"))
				{
					cisloSestavy = value;
				}
			}
		}

		public DBBool ObecnaSestava
		{
			get
			{
				if (this.IsAccessRead("obecnaSestava"))
				{
					return obecnaSestava;
				}
				// Boolean properties return DBBool.AccessDeny when access is refused, not false.
				return (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("obecnaSestava"))
				{
					obecnaSestava = value;
				}
			}
		}

		public DBString GuidProPravo
		{
			get
			{
				if (this.IsAccessRead("guidProPravo"))
				{
					return guidProPravo;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("guidProPravo"))
				{
					guidProPravo = value;
				}
			}
		}

		/// <summary>
		/// This and the next property keep the class name and library name as plain strings.
		/// Nothing in this class resolves them.
		/// </summary>
		public DBString OIDoplnSestavuClassName
		{
			get
			{
				if (this.IsAccessRead("oIDoplnSestavuClassName"))
				{
					return oIDoplnSestavuClassName;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("oIDoplnSestavuClassName"))
				{
					oIDoplnSestavuClassName = value;
				}
			}
		}

		public DBString OIDoplnSestavuDllName
		{
			get
			{
				if (this.IsAccessRead("oIDoplnSestavuDllName"))
				{
					return oIDoplnSestavuDllName;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("oIDoplnSestavuDllName"))
				{
					oIDoplnSestavuDllName = value;
				}
			}
		}

		public DBBool Portrait
		{
			get
			{
				if (this.IsAccessRead("portrait"))
				{
					return portrait;
				}
				return (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("portrait"))
				{
					portrait = value;
				}
			}
		}

		public DBBool PosilatParametr
		{
			get
			{
				if (this.IsAccessRead("posilatParametr"))
				{
					return posilatParametr;
				}
				return (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("posilatParametr"))
				{
					posilatParametr = value;
				}
			}
		}

		public DBString SideProcesing
		{
			get
			{
				if (this.IsAccessRead("sideProcesing"))
				{
					return sideProcesing;
				}
				return (DBString)DBString.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("sideProcesing"))
				{
					sideProcesing = value;
				}
			}
		}

		public DBBool UserDefined
		{
			get
			{
				if (this.IsAccessRead("userDefined"))
				{
					return userDefined;
				}
				return (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("userDefined"))
				{
					userDefined = value;
				}
			}
		}

		/// <summary>
		/// The filter id uses the same access key as its column, cSestavySeznam_id_filter,
		/// including the case of the first letter.
		/// </summary>
		public DBGuid CSestavySeznam_id_filter
		{
			get
			{
				if (this.IsAccessRead("cSestavySeznam_id_filter"))
				{
					return cSestavySeznam_id_filter;
				}
				return (DBGuid)DBGuid.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("cSestavySeznam_id_filter"))
				{
					cSestavySeznam_id_filter = value;
				}
			}
		}

		public DBBool Web
		{
			get
			{
				if (this.IsAccessRead("web"))
				{
					return web;
				}
				// This is the last property. Like the others, a refused read returns the
				// AccessDeny value of its type.
				return (DBBool)DBBool.AccessDeny;
			}
			set
			{
				if (this.IsAccessWrite("web"))
				{
					web = value;
				}
			}
		}

	}
}
