  /*
   * Wraps a user control in a host AvForm that it builds once. ShowAsForm shows that form modeless
   * and ShowAsDialog shows it modal, and the form's Closing and Closed handlers save grid
   * settings, raise ClosingForm, remove the concurrency record and drop the agenda dependency. A
   * family of recursive walks runs over the child control tree: read-only toggling, marking and
   * checking ICheckable required fields, security refresh, tooltip text assignment and filling
   * required fields with random values. ReadLookups walks the same tree, starting one lookupThread
   * per AvICiselnik keyed by IdentString in LookupList, and chains a new thread behind any
   * still-running one for the same key. When KontrolovatSoubeh is set, a concurrency record is
   * registered before showing and removed on a close that is not cancelled.
   */
  using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using TraceLogger = CYVETO.Sys.AvTrace;
namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Several properties mirror Form settings (WindowState, TopMost, StartPosition, NadpisNadForm)
	/// so they can be set before the host form exists; sestavForm copies them into the form when it
	/// builds it.
	/// </summary>
	[Serializable]
	public class AvFormBasedOnUserControl : AvUserControl, ICloneable, IKontrolaPameti, IKontrolaSoubehu, IFormBasedOnUserControl
	{
		/// <summary>
		/// Docked to the bottom and hidden by InitializeComponent; UkazSpodniCudly toggles it, and
		/// sestavForm applies ukazSpodniCudlyOnForm when the host form is built.
		/// </summary>
		public AvPanelButtonPodForm DolniPanel;
		/// <summary>
		/// Fills the area above DolniPanel; zkontrolujVelikostVsScreen turns on its AutoScroll
		/// whenever it shrinks the host form.
		/// </summary>
		public AvPanel HorniPanel;
		private CYVETO.WinControls.Basic.AvLine Line1;
		private Container components = null;
		private PraAgenda agenda = null;

		/// <summary>
		/// Shared by every required-field marking and checking method in this class; its Icon is
		/// switched to newIcon by zvyrazniPovinne and back to oldIcon by CheckControl.
		/// </summary>
		private AvErrorProvider errorProvider;
		/// <summary>
		/// Stays null if loading the icon resource throws in the constructor.
		/// </summary>
		private Icon newIcon=null;
		/// <summary>
		/// The provider's own icon, captured after InitializeComponent so CheckControl can restore
		/// it after zvyrazniPovinne swapped it.
		/// </summary>
		private Icon oldIcon;
		protected object refreshObject = null;
		private string nadpisNadForm;
		/// <summary>
		/// Host form; null until sestavForm runs or Thisform is assigned, so members that touch it
		/// check for null first and do nothing before the form exists.
		/// </summary>
		private Form thisform;
		private string posledniKontrolniSoucetSoubeh = null;
		private bool kontrolovatSoubeh = false;
		/// <summary>
		/// Set from the record id returned by PridejZaznam; a non-null value is what makes
		/// zaviramForm call OdeberZaznam on close.
		/// </summary>
		private string uidProKontroluSoubehu = null;
		/// <summary>
		/// Set only by CloseWithDialogResult and never reset, so once it is set every later
		/// ShowAsDialog on this instance takes its result from CYVETODialogResult.
		/// </summary>
		private bool closeWithDialogResultVolano = false;
		private bool zmensiFormPokudSeNevejdeNaObrazovku = false;
		/// <summary>
		/// Passes a null agenda, so refreshObject stays null and nothing is read from an agenda.
		/// </summary>
		public AvFormBasedOnUserControl() : this(null)
		{
		}

		public AvFormBasedOnUserControl(PraAgenda agenda)
		{
			this.agenda = agenda;
			if (this.agenda != null)
			{
				// Preloads RefreshObject with the agenda's Seznam; without an agenda it stays null
				// until a caller or subclass sets it.
				refreshObject = agenda.Seznam;
			}
			// Must run before the errorProvider.Icon read below, because errorProvider is created
			// inside InitializeComponent and would still be null here.
			InitializeComponent();
			// guid is already set by its field initializer, which runs before this constructor
			// body; Dispose removes the entry under the same key.
			KontrolaPameti.ZapisObjektDoTabulky(guid, "AvFormBasedOnUserControl ");
			// Any exception while loading is swallowed, leaving newIcon null, and construction
			// continues.
			try
			{
				newIcon = IcoManager.LoadIconFromResource("Images", "sediva.ico");
			}
			catch (Exception)
			{
			}
			oldIcon = errorProvider.Icon;
		}

		private bool ukazSpodniCudlyOnForm = true;

		private FormStartPosition startPosition = FormStartPosition.CenterScreen;
		[DefaultValue(true)]
		public bool UkazSpodniCudlyOnForm
		{
			get
			{
				return ukazSpodniCudlyOnForm;
			}
			set
			{
				ukazSpodniCudlyOnForm = value;
			}
		}
		/// <summary>
		/// Activates the host form and restores it if minimized; does nothing before sestavForm has
		/// built the form.
		/// </summary>
		public void HodSeDoPopredi()
		{
			if (thisform != null)
			{
				thisform.Activate();
				if (thisform.WindowState == FormWindowState.Minimized)
				{
					this.thisform.WindowState = FormWindowState.Normal;
				}
			}
		}

		/// <summary>
		/// Closing the host form raises Closing and Closed, so zaviramForm and fr_Closed run as on
		/// any other close.
		/// </summary>
		public void UkonciSeZAutomat()
		{
			if (thisform != null)
			{
				thisform.Close();
			}
		}

		public PraAgenda Agenda
		{
			get
			{
				return agenda;
			}
		}

		public AvErrorProvider ErrorProvider
		{
			get
			{
				return this.errorProvider;
			}
		}
        public virtual object RefreshObject
        {
            get
            {
                return refreshObject;
            }
            set {
                refreshObject = value;
            }
        }
		public virtual string NadpisNadForm
		{
			get
			{
				return this.nadpisNadForm;
			}
			// obnovPopisVKontrPam runs before the assignment, so the description it registers
			// carries the title held before this set. If the form already exists its Text is
			// updated at once; otherwise sestavForm copies the title when it builds the form.
			set
			{
                obnovPopisVKontrPam();
				this.nadpisNadForm = value;
				if (this.thisform != null)
				{
					this.thisform.Text = this.nadpisNadForm;
				}
			}
		}
        /// <summary>
        /// Builds a dotted path from the outermost parent down to this control; for example,
        /// parents named frm and pnl above a control named uc give frm.pnl.uc. Failures are
        /// reported only when Enviroment.JsemNaProseku() is true and are otherwise ignored.
        /// </summary>
        private void obnovPopisVKontrPam()
        {
            try
            {
                Control f = this.Parent;
                string nazev = this.Name;
                while (f != null)
                {
                    nazev = f.Name + "." + nazev;
                    f = f.Parent;
                }
                KontrolaPameti.ObnovPopisVTabulce(guid, "AvFormBasedOnUserControl | " + this.nadpisNadForm + " | " + nazev);
            }
            catch (Exception ex)
            {
                if (Enviroment.JsemNaProseku())
                {
                    CYVETOErrors.UserErrors(ex);
                }
            }
        }
		/// <summary>
		/// Stored here and forwarded to the host form if it already exists; otherwise sestavForm
		/// applies it.
		/// </summary>
		public FormStartPosition StartPosition
		{
			get
			{
                return this.startPosition;
			}
			set
			{
				this.startPosition = value;
				if (this.thisform != null)
				{
					this.thisform.StartPosition = this.StartPosition;
				}
			}
		}
		public Form Thisform
		{
			get
			{
				return this.thisform;
			}
			set
			{
				this.thisform = value;
			}
		}
        /// <summary>
        /// Overridable form identifier; IDZaznamuProSoubeh builds its default from it.
        /// </summary>
        public virtual string IDFormulareProSoubeh
        {
            get {
                return "AvFormBasedOnUserControl";
            }
        }
        /// <summary>
        /// When JsemNaProseku() is true this throws OnlyMessageBoxException, which forces
        /// subclasses that use concurrency checking to override it. Otherwise it returns
        /// IDFormulareProSoubeh plus a suffix, which is AvFormBasedOnUserControlidZaznamu by
        /// default.
        /// </summary>
        public virtual string IDZaznamuProSoubeh
        {
            get {
                if (Enviroment.JsemNaProseku())
                {
                    throw new OnlyMessageBoxException("Vlastnost IDZaznamuProSoubeh musí být přepsána.");
                }
                return IDFormulareProSoubeh + "idZaznamu";
            }
        }
		[DefaultValue(null)]
		public string PosledniKontrolniSoucetSoubeh
		{
			get
			{
				return this.posledniKontrolniSoucetSoubeh;
			}
			set
			{
				this.posledniKontrolniSoucetSoubeh = value;
			}
		}
		[DefaultValue(null)]
		public bool KontrolovatSoubeh
		{
			get
			{
				return this.kontrolovatSoubeh;
			}
			set
			{
				this.kontrolovatSoubeh = value;
			}
		}
		[DefaultValue(null)]
		public string UidProKontroluSoubehu
		{
			get
			{
				return this.uidProKontroluSoubehu;
			}
			set
			{
				this.uidProKontroluSoubehu = value;
			}
		}
		/// <summary>
		/// Returns true at once when checking is off. When it is on, cSoubeh.KontrolujSoubeh runs
		/// first and then PridejZaznam stores the record id. An InvisibleException from either call
		/// returns false, so the form is not shown; if KontrolujSoubeh throws, no record id is
		/// stored. Other exceptions propagate to the caller.
		/// </summary>
		private bool zapniKontroluSoubehu()
		{
			bool pokracovat = true;
			if (this.kontrolovatSoubeh)
			{
                try
                {
                    cSoubeh.KontrolujSoubeh(this);
                    this.uidProKontroluSoubehu = CYVETOFramework.cServerSoubehSingl_Proxy.PridejZaznam(this.IDZaznamuProSoubeh, Session.Current.LoginName.ToString());
                }
                catch (InvisibleException)
                {
                    pokracovat=false;
                }
			}
			return pokracovat;
		}

        /// <summary>
        /// The agenda argument replaces the stored one only when it is non-null, and it is
        /// registered as a dependency that fr_Closed removes. Show does not block, so the size
        /// check can run right after it, unlike the dialog variants, which defer it to the Shown
        /// event.
        /// </summary>
        public virtual void ShowAsForm(PraAgenda agenda)
        {
            try
            {
                shodFrmWorking();
                if (agenda!=null)
                {
                    this.agenda = agenda;
                    this.agenda.AddDependency(this);
                }
                this.Thisform = this.sestavForm();
                Form frm = Form.ActiveForm;

                this.ZvyrazniPovinne(this, true);
                if (zapniKontroluSoubehu())
                {
                    this.Thisform.Show();
                    if (this.zmensiFormPokudSeNevejdeNaObrazovku)
                    {
                        zkontrolujVelikostVsScreen();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // The runtime re-raises a ThreadAbortException at the end of any catch block
                // unless the abort is reset; this handler passes it to SharedFramework.ResetAbort.
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
        }
		
		/// <summary>
		/// Hides all working windows around the modal call and restores them from the returned
		/// Hashtable afterwards. The result stays Cancel when the concurrency check refuses.
		/// Exceptions other than a thread abort are rethrown to the caller.
		/// </summary>
		public virtual DialogResult ShowAsDialog(bool ZvyraznitPovinne)
		{
			DialogResult dialogResult = DialogResult.Cancel;
		    try
			{
				this.shodFrmWorking();
				this.Thisform = this.sestavForm();
				Hashtable htIcons = CekaciOkno.HideAllWorkingWindow();
                this.ZvyrazniPovinne(this, ZvyraznitPovinne);
                if (zapniKontroluSoubehu())
                {
                    if (this.zmensiFormPokudSeNevejdeNaObrazovku)
                    {
                        // ShowDialog blocks until the dialog closes, so the size check cannot
                        // follow it and is hooked to Shown instead; the handler unsubscribes
                        // itself.
                        this.Thisform.Shown += new EventHandler(Thisform_Shown_zkontrolujVelikostVsScreen);
                    }
                    dialogResult = this.Thisform.ShowDialog();
                    // CloseWithDialogResult closes without setting Form.DialogResult, so the
                    // result is taken from CYVETODialogResult by parsing its name; this relies on
                    // its names matching DialogResult members such as OK.
                    if (this.closeWithDialogResultVolano)
                    {
                        dialogResult = (System.Windows.Forms.DialogResult)Enum.Parse(typeof(System.Windows.Forms.DialogResult), this.CYVETODialogResult.ToString());
                    }
                }
				CekaciOkno.ShowAllWorkingWindow(htIcons);
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            catch (System.Exception)
            {
                throw;
            }
			return dialogResult;
		}

		/// <summary>
		/// Defaults to Canceled; only CloseWithDialogResult sets it to OK within this class, though
		/// callers can set it through the property.
		/// </summary>
		private CYVETODialogResult cyvetoDialogResult = CYVETODialogResult.Canceled;
        public CYVETODialogResult CYVETODialogResult
		{
            get
            {
                return this.cyvetoDialogResult;
            }
            set
            {
                this.cyvetoDialogResult = value;
            }
		}
		/// <summary>
		/// Sets the result and the flag before Close, because Close makes ShowDialog return and the
		/// caller then reads both. A typical trace: OK is stored, the form closes, and ShowAsDialog
		/// returns DialogResult.OK.
		/// </summary>
		public void CloseWithDialogResult()
		{
            this.CYVETODialogResult = CYVETODialogResult.OK;
			this.closeWithDialogResultVolano = true;
			Thisform.Close();
		}
		/// <summary>
		/// Removing the handler first means that repeated ShowAsDialog calls on the cached form
		/// never leave more than one subscription.
		/// </summary>
		private void Thisform_Shown_zkontrolujVelikostVsScreen(object sender, EventArgs e)
		{
			this.Thisform.Shown -=new EventHandler(Thisform_Shown_zkontrolujVelikostVsScreen);
			zkontrolujVelikostVsScreen();
		}
        /// <summary>
        /// Unlike the overload with a parameter, this one always highlights required fields and
        /// skips the concurrency check. When TraceLogger.UserType is Automat it never shows the
        /// dialog and returns Cancel.
        /// </summary>
        public virtual DialogResult ShowAsDialog()
        {
            DialogResult dialogResult = DialogResult.Cancel;
            try
            {
                this.shodFrmWorking();
                this.Thisform = this.sestavForm();
                Hashtable htIcons = CekaciOkno.HideAllWorkingWindow();
                this.ZvyrazniPovinne(this, true);
                if (this.zmensiFormPokudSeNevejdeNaObrazovku)
                {
                    this.Thisform.Shown += new EventHandler(Thisform_Shown_zkontrolujVelikostVsScreen);
                }
                if (!(TraceLogger.UserType == TraceLogger.UserTypeEnum.Automat))
                {
                    dialogResult = this.Thisform.ShowDialog();
                    if (this.closeWithDialogResultVolano)
                    {
                        dialogResult = (System.Windows.Forms.DialogResult)Enum.Parse(typeof(System.Windows.Forms.DialogResult), this.CYVETODialogResult.ToString());
                    }
                }
                CekaciOkno.ShowAllWorkingWindow(htIcons);
            }
            catch (System.Threading.ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            return dialogResult;
        }
		[DefaultValue(false)]
		public bool ZmensiFormPokudSeNevejdeNaObrazovku
		{
			get
			{
				return zmensiFormPokudSeNevejdeNaObrazovku;
			}
			set
			{
				zmensiFormPokudSeNevejdeNaObrazovku = value;
			}
		}
		/// <summary>
		/// Centers the form on the primary screen's working area; for example, with an area 1080
		/// high and a form 600 high, Top = 540 - 300 = 240. Errors are reported only when
		/// JsemNaProseku() is true.
		/// </summary>
		protected void vycentrujOknoNaObr()
		{
			if (thisform != null)
			{
				try
				{
					thisform.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - thisform.Height / 2;
					thisform.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - thisform.Width / 2;
				}
				catch (System.Exception e)
				{
					if (Enviroment.JsemNaProseku())
					{
						CYVETOErrors.UserErrors(e);
					}
				}
			}
		}
		/// <summary>
		/// Acts only when the flag is set and the form exists. Height is checked first: a taller
		/// form is clamped to the working-area height and widened by 20 pixels, and the width check
		/// may then clamp that. For example, on a 1920x1040 area an 800x1200 form becomes 820x1040.
		/// </summary>
		protected void zkontrolujVelikostVsScreen()
		{
			if (zmensiFormPokudSeNevejdeNaObrazovku && thisform != null)
			{
				try
				{
					int height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
					int width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
					if (thisform.Height > height)
					{
						HorniPanel.AutoScroll = true;
						thisform.Height = height;
						thisform.Width += 20;
					}
					if (thisform.Width > width)
					{
						HorniPanel.AutoScroll = true;
						thisform.Width = width;
					}
				}
				catch (System.Exception e)
				{
					if (Enviroment.JsemNaProseku())
					{
						CYVETOErrors.UserErrors(e);
					}
				}
			}
		}

        /// <summary>
        /// Builds the host only when thisform is null; otherwise it returns the cached form. A
        /// Thisform value that is not an AvForm makes the cast throw InvalidCastException.
        /// </summary>
        protected virtual AvForm sestavForm()
        {

            AvForm form = (AvForm)thisform;
            if (form == null)
            {
                form = new AvForm();
                form.WindowState = this.windowState;
                form.TopMost = this.topMost;
                // The active child is captured before this control is reparented into the form and
                // is then reapplied as the form's ActiveControl.
                Control control = this.ActiveControl;
                form.Controls.Add(this);
                if (control != null)
                {
                    form.ActiveControl = control;
                }
                // The client size is copied while the control still has its designed size; docking
                // with Fill afterwards makes it track the form from then on.
                form.ClientSize = this.Size;

                form.Text = this.NadpisNadForm;

                this.Dock = DockStyle.Fill;
                // The stored visibility for DolniPanel is applied only here; changing
                // UkazSpodniCudlyOnForm after the form is built has no effect until
                // UkazSpodniCudly is called.
                this.UkazSpodniCudly(ukazSpodniCudlyOnForm);

                form.StartPosition = this.StartPosition;

                // Closing can be cancelled (see zaviramForm); Closed runs only after the form has
                // actually closed.
                form.Closing += new CancelEventHandler(this.zaviramForm);
                form.Closed += new EventHandler(this.fr_Closed);
                this.SetGuidProText();
            }

            return form;
        }

        /// <summary>
        /// Undoes the AddDependency made in ShowAsForm; the agenda may also have come from the
        /// constructor.
        /// </summary>
        private void fr_Closed(object sender, EventArgs e)
        {
            if (this.agenda != null)
            {
                agenda.RemoveDependency(this);
            }
        }
		/// <summary>
		/// Raised from zaviramForm with the host form as sender; a subscriber that sets e.Cancel
		/// keeps the form open and also keeps the concurrency record registered.
		/// </summary>
		public event CancelEventHandler ClosingForm;

		/// <summary>
		/// Grid settings are saved and the working window is dropped even if a ClosingForm
		/// subscriber later cancels. The record is removed only on a close that is not cancelled,
		/// and uidProKontroluSoubehu keeps its value afterwards.
		/// </summary>
		private void zaviramForm(object sender, CancelEventArgs e)
		{
            shodFrmWorking();
			ulozNastaveniDoXMLProNekterePrvky(this);
			if (this.ClosingForm != null)
			{
				this.ClosingForm(thisform, e);
			}
            if (!e.Cancel && uidProKontroluSoubehu!=null)
            {
                this.PosledniKontrolniSoucetSoubeh = "VYPNUTO";
                CYVETOFramework.cServerSoubehSingl_Proxy.OdeberZaznam(this.uidProKontroluSoubehu);
            }
		}

		/// <summary>
		/// Copied into the form only when sestavForm builds it; unlike TopMost and StartPosition,
		/// later changes are not forwarded to an existing form.
		/// </summary>
		FormWindowState windowState;
		public FormWindowState WindowState
		{
			get
			{
				return this.windowState;
			}
			set
			{
				this.windowState = value;
			}
		}
		#region BringToFront
		/// <summary>
		/// Raises the host form first, when there is one, and then this control within its parent.
		/// </summary>
		public void BringToFront()
		{
			if (thisform != null)
			{
				thisform.BringToFront();
			}
			base.BringToFront ();
		}
		#endregion
		bool topMost = false;
		/// <summary>
		/// When the form exists, the getter refreshes the cached value from it, so changes made
		/// directly on the form are reported.
		/// </summary>
		public bool TopMost
		{
			get
			{
				if (thisform != null)
				{
                    topMost = thisform.TopMost;
				}
				return topMost;
			}
			set
			{
				topMost = value;
				if (thisform != null)
				{
					thisform.TopMost = value;
				}
			}
		}
		/// <summary>
		/// Flips to false on the first OdstranSeZPameti call, so the cleanup runs at most once per
		/// instance.
		/// </summary>
		private bool panna = true;
		/// <summary>
		/// Clears the agenda, aborts running lookup threads and then hands the control tree to
		/// KontrolaPameti; errors are reported only to developers.
		/// </summary>
		public virtual void OdstranSeZPameti()
		{
			try
			{
				if (panna)
				{
					panna = false;
					this.agenda = null;
					ClearThreads(this);
					KontrolaPameti.VyhazejRekVsechnyCtrlNaCtrl(this,true);
				}
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}
		/// <summary>
		/// The two try blocks are separate, so base.OdstranSiObjekty still runs when the local
		/// cleanup throws.
		/// </summary>
		public override void OdstranSiObjekty()
		{
			this.h = true;
			try
			{
				this.agenda = null;
				ClearThreads(this);
                obnovPopisVKontrPam();
                shodFrmWorking();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			try
			{
				base.OdstranSiObjekty();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
		}
		/// <summary>
		/// Depth-first walk that calls SaveOptionToXML on each AvGrig2Grid and does not descend
		/// into it; every other control is searched recursively.
		/// </summary>
		private void ulozNastaveniDoXMLProNekterePrvky(Control _ctrl)
		{
			if ((_ctrl).Controls != null)
			{
				foreach (Control _child in (_ctrl).Controls)
				{

					if (_child is AvGrig2Grid)
					{
						((AvGrig2Grid)_child).SaveOptionToXML();
					}
					else
					{
						ulozNastaveniDoXMLProNekterePrvky(_child);
					}
				}
			}
		}
		public void UkazSpodniCudly(bool ukaz)
		{
			DolniPanel.Visible = ukaz;
		}
		/// <summary>
		/// Exposed read-only; it changes through SetReadOnly(bool), which also updates the controls
		/// and may raise ReadOnlyChanged, or through SetReadOnlyPriznak, which does neither.
		/// </summary>
		private bool readOnly = false;
		[DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
		}
        /// <summary>
        ///	Nastaví celý user control do režimu jen pro čtení resp. znepřístupní ho.
        /// </summary>
        public virtual void SetReadOnly()
        {
            this.SetReadOnly(true);
            this.SetGuidProText();
            // The flag defaults to true, so the required markers are cleared in bulk only after a
            // caller sets HromadneNenastavovatNePovinneVSetReadOnly to false.
            if (!this.hromadneNenastavovatNePovinneVSetReadOnly)
            {
                NastavVseNePovinne();
            }
        }
        /// <summary>
        /// Changes only the flag: no control is touched and ReadOnlyChanged is not raised.
        /// </summary>
        public void SetReadOnlyPriznak(bool jak)
        {
            this.readOnly = jak;
        }
        private bool hromadneNenastavovatNePovinneVSetReadOnly = true;
        public bool HromadneNenastavovatNePovinneVSetReadOnly
        {
            get
            {
                return this.hromadneNenastavovatNePovinneVSetReadOnly;
            }
            set
            {
                this.hromadneNenastavovatNePovinneVSetReadOnly = value;
            }
        }
        public void NastavVseNePovinne()
        {
            nastavVseNePovinne(this);
        }

        /// <summary>
        /// Clears Povinne on every ICheckable in the subtree, including nested ones inside
        /// ICheckable controls.
        /// </summary>
        private void nastavVseNePovinne(Control ctrl)
        {
            if (ctrl != null)
            {
                if (ctrl is ICheckable)
                {
                    ((ICheckable)ctrl).Povinne = false;
                }
                foreach (Control subctrl in ctrl.Controls)                
                {
                    nastavVseNePovinne(subctrl);
                }
            }
        }
        public event EventHandler ReadOnlyChanged;
		/// <summary>
		/// The change is detected before the assignment, so ReadOnlyChanged fires only on a real
		/// change; the control tree is still walked every time, even when the value does not
		/// change.
		/// </summary>
		public virtual void SetReadOnly(bool readOnly)
		{
			bool zmenaStavu = this.readOnly != readOnly;
			this.readOnly = readOnly;
			SetReadOnly(this, readOnly);
			if (zmenaStavu&&this.ReadOnlyChanged!=null)
			{
				this.ReadOnlyChanged(this, new EventArgs());
			}
		}
		/// <summary>
		/// A multiline AvTextBox gets ReadOnly, and each other listed type gets Enabled =
		/// !readOnly. The checks are independent ifs, so a control matching several types is
		/// handled for each one. Any match stops the recursion, so children of handled controls are
		/// left alone, while unhandled containers are walked.
		/// </summary>
		public static void SetReadOnly(Control control, bool readOnly)
		{
			bool eventuelniZmenyJinde = true;
			if (control is AvTextBox)
			{
				if (((AvTextBox)control).Multiline)
				{
					((AvTextBox)control).ReadOnly = readOnly;
				}
				else
				{
					((AvTextBox)control).Enabled = !readOnly;
				}
				eventuelniZmenyJinde = false;
			}
			if (control is AvTextBoxMask)
			{
				((AvTextBoxMask)control).Enabled = !readOnly;
				eventuelniZmenyJinde = false;
			}
			if (control is AvCheckBox)
			{
				((AvCheckBox)control).Enabled = !readOnly;
				eventuelniZmenyJinde = false;
			}
			if (control is AvComboBox)
			{
				((AvComboBox)control).Enabled = !readOnly;
				eventuelniZmenyJinde = false;
			}
			if (control is AvRadioButton)
			{
				((AvRadioButton)control).Enabled = !readOnly;
				eventuelniZmenyJinde = false;
			}
			if (control is AvTextBoxDatum)
			{
				((AvTextBoxDatum)control).Enabled = !readOnly;
				eventuelniZmenyJinde = false;
			}
            if (control is AvCiselnik)
            {
                ((AvCiselnik)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvUserControlProPrvky)
            {
                ((AvUserControlProPrvky)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvTextBoxButton)
            {
                ((AvTextBoxButton)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvCheckedListBox)
            {
                ((AvCheckedListBox)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvNumericUpDown)
            {
                ((AvNumericUpDown)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvTextBoxDirectoryOpenDialog)
            {
                ((AvTextBoxDirectoryOpenDialog)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
            if (control is AvTextBoxFileOpenDialog)
            {
                ((AvTextBoxFileOpenDialog)control).Enabled = !readOnly;
                eventuelniZmenyJinde = false;
            }
			if (eventuelniZmenyJinde)
			{
				for (int i = 0; i < control.Controls.Count; i++)
				{
					Control owner = control.Controls[i];
					SetReadOnly(owner, readOnly);
				}
			}
		}
		private string guidProPravo = null;
		[DefaultValue(null)]
		public string GuidProPravo
		{
			get
			{
				return guidProPravo;
			}
			set
			{
				guidProPravo = value;
			}
		}
		/// <summary>
		/// Makes SetGuidProText run its tree walk at most once per instance, whether it is first
		/// called from sestavForm or from SetReadOnly.
		/// </summary>
		private bool uzProbehlSetGuidProText = false;
		public void SetGuidProText()
		{
			if (!uzProbehlSetGuidProText)
			{
                CYVETO.WinControls.Custom.AvFormBasedOnUserControl.SetGuidProText(this, this.Name,this);
				uzProbehlSetGuidProText = true;
            }
		}
        /// <summary>
        /// A null nameOfVokno is taken from FindForm().Name, which requires the control to sit on a
        /// form. An empty GuidProText or TextProDeveloperToolTip is filled with
        /// nameOfVokno.controlName. Geometry is then appended, for example frm.txtA [t: 10, l: 20,
        /// w: 100, h: 21]. The tooltip is applied only for the two parent form types and user types
        /// tested below, but the recursion reaches every child regardless.
        /// </summary>
        public static void SetGuidProText(Control control,string nameOfVokno,Control parent)
        {
            if (nameOfVokno == null)
            {
                nameOfVokno = control.FindForm().Name;
            }
            if (control is IDynamicText ||  control is IDeveloperToolTip)
            {
                string guidProText = null;
                if (control is IDynamicText)
                {
                    guidProText = ((IDynamicText)control).GuidProText;
                    if (guidProText == null || guidProText.Length == 0)
                    {
                        guidProText = nameOfVokno + "." + control.Name;
                        ((IDynamicText)control).GuidProText = guidProText;
                    }
               }
                // Reaching this test means the control is IDeveloperToolTip when it is not
                // IDynamicText, so the cast is valid in both branches of the condition.
                if (!(control is IDynamicText) || (TraceLogger.UserType == TraceLogger.UserTypeEnum.User && control is IDeveloperToolTip))
                {
                    guidProText = ((IDeveloperToolTip)control).TextProDeveloperToolTip;
                    if (guidProText == null || guidProText.Length == 0)
                    {
                        guidProText = nameOfVokno + "." + control.Name;
                        ((IDeveloperToolTip)control).TextProDeveloperToolTip = guidProText;
                    }
                }
                guidProText = guidProText + " [t: " + control.Top.ToString() + ", l: " + control.Left.ToString() + ", w: " + control.Width.ToString() + ", h: " + control.Height.ToString() + "]";
                // nechci to dávat i v HLášení chyby
                //aby to lidi neodkrývali
                if (TraceLogger.UserType != TraceLogger.UserTypeEnum.BugReport && parent is CYVETO.WinControls.BasicForms.frmUlozAPridej)
                {
                    ((CYVETO.WinControls.BasicForms.frmUlozAPridej)parent).toolTip.SetToolTip(control, guidProText);
                }

                if (TraceLogger.UserType == TraceLogger.UserTypeEnum.User && parent is CYVETO.WinControls.BasicForms.frmOkZrus)
                {
                    ((CYVETO.WinControls.BasicForms.frmOkZrus)parent).toolTip.SetToolTip(control, guidProText);
                }
            }
           
            foreach (Control child in control.Controls)
            {
                AvFormBasedOnUserControl.SetGuidProText(child, nameOfVokno,parent);
            }
        }
        /// <summary>
        /// Starts at ctrl's parent, not at ctrl, and stops below the first Form. Because each match
        /// overwrites the result while climbing, the outermost match wins: from a textbox inside an
        /// inner and an outer AvFormBasedOnUserControl, the outer one is returned. With no match it
        /// returns this.
        /// </summary>
        public AvFormBasedOnUserControl GetBaseAvFormBasedOnUserControl(Control ctrl)
        {
            AvFormBasedOnUserControl baseUserControl = this;
            while (ctrl.Parent != null && !(ctrl.Parent is Form))
            {
                ctrl = ctrl.Parent;
                if (ctrl is AvFormBasedOnUserControl)
                {
                    baseUserControl = (AvFormBasedOnUserControl)ctrl;
                }
            }
            return baseUserControl;
        }
        /// <summary>
        /// Delegates to the outermost AvFormBasedOnUserControl so that its errorProvider marks the
        /// fields; layout is suspended for the whole walk.
        /// </summary>
        public virtual void ZvyrazniPovinne(Control control, bool zvyrazni)
        {
            control.SuspendLayout();
            AvFormBasedOnUserControl baseUserControl = GetBaseAvFormBasedOnUserControl(control);
            baseUserControl.ZvyrazniPovinneOnbase(control, zvyrazni);
            control.ResumeLayout(false);
        }

        public virtual void ZvyrazniPovinneOnbase(Control control, bool zvyrazni)
        {
            this.zvyrazniPovinne(control, zvyrazni);
        }

        private string errorMessagePovinnaPolozka = "Povinná položka.";
        protected string ErrorMessagePovinnaPolozka
        {
            get
            {
                return this.errorMessagePovinnaPolozka;
            }
            set
            {
                this.errorMessagePovinnaPolozka = value;
            }
        }
        /// <summary>
        /// Sets errorProvider.Icon to newIcon on every call, which may be null. Each AvCiselnik is
        /// first asked to fill its value when it has a single record. Required controls get the
        /// message when zvyrazni is true and are cleared otherwise; exceptions from setting the
        /// message are caught and ignored. Children of every control are walked.
        /// </summary>
        private void zvyrazniPovinne(Control control, bool zvyrazni)
        {
            errorProvider.Icon = newIcon;
            if (control is AvCiselnik)
            {
                ((AvCiselnik)control).DoplnHodnotuProPovinnePriJednomZaznamu();
            }
            
            if (control is ICheckable)
            {
                ICheckable povinny = (ICheckable)control;
                if (povinny.Povinne)
                {
                    if (zvyrazni)
                    {
                        try
                        {
                            errorProvider.SetError(control, errorMessagePovinnaPolozka);
                        }
                        catch (System.Exception e)
                        {
                            string Mes = e.Message;
                        }
                    }
                    else
                    {
                        errorProvider.SetError(control, "");
                    }
                }
                else
                {
                    errorProvider.SetError(control, "");
                }
            }

            for (int i = 0; i < control.Controls.Count; i++)
            {
                Control owner = control.Controls[i];
                zvyrazniPovinne(owner, zvyrazni);
            }
        }
        /// <summary>
        /// Marks required controls that fail IsValid with their own tooltip message, using this
        /// instance's provider rather than the outermost one, and leaves the icon unchanged.
        /// </summary>
        public virtual void OznacPovinne(Control control)
        {
            if (control is ICheckable)
            {
                ICheckable povinny = (ICheckable)control;
                if (povinny.Povinne && !povinny.IsValid())
                {
                    errorProvider.SetError(control, povinny.ErrorMessageToolTipNadVykricnikemProNevyplneny);
                }
                else
                {
                    errorProvider.SetError(control, "");
                }
            }
            for (int i = 0; i < control.Controls.Count; i++)
            {
                Control owner = control.Controls[i];
                this.OznacPovinne(owner);
            }
        }

        /// <summary>
        /// Restores oldIcon first, although the static overload then replaces it with a new
        /// AvErrorProvider's icon. On failure, setting the form's DialogResult to None keeps a
        /// modal form open after a button that carries a DialogResult.
        /// </summary>
        public virtual bool CheckControl()
        {
            errorProvider.Icon = oldIcon;
            bool vraceno = CheckControl(this,this);
            if (!vraceno && this.thisform != null)
            {
                this.thisform.DialogResult = DialogResult.None;
            }
            return vraceno;
        }
        /// <summary>
        /// Shows one message box for the first invalid field found; when that field supplies no
        /// text, the global AvTextBox message is used instead.
        /// </summary>
        public static bool CheckControl(Control control, AvFormBasedOnUserControl thisForm)
        {
            string message = "";
            if (thisForm != null)
            {
                thisForm.ErrorProvider.Icon = new AvErrorProvider().Icon;
            }
            bool vse_Vyplneno = checkControl(control, thisForm, true, ref message);
            if (!vse_Vyplneno)
            {
                if (message == null || message == "")
                {
                    message = AvTextBox.ErrorMessageProNevyplnenyGlobal;
                }
                AvMessageBox.Show(message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            return vse_Vyplneno;
        }
        /// <summary>
        /// The flag means that no invalid required field has been met yet, and the return value
        /// doubles as "all filled". Parents are checked before their children. For example, with
        /// three required fields where the second and third are empty, the message and focus come
        /// from the second, both are marked, and false is returned.
        /// </summary>
        private static bool checkControl(Control control, AvFormBasedOnUserControl thisForm,bool vyhodMessage,ref string message)
        {
            bool vyhodMessageVevnitr = vyhodMessage;
            if (control is ICheckable)
            {
                ICheckable povinny = (ICheckable)control;
                if (povinny.Povinne && !povinny.IsValid())
                {
                    if (thisForm != null)
                    {
                        thisForm.errorProvider.SetError(control, povinny.ErrorMessageToolTipNadVykricnikemProNevyplneny);
                    }
                    if (vyhodMessageVevnitr)
                    {
                        message = povinny.ErrorMessageProNevyplneny;
                        if (TraceLogger.UserType == TraceLogger.UserTypeEnum.User)
                        {
                            message += "\n\r" + control.Name + ", " + control.Text + ", " + control.ToString();
                        }
                        control.Focus();
                        vyhodMessageVevnitr = false;
                    }
                }
                else
                {
                    if (thisForm != null)
                    {
                        thisForm.errorProvider.SetError(control, "");
                    }
                }
            }

            foreach (Control child in control.Controls)
            {
                vyhodMessageVevnitr = checkControl(child, thisForm,vyhodMessageVevnitr,ref message);
            }
            return vyhodMessageVevnitr;
        }
        /// <summary>
        /// Runs only outside design mode and does not assign condList to the controls, because
        /// useCondList is false.
        /// </summary>
        public virtual void CheckSecurity()
        {
            if (this.NotDesignMode)
            {
                ConditionList condList = ConditionList.Default;
                CheckSecurity(this, condList, false);
            }
        }
        /// <summary>
        /// Skipped entirely while ReadOnly; otherwise condList is assigned to every
        /// ISecurityWinControl before it refreshes.
        /// </summary>
        public virtual void CheckSecurity(ConditionList condList)
        {
            if (!this.ReadOnly)
            {
                CheckSecurity(this, condList, true);
            }
        }
        public static void CheckSecurity(Control control)
        {
            ConditionList condList = ConditionList.Default;
            CheckSecurity(control, condList, false);
        }
        /// <summary>
        /// Recurses into the children of every control, including the children of security controls
        /// themselves.
        /// </summary>
        public static void CheckSecurity(Control control, ConditionList condList, bool useCondList)
        {
            if (control is ISecurityWinControl)
            {
                ISecurityWinControl eKontrola = (ISecurityWinControl)control;
                if (useCondList)
                {

                    eKontrola.CondList = condList;
                }
                eKontrola.RefreshSecurityStatus();

            }
            for (int i = 0; i < control.Controls.Count; i++)
            {
                Control owner = control.Controls[i];
                CheckSecurity(owner, condList, useCondList);
            }
        }
        /// <summary>
        /// Empty virtual handler that subclasses can override.
        /// </summary>
        public virtual void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e)
        {

        }
		/// <summary>
		/// Locks on the control, the same object that lookupThread uses when adding entries, so
		/// that additions from worker threads do not change ThreadList during this enumeration.
		/// Live threads are aborted, but entries are not removed.
		/// </summary>
		public static void ClearThreads(AvUserControl control)
		{
            lookupThread thread = null;
            IDictionaryEnumerator en;
            lock (control)
            {
                en = control.ThreadList.GetEnumerator();
                while (en.MoveNext())
                {
                    thread = (lookupThread)en.Value;
                    if (thread.IsAlive == true)
                    {
                        thread.Abort();
                    }
                }
            }
        }
        public virtual void ReadLookups()
        {
            this.ReadLookups(true);
        }

		public virtual void ReadLookups(bool cekatNaDobehnuti)
		{
            ReadLookups(cekatNaDobehnuti, this);
        }

        /// <summary>
        /// Order matters: old threads are aborted and the joined count is reset before new reads
        /// start. When waiting is requested, WaitReadLookups runs on a helper thread that is joined
        /// for at most 300000 ms (five minutes) and aborted if it overruns. LookupList is cleared
        /// on every exit path, so each call starts with fresh keys.
        /// </summary>
        public static void ReadLookups(bool cekatNaDobehnuti, AvUserControl control)
        {
            System.DateTime pocatecniCas = System.DateTime.Now;
            CYVETO.WinControls.Custom.AvFormBasedOnUserControl.ClearThreads(control);
            control.JoinedThreadCountReset();
            CYVETO.Sys.AvTrace.WriteToTrace("Start Threading Read.", control, Session.Current.ID.ToString());
            doReadLookups(control, control);
            if (cekatNaDobehnuti)
            {
                Utils.Utils.AvApplicationDoEvents();
                //čeká se pouze na ty, které se spustily co nejsou pod joinedThread,
                //ty co mají vazbu jednoho threadu na druhý, tak to už počká v něm.
                Thread waitThread = new Thread(new System.Threading.ThreadStart(control.WaitReadLookups));
                waitThread.Start();

                if (waitThread.Join(300000) == false)
                {
                    CYVETO.Sys.AvTrace.WriteToTrace("WaitThread aborted.", control, Session.Current.ID.ToString());
                    waitThread.Abort();
                }
                Utils.Utils.AvApplicationDoEvents();
            }
            DateTime konecnyCas = System.DateTime.Now;
            if (!(control is AvFormBasedOnUserControl))
            {
                CYVETO.Sys.AvTrace.WriteToTrace("End Threading Read.", control, Session.Current.ID.ToString());
                control.LookupList.Clear();
                return;
            }
            // The report requires every LookupList entry to hold an AvCiselnik whose StartReadTime
            // and EndReadTime both have values. hlaska starts as null, which C# concatenation
            // treats as empty, and the total time line is prepended at the end.
            if ((control as AvFormBasedOnUserControl).ZobrazCasNacteniCiselnikuVReadLookups
                && TraceLogger.UserType == TraceLogger.UserTypeEnum.User)
            {
                string hlaska = null;
                AvCiselnik cisel = null;
                object inte = null;
                foreach (DictionaryEntry de in control.LookupList)
                {
                    inte = de.Value;
                    cisel = (AvCiselnik)((lookupThread)inte).LookUp;
                    hlaska += "\r\n";
                    hlaska += cisel.SqlObjectName + ": " + cisel.StartReadTime.Value.ToString("HH:mm:ss.ffff") + " - " + cisel.EndReadTime.Value.ToString("HH:mm:ss.ffff") + " = " + cisel.ReadDuration.TotalSeconds.ToString();

                    hlaska += "\r\n";
                }
                hlaska = konecnyCas.ToString("HH:mm:ss.ffff") + " - " + pocatecniCas.ToString("HH:mm:ss.ffff") + " = " + (konecnyCas - pocatecniCas).TotalSeconds.ToString() + hlaska;
                hlaska += "\r\n\r\n";

                System.OnlyDevelopers.MessageBoxShow(hlaska, "ReadLookups");
            }
            CYVETO.Sys.AvTrace.WriteToTrace("End Threading Read.", control, Session.Current.ID.ToString());
            control.LookupList.Clear();
        }

        private bool zobrazCasNacteniCiselnikuVReadLookups = false;
        public bool ZobrazCasNacteniCiselnikuVReadLookups
        {
            get
            {
                return zobrazCasNacteniCiselnikuVReadLookups;
            }
            set
            {
                zobrazCasNacteniCiselnikuVReadLookups = value;
            }
        }

        /// <summary>
        /// Static, so it applies to every instance: true starts threaded reads, false calls
        /// DoReadData synchronously on the calling thread.
        /// </summary>
        private static bool tempVlaknaAno = true;
		/// <summary>
		/// Only readers with ThreadingRead set and not yet marked read are handled, keyed by
		/// IdentString. If a live thread already holds the key, a joined thread waits for it and is
		/// not added to LookupList. If the thread holding the key has finished, the stale entry is
		/// removed and a fresh thread starts. An unseen key gets a new thread that is registered
		/// under it.
		/// </summary>
		private static void doReadLookups(Control control, AvUserControl mainControl)
		{
			if (tempVlaknaAno)
			{
				if (control is AvICiselnik)
				{
					AvICiselnik readable = (AvICiselnik)control;
					string identStr = readable.IdentString;
					if (readable.ThreadingRead && readable.ReadLookupsProbehlo==false)
					{
						lookupThread thread = null;
						if (mainControl.LookupList.ContainsKey(identStr))
						{
							lookupThread refThread = (lookupThread)mainControl.LookupList[identStr];
							bool refAlive = false;
							if (refThread != null)
							{
								refAlive = refThread.IsAlive;
							}
							if (refAlive)
							{
								if (mainControl != null)
								{
									thread = new lookupThread(mainControl);
                                    if (readable != null && refThread != null)
                                    {
									    thread.JoinedStart(ref readable, ref refThread);
                                    }
								}
							}
							else
							{
								mainControl.LookupList.Remove(identStr);
								thread = new lookupThread(mainControl);
								thread.Start(ref readable);
							}
						}
						else
						{
							thread = new lookupThread(mainControl);
							thread.Start(ref readable);
							mainControl.LookupList.Add(identStr, thread);
						}
					}
				}
			}
			else if (control is AvICiselnik)
			{
				AvICiselnik readable = (AvICiselnik)control;
				readable.DoReadData();
			}
			// The type test is on the parent, so the loop still counts through the children of
			// AvICiselnik, grid and Where controls but never descends into them.
			for (int i = 0; i < control.Controls.Count; i++)
			{
				if (!(control is AvICiselnik || control is AvROGrid || control is AvCiselnik || control is AvTextBoxButton
                    || control is CYVETO.WinControls.CiselnikyWhere.TextBoxWhere || control is CYVETO.WinControls.CiselnikyWhere.TextBoxIntWhere
                    || control is CYVETO.WinControls.CiselnikyWhere.TextBoxDecimalWhere || control is CYVETO.WinControls.CiselnikyWhere.TextBoxDatumWhere
                    || control is CYVETO.WinControls.CiselnikyWhere.EMSeznamyWhere))
				{
					Control owner = control.Controls[i];
					doReadLookups(owner, mainControl);
				}

			}
		}
        /// <summary>
        /// Creates a fresh instance of the runtime type through its parameterless constructor; no
        /// state is copied, and a subclass without such a constructor makes this throw.
        /// </summary>
        public object Clone()
        {
            return Activator.CreateInstance(this.GetType());
        }
        /// <summary>
        /// Stores the working-window id in the internal field, so the next shodFrmWorking, for
        /// example on ShowAsForm or ShowAsDialog, closes it.
        /// </summary>
        public void NahodStandardFrmWorkingProOtevreniFormu()
        {
            try
            {
                guidProShozeniFrmWorkingInterni = CekaciOkno.NahodOkno("Probíhá načítání dat formuláře...");
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        private string guidProShozeniFrmWorkingInterni;
        /// <summary>
        /// Set by outside callers through GuidProShozeniFrmWorking; shodFrmWorking closes it
        /// alongside the internal id.
        /// </summary>
        private string guidProShozeniFrmWorking;
        public string GuidProShozeniFrmWorking
        {
            get
            {
                return guidProShozeniFrmWorking;
            }
            set
            {
                guidProShozeniFrmWorking = value;
            }
        }
        /// <summary>
        /// Each id is closed once and then nulled, so the repeated calls from the show methods,
        /// zaviramForm, OdstranSiObjekty and Dispose do nothing the second time. If ShodOkno
        /// throws, that id is kept and retried on the next call, and the separate try blocks let
        /// the second id still be processed.
        /// </summary>
        private void shodFrmWorking()
        {
            try
            {
                if (guidProShozeniFrmWorkingInterni != null && guidProShozeniFrmWorkingInterni != "")
                {
                    CekaciOkno.ShodOkno(guidProShozeniFrmWorkingInterni);
                    guidProShozeniFrmWorkingInterni = null;
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
            try
            {
                if (this.guidProShozeniFrmWorking != null && this.guidProShozeniFrmWorking != "")
                {
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(this.guidProShozeniFrmWorking);
                    this.guidProShozeniFrmWorking = null;
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex);
            }
        }

        /// <summary>
        /// Empty hook that Dispose calls before Events are disposed.
        /// </summary>
        public virtual void OdstransiPredDispose()
        {
        }
        /// <summary>
        /// Assigned at construction; it is the key used with KontrolaPameti by the constructor,
        /// obnovPopisVKontrPam and Dispose.
        /// </summary>
        private string guid=System.Guid.NewGuid().ToString();
        /// <summary>
        /// Cleanup errors are reported and swallowed, so components and base disposal still run
        /// afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.shodFrmWorking();
                OdstransiPredDispose();
                Events.Dispose();
                CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(guid);
                
            }
            catch (System.Exception ex)
            {
                CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }

            if (disposing && components != null)
                            {
                                components.Dispose();
                            }
            	base.Dispose (disposing);
            }
            #region Component Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.errorProvider = new CYVETO.WinControls.Basic.AvErrorProvider();
                this.DolniPanel = new CYVETO.WinControls.Custom.AvPanelButtonPodForm();
                this.HorniPanel = new CYVETO.WinControls.Basic.AvPanel();
                this.Line1 = new CYVETO.WinControls.Basic.AvLine();
                this.DolniPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // DolniPanel
                // 
                this.DolniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.Line1});
                this.DolniPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.DolniPanel.Location = new System.Drawing.Point(0, 272);
                this.DolniPanel.Name = "DolniPanel";
                this.DolniPanel.Size = new System.Drawing.Size(264, 40);
                this.DolniPanel.TabIndex = 10;
                this.DolniPanel.Visible = false;
                // 
                // HorniPanel
                // 
                this.HorniPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.HorniPanel.Name = "HorniPanel";
                this.HorniPanel.Size = new System.Drawing.Size(264, 272);
                this.HorniPanel.TabIndex = 1;
                // 
                // Line1
                // 
                this.Line1.Av3Defect = true;
                this.Line1.BackColor = System.Drawing.SystemColors.ControlLightLight;
                this.Line1.Dock = System.Windows.Forms.DockStyle.Top;
                this.Line1.ForeColor = System.Drawing.SystemColors.ControlDark;
                this.Line1.Name = "Line1";
                this.Line1.Size = new System.Drawing.Size(264, 1);
                this.Line1.TabIndex = 5;
                this.Line1.TloustkaCary = 1;
                // 
                // AvFormBasedOnUserControl
                // 
                this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
                this.Name = "AvFormBasedOnUserControl";
                this.Size = new System.Drawing.Size(264, 312);
                this.DolniPanel.ResumeLayout(false);
                this.ResumeLayout(false);
            }
		#endregion

		public virtual bool VyplnPovinnePolozkyNahodHodn()
        {
            return this.VyplnPovinnePolozkyNahodHodn(true);
        }
        /// <summary>
        /// Makes up to 10 passes, counted in a byte, and exceptions in a pass are swallowed and the
        /// pass retried. With ptatSeCheckControl set, success needs both a successful fill and
        /// CheckControl, which can show a message box on each failed pass. Returns false after 10
        /// failures.
        /// </summary>
        public virtual bool VyplnPovinnePolozkyNahodHodn(bool ptatSeCheckControl)
        {
            bool naplnenyPovinne = false;
            byte i = 0;
            while (i < 10)
            {
                try
                {
                    i++;
                    naplnenyPovinne = false;
                    naplnenyPovinne = vyplnPovinnePolozkyNahodHodn(this, true);
                    if (ptatSeCheckControl)
                    {
                        if (naplnenyPovinne && this.CheckControl())
                        {
                        break;
                        }
                        else
                        {
                            naplnenyPovinne = false;
                        }

                    }
                    else
                    {
                        if (naplnenyPovinne)
                        {
                            break;
                        }
                    }
                }
                catch { }
            }
            return naplnenyPovinne;
        }
        
        /// <summary>
        /// Children are filled before their parent. Once any NastavSiNahodnouHodnotu returns false,
        /// the result stays false, but later required controls are still filled; for example, a
        /// failure on the first of three fields still fills the other two and returns false.
        /// </summary>
        private bool vyplnPovinnePolozkyNahodHodn(Control ctrl,bool vsechnyVyplneny)
        {
            foreach (Control sub in ctrl.Controls)
            {
                vsechnyVyplneny = this.vyplnPovinnePolozkyNahodHodn(sub, vsechnyVyplneny);
            }
            if (ctrl is ICheckable)
            {
                ICheckable checkCtrl = (ICheckable)ctrl;
                if (checkCtrl.Povinne && !checkCtrl.IsValid())
                {
                    if (vsechnyVyplneny)
                    {
                        vsechnyVyplneny = checkCtrl.NastavSiNahodnouHodnotu();
                    }
                    else
                    {
                        checkCtrl.NastavSiNahodnouHodnotu();
                    }
                }
            }
            return vsechnyVyplneny;
        }
		/// <summary>
		/// Prefers a constructor taking the agenda and falls back to the parameterless one on
		/// MissingMethodException; a type that does not implement IDetailForm makes the cast throw.
		/// </summary>
		public static IDetailForm VytvorFormZTypu(PraAgenda ag, Type t_form)
		{
			IDetailForm frm = null;
			try
			{
				frm = (IDetailForm)System.Activator.CreateInstance(t_form, new object[]
				{
					ag
				});
			}
            catch (System.MissingMethodException)
			{
				frm = (IDetailForm)System.Activator.CreateInstance(t_form);
			}
			return frm;
		}

        private MenuItemType itemType;
        public MenuItemType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }

	/// <summary>
	/// Runs one AvICiselnik read on a worker thread, either directly through Start or, through
	/// JoinedStart, after another lookupThread for the same key has finished. Each instance
	/// registers itself in mainControl.ThreadList under the list's current count, so the keys run
	/// 0, 1, 2 and so on.
	/// </summary>
	internal class lookupThread : IOdstranSiObjekty
	{
		private Thread thread=null;
        internal AvICiselnik LookUp
        {
            get
            {
                return this.lookUp;
            }
        }
		private AvICiselnik lookUp=null;
		private lookupThread lThread=null;
        private string identStr;
        private bool noWait=false;
        private AvUserControl mainControl;

        /// <summary>
        /// Guards against repeated cleanup; the cleanup cascades to the predecessor thread and then
        /// drops all references.
        /// </summary>
        protected bool odstranSiObjektyVolano=false;
        public virtual void OdstranSiObjekty()
        {
            if (!this.odstranSiObjektyVolano)
            {
                this.odstranSiObjektyVolano = true;
                try
                {
                    if (thread != null && thread.IsAlive)
                    {
                        thread.Abort();
                    }

                }
                catch (System.Exception ex)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(ex);
                }
                try
                {
                    if (lThread != null && !lThread.OdstranSiObjektyVolano)
                    {
                        lThread.OdstranSiObjekty();
                    }

                }
                catch (System.Exception ex)
                {
                    CYVETOErrors.UserErrorsDeveloperOnly(ex);
                }
                this.lThread = null;
                this.thread = null;
                this.lookUp = null;
                this.mainControl = null;
            }
        }
        public bool OdstranSiObjektyVolano
        {
            get
            {
                return this.odstranSiObjektyVolano;
            }
        }

		public lookupThread(AvUserControl control)
		{
			mainControl = control;
		}

		/// <summary>
		/// The lookup is marked as read before the thread starts, so a later doReadLookups walk
		/// skips it. Registration happens under a lock on mainControl, the same lock that
		/// ClearThreads takes.
		/// </summary>
		public void Start(ref AvICiselnik lookup)
		{
			lookup.SetReadLookupsProbehlo();
            lookUp = lookup;
            noWait = lookup.NoWait;
            identStr = lookup.IdentString;
            thread = new Thread(new ThreadStart(lookup.DoReadData));
            thread.Start();
            lock (mainControl)
            {
                mainControl.ThreadList.Add(mainControl.ThreadList.Count, this);
            }
		}
        /// <summary>
        /// Runs on a helper thread: it registers itself, decrements the joined count, blocks until
        /// the predecessor's worker ends, and only then starts its own DoReadData thread.
        /// ThreadStartException is ignored, and other exceptions are reported.
        /// </summary>
        void joinedStart()
		{
            try
            {
                noWait = lookUp.NoWait;
                identStr = lookUp.IdentString;
                if (lThread.IsAlive == true)
                {
                }
                lock (mainControl)
                {
                    mainControl.ThreadList.Add(mainControl.ThreadList.Count, this);
                    mainControl.JoinedThreadCountDecrement();
                }
                lThread.Join();
                if (lookUp != null)
                {
                    thread = new Thread(new ThreadStart(lookUp.DoReadData));
                    thread.Start();
                }
            }
            catch (ThreadAbortException)
            {
                CYVETO.Sys.SharedFramework.ResetAbort();
            }
            catch (ThreadStartException)
            {

            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }
		}
        
        /// <summary>
        /// The joined count is incremented here, before the helper starts, and decremented in
        /// joinedStart only after registration, so the count stays above zero until this thread
        /// appears in ThreadList.
        /// </summary>
        public void JoinedStart(ref AvICiselnik lookup,ref lookupThread lthread)
        {
            try
            {
                mainControl.JoinedThreadCountIncrement();
                lookup.SetReadLookupsProbehlo();
                lookUp = lookup;
                lThread = lthread;
                Thread thread = new Thread(new ThreadStart(joinedStart));
                thread.Start();
            }
            catch (NullReferenceException)
            {
                if (Enviroment.JsemNaProseku())
                {
                    MessageBox.Show("Objekt je null. Toto hlášení vyskakuje pouze v doméně Vyvoj. Dejte mi pls info. Tomas (JoinedStart)");
                }
            }
        }
        public bool NoWait
        {
            get
            {
                return noWait;
            }
        }
        public string IdentString
		{
			get
			{
				return identStr; 
			}
		}

		public ThreadState State
		{
			get
			{
				return thread.ThreadState;
			}
		}
        /// <summary>
        /// Reports alive while no worker thread exists yet, so a joined thread that is still
        /// waiting counts as running and doReadLookups chains onto it rather than replacing it.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                if (thread == null)
                {
                    return true;
                }
                return thread.IsAlive;
            }
        }
		public void Abort()
		{
            if (thread != null)
            {
                thread.Abort();
            }
		}
		/// <summary>
		/// Blocks until the worker thread ends; it requires that Start or joinedStart has already
		/// created that thread.
		/// </summary>
		public void Join()
		{
            thread.Join();
		}
	}
	}
}
