/*
 * Holds process-wide application settings and the user-interface services that lower layers call
 * without knowing the concrete window classes. The UI layer injects each service through a
 * Set...Object method on the singleton. The nested static classes (MessageBox, ShowReport,
 * CekaciOkno, CYVETOErrors, StateServer, InfoWindow, DataGridProAgendu, TreeViewProAgendu and
 * MainAppForm) then forward each call to the matching field of Instance. A forwarder used before
 * its Set method has run finds a null field and throws NullReferenceException. Replacing Instance
 * switches every forwarder to the new object's services, while the static ClientConfigCache is not
 * part of the instance and survives the switch.
 */
namespace CYVETO.Prizpusobeni
{    
    using System;
    using System.Data;


    
    /// <summary>
    ///  třída pro práci se zprávami (informační, chybové, varovné)
    /// </summary>
    public class CYVETOAplication
    {

        /// <summary>
        /// Created on the first Instance read. The setter can swap in another object, such as a
        /// subclass that overrides the virtual Set methods.
        /// </summary>
        private static CYVETOAplication instance;
        /// <summary>
        /// objekt třídy CYVETOAplication bude tvořen jako singleton kvůli případnému nahrazení interface v knihovně 
        /// </summary>
        public static CYVETOAplication Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CYVETOAplication();
                }

