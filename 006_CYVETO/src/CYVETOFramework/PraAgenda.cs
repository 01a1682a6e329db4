/*
 * Base class for agendas. It copies an agenda definition, tracks the agenda in the memory-check
 * table, and holds its list, detail, menu and status bar. A "processing data" state is changed
 * through methods that raise ZmenaProbihaZpracovaniDatEvent. Dependent controls and sub-agendas
 * are kept in arrays that grow by copying. OdstranSiObjekty sets a flag that turns most later
 * mutators into no-ops and drops the UI references. AgendaTreeBase builds a tree list during
 * construction: data loader and parameters, tree setup, menu, a before-requery hook, then a
 * threaded requery.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;

using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Interfaces;

using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.XAMLControls.Agendy;

using CYVETO.Prizpusobeni;





namespace CYVETO.CYVETOFramework
{
	public abstract class PraAgenda : System.MarshalByRefObject, IDefiniceAgendy,
		IOptionToXML, IKontrolaPameti, IOdstranSiObjekty, IDisposable
	{
        /// <summary>
        /// Supplied by the two-argument constructor or by the setter method below; null when
        /// neither is used.
        /// </summary>
        private CYVETO.WinControls.Custom.DefiniceParametruProAgendu parametryProAgendu;

		#region Inicializace agendy
		/// <summary>
		/// Only True is tested: it stops AgendaTreeBase from building its tree. init has the same
		/// value as False.
		/// </summary>
		public enum NoInitializeEnum
		{
			True, False,
			/// <summary>Agenda se inicializuje normálně (totéž jako False).</summary>
			init = False
		}

		/// <summary>
		/// Extra parameters given by the five-argument constructor; AgendaTreeBase.initializeAll
		/// merges them into the loader's parameters.
		/// </summary>
		protected Hashtable hashTableZKonstruktoru;
		protected string nadpisZKonstruktoru;

		NoInitializeEnum initializeParam = NoInitializeEnum.False;
		/// <summary>
		/// Per-instance key for the memory-check table: registered by the definition-copying
		/// constructor and removed by Dispose.
		/// </summary>
		string guid = Guid.NewGuid().ToString();
		string guidProFrmWorking = null;
		bool agendaJeHotovaSestavena = false;
		/// <summary>
		/// Set first by OdstranSiObjekty; once true, the processing-data methods, AddDependency,
		/// AddPodAgendu, ReadOptionFromXML and ZavolejAfterLoadEvent return without doing anything.
		/// </summary>
		bool odstranSiObjektyVolano = false;
		bool lzePriZpracDatUkoncitAgendu = false;
		bool probihaZpracovaniDat = false;
		string m_CYVETOHelpFile = null;
		string textProbihaZpracovaniDat = null;
		bool zvyraznitTextAOstatni = true;

		public bool PrirazovatUdalostMenu = true;

		public PraAgenda(IDefiniceAgendy agenda)
			: this(agenda, (DefiniceParametruProAgendu)null)
		{
		}

		/// <summary>
		/// Copies every definition field, traces, registers the guid in the memory-check table and
		/// logs an OPEN activity. Session.Current must therefore be set before any agenda is
		/// created.
		/// </summary>
		public PraAgenda(IDefiniceAgendy agenda,CYVETO.WinControls.Custom.DefiniceParametruProAgendu parametryProAgendu)
		{
			CYVETO.Sys.AvTrace.WriteToTrace("Konstruktor", this, Session.Current.ID.ToString());

			this.ID = agenda.ID;
			this.IDForXML = agenda.ID;
			this.Label = agenda.Label;
			this.Description = agenda.Description;
			this.Picture = agenda.Picture;
			this.AssemblyName = agenda.AssemblyName;
			this.ClassName = agenda.ClassName;

            this.parametryProAgendu = parametryProAgendu;

			KontrolaPameti.ZapisObjektDoTabulky(this.guid, "Agenda " + this.Label);
		
			CYVETO.Servis.cUserActivity.ZalogujAkci(Session.Current.ID, "OPEN", this.ID, null);
		}



        

		/// <summary>
		/// The parent is passed through as the definition, so Label, Picture and the other fields
		/// are inherited from it. The OPEN log inside the chained constructor runs before ID is
		/// overwritten here, so it carries the parent's ID.
		/// </summary>
		public PraAgenda(PraAgenda nadAgenda, string IDAgendy, string idForXML)
			: this(nadAgenda)
		{
            ID = IDAgendy;
            this.nadAgenda = nadAgenda;
            IDForXML = idForXML;
		}
		public PraAgenda(PraAgenda nadAgenda, Hashtable addp, string IDAgendy, string idForXML, string nadpisNadAgendou)
			: this(nadAgenda, IDAgendy, idForXML)
		{
			hashTableZKonstruktoru = addp;
			nadpisZKonstruktoru = nadpisNadAgendou;
		}

		/// <summary>
		/// The argument is ignored and InitializeParam becomes True. This constructor copies no
		/// definition, registers nothing in the memory table and logs nothing.
		/// </summary>
		public PraAgenda(NoInitializeEnum ee)
		{
			InitializeParam=NoInitializeEnum.True;
		}

		public NoInitializeEnum InitializeParam
		{
			get{return initializeParam;}
			set{initializeParam=value;}
		}
		#endregion


		#region kontrola pameti

        /// <summary>
        /// Runs Dispose, so the memory-check entry is removed even when Dispose is never called
        /// explicitly.
        /// </summary>
        ~PraAgenda()
        {
            this.Dispose();
        }

		/// <summary>
		/// Only removes the memory-check entry; controls and other references are released by
		/// OdstranSiObjekty.
		/// </summary>
		public void Dispose()
		{
			KontrolaPameti.OdmazniObjektZTabulky(guid);
		}

		#endregion

		#region Agenda
		public virtual string VratPopisProAnalytiky()
		{
			return null;
		}

		protected virtual bool LzeSpustitAgendu()
		{
			return true;
		}

        public virtual object SestavDetailX()
        {
            return null;
        }

		/// <summary>
		/// Returns null whenever SestavDetailX yields something that is not a WinForms Control,
		/// including the default null.
		/// </summary>
		public virtual Control SestavDetail()
		{
            Control res = null;
            object detail = this.SestavDetailX();
            if (detail is Control)
            {
                res = (Control)detail;
            }
            return res;
		}


        public CYVETO.WinControls.Custom.DefiniceParametruProAgendu ParametryProAgendu
        {
            get
            {
                return this.parametryProAgendu;
            }
        }

        // není nutné používat: napište lépe konstruktor a pošlete jako parametr !!
        public void ParametryProAgendu_set_nepouzivatChceToPredelatDoKonstruktoru(CYVETO.WinControls.Custom.DefiniceParametruProAgendu parametryProAgendu)
        {
            this.parametryProAgendu = parametryProAgendu;
        }



		/// <summary>
        /// guid pro frame v kterem bezi agenda - potrebne pro working
        /// </summary>
		public string GuidProFrmWorking
		{
			get{return guidProFrmWorking;}
			set{guidProFrmWorking=value;}
		}

		#region Probiha zpracovani dat
		public void NahodProbihaZpracovaniDat(string text,bool lzeUkoncitAgendu)
		{
			NahodProbihaZpracovaniDat(text,lzeUkoncitAgendu,true);
		}

        /// <summary>
        /// zda jiz doslo k sestaveni agendy pro jeji pozdejsi spusteni
        /// </summary>
        public bool AgendaJeHotovaSestavena
        {
            get { return agendaJeHotovaSestavena; }
            set { agendaJeHotovaSestavena=value; }
        }
        #region Udalost pro zmenu zpracovani dat
        public delegate void ZmenaProbihaZpracovaniDatDelegate(string agenda_id,bool probiha,string text,bool lzeUkoncitAgendu,bool zvyraznit);
        public event ZmenaProbihaZpracovaniDatDelegate ZmenaProbihaZpracovaniDatEvent;
		/// <summary>
		/// Stores the state and substitutes a default text for null or "", then notifies listeners
		/// with this agenda's id. Exceptions from handlers are reported rather than thrown.
		/// </summary>
		public void NahodProbihaZpracovaniDat(string text,bool lzeUkoncitAgendu,bool zvyraznitTextAOstatni)
		{
			if(odstranSiObjektyVolano)
				return;
			try
			{
				lzePriZpracDatUkoncitAgendu=lzeUkoncitAgendu;
				probihaZpracovaniDat=true;
				textProbihaZpracovaniDat=text;
				this.zvyraznitTextAOstatni=zvyraznitTextAOstatni;
				if(textProbihaZpracovaniDat==null||textProbihaZpracovaniDat=="")
					textProbihaZpracovaniDat="probíhá zpracování dat";
				if(ZmenaProbihaZpracovaniDatEvent!=null)
					ZmenaProbihaZpracovaniDatEvent(this.id,this.probihaZpracovaniDat,this.textProbihaZpracovaniDat,this.lzePriZpracDatUkoncitAgendu,this.zvyraznitTextAOstatni);
			}
			catch(Exception ex)
			{
				CYVETOError.UserErrors(ex);
			}
		}
		#endregion

        /// <summary>
        /// Provest po prepnuti do agendy
        /// </summary>
        public virtual void PoPrepnutiDoAgendy()
        {
        }
        private bool poZavreniOdstranitZPameti = true;
        /// <summary>
        /// po ukonceni agendy odstranit vsechny objekty potrebne pro tuto  agendu 
        /// z pameti
        /// </summary>
        public bool PoZavreniOdstranitZPameti
        {
            get { return poZavreniOdstranitZPameti; }
            set { poZavreniOdstranitZPameti=value; }
        }

        public bool OdstranSiObjektyVolano
        {
            get { return odstranSiObjektyVolano; }
            set { odstranSiObjektyVolano = value; }
        }


		/// <summary>
		/// Sets the flag before anything else, so calls made during cleanup are already ignored,
		/// and logs CLOSE. UI objects are released only when PoZavreniOdstranitZPameti is true; any
		/// failure is reported to developers only.
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			odstranSiObjektyVolano=true;

			CYVETO.Servis.cUserActivity.ZalogujAkci(Session.Current.ID, "CLOSE", this.ID, null);

			try
			{
				if(poZavreniOdstranitZPameti)
				{
					// seznam is typed as object, so it is cleared recursively only when it is
					// actually a Control.
					if(seznam is Control)
						KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl((Control)seznam);
					if(detail!=null)
						KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(detail);

					seznam=null;
					detail=null;
					parms=null;
					statusBar=null;
					if(dcontrols!=null)
					{
						clearDependency();
						dcontrols=null;
					}
                    podAgendy = null;
                    webovaNadstavba = null;
					if(avMenu!=null)
					{
						// The menu is detached from the agenda before its own cleanup and item
						// removal.
						avMenu.Agenda=null;
						if(AvMenu is IOdstranSiObjekty)
							((IOdstranSiObjekty)AvMenu).OdstranSiObjekty();
						avMenu.RemoveItems();

						avMenu=null;
					}
				}
			}
			catch(Exception ex)
			{
				CYVETOError.UserErrorsDeveloperOnly(ex);
			}
		}
		/// <summary>
		/// Ends processing, re-allows closing and clears the text. The last highlight setting is
		/// sent unchanged.
		/// </summary>
		public  void ShodProbihaZpracovaniDat()
		{
			if(odstranSiObjektyVolano)
				return;
			try
			{
				lzePriZpracDatUkoncitAgendu=true;
				probihaZpracovaniDat=false;
				textProbihaZpracovaniDat=null;
				if(ZmenaProbihaZpracovaniDatEvent!=null)
					ZmenaProbihaZpracovaniDatEvent(this.id,this.probihaZpracovaniDat,this.textProbihaZpracovaniDat,this.lzePriZpracDatUkoncitAgendu, this.zvyraznitTextAOstatni);
			}
			catch(Exception ex)
			{
				CYVETOError.UserErrors(ex);
			}
		}

		public bool LzePriZpracDatUkoncitAgendu
		{
			get {return lzePriZpracDatUkoncitAgendu;}
			set {lzePriZpracDatUkoncitAgendu=value;}
		}
		public bool ProbihaZpracovaniDat
		{
			get {return probihaZpracovaniDat;}
			set {probihaZpracovaniDat=value;}
		}

		/// <summary>
		/// Defaults to "OLD" until a caller sets another operation.
		/// </summary>
		private string m_operace = "OLD";

		public string Operace
		{
			get{return m_operace;}
			set{m_operace = value;}
		}

		public string CYVETOHelpFile
		{
			get { return m_CYVETOHelpFile; }
			set { m_CYVETOHelpFile = value; }
		}

		/// <summary>
		/// Falls back to the agenda ID when a subclass does not override it.
		/// </summary>
		public virtual string CYVETOTopicID
		{
			get { return ID; }
		}

		/// <summary>
		/// Text zobrazeny pri zpracovani dat. Prazdna hodnota se ignoruje.
		/// </summary>
		public string TextProbihaZpracovaniDat
		{
			get { return textProbihaZpracovaniDat; }
			// Null, empty or unchanged text is ignored, so listeners hear only real changes. The
			// processing flag is not touched, so setting text while idle reports probiha=false.
			set
			{
				if(odstranSiObjektyVolano)
					return;
				try
				{
					if(value!=null && value !="" && textProbihaZpracovaniDat!=value)
					{
						textProbihaZpracovaniDat=value;
						if(ZmenaProbihaZpracovaniDatEvent!=null)
							ZmenaProbihaZpracovaniDatEvent(this.id,this.probihaZpracovaniDat,this.textProbihaZpracovaniDat,this.lzePriZpracDatUkoncitAgendu,this.zvyraznitTextAOstatni);
					}
				}
				catch(Exception ex)
				{
					CYVETOError.UserErrors(ex);
				}
			}
		}
		#endregion
		#endregion

		#region Formular
		public virtual string HelpFileName
		{
			get { return "ovladani aplikace.chm"; }
		}

		public virtual string HelpContextKey
		{
			get { return "okna agend.htm"; }
		}
		#endregion
		
		#region Definice agendy
		string idForXML = null;
		public string IDForXML
		{
			get{return idForXML;}
			set{idForXML=value;}
		}

		string id=null;
		public string ID
		{
			get{return id;}
			set{id=value;}
		}

		string label=null;
		public string Label
		{
			get{return label;}
			set{label=value;}
		}
		string picture=null;
		public string Picture
		{
			get{return picture;}
			set{picture=value;}
		}
		string assemblyName=null;
		public string AssemblyName
		{
			get{return assemblyName;}
			set{assemblyName=value;}
		}
		string className=null;
		public string ClassName
		{
			get{return className;}
			set{className=value;}
		}

		PraAgenda nadAgenda = null;
		public PraAgenda NadAgenda
		{
			get{return nadAgenda;}
		}

		public string IDNadrizenaAgenda
		{
			get
			{
				string res = null;
				if(nadAgenda!=null)
					res = nadAgenda.ID;
				return res;
			}
			// Assignments are discarded; the value always comes from NadAgenda.
			set {}
		}

        /// <summary>
        /// Refreshne zadany radek, jinak cely seznam nadrizene agendy.
        /// </summary>
        public void RefreshNadrizenaAgenda()
        {
            this.RefreshNadrizenaAgenda(null);
        }
        /// <summary>
        /// Works only when the parent's list implements ISeznamSCudly. A non-empty uid refreshes
        /// that row; otherwise the whole dataset is reloaded, which requires the list to also
        /// implement ISeznamProMenu, or the cast throws.
        /// </summary>
        public void RefreshNadrizenaAgenda(string uidRadku)
        {
            if (nadAgenda != null && nadAgenda.seznam is ISeznamSCudly)
            {
                if (!(string.IsNullOrEmpty(uidRadku)))
                {
                    ((ISeznamSCudly)nadAgenda.seznam).RefreshRow(uidRadku);
                }
                else
                {
                    ((ISeznamProMenu)(ISeznamSCudly)nadAgenda.seznam).RefreshDataset();
                }                
            }
        }
		

		string description=null;
		public string Description
		{
			get{return description;}
			set{description=value;}
		}

		ParametryProAgendu parms = null;

		public ParametryProAgendu Parms
		{
			get{return parms;}
			set{parms=value;}
		}

		string primaryTableName=null;
		public string PrimaryTableName
		{
			get{return primaryTableName;}
			set{primaryTableName=value;}
		}

		string primaryTablePrefix=null;
		public string PrimaryTablePrefix
		{
			get{return primaryTablePrefix;}
			set{primaryTablePrefix=value;}
		}

		object seznam=null;
		public object Seznam
		{
			get{return seznam;}
			set{seznam=value;}
		}

		Control detail = null;
		public Control Detail
		{
			get{return detail;}
			set{detail=value;}
		}

		AvSeznamMenu avMenu=null;
		public AvSeznamMenu AvMenu
		{
			get{return avMenu;}
			set{avMenu=value;}
		}

		string nadpisNadAgendou=null;
		public string NadpisNadAgendou
		{
			get{return nadpisNadAgendou;}
			set{nadpisNadAgendou=value;}
		}
		#endregion

		/// <summary>
		/// Panel texts from InitializeInfoBar; they are applied only when ConnectionForStatusBar is
		/// assigned, so InitializeInfoBar must be called first.
		/// </summary>
		string[] statusBarText=null;
		public void InitializeInfoBar(string[] texty)
		{
			statusBarText=texty;
		}

		bool jeSpustenaModalne = false;
		public virtual bool JeSpustenaModalne
		{
			get{return jeSpustenaModalne;}
			set{jeSpustenaModalne=value;}
		}

		public virtual string IDProHistorii
		{
			get {return "id";}
		}

		/// <summary>
		/// A missing status bar or an out-of-range index ends in the catch. That catch reports the
		/// message together with the bar, index and text. The inner try makes sure a failure while
		/// building that report is also reported.
		/// </summary>
		public void SetInfoBarText(int index,string newText)
		{
			try
			{
				statusBar.Panels[index].Text=newText;
			}
			catch(Exception ex)
			{
                try
                {
                    string err = "Nepodařilo se nastavit text v informačním panelu agendy: " + ex.Message;
                    err += ", statusBar = " + (statusBar != null ? statusBar.ToString() : "null");
                    err += ", index = " + index.ToString();
                    err += ", newText = " + (newText != null ? "'" + newText + "'" : "null");
                    CYVETOError.UserErrors(
                        new CYVETO.CYVETOFramework.Exceptions.OnlyInformationException(err)
                        {
                            HlavniChyba = ex,
                        }
                    );
                }
                catch (Exception ex2)
                {
                    CYVETOError.UserErrors(ex2);
                }
			}
		}
		/// <summary>
		/// Ukazatel na konektor pro status bar
		/// </summary>
		StatusBar statusBar=null;

		private delegate void pomEmptyDelegate();

		/// <summary>
		/// The value must not be null, because IsHandleCreated is read at once. Panels are built
		/// only if the handle already exists, marshalled to the UI thread via Invoke when needed.
		/// </summary>
		public StatusBar ConnectionForStatusBar
		{
			get{return statusBar;}
			set
			{
				statusBar=value;
                if (statusBar.IsHandleCreated)
                {
                    

                    if (statusBar.InvokeRequired)
                    {
                        statusBar.Invoke(new pomEmptyDelegate(nahodStatusBar));
                        return;
                    }
                    else
                        nahodStatusBar();
                }
			}
		}

        /// <summary>
        /// With no texts the bar is hidden. Otherwise panels are appended in order; for
        /// {"A","B","C"}, panel 0 springs to fill the spare width and panels 1 and 2 size to their
        /// contents.
        /// </summary>
        private void nahodStatusBar()
        {
            statusBar.Visible=statusBarText==null?false:true;
            if(statusBarText!=null)
                for(int i=0;i<statusBarText.Length;i++)
                {
                    statusBar.Panels.Add(statusBarText[i]);
                    if(i==0)
                        statusBar.Panels[i].AutoSize=System.Windows.Forms.StatusBarPanelAutoSize.Spring;
                    else
                        statusBar.Panels[i].AutoSize=System.Windows.Forms.StatusBarPanelAutoSize.Contents;
                }    
        }

		/// <summary>
		/// Controls registered as depending on this agenda. Slots are nulled instead of removed,
		/// and the whole array becomes null once every slot is empty.
		/// </summary>
		Control[] dcontrols = null;
		/// <summary>
		/// Vraci seznam kontrolu, ktera maji zavislosti
		/// </summary>
		/// <returns></returns>
		public Control[] GetDependency()
		{
			// Prunes first, so it returns null once no registered control is still hosted in a
			// top-level control.
			clearDependency();
			return dcontrols;
		}

		/// <summary>
		/// Test na dosud otevrene kontroly
		/// - mel by byt volan na akci na zavreni frame
		/// </summary>
		/// <returns></returns>
		public Control ExistDependency()
		{
			Control res=null;
			clearDependency();
			if(dcontrols!=null)
				for(int i=0;i<dcontrols.Length;i++)
					if(dcontrols[i]!=null&&dcontrols[i].Visible)
						res=dcontrols[i];
			return res;
		}

		/// <summary>
		/// Nulls slots whose TopLevelControl is null, without shrinking the array. For example, [a,
		/// b] with b detached becomes [a, null], while [null, b] with b detached becomes null.
		/// </summary>
		private void clearDependency()
		{
			if(dcontrols!=null)
			{
				for(int i=0;i<dcontrols.Length;i++)
					if(dcontrols[i]!=null)
						if(dcontrols[i].TopLevelControl==null)
							dcontrols[i]=null;
				bool clear=true;
                foreach (Control dc in dcontrols)
                    if(dc != null)
						{
							clear=false;
							break;
						}
				if(clear)
					dcontrols = null;
			}
		}

		/// <summary>
		/// pridani zavislosti
		/// </summary>
		/// <param name="control"></param>
		public void AddDependency(Control control)
		{
			// Pruning happens before the cleanup check. The array grows by one copy per call, and
			// duplicates are not rejected.
			clearDependency();
			if(odstranSiObjektyVolano)
				return;
			Control[] pomDcontrols;
			if(dcontrols==null)
				pomDcontrols=new Control[1];
			else
			{
				pomDcontrols=new Control[dcontrols.Length+1];
				dcontrols.CopyTo(pomDcontrols,0);
			}
			pomDcontrols[pomDcontrols.Length-1]=control;
			dcontrols = pomDcontrols;
		}
		/// <summary>
		/// Zruseni zavislosti
		/// </summary>
		/// <param name="control"></param>
		public void RemoveDependency(Control control)
		{
			// Every slot holding this exact reference is nulled, then the array is pruned.
			if(dcontrols!=null)
				for(int i=0;i<dcontrols.Length;i++)
					if(dcontrols[i]==control)
						dcontrols[i]=null;
			clearDependency();
		}
		public void RemovePodAgendu(PraAgenda podAgenda)
		{
			// Matches by ID, not reference, so every sub-agenda sharing that ID is cleared.
			// podAgenda must not be null when the array has non-null slots.
			if(podAgendy!=null)
				for(int i=0;i<podAgendy.Length;i++)
					if(podAgendy[i]!=null && podAgendy[i].ID == podAgenda.ID)
						podAgendy[i]=null;
		}

		/// <summary>
		/// Vlozeni podagendy
		/// </summary>
		/// <param name="podAgenda"></param>
		public void AddPodAgendu(PraAgenda podAgenda)
		{
			// Grows by one slot per call; no duplicate check is made. Nulled slots from
			// RemovePodAgendu are never reused.
			if(odstranSiObjektyVolano)
				return;
			PraAgenda[] pomAgendy;
			if(podAgendy==null)
				pomAgendy=new PraAgenda[1];
			else
			{
				pomAgendy=new PraAgenda[podAgendy.Length+1];
				podAgendy.CopyTo(pomAgendy,0);
			}
			pomAgendy[pomAgendy.Length-1]=podAgenda;
			podAgendy = pomAgendy;
		}

		PraAgenda[] podAgendy = null;
		public PraAgenda[] GetPodAgendy()
		{
			return podAgendy;
		}

		/// <summary>
		/// Test na dosud otevrene
		/// PodAgendy - mel by byt volan na akci na zavreni frame
		/// </summary>
		/// <returns></returns>
		public PraAgenda ExistPodAgendy()
		{
			PraAgenda res=null;
			if(podAgendy!=null)
				for(int i=0;i<podAgendy.Length;i++)
					if(podAgendy[i]!=null)
						res=podAgendy[i];
			return res;
		}

		#region Data pro dotaz
        protected CYVETO.WinControls.Agendy.DataProSeznam oProNacteniDat = null;

		public virtual string ProceduraProNacteni
		{
			get{return null;}
		}

		public virtual string SQLObjectNameProHistorii
		{
			get{return null;}
		}

        /// <summary>
        /// A non-empty ProceduraProNacteni creates a new loader on every call and overwrites the
        /// field. Otherwise the current field, possibly null, is returned.
        /// </summary>
        protected virtual CYVETO.WinControls.Agendy.DataProSeznam GetOProNacteniDat()
        {
            string procedura = ProceduraProNacteni;
            if (!String.IsNullOrEmpty(procedura))
                oProNacteniDat = new CYVETO.WinControls.Agendy.DataProSeznam(procedura,Session.Current.ID);
            return oProNacteniDat;
        }
        #endregion

        #region Seznam XAML
        public virtual CYVETO.WinControls.Agendy.DataProSeznam GetOProNacteniDatForDetail()
        {
            // Goes through GetOProNacteniDat, so each call may replace oProNacteniDat with a fresh
            // loader.
            return GetOProNacteniDat();
        }

        protected virtual CYVETOObecneMenu GetMenu()
        {
            // The menu is built from the edit-form type and business object, then fills its items
            // automatically.
            CYVETOObecneMenu menu = new CYVETOObecneMenu(this,GetTypeOfEditForm(),GetBusinessObject());
            menu.AutomatickyVyplnPolozky();
            return menu;
        }

        public virtual Type GetTypeOfEditForm()
        {
            return null;
        }

        public virtual IDetailForm GetEditForm()
        {
            IDetailForm res = null;
            // With no edit-form type there is no form, so the result stays null.
            Type t = GetTypeOfEditForm();
            if (t != null)
            {
                res = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, t);
            }
            return res;
        }

        public virtual SmallBaseObject GetBusinessObject()
        {
            return null;
        }
        #endregion

        #region Hashtable pro parametry

        protected virtual Hashtable GetAdditionalParams()
        {
            return null;
        }
        #endregion

        #region prace s udalostmi
        protected virtual void BeforeDataRequery()
        {
        }

        private EventHandler _afterload=null;
        public event EventHandler AfterLoadEvent
        {
            // Explicit accessors store handlers in private fields so the class can invoke them
            // directly below.
            add{_afterload=(EventHandler)Delegate.Combine(_afterload,value);}
            remove{_afterload=(EventHandler)Delegate.Remove(_afterload,value);}
        }

        private CancelEventHandler _beforeclose=null;
        public event CancelEventHandler BeforeCloseEvent
        {
            add{_beforeclose=(CancelEventHandler)Delegate.Combine(_beforeclose,value);}
            remove{_beforeclose=(CancelEventHandler)Delegate.Remove(_beforeclose,value);}
        }

        /// <summary>
        /// Returns false only when a BeforeClose handler sets Cancel. After cleanup it returns true
        /// without asking anyone. A handler exception is reported and leaves the result true.
        /// </summary>
        public bool SpustKontrolyPredUkoncenim()
        {
            bool res = true;
            if(!odstranSiObjektyVolano)
            {
                try
                {
                    CancelEventArgs ee = new CancelEventArgs();
                    if (_beforeclose != null)
                        _beforeclose(this,ee);
                    if(ee.Cancel)
                        res=false;
                }
                catch(Exception ex)
                {
                    CYVETOError.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
                }
            }
            return res;
        }

        public virtual void ZavolejAfterLoadEvent()
        {
            if (odstranSiObjektyVolano) return;
            if (_afterload != null)
                _afterload(this,null);
        }

        #endregion

        #region prace s opcemi pro XML
        /// <summary>
        /// Uložit vlastnosti
        /// </summary>
        public void SaveOptionToXML()
		{
			try
			{
				if(this.Seznam!=null&&this.Seznam is IOptionToXML)
					((IOptionToXML)this.Seznam).SaveOptionToXML();
				if(this.Detail!=null)
				{
					if(this.Detail is IOptionToXML)
						((IOptionToXML)this.Detail).SaveOptionToXML();
					if(this.Detail is IOptionToXMLParam)
						((IOptionToXMLParam)this.Detail).SaveOptionToXML(idForXML);
				}
				if(this.AvMenu!=null)
					this.AvMenu.SaveOptionToXML();
			}
			catch(Exception ex)
			{
				CYVETOError.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
			}
		}

        /// <summary>
        /// Nacist vlastnosti
        /// </summary>
        public void ReadOptionFromXML()
		{
			if(odstranSiObjektyVolano)
				return;
			try
			{
				if (this.Seznam != null && this.Seznam is IOptionToXML)
                {
                    // A sub-agenda's list is given the parent's ID as a prefix, so its saved
                    // settings are kept separately for each parent.
                    if (this.NadAgenda != null && this.Seznam is ISeznamSCudlySeVsemaVlastnostma)
                    {
                        ((ISeznamSCudlySeVsemaVlastnostma)this.Seznam).PrefixForGuidForXML = this.IDNadrizenaAgenda;
                    }

					((IOptionToXML)this.Seznam).ReadOptionFromXML();
                   
                }
				if(this.Detail!=null)
				{
					if(this.Detail is IOptionToXML)
						((IOptionToXML)this.Detail).ReadOptionFromXML();
					if(this.Detail is IOptionToXMLParam)
						((IOptionToXMLParam)this.Detail).ReadOptionFromXML(this.idForXML);
				}
				if(this.AvMenu!=null)
					this.AvMenu.ReadOptionFromXML();
			}
			catch(Exception ex)
			{
				CYVETOError.UserErrors(ex,Session.Current.ID,Session.Current.LoginName);
			}
		}
		#endregion




        #region WEB

        private WebAkce webovaNadstavba;

        public WebAkce WebovaNadstavba
        {
            get
            {
                // Created on first read. After OdstranSiObjekty nulls it, a new instance is
                // created again on the next read.
                if (webovaNadstavba == null) webovaNadstavba = new WebAkce();
                return webovaNadstavba;
            }
            set
            {
                webovaNadstavba = value;
            }
        }


        #endregion


    }


    /// <summary>
    /// Zakladni trida pro agendy zobrazujici data ve stromu.
    /// </summary>
    public class AgendaTreeBase : PraAgenda
	{
        /// <summary>
        /// The built tree, also stored as Seznam; it must implement ISeznamProMenu and
        /// ITreeViewProAgendu as well, because initializeAll casts to both.
        /// </summary>
        protected ITreeViewSeVsemaVlastnostma treeProZobrazeniDat;
		/// <summary>
		/// Builds nothing; the base sets InitializeParam to True.
		/// </summary>
		public AgendaTreeBase(NoInitializeEnum ee)
			: base(ee)
		{
		}


		/// <summary>
		/// Here InitializeParam still holds its default False, so building depends on
		/// LzeSpustitAgendu. Virtual overrides called from initializeAll run before the derived
		/// constructor's body.
		/// </summary>
		public AgendaTreeBase(IDefiniceAgendy agenda)
			:base(agenda)
		{
			if(InitializeParam!=NoInitializeEnum.True&&LzeSpustitAgendu())
				initializeAll(agenda);
		}



		private void initializeAll(IDefiniceAgendy agenda)
		{
            oProNacteniDat = this.GetOProNacteniDat();

            Hashtable additionalPram = this.GetAdditionalParams();
            // Constructor parameters are added into the subclass's table; a key present in both
            // makes Hashtable.Add throw ArgumentException.
            if (additionalPram != null && this.hashTableZKonstruktoru != null)
            {
                foreach (DictionaryEntry de in hashTableZKonstruktoru)
                {
                    additionalPram.Add(de.Key, de.Value);
                }
            }
            // With no subclass table, the constructor table is used as it is.
            if (additionalPram == null && this.hashTableZKonstruktoru != null)
            {
                additionalPram=hashTableZKonstruktoru;
            }

            if (additionalPram != null)
            {
                // oProNacteniDat is null when ProceduraProNacteni is empty, so parameters then
                // require a procedure or this line throws.
                oProNacteniDat.AdditionalParms = additionalPram;
            }

            treeProZobrazeniDat = (ITreeViewSeVsemaVlastnostma)GetTreeProAgendu();
            ((ISeznamProMenu)treeProZobrazeniDat).ObjektProLoad=oProNacteniDat;
            ((ITreeViewProAgendu)treeProZobrazeniDat).IDParentIdentifier = this.IDParentIdentifier;
            ((ITreeViewProAgendu)treeProZobrazeniDat).IDText = this.IDText;

            

            ((ITreeViewProAgendu)treeProZobrazeniDat).ImageIndexField = this.ImageIndexField;
            ((ITreeViewProAgendu)treeProZobrazeniDat).SelectedImageIndexField = this.SelectedImageIndexField;
            
            // Stored as Seznam so that option saving, refreshes from sub-agendas and cleanup reach
            // the tree.
            this.Seznam=treeProZobrazeniDat;
			AddImageToTree(treeProZobrazeniDat);

			this.NadpisNadAgendou=agenda.Label;

            this.AvMenu = this.GetMenu();

            // Runs after the loader, tree and menu exist but before the threaded requery, so
            // overrides can still adjust them.
            this.BeforeDataRequery();

            ((ITreeViewProAgendu)treeProZobrazeniDat).RequeryVeVlakne();
            ((ITreeViewProAgendu)treeProZobrazeniDat).SynchronizeEvent += new CYVETO.WinControls.Interfaces.SynchronizeDelegate(AgendaTreeBase_SynchronizeEvent);
		}

        void AgendaTreeBase_SynchronizeEvent(string UID, System.Data.DataRow dr)
        {
            // Forwards each tree synchronization, a UID with its data row, to the virtual hook
            // below.
            this.SynchronizeNonCommonItems(UID, dr);
        }

        protected virtual void SynchronizeNonCommonItems(string UID, System.Data.DataRow dr)
        {
        }


        protected virtual ITreeViewProAgendu GetTreeProAgendu()
        {
            // Default tree comes from the application's factory; overriding changes the tree
            // control used.
            return CYVETOAplication.TreeViewProAgendu.GetTreeViewProAgendu(this);
        }

        protected virtual void AddImageToTree(ITreeViewSeVsemaVlastnostma _treeProZobrazeniDat)
        {
        }



        /// <summary>
        /// Column names passed to the tree for parent ID, text and images; each is null unless a
        /// subclass overrides it.
        /// </summary>
        public virtual string IDParentIdentifier
        {
            get{return null;}
        }

        public virtual string IDText
        {
            get{return null;}
        }

        public virtual string ImageIndexField
        {
            get{return null;}
        }

        public virtual string SelectedImageIndexField
        {
            get{return null;}
        }

    }

}
