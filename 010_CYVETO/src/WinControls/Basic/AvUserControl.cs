namespace CYVETO.WinControls.Basic
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using CYVETO.Sestavy;
	using CYVETO.CYVETOFramework;
	using CYVETO.WinControls.Utils;

	/// <summary>
	/// Summary description for AvUserControl.
	/// </summary>
	public class AvUserControl : System.Windows.Forms.UserControl, IOdstranSiObjekty, IControlRekUvolnPamet
	{
		#region Atributy

		#region Rekurzivni uvolnovani pameti

		/// <summary>
		/// The  ctrlUzProselRekurzivnimUvolnovanimPameti  field.
		/// </summary>
		private bool ctrlUzProselRekurzivnimUvolnovanimPameti = false;

		/// <summary>
		/// Get the  ctrlUzProselRekurzivnimUvolnovanimPameti  field.
		/// </summary>
		public bool CtrlUzProselRekurzivnimUvolnovanimPameti
		{
			get { return this.ctrlUzProselRekurzivnimUvolnovanimPameti; }
		}

		#endregion

		#region invoke metody 

		/// <summary>
		/// invoke this, if need parameters, use other overloads
		/// </summary>
		/// <param name="method"></param>
		/// <returns></returns>
		public virtual object AvInvoke(Delegate method)
		{
			return AvInvoke(method, (object[])null);
		}

		/// <summary>
		/// invoke this, if need parameters, use other overloads
		/// </summary>
		/// <param name="method"></param>
		/// <returns></returns>
		public virtual object AvInvoke(Delegate method, params object[] args)
		{
			return AvInvoke(method, false, args);
		}

		/// <summary>
		/// invoke this, if need parameters, use other overloads
		/// </summary>
		/// <param name="method"></param>
		/// <param name="wait"></param>
		/// <returns></returns>
		public virtual object AvInvoke(Delegate method, bool wait)
		{
			return AvInvoke(method, wait, (object[])null);
		}

		/// <summary>
		/// PRO VSECHNY SUBTRIDY !!!
		/// invocovaci metoda - pokud je treba provest invoke pro jinou UI nit
		/// he,neni to pro vsechny subtridy, ale obecnejsi metoda by se provest nedala...
		/// if (re-)display some dialog box should be listed (not used now), wait must be = true
		/// </summary>
		/// <param name="method"></param>
		/// <param name="wait">wait or not for the result</param>
		/// <param name="args"></param>
		/// <returns></returns>
		public virtual object AvInvoke(Delegate method, bool wait, params object[] args)
		{	
			object result=null;
			try
			{
				// Marshals only when a handle exists and the caller is on another thread; before
				// the handle is created, or on the interface thread, the delegate runs directly on
				// the calling thread.
				if (this.IsHandleCreated && this.InvokeRequired)
				{
					if (wait)
					{
						result = this.Invoke(method, args);
					}
					else
					{
						// With wait false the result is the IAsyncResult from BeginInvoke, not the
						// delegate's return value, so callers must not treat it as the method's
						// result.
						result = this.BeginInvoke(
							method, 
							args);
					}
				}
				else
				{
					// DynamicInvoke wraps anything thrown by the method in a
					// TargetInvocationException, which is why the catch below looks at
					// InnerException.
					result = method.DynamicInvoke(args);
				}
			}
			catch(Exception e)
			{
				//neavizuji, protože se může dělat Invoke než korektně skončí aplikace a hází to Exception !
				if (e.InnerException != null && !(e.InnerException is ArgumentException))
				{
					// Exceptions with no inner exception, or whose inner one is an
					// ArgumentException, are swallowed silently and the method returns null.
					CYVETOErrors.UserErrors (e, Session.Current.ID, Session.Current.LoginName);
				}
			}

			return result;
		}

		#endregion invoke metody 


		/// <summary>
		/// The field is used when panel is not disposed and form that owned tha panel dispose of all controls.
		/// </summary>
		public void NastavCtrlUzProselRekurzivnimUvolnovanimPameti()
		{
			// Once set it is never cleared here; the property above only reports it.
			this.ctrlUzProselRekurzivnimUvolnovanimPameti = true;
		}


		/// <summary>
		/// Check whether the OdstranSiObjekty method is not call more times.
		/// </summary>
		protected bool h = false;

		/// <summary>
		/// Releases the report definition, the lookup list and the lookup threads.
		/// </summary>
		public virtual void OdstranSiObjekty()
		{
			// Set first so that Dispose skips this method once it has run, even if a later step
			// throws.
			this.h = true;
			this.definiceSestavy = null;

			try
			{
				if (this.lookupList != null && this.lookupList.Count > 0)
				{
					this.lookupList.Clear();
				}
			} 
			catch (Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly (e);
			}

			try
			{
				if (this.threadList != null && this.threadList.Count > 0)
				{
					try
					{
						//nesmi tu byt thread.abort nebo thread.join, protoze currentthread je vlastni UI a tot vlastni tohono a to pokud někdo zavře okno, co napousti timer vyvola deadlock...
						foreach (Object thread in this.threadList.Values)
						{
							try
							{
								if (thread != null && thread is CYVETO.WinControls.Custom.AvFormBasedOnUserControl.lookupThread)
								{
									((CYVETO.WinControls.Custom.AvFormBasedOnUserControl.lookupThread)thread).OdstranSiObjekty();
								}
							}
							catch (Exception e)
							{
								CYVETOErrors.UserErrorsDeveloperOnly (e);
							}
						}
					}
					catch (Exception e)
					{
						CYVETOErrors.UserErrorsDeveloperOnly (e);
					}

					// The table is cleared even if releasing some thread failed, since every
					// failure is caught and logged per item.
					this.threadList.Clear();
				}
			} 
			catch (Exception e)
			{
				CYVETOErrors.UserErrorsDeveloperOnly (e);
			}
			
			// After this both lists are null, so LookupList and ThreadList return null and
			// WaitReadLookups will hit the catch if called again.
			this.lookupList = null;
			this.threadList = null;
		}

		/// <summary>
		/// Check whether the OdstranSiObjekty method is called
		/// </summary>
		public bool OdstranSiObjektyVolano
		{
			// True once OdstranSiObjekty has started, whether it was called directly or from
			// Dispose.
			get {return this.h;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// If has happend already OdstranSiObjektyAExit then leave the Dispose on the base control to delete itself.
			if (!Enviroment.ZaviraniAplikaceZahajenoB && !this.h)
			{
				this.OdstranSiObjekty ();
			}

			base.Dispose( disposing );
			// Releases the handler list after the base control has raised Disposed to its subscribers.
			this.Events.Dispose();  //pokud nenavesim na UC nejake jeho paterni udalost, pak nebude pretezovan ani jeden Dispose, je to lehce kouzelne, ale není to z mé strany, je to z implementace
		}

		/// <summary>
		/// pouziti skrze konektor do API PPP parametru by melo byt:
		/// modAddParams = true;
		/// addp.Add(NAZEV_KONEKTORU, control.PridejAddParams ());
		/// </summary>
		private bool modAddParams=false;

		/// <summary>
		/// pro rozsireni parametru o dalsi param, hlavne pro konektor do API PPP - potreba vypnout _Buttoms=0
		/// </summary>
		private string dalsiWhere=null;

		/// <summary>
		/// Get the modAddParams field.
		/// Set the modAddParams field.
		/// </summary>
		public virtual bool ModAddParams
		{
			get {return this.modAddParams;}
			set{this.modAddParams = value;}
		}

		public virtual string DalsiWhere
		{
			get {return this.dalsiWhere;}
			set{this.dalsiWhere = value;}
		}

		/// <summary>
		/// Generating parameters for Crystal Reports [Where;...].
		/// </summary>
		public virtual string PridejAddParams(ref Hashtable addp, bool cesky)
		{
			// Base version adds no parameters and returns null; derived panels override it to
			// build the extra report parameters.
			return null;
		}

		#endregion vlastnosti crystalreportu


		#region  objekty
	
		private DefiniceSestavy definiceSestavy;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual DefiniceSestavy DefiniceSestavy
		{
			set	{this.definiceSestavy = value;}
			get {return this.definiceSestavy;}
		}


		#endregion objekty

		#region boolean typy
	
		private bool vsechnyVyrazy = false;

		public virtual bool VsechnyVyrazy
		{
			set	{this.vsechnyVyrazy = value;}
			get {return this.vsechnyVyrazy;}
		}

		#endregion definice ciselnych typu

		#region string typy

		public virtual string ErrorMessageProNevyplneny
		{
			// Forwards the shared message held by AvTextBox, so changing that global changes it
			// for every panel.
			get {return AvTextBox.ErrorMessageProNevyplnenyGlobal;}
		}

		public virtual string ErrorMessageToolTipNadVykricnikemProNevyplneny
		{
			get {return AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal;}
		}


		#endregion string typy

		#region picturebox typy

		private AvPictureBox pictureBoxProNevyplneny=null;

		public AvPictureBox PictureBoxProNevyplneny
		{
			get {return this.pictureBoxProNevyplneny;}
			set	{this.pictureBoxProNevyplneny = value;}
		}

		#endregion picturebox typy

		#region Sekce mko lookup:


		/// <summary>
		///  - lokalni dataset, ktery drzi spravu o lookupovanych datech
		///  - je pouzito jednak ve ViewAvTextBoxLookups (v SEAKonektoru), kde byl puvodni
		///  - pozdeji se pouziva i v SEASKonektoru pro ucely provazani vyhledavacich textboxu a gridu (lookup dataset se predava i do bindingcontext pro grid)
		/// </summary>
		private Hashtable lookupList = new Hashtable();

		/// <summary>
		/// Seznam spuštěných vláken pro lookupy. Jejich parent name jsou uloženy v hashtable lookupList.
		/// </summary>
		private Hashtable threadList = new Hashtable();

		public Hashtable LookupList
		{
			get {return this.lookupList;}
		}

		public Hashtable ThreadList
		{
			get {return this.threadList;}
		}


		#endregion Sekce mko lookup
		
		#region GetFocus

		/// <summary>
		/// Set focus on the control.
		/// </summary>
		public void GetFocus(object sender, System.EventArgs e)
		{
			this.Select();
		}

		#endregion
		
		#region JoinedThreadCount

		public void JoinedThreadCountIncrement()
		{
			// The ++ and -- here are not atomic, so the count is reliable only if all callers run
			// on one thread.
			this.joinedThreadCount++;
		}
		
		public void JoinedThreadCountDecrement()
		{
			this.joinedThreadCount--;
		}

		public void JoinedThreadCountReset()
		{
			this.joinedThreadCount = 0;
		}

		private int joinedThreadCount = 0;
		
		#endregion
								
		#region WaitReadLookups

		/// <summary>
		/// Wait while threads reads look up data.
		/// </summary>
		public virtual void WaitReadLookups()
		{
			try
			{
				Custom.AvFormBasedOnUserControl.lookupThread thread=null;
				Boolean readFinished=false;

				// Polls every 200 ms and pumps messages so the interface stays responsive while
				// joined threads finish; the counter is changed only through the Increment,
				// Decrement and Reset methods.
				while (this.joinedThreadCount > 0)
				{
					System.Threading.Thread.Sleep(200);
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
				}


				// Locks on the control itself; other code locking on this instance will block
				// until every lookup thread is finished.
				lock (this)
				{
					foreach (Object tthread in this.threadList.Values)
					{
						// The cast assumes every value in ThreadList is a lookupThread; any other
						// type throws InvalidCastException, which the generic catch logs.
						thread = (CYVETO.WinControls.Custom.AvFormBasedOnUserControl.lookupThread)tthread;
						if (thread != null)
						{
							readFinished = !thread.IsAlive;
							while (!readFinished)
							{
								readFinished = !thread.IsAlive;
								// A thread marked NoWait is treated as finished at once even while
								// still alive.
								if (thread.NoWait)
								{
									readFinished = true;
								}
								if (!readFinished)
								{
									// Same 200 ms poll with message pumping as above, so events
									// keep being processed while this lock is held.
									System.Threading.Thread.Sleep(200);
									CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
								}
							}
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				// Cancels the abort so the thread running this wait carries on instead of ending.
				CYVETO.Sys.SharedFramework.ResetAbort ();
			}
			catch (Exception e)
			{
				CYVETOErrors.UserErrors (e, Session.Current.ID, Session.Current.LoginName);
			}
		}

		#endregion WaitReadLookups

		#region NotDesignMode	
		
		/// <summary>
		/// Is control not in design mode.
		/// </summary>
		public bool NotDesignMode
		{
			get {return CYVETO.Sys.SharedFramework.NotDesignMode;}
		}

		#endregion
		
		#region Konstruktor
		
		public AvUserControl()
		{
		}

		#endregion
	}
}