                return instance;
            }

            set
            {
                instance = value;
            }
        }


        /// <summary>
        /// Wincontrols unless set; nothing in this class reads it.
        /// </summary>
        private CYVETOTypRozhrani cyvetoRozhrani = CYVETOTypRozhrani.Wincontrols;
        /// <summary>
        /// hodnota určující, jaké rozhraní je používáno
        /// </summary>
        public CYVETOTypRozhrani CYVETORozhrani
        {
            get
            {
                return cyvetoRozhrani;
            }
            set
            {
                cyvetoRozhrani = value;
            }
        }


        private CYVETOTypZobrazeni cyvetoZobrazeni = CYVETOTypZobrazeni.Normal;
        /// <summary>
        /// hodnota určující, jak je GUI zobrazeno
        /// </summary>
        public CYVETOTypZobrazeni CYVETOZobrazeni
        {
            get
            {
                return cyvetoZobrazeni;
            }
            set
            {
                cyvetoZobrazeni = value;
            }
        }

        /// <summary>
        /// Defaults to AVME, the enum's zero value.
        /// </summary>
        private ApplicationIdentifierEnum applicationIdentifier = ApplicationIdentifierEnum.AVME;

        public ApplicationIdentifierEnum ApplicationIdentifier
        {
            get
            {
                return applicationIdentifier;
            }
            set
            {
                applicationIdentifier = value;
            }
        }

        /// <summary>
        /// Three identifiers map to fixed long names, and every other value falls back to its
        /// member name, e.g. VIS gives "VIS". A number outside the enum gives its digits, e.g.
        /// (ApplicationIdentifierEnum)99 gives "99".
        /// </summary>
        public static string  GetApplicationIdentifierLong(ApplicationIdentifierEnum ai)
        {
            string ret = ai.ToString();
            switch (ai)
            {
                case ApplicationIdentifierEnum.AVME:
                    ret = "LanbeVan";
                    break;
                case ApplicationIdentifierEnum.ISP:
                    ret = "ISPROFIN 2005";
                    break;
                case ApplicationIdentifierEnum.EDS:
                    ret = "EDS - ISPROFIN 2008";
                    break;
            }
            return ret;
        }


		/// <summary>
		/// These service fields are internal, so other code in the same assembly can reach the
		/// injected objects directly as well as through the forwarders.
		/// </summary>
		internal IMessageBox messageBox;


        public virtual void SetMessageBoxObject(IMessageBox _messObj)
        {
            messageBox = _messObj;
        }


        /// <summary>
        /// Indikuje, zda se bude spouštět aplikace v režimu, kdy to bude vypadat jako nějaká web aplikace.
        /// </summary>
        /// <returns></returns>
        public bool BezimJakoFormular()
        {
            bool ret = false;

            // Reads the singleton rather than this object, so a separate instance gets the answer
            // for Instance; only EDSForm and SMVSForm return true.
            switch (Instance.ApplicationIdentifier)
            {
                case ApplicationIdentifierEnum.EDSForm:
                case ApplicationIdentifierEnum.SMVSForm:
                    ret = true;
                    break;
            }
            return ret;
        }

		internal IMainAppForm mainAppForm;

        public virtual void SetMainAppFormObject(IMainAppForm _mainAppForm)
        {
            mainAppForm = _mainAppForm;
        }

        /// <summary>
        /// Zobrazovací okno v prostředí CYVETO.
        /// </summary>
        internal IShowReport showReport;

        public virtual void SetShowReportObject(IShowReport _ShowReport)
        {
            showReport = _ShowReport;
        }


        internal ICekaciOkno cekaciOkno;


        public virtual void SetCekaciOknoObject(ICekaciOkno _cekOkn)
        {
            cekaciOkno = _cekOkn;
        }


        internal CYVETO.CYVETOFramework.Interfaces.IProgressForm progressBar;


        public virtual void SetProgressBarObject(CYVETO.CYVETOFramework.Interfaces.IProgressForm _prgBar)
        {
            progressBar = _prgBar;
        }


		internal ISSWErrors cyvetoErrors;

        public virtual void SetCYVETOErrorsObject(ISSWErrors _cyvetoErr)
        {
            cyvetoErrors = _cyvetoErr;
        }


        internal IInfoWindow infoWindows;

        public virtual void SetInfoWindowObject(IInfoWindow _infoWin)
        {
            infoWindows = _infoWin;
        }

        /// <summary>
        /// Set only through SetStateServerObject.
        /// </summary>
        private IStateServer _stateServerObjekt;

        public IStateServer StateServerObjekt
        {
            get { return _stateServerObjekt; }
        }

        private bool _stateServerNastaven;

        public bool StateServerNastaven
        {
            get { return _stateServerNastaven; }
        }


        /// <summary>
        /// A null argument keeps the previous object but still sets the flag, so
        /// StateServerNastaven means the setter was called, not that StateServerObjekt is non-null.
        /// </summary>
        public virtual void SetStateServerObject(IStateServer _stateSer)
        {
            if (_stateSer != null)
            {
                _stateServerObjekt = _stateSer;
            }
            _stateServerNastaven = true;
        }


		internal IGetDataGridProAgendu getDataGridAgendaObject;

        public virtual void SetDataGridAgenda(IGetDataGridProAgendu _getDataGridAgendaObject)
        {
            getDataGridAgendaObject = _getDataGridAgendaObject;
        }


        internal IGetTreeViewProAgendu getTreeViewAgendaObject;


        public virtual void SetTreeViewAgenda(IGetTreeViewProAgendu _getTreeViewAgendaObject)
        {
            getTreeViewAgendaObject = _getTreeViewAgendaObject;
        }

        /// <summary>
        /// Static, so one cached configuration string is shared by every instance.
        /// </summary>
        private static string clientConfigCache;

        public static string ClientConfigCache
        {
            get { return clientConfigCache; }
            set { clientConfigCache = value; }
        }

        /// <summary>
        /// Jmeno korenoveho elementu seznamu agend (jeho deti jsou elementy MODUL).
        /// </summary>
        public const string xmlModules = "MODULY";

        public event EventHandler DBConfigChanged;

        /// <summary>
        /// Raises the event with a null sender and null EventArgs, so handlers must not read
        /// either. An exception from a handler is swallowed, and handlers later in the invocation
        /// list do not run for that raise.
        /// </summary>
        public void RaiseDBConfigChanged()
        {
            try
            {
                if (DBConfigChanged != null)
                {
                    DBConfigChanged(null, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards to the injected IMessageBox; every call throws NullReferenceException if
        /// SetMessageBoxObject was never given an object.
        /// </summary>
        public class MessageBox
        {
            public static CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons, CYVETOMessageBoxIcon icon)
            {
                return CYVETOAplication.Instance.messageBox.Show(text, caption, buttons, icon);
            }

            public static CYVETODialogResult Show(string text, string caption, CYVETOMessageBoxButtons buttons)
            {
                // Without an icon argument the call passes CYVETOMessageBoxIcon.None. The shorter
                // overloads below call the implementation's own overloads instead.
                return CYVETOAplication.Instance.messageBox.Show(text, caption, buttons, CYVETOMessageBoxIcon.None);
            }

            public static CYVETODialogResult Show(string text, string caption)
            {
                return CYVETOAplication.Instance.messageBox.Show(text, caption);
            }

            public static CYVETODialogResult Show(string text)
            {
                return CYVETOAplication.Instance.messageBox.Show(text);
            }
        }

        /// <summary>
        /// Forwards report display and history printing to the injected IShowReport.
        /// </summary>
        public class ShowReport
        {
            public static void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, DataSet dataSource, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, EventHandler poTisku, string[] summaryFields)
            {
                CYVETOAplication.Instance.showReport.ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
            }

            public static void ReportGrid(object avSeznamSCudly, object agenda, string sReportFileName, bool bGeneralTemplate, bool bZobrazitVsechnySloupce, bool bOrientationPortrail, bool bZobrazitMoznosti, DataTable dt, bool bgrid, string ceskyVyraz, string jmenoSestavy, string titulek, string titulekPopis, EventHandler poTisku, string[] summaryFields)
            {
                // DataTableCollection.Add throws ArgumentException if the table already belongs to
                // another DataSet, so this overload needs a detached table.
                DataSet tableSet = new DataSet();
                tableSet.Tables.Add(dt);
                ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, tableSet, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
            }

            public static void TiskHistorie(object Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID, string nazevObjektu)
            {
                CYVETOAplication.Instance.showReport.TiskHistorie(Agenda, ProcName, historicObjectTable, popisObjektu, UID, nazevObjektu);
            }
        }

        /// <summary>
        /// Forwards to the injected ICekaciOkno.
        /// </summary>
        public class CekaciOkno
        {
            public static string NahodOkno(string text)
            {
                return CYVETOAplication.Instance.cekaciOkno.NahodOkno(text);
            }

            public static string NahodOkno(string text, bool zobrazOkno)
            {
                return CYVETOAplication.Instance.cekaciOkno.NahodOkno(text, zobrazOkno);
            }

            public static void ShodOkno(string guid)
            {
                CYVETOAplication.Instance.cekaciOkno.ShodOkno(guid);
            }

            public static void ShodVsechnyOkna()
            {
                // This method and NahodVsechnyOkna read the static field instance directly instead
                // of the Instance property, so they do not create the singleton; the instance and
                // its waiting-window service must already exist.
                CYVETOAplication.instance.cekaciOkno.HideAllWorkingWindow();
            }

            public static void NahodVsechnyOkna()
            {
                CYVETOAplication.instance.cekaciOkno.ShowAllWorkingWindow(null);
            }
        }

        /// <summary>
        /// Forwards error reports to the injected ISSWErrors; the unhandled-exception handler uses
        /// the one-argument overload.
        /// </summary>
        public class CYVETOErrors
        {
            public static void UserErrors(Exception ex, CYVETO.CYVETOFramework.DBGuid session, CYVETO.CYVETOFramework.DBString loginName, object Agenda, bool Modalni, int LifeTime, bool Logovat, bool IsMultiError, bool zmenPopisek)
            {
                CYVETOAplication.Instance.cyvetoErrors.UserErrors(ex, session, loginName, Agenda, Modalni, LifeTime, Logovat, IsMultiError, zmenPopisek);
            }

            public static void UserErrors(Exception ex, CYVETO.CYVETOFramework.DBGuid session, CYVETO.CYVETOFramework.DBString loginName)
            {
                CYVETOAplication.Instance.cyvetoErrors.UserErrors(ex, session, loginName);
            }

            public static void UserErrors(Exception ex)
            {
                CYVETOAplication.Instance.cyvetoErrors.UserErrors(ex);
            }
        }

        public class StateServer
        {
            public static DataRow GetDataRow(string tableName, string klic)
            {
                // Any failure, including a NullReferenceException when no state server was set, is
                // rethrown as a new Exception whose message is the original message followed by
                // two CR-LF pairs. The original is not attached as InnerException, so its type and
                // stack trace are not carried along.
                try
                {
                    return CYVETOAplication.Instance.StateServerObjekt.GetDataRow(tableName, klic);
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message + "\r\n\r\n");
                }
            }
        }

        public class InfoWindow
        {
            public static void UserInfo(string shortInfoMessage, string detailInfoMessage, CYVETO.CYVETOFramework.DBGuid sessionId)
            {
                CYVETOAplication.Instance.infoWindows.UserInfo(shortInfoMessage, detailInfoMessage, sessionId);
            }
        }

        public class DataGridProAgendu
        {
            /// <summary>
            /// Asks the injected factory for a grid object for the given agenda.
            /// </summary>
            public static IDataGridProAgendu GetDataGridProAgendu(object _praAgenda)
            {
                return CYVETOAplication.Instance.getDataGridAgendaObject.GetDataGridProAgendu(_praAgenda);
            }
        }

        public class TreeViewProAgendu
        {
            public static ITreeViewProAgendu GetTreeViewProAgendu(object _praAgenda)
            {
                return CYVETOAplication.Instance.getTreeViewAgendaObject.GetTreeViewProAgendu();
            }
        }

        public class MainAppForm
        {
            public static void SetStatusBarText(string _key, string _text)
            {
                CYVETOAplication.Instance.mainAppForm.SetStatusBarText(_key, _text);
            }
        }

        /// <summary>
        /// For every value that GetApplicationIdentifierLong does not handle specially, the member
        /// name also serves as the long name.
        /// </summary>
        public enum ApplicationIdentifierEnum
        {
            AVME = 0,
            ISP = 1,
            EMPDT = 2,
            EDS = 3,
            EDSForm = 4,
            VIS = 5,
            SMVS = 6,
            SMVSForm = 7,
            CI = 8,
            Cors = 9,
            ADKR = 10,
            EDSCR = 11,
            Nisa = 12,
            RozvojVenkova = 13,
            Locko = 14,
            NRP = 15,
            Nivna = 16,
            NRPx = 17,
            eCYVETO = 18,
            CYVETOIsProfin = 19,
            Cesty = 20,
            Client = 21,
            ClientBillsApproval = 22,
            ClientBox = 23,
            LanbevanMaleFirmy = 24,
            LanbevanMaleFirmy_Vzor = 25,
            Logistika = 26,
            NatLagace = 27,
            OnlyOne = 28,
            OutlookWeb = 29,
            PPTFirma = 30,
            PPTProcess = 31,
            PPTProcessMoreUsers = 32,
            PeltaVan = 33,
            UNIPostMaxiMoreUsers = 34,
            UNIPostPPTProcessMoreUsers = 35,
            WebClassic = 36
        }

        public enum CYVETOTypRozhrani
        {
            Wincontrols = 0,
            Web = 1,
            XBAP = 2,
            WPF = 3,
            WCF = 4,
            WebAdmin = 5,
            cyveto_annoncat_sw = 6
        }

        /// <summary>
        /// Display styles; Normal (0) is the default of CYVETOZobrazeni.
        /// </summary>
        public enum CYVETOTypZobrazeni
        {
            Normal = 0,
            FlatTabControl = 1,
            XP = 2,
            New = 3,
            HezkejWindows = 4,
            AplikaceSAgendami = 5,
            CalmLight = 6
        }
    }

}
