/*
 * Holds one report definition. DefiniceSestavy loads and saves a cSestavySeznamAgenda row through
 * its base class and exposes most columns through properties guarded by IsAccessRead and
 * IsAccessWrite. It also carries print settings and column lists that live only in memory.
 * HaveReport and HaveFilter mean something only after ServerLoad, which derives them from the
 * loaded columns. When OIDoplnSestavuClassName is set, BeforePrint and AfterLoadDatasource pass
 * the definition to an IDoplnSestavu object that completes it. SloupecekProSestavu and
 * SloupecekProSestavuSortovaci describe filter and sort columns, a filter column can build its
 * data source from a DLL by reflection, and GeneralReport groups grid layout settings.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;

using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Interfaces;

using static CYVETO.CYVETOFramework.ReportUtility;
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework.Excel;

namespace CYVETO.Sestavy
{
	/// <summary>
	/// GeneralReport and both column classes in this file carry the same attribute, so fields of
	/// those types can go through binary serialization together with the definition.
	/// </summary>
	[Serializable]
	public class DefiniceSestavy : SmallBaseObject
	{
		#region <<Destructor>>
		/// <summary>
		/// Declaring a finalizer, even one with an empty body, makes the runtime queue each
		/// instance for finalization before its memory is reclaimed.
		/// </summary>
		~DefiniceSestavy()
		{
		}
		#endregion
	
        #region Konstruktory
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sId">Unikátní ID</param>
        public DefiniceSestavy( DBGuid sId ) : this(sId, null, null)
		{
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sId">Unikátní ID</param>
        /// <param name="user_id">Unikátní ID usera</param>
        /// <param name="machineName">Pracovní stanice</param>
        public DefiniceSestavy(DBGuid sId, DBGuid user_id, string machineName)
            : base(sId)
        {
            // user_id and machineName come only from the caller. ServerLoad never touches them, so
            // they survive a reload. The one-argument constructor passes null for both.
            this.user_id = user_id;
            this.machineName = machineName;
        }
		#endregion //Konstruktory

		
		#region SQLObjectName
		// Pojmenování tabulky
		public override string SQLObjectName
		{
            // Fixed object name handed to the base class. The columns read in ServerLoad and
            // written in ServerSave belong to this object.
            get { return "cSestavySeznamAgenda"; }
		}
		#endregion
		
		#region Load save
        /// <summary>
        /// Načte data
        /// </summary>
        /// <param name="Guid">Unikátní ID</param>
        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is read, so an empty result makes Rows[0]
            // throw IndexOutOfRangeException. Each column string is stored into a DB-typed field
            // through that type's conversion from string.
            System.Data.DataSet sAddpSilne = LoadDataset(Guid);
            ID = sAddpSilne.Tables[0].Rows[0]["ID"].ToString();

            kod = sAddpSilne.Tables[0].Rows[0]["kod"].ToString();
            idParent = sAddpSilne.Tables[0].Rows[0]["idParent"].ToString();
            text = sAddpSilne.Tables[0].Rows[0]["text"].ToString();
            pathRpt = sAddpSilne.Tables[0].Rows[0]["pathRpt"].ToString();
            uzivatelskyText = sAddpSilne.Tables[0].Rows[0]["uzivatelskyText"].ToString();
            idProc = sAddpSilne.Tables[0].Rows[0]["IDproc"].ToString();
            obecnaSestava = sAddpSilne.Tables[0].Rows[0]["obecnaSestava"].ToString();

            portrait = sAddpSilne.Tables[0].Rows[0]["portrait"].ToString();
            cisloSestavy = sAddpSilne.Tables[0].Rows[0]["cisloSestavy"].ToString();

            // A report counts as present when the IDproc text is non-empty. For example, "" gives
            // false and any procedure name gives true.
            haveReport = ((object)idProc.Value).ToString().Length > 0;

            posilatParametr = sAddpSilne.Tables[0].Rows[0]["posilatParametr"].ToString();

            oIDoplnSestavuDllName = sAddpSilne.Tables[0].Rows[0]["oIDoplnSestavuDllName"].ToString();
            oIDoplnSestavuClassName = sAddpSilne.Tables[0].Rows[0]["oIDoplnSestavuClassName"].ToString();
            cSestavySeznam_id_filter = sAddpSilne.Tables[0].Rows[0]["cSestavySeznam_id_filter"].ToString();
            
            userDefined = sAddpSilne.Tables[0].Rows[0]["userDefined"].ToString();

            // A filter is switched on only for a non-general definition that has a report. Nothing
            // here ever sets haveFilter to false, so a value that was true before the load stays
            // true.
            if (!obecnaSestava.ToBoolean() && haveReport)
            {
                haveFilter = true;
            }

            // The match is exact and case-sensitive: "C" selects client processing and "S" selects
            // server processing. Any other value, including "c" or an empty string, leaves
            // sideProcessing unchanged.
            if (sAddpSilne.Tables[0].Rows[0]["sideProcesing"].ToString().Equals("C"))
                sideProcessing = SideProcessings.ClientActivated;
            else if (sAddpSilne.Tables[0].Rows[0]["sideProcesing"].ToString().Equals("S"))
                sideProcessing = SideProcessings.ServerActivated;

        } // ServerLoad

        /// <summary>
        /// Uloží data
        /// </summary>
        public override void ServerSave()
        {

            // The column set mirrors ServerLoad, except that ID, sideProcesing and userModified
            // are not written here.
            CYVETO.Sys.Data.DataSetMain sDataSetMain = this.FillEmpty();
            System.Data.DataRow sRadek = sDataSetMain.Tables[0].Rows[0];

            // The fields are read directly rather than through the properties, so the access
            // checks are bypassed and values the user may not read are still saved.
            sRadek["kod"] = kod.Value;
            sRadek["idParent"] = idParent.Value;
            sRadek["text"] = text.Value;
            sRadek["pathRpt"] = pathRpt.Value;
            sRadek["uzivatelskyText"] = uzivatelskyText.Value;
            sRadek["IDproc"] = idProc.Value;
            sRadek["obecnaSestava"] = obecnaSestava.Value;

            sRadek["portrait"] = portrait.Value;
            sRadek["cisloSestavy"] = cisloSestavy.Value;

            sRadek["posilatParametr"] = posilatParametr.Value;

            sRadek["oIDoplnSestavuDllName"] = oIDoplnSestavuDllName.Value;
            sRadek["oIDoplnSestavuClassName"] = oIDoplnSestavuClassName.Value;

            sRadek["cSestavySeznam_id_filter"] = cSestavySeznam_id_filter.Value;
            sRadek["userDefined"] = userDefined.Value;

            this.SaveDataSet(sDataSetMain);

        } // ServerSave
        #endregion

        /// <summary>
        /// Vrátí objekt, který doplňuje definici sestavy.
        /// </summary>
        /// <returns>Objekt pro doplnění sestavy</returns>
        public IDoplnSestavu VratObjektIDoplnSestavu()
        {
            // Passes this whole definition to the proxy and returns its IDoplnSestavu. BeforePrint
            // and AfterLoadDatasource call it each time and use the result without a null check.
            return CYVETO.CYVETOFramework.cDefiniceSestavySingl_Proxy.VratObjektIDoplnSestavu(this);
        }

        #region General properties
        #region Properties
        /// <summary>
        /// Never null on a new instance because the backing field is created with the object; it
        /// becomes null only if a caller assigns null.
        /// </summary>
        public GeneralReport GeneralReport
        {
            get
            {
                return generalReport;
            }
            set
            {
                generalReport = value;
            }
        }

        /// <summary>
        /// Titulek sestavy (Vytiskl na papír, jako název sestavy)
        /// </summary>
        public string Titulek
        {
            get
            {
                return titulek;
            }
            set
            {
                titulek = value;
            }
        }

        /// <summary>
        /// Popis titulku sestavy
        /// </summary>
        public string TitulekPopis
        {
            get
            {
                return titulekPopis;
            }
            set
            {
                titulekPopis = value;
            }
        }

        /// <summary>
        /// Zobrazit filtr
        /// </summary>
        public bool ShowFilter
        {
            get
            {
                return showFilter;
            }
            // This setting is in memory only; ServerLoad and ServerSave do not read or write it.
            set
            {
                showFilter = value;
            }
        }

        /// <summary>
        /// Zobrazit i sestavu, pokud je prázdna
        /// </summary>
        public bool ShowEmptyReport
        {
            get
            {
                return showEmptyReport;
            }
            set
            {
                showEmptyReport = value;
            }
        }

        /// <summary>
        /// Generická sestava. Vypisu sloupce podle nastaveženého sloupců A najedu nad NohaTable. Používá se hl. u nepovinně zadaných radkú
        /// </summary>
        public bool GeneralTemplate
        {
            get
            {
                return generalTemplate;
            }
            set
            {
                generalTemplate = value;
            }
        }

        /// <summary>
        /// HashTable jmen formuláovích polí
        /// </summary>
        public Hashtable FormulaFields
        {  
            // Null until assigned, because the backing field has no initializer.
            get 
            {
                return formulaFields;
            }
            set
            {
                formulaFields = value;
            }
        }
        
        /// <summary>
        /// Výstup sestavy (Printer, StrimPdf, StrimRtf, Preview,...)
        /// </summary>
        public ReportUtility.ReportOutputs ReportOutput
        {
            // Until set, this holds the enum's zero value, because ServerLoad does not assign it.
            get
            {
                return reportOutput;
            }
            set
            {
                reportOutput = value;
            }
        }
        /// <summary>
        /// Orientace papíru (na výšku na šířku)
        /// </summary>
        public ReportUtility.ReportPaperOrientations ReportPaperOrientation
        {
            get
            {
                return reportPaperOrientation;
            }
            set
            {
                reportPaperOrientation = value;
            }
        }
        /// <summary>
        /// Output Format (xml, pdf, rtf, ...)
        /// </summary>
        public ReportUtility.ReportFormats ReportFormat
        {
            get
            {
                return reportFormat;
            }
            set
            {
                reportFormat = value;
            }
        }
        /// <summary>
        /// Jestli se vypočet bude počítat na serveru nebo na klientu
        /// </summary>
        public ReportUtility.SideProcessings SideProcessing
        {
            get
            {
                return sideProcessing;
            }
            // Overrides the value that ServerLoad derived from the sideProcesing column. A later
            // ServerLoad replaces it again only when that column holds "C" or "S".
            set
            {
                sideProcessing = value;
            }
        }

        /// <summary>
        /// Posílá parametr do sestavy
        /// </summary>
        public DBBool PosilatParametr
        {
            // Unlike the other loaded columns, posilatParametr is exposed here without
            // IsAccessRead or IsAccessWrite checks.
            get
            {
                return posilatParametr;
            }
            set
            {
                posilatParametr = value;
            }
        }
        /// <summary>
        /// DBGuid přihlášeného uživatele
        /// </summary>
        public DBGuid User_id
        {
            // Set by the constructor and by this setter only; it is neither loaded nor saved.
            get
            {
                return user_id;
            }
            set
            {
                user_id = value;
            }
        }

        /// <summary>
        /// MachineName pracovní stanice
        /// </summary>
        public string MachineName
        {
            get
            {
                return machineName;
            }
            set
            {
                machineName = value;
            }
        }
        #endregion
        #endregion

        #region Private properties
        /// <summary>
        /// In-memory print and layout state. None of these fields is read or written by ServerLoad
        /// or ServerSave.
        /// </summary>
        private string titulek;
        private string titulekPopis;
        /// <summary>
        /// Created eagerly so callers can set grid options without a null check.
        /// </summary>
        private GeneralReport generalReport = new GeneralReport();
        /// <summary>
        /// Of the flags in this block, only showFilter starts as true; showEmptyReport and
        /// generalTemplate start as false.
        /// </summary>
        private bool showFilter = true;
        private bool showEmptyReport;
        private bool generalTemplate;
        private System.Collections.Hashtable formulaFields;
        private ReportUtility.ReportOutputs reportOutput;
        private ReportUtility.ReportPaperOrientations reportPaperOrientation;
        private ReportUtility.ReportFormats reportFormat;
        private ReportUtility.SideProcessings sideProcessing;

        private string machineName;      
        #endregion

        #region Serializable properties

        /// <summary>
        /// Fields filled by ServerLoad and written back by ServerSave, except userModified, which
        /// only the UserModified property touches.
        /// </summary>
        private DBString kod;
		private DBGuid idParent;
        private DBString text;
		private DBString pathRpt;
		private DBString uzivatelskyText;
		private DBString idProc;
        private DBBool obecnaSestava;

        private DBString cisloSestavy;
        private DBBool portrait;

        private DBBool posilatParametr = (DBBool)null;
        private DBGuid user_id = (DBGuid)null;

        /// <summary>
        /// No load or save path in this class fills this field, so it holds only what was assigned
        /// through UserModified.
        /// </summary>
        private DBBool userModified;
        private DBBool userDefined;
        private DBString oIDoplnSestavuDllName;
        private DBString oIDoplnSestavuClassName;


        private DBGuid cSestavySeznam_id_filter= (DBGuid)null;

        /// <summary>
        /// Jestli existuje report
        /// </summary>
        private bool haveReport;
        /// <summary>
        /// Jestli existuje filter
        /// </summary>
        private bool haveFilter;
        /// <summary>
        /// Unlike haveReport and haveFilter, this flag is never derived in ServerLoad; it changes
        /// only through HaveSort.
        /// </summary>
        private bool haveSort;

        #endregion
     
        #region Public Properties      

        /// <summary>
        /// Kód
        /// </summary>
		public DBString Kod
		{
			// A denied read returns the AccessDeny sentinel instead of the stored value, so
			// callers get no exception. The string passed to the check is the field name.
			get 
			{
				if (this.IsAccessRead("kod"))
					return kod;
				else
					return (DBString)(DBString.AccessDeny);
			}
			// A denied write is discarded without notice, so the old value stays and a later
			// ServerSave writes it unchanged.
			set 
			{
				if (this.IsAccessWrite("kod"))
					kod = value;
			}
		}

        /// <summary>
        /// Rodič
        /// </summary>
		public DBGuid IdParent
		{
			get 
			{
				// Access is checked against "idParent", the field name, which here matches the
				// column name.
				if (this.IsAccessRead("idParent"))
					return idParent;
				else
					return (DBGuid)(DBGuid.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("idParent"))
					idParent = value;
			}
		}
        /// <summary>
        /// Text
        /// </summary>
		public DBString Text
		{
			get 
			{
				if (this.IsAccessRead("text"))
					return text;
				else
					return (DBString)(DBString.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("text"))
					text = value;
			}
		}

        /// <summary>
        /// Cesta k sestávě
        /// </summary>
		public DBString PathRpt
		{
			get 
			{
				if (this.IsAccessRead("pathRpt"))
					return pathRpt;
				else
					return (DBString)(DBString.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("pathRpt"))
					pathRpt = value;
			}
		}

        /// <summary>
        /// Upřesnění sestavy
        /// </summary>
		public DBString UzivatelskyText
		{
			get 
			{
				if (this.IsAccessRead("uzivatelskyText"))
					return uzivatelskyText;
				else
					return (DBString)(DBString.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("uzivatelskyText"))
					uzivatelskyText = value;
			}
		}

        /// <summary>
        /// ID procedury
        /// </summary>
		public DBString IDProc
		{
			get 
			{
				// The access key is the field name "idProc", while the database column is
				// "IDproc".
				if (this.IsAccessRead("idProc"))
					return idProc;
				else
					return (DBString)(DBString.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("idProc"))
					idProc = value;
			}
		}

        /// <summary>
        /// True pokud se jedná o obecnou sestavu
        /// </summary>
		public DBBool ObecnaSestava
		{
			get 
			{
				if (this.IsAccessRead("obecnaSestava"))
					return obecnaSestava;
				else
					return (DBBool)(DBBool.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("obecnaSestava"))
					obecnaSestava = value;
			}
		}
        /// <summary>
        /// Číslo účetní sestavy.
        /// </summary>
        public DBString CisloSestavy
        {
            get
            {
                // Read from and written to the cisloSestavy column like the other DB-typed
                // columns.
                if (this.IsAccessRead("cisloSestavy"))
                    return cisloSestavy;
                else
                    return (DBString)(DBString.AccessDeny);
            }
            set
            {
                if (this.IsAccessWrite("cisloSestavy"))
                    cisloSestavy = value;
            }
        }

        /// <summary>
        /// True pokud se sestava tiskne na výšku
        /// </summary>
		public DBBool Portrait
		{
			get 
			{
				if (this.IsAccessRead("portrait"))
					return portrait;
				else
					return (DBBool)(DBBool.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("portrait"))
					portrait = value;
			}
		}
        /// <summary>
        /// Upravena uživatelem
        /// </summary>
        public DBBool UserModified
        {
            get
            {
                // The read check applies even though no load path fills this field, so a permitted
                // read can return an unset value.
                if (this.IsAccessRead("userModified"))
                    return userModified;
                else
                    return (DBBool)(DBBool.AccessDeny);
            }
            set
            {
                if (this.IsAccessWrite("userModified"))
                    userModified = value;
            }
        }

        /// <summary>
        /// Loaded and saved like the other columns, yet this property performs no access check in
        /// either direction.
        /// </summary>
        public DBGuid CSestavySeznam_id_filter
        {
            get
            {
                return cSestavySeznam_id_filter;
            }
            set
            {
                cSestavySeznam_id_filter = value;
            }
        }
        /// <summary>
        /// Vytvořena uživatelem
        /// </summary>
        public DBBool UserDefined
        {
            get
            {
                if (this.IsAccessRead("userDefined"))
                    return userDefined;
                else
                    return (DBBool)(DBBool.AccessDeny);
            }
            set
            {
                if (this.IsAccessWrite("userDefined"))
                    userDefined = value;
            }
        }
        /// <summary>
        /// DLL knihovna v offline sestávách, aby se mohla dopočíst sestáva
        /// </summary>
        public DBString OIDoplnSestavuDllName
		{
			get 
			{
				// BeforePrint and AfterLoadDatasource test the class-name column, not this one, to
				// decide whether to call the completing object.
				if (this.IsAccessRead("oIDoplnSestavuDllName"))
					return oIDoplnSestavuDllName;
				else
					return (DBString)(DBString.AccessDeny);
			}
			set 
			{
				if (this.IsAccessWrite("oIDoplnSestavuDllName"))
					oIDoplnSestavuDllName = value;
			}
		}

        /// <summary>
        /// DLL knihovna v offline sestávách, aby se mohla dopočíst sestáva
        /// </summary>
        public DBString OIDoplnSestavuClassName
        {
            get
            {
                if (this.IsAccessRead("oIDoplnSestavuClassName"))
                    return oIDoplnSestavuClassName;
                else
                    return (DBString)(DBString.AccessDeny);
            }
            set
            {
                if (this.IsAccessWrite("oIDoplnSestavuClassName"))
                    oIDoplnSestavuClassName = value;
            }
        }


        /// <summary>
        /// The setter overrides the value computed in ServerLoad, and the next ServerLoad
        /// recomputes it from IDproc.
        /// </summary>
        public bool HaveReport
        {
            get
            {
                return haveReport;
            }
            set
            {
                haveReport = value;
            }
        }

        /// <summary>
        /// The setter can clear the flag, which ServerLoad itself never does.
        /// </summary>
        public bool HaveFilter
        {
            get
            {
                return haveFilter;
            }
            set
            {
                haveFilter = value;
            }
        }

        public bool HaveSort
        {
            get
            {
                return haveSort;
            }
            set
            {
                haveSort = value;
            }
        }


        /// <summary>
        /// Pole informací ve tvaru JmenoVDatabazi,HezkeJmeno,UrciKteriParametryDoSesatavy(0,1,01,02,012),PrirazenaDLL,NazevTridyProVypcet,[ParametryProPouzitouDll1/ParametryProPouzitouDll2]
        /// </summary>
        public SloupecekProSestavu[] SloupeckySestavy
        {
            // Null until assigned, because neither the constructor nor ServerLoad fills the column
            // list.
            get
            {
                return sloupeckySestavy;
            }
            set
            {
                sloupeckySestavy = value;
            }
        }


        /// <summary>
        /// Sloupečky, pomocí kterách lze třídit sestavu. Pole informací ve tvaru JmenoVDatabazi,HezkeJmeno
        /// </summary>
        public SloupecekProSestavuSortovaci[] SloupeckySestavySortovaci
        {
            get
            {
                return sloupeckySestavySortovaci;
            }
            set
            {
                sloupeckySestavySortovaci = value;
            }
        }


        /// <summary>
        /// Held only in memory; ServerLoad and ServerSave ignore it.
        /// </summary>
        public string PevnyWhere
        {
            get
            {
                return pevnyWhere;
            }
            set
            {
                pevnyWhere = value;
            }
        }

        /// <summary>
        /// Where který se neukazuje v "where".
        /// </summary>
		public string WhereProNacteniDatSestavy
		{
			get
			{
				return whereProNacteniDatSestavy;
			}
			set
			{
				whereProNacteniDatSestavy = value;
			}
		}

        /// <summary>
        /// Doplňující parametry pro offline sestavy (key,value)
        /// </summary>
        public Hashtable AddpProNacteniDatSestavy
		{
			// Null until assigned; no code in this class creates the table.
			get
			{
				return addpProNacteniDatSestavy;
			}
			set
			{
				addpProNacteniDatSestavy = value;
			}
		}



        private SloupecekProSestavuSortovaci[] sloupeckySestavySortovaci;
        private SloupecekProSestavu[] sloupeckySestavy;


        private string pevnyWhere;
        private string whereProNacteniDatSestavy;

		private Hashtable addpProNacteniDatSestavy;

        #endregion

        #region Public Funkce

        /// <summary>
        /// Funkce pro nastavení definice sestavy před tiskem.
        /// </summary>
        /// <param name="def">Definice sestavy</param>
        public static void BeforePrint(DefiniceSestavy def)
        {
            // Runs the completing object only when a class name is stored. A null def throws
            // NullReferenceException before the check.
            if (!def.OIDoplnSestavuClassName.IsNull)
            {
                IDoplnSestavu idoplnSestavu = def.VratObjektIDoplnSestavu();
                // The completing object receives the whole definition and can change any of its
                // settable properties before printing.
                idoplnSestavu.DoplnSestavu(def);
            }
        }
        
        /// <summary>
        /// Funkce pro doplnění definice sestavy po zavolání procedury.
        /// </summary>
        /// <param name="def">Definice sestavy</param>
        /// <param name="dataSource">Data načtena z procedury</param>
        public static void AfterLoadDatasource(DefiniceSestavy def, DataSet dataSource)
        {
            // Meant to run after the report procedure has returned data, so the completing object
            // can adjust the definition to the loaded DataSet.
            if (!def.OIDoplnSestavuClassName.IsNull)
            {
                IDoplnSestavu idoplnSestavu = def.VratObjektIDoplnSestavu();
                // A new completing object is obtained for this call, so no state carries over from
                // BeforePrint through that object.
                idoplnSestavu.DoplnSestavuPoNacteni(def, dataSource);
            }
        }
        #endregion
    }
    
    /// <summary>
    /// Jeden sloupec pro možnost třídění.
    /// </summary>
	[Serializable]
    public class SloupecekProSestavuSortovaci
    {

        /// <summary>
        /// Konsturktor pro sloupeček
        /// </summary>
        /// <param name="jmenoVDB">Jméno sloupečku v databázi</param>
        /// <param name="hezkeJmeno">Uživatelsky popis.</param>
        public SloupecekProSestavuSortovaci(string jmenoVDB, string hezkeJmeno)
        {
            // Both values are stored as given; null or empty strings are not checked.
            jmenoVDatabazi = jmenoVDB;
            uzivatelskeJmeno = hezkeJmeno;
        }


        /// <summary>
        /// Jmeno v databazi, nejspise s tabulkou.
        /// </summary>
        public string JmenoVDatabazi
        {
            get
            {
                return jmenoVDatabazi;
            }
            set
            {
                jmenoVDatabazi = value;
            }
        }


        /// <summary>
        /// Uzivatelsky popis pro jmeno v databazi.
        /// </summary>
        public string UzivatelskeJmeno
        {
            get
            {
                return uzivatelskeJmeno;
            }
            set
            {
                uzivatelskeJmeno = value;
            }
        }

        private string jmenoVDatabazi;
        private string uzivatelskeJmeno;


    }
    
    /// <summary>
    /// Třída pro instanci jádna přidávaného sloupečku pro cmbFilter.
    /// </summary>
	[Serializable]
    public class SloupecekProSestavu
    {
        /// <summary>
        /// Konstruktor pro jednoduchý konstruktor bez dllky a pomoci.
        /// </summary>
        /// <param name="jmenoVDB">Jemno v databázi</param>
        /// <param name="hezkeJmeno">Jméno pro zobrazní uživatele.</param>
        public SloupecekProSestavu(string jmenoVDB, string hezkeJmeno)
            : this(jmenoVDB, hezkeJmeno, null, null, false, false, (string[])null, null)
        {
        }
        /// <summary>
        /// Konstruktor pro objekt filtr.
        /// </summary>
        /// <param name="jmenoVDB">Jméno sloupečku v databázi</param>
        /// <param name="hezkeJmeno">Uživatelsky popis.</param>
        /// <param name="dllName">Dll jména, pokud dll pričítaná</param>
        /// <param name="className">Jméno class, pokud dll pričítaná</param>
        /// <param name="povinne">Jestli je parametr povinny.</param>
        /// <param name="doAdditionalParams">Jestli filtr jde prenest do additional params renčního objektu</param>
        /// <param name="parametry">Parametry, kter se predají filter dll.</param>
        /// <param name="_dalsiWhere">Další where podmínka, kterou se provede složeni, pokud je filter generován z xml.</param>
        public SloupecekProSestavu(string jmenoVDB, string hezkeJmeno, string dllName, string className, bool povinne,
            bool doAdditionalParams, string[] parametry, string _dalsiWhere)
        {
            // Name, label, required flag, extra condition and the additional-parameters flag are
            // always stored, whatever the DLL arguments are.
            jmenoVDatabazi = jmenoVDB;
            uzivatelskeJmeno = hezkeJmeno;
            this.povinne = povinne;
            dalsiWhere = _dalsiWhere;
            this.doAdditionalParams = doAdditionalParams;
            // The DLL name, class name and parameters are kept only when dllName is non-empty. A
            // class name passed with an empty dllName is dropped, so VratTriduZDefinice later
            // returns null.
            if (dllName != null && dllName.Length > 0)
            {
                this.dllName = dllName;
                this.className = className;
                // Parameters are kept only when the array is non-null, non-empty and its first
                // entry is non-empty. For example, new[] { "" } leaves parametry null, and the
                // class is then built with its parameterless constructor.
                if (parametry != null && parametry.Length > 0 && parametry[0].Length > 0)
                    this.parametry = parametry;
            }
        }


        /// <summary>
        /// Jmeno v databazi, nejspise s tabulkou.
        /// </summary>
        public string JmenoVDatabazi
        {
            get
            {
                return jmenoVDatabazi;
            }
            set
            {
                jmenoVDatabazi = value;
            }
        }


        /// <summary>
        /// Uzivatelsky popis pro jmeno v databazi.
        /// </summary>
        public string UzivatelskeJmeno
        {
            get
            {
                return uzivatelskeJmeno;
            }
            set
            {
                uzivatelskeJmeno = value;
            }
        }


        /// <summary>
        /// Jestli je nejaky parametr povinny.
        /// </summary>
        public bool Povinne
        {
            get
            {
                return povinne;
            }
            set
            {
                povinne = value;
            }
        }

        /// <summary>
        /// Jestli filter jde přenést do additional params rentního objektu
        /// </summary>
        public bool DoAdditionalParams
        {
            get
            {
                return doAdditionalParams;
            }
            set
            {
                doAdditionalParams = value;
            }
        }

        /// <summary>
        /// dalsi where pro doplnení where rovný xml kontrolám a kdoekoliv kdy napsal.
        /// </summary>
        public string DalsiWhere
        {
            get
            {
                return dalsiWhere;
            }
            set
            {
                dalsiWhere = value;
            }
        }


        /// <summary>
        /// jméno dll pro volání metody, pokud není null.
        /// </summary>
        public string DllName
        {
            get
            {
                return dllName;
            }
            set
            {
                dllName = value;
            }
        }


        /// <summary>
        /// Jméno třidy pro volání metody, pokud není null.
        /// </summary>
        public string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }


        /// <summary>
        /// Parametry pro volání metody, pokud není null.
        /// </summary>
        public string[] Parametry
        {
            get
            {
                return parametry;
            }
            set
            {
                parametry = value;
            }
        }


        /// <summary>
        /// Funkce pro vrácení třida z dll a definice.
        /// </summary>
        /// <param name="definice">Definice sestavy</param>
        /// <returns>objekt zdroj pro filtr</returns>
        public ISourceProFiltry VratTriduZDefinice(DefiniceSestavy definice)
        {
            // Returns null when no class name is stored; otherwise it returns a created source or
            // throws.
            ISourceProFiltry sClassa = null;
            sClassa = null;
            if (this.className != null)
            {
                // Candidate paths are tried in order: the application folder, its bin subfolder,
                // then two fixed subfolders below it. The first existing file wins. If none
                // exists, the last candidate is used and Assembly.LoadFrom throws for the missing
                // file.
                string sDllPath = Sys.SharedFramework.GetAppPath() + "\\" + this.DllName;
                if (!File.Exists(sDllPath))
                    sDllPath = Sys.SharedFramework.GetAppPath() + "\\bin\\" + this.DllName;
                if (!File.Exists(sDllPath))
                    sDllPath = Sys.SharedFramework.GetAppPath() + @"\LanbeVanClient\bin\Debug\" + this.DllName;
                if (!File.Exists(sDllPath))
                    sDllPath = Sys.SharedFramework.GetAppPath() + @"\IsprofinClient\bin\Debug\" + this.DllName;
                
                try
                {
                    // The parameters array supplies the constructor arguments, matched by count
                    // and type. The class name is matched case-sensitively because ignoreCase is
                    // false.
                    sClassa = ((ISourceProFiltry)(System.Reflection.Assembly.LoadFrom(sDllPath).CreateInstance(this.ClassName, false, 
                        System.Reflection.BindingFlags.CreateInstance, null, this.parametry, null, null)));
                }
                catch (InvalidCastException ee)
                {
                    // A type that loads but does not implement ISourceProFiltry fails at the cast,
                    // and the rethrown message names the class.
                    throw new Exception("Třída " + this.ClassName + " nemá odpovídající interface (ISourceProFiltry).\r\n" + ee.Message);
                }
                
                // Assembly.CreateInstance returns null when the named type is not in the assembly,
                // and this check turns that into an informational exception.
                if (sClassa == null)
                    throw new OnlyInformationException("Nepodařilo se vytvořit filtr typu " + this.className + ".");
                // The created source is given the definition that asked for it, so it can read the
                // definition's settings.
                sClassa.DefiniceSestavy = definice;
            }
            return sClassa;
        }


        private string jmenoVDatabazi;
        private string uzivatelskeJmeno;
        private bool povinne;
        private bool doAdditionalParams;
        private string dalsiWhere;
        private string dllName;
        private string className;
        private string[] parametry;


    }

    /// <summary>
    /// Třída GeneralReport
    /// </summary>
    [Serializable]
    public class GeneralReport
    {
        #region Properties

        /// <summary>
        /// Public GridColumnsWidth
        /// </summary>
        public int[] GridColumnsWidth
        {
            // All the array settings start as null and the flags as false unless set, since none
            // of these fields is initialized except the two checkbox flags.
            get
            {
                return gridColumnsWidth;
            }
            set
            {
                gridColumnsWidth = value;
            }
        }

        /// <summary>
        /// GridColumnsDefinition
        /// </summary>
        public string[,] GridColumnsDefinition
        {
            get
            {
                return gridColumnsDefinition;
            }
            set
            {
                gridColumnsDefinition = value;
            }
        }

        /// <summary>
        /// SummaryFields
        /// </summary>
        public string[] SummaryFields
        {
            get
            {
                return summaryFields;
            }
            set
            {
                summaryFields = value;
            }
        }

        /// <summary>
        /// GridShowAllColumns
        /// </summary>
        public bool GridShowAllColumns
        {
            get
            {
                return gridShowAllColumns;
            }
            set
            {
                gridShowAllColumns = value;
            }
        }

        /// <summary>
        /// AgendaDataFilter
        /// </summary>
        public string AgendaDataFilter
        {
            get
            {
                return agendaDataFilter;
            }
            set
            {
                agendaDataFilter = value;
            }
        }

        /// <summary>
        /// GridDataFilter
        /// </summary>
        public string GridDataFilter
        {
            get
            {
                return gridDataFilter;
            }
            set
            {
                gridDataFilter = value;
            }
        }

        /// <summary>
        /// GridDataSort
        /// </summary>
        public string GridDataSort
        {
            get
            {
                return gridDataSort;
            }
            set
            {
                gridDataSort = value;
            }
        }

        /// <summary>
        /// GridDataSetting
        /// </summary>
        public string[,] GridDataSetting
        {
            get
            {
                return gridDataSetting;
            }
            set
            {
                gridDataSetting = value;
            }
        }

        /// <summary>
        /// GridColumnsNumberDigits
        /// </summary>
        public int[] GridColumnsNumberDigits
        {
            get
            {
                return gridColumnsNumberDigits;
            }
            set
            {
                gridColumnsNumberDigits = value;
            }
        }

        /// <summary>
        /// GridColumnsNumberZero
        /// </summary>
        public int[] GridColumnsNumberZero
        {
            get
            {
                return gridColumnsNumberZero;
            }
            set
            {
                gridColumnsNumberZero = value;
            }
        }

        /// <summary>
        /// GridMaxNumOfColumns
        /// </summary>
        public int GridMaxNumOfColumns
        {
            // Zero until set; nothing in this class assigns another default.
            get
            {
                return gridMaxNumOfColumns;
            }
            set
            {
                gridMaxNumOfColumns = value;
            }
        }

        /// <summary>
        /// ShowReportFrames
        /// </summary>
        public bool ShowReportFrames
        {
            get
            {
                return showReportFrames;
            }
            set
            {
                showReportFrames = value;
            }
        }

        /// <summary>
        /// ShowReportGrid
        /// </summary>
        public bool ShowReportGrid
        {
            get
            {
                return showReportGrid;
            }
            set
            {
                showReportGrid = value;
            }
        }

        /// <summary>
        /// ShowReportFramesCheckBox
        /// </summary>
        public bool ShowReportFramesCheckBox
        {
            get
            {
                return showReportFramesCheckBox;
            }
            set
            {
                showReportFramesCheckBox = value;
            }
        }

        /// <summary>
        /// ShowReportGridCheckBox
        /// </summary>
        public bool ShowReportGridCheckBox
        {
            get
            {
                return showReportGridCheckBox;
            }
            set
            {
                showReportGridCheckBox = value;
            }
        }
        #endregion

        #region Private variables
        private int[] gridColumnsWidth;
        private string[,] gridColumnsDefinition;
        private string[] summaryFields;
        private bool gridShowAllColumns;
        private string agendaDataFilter;
        private string gridDataFilter;
        private string gridDataSort;
        private string[,] gridDataSetting;
        private int[] gridColumnsNumberDigits;
        private int[] gridColumnsNumberZero;
        private int gridMaxNumOfColumns;
        private bool showReportFrames;
        private bool showReportGrid;
        /// <summary>
        /// The two checkbox flags start as true, while ShowReportFrames and ShowReportGrid start as
        /// false.
        /// </summary>
        private bool showReportFramesCheckBox = true;
        private bool showReportGridCheckBox = true;
        #endregion
    }
}
