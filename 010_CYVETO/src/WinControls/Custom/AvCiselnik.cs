using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections.Specialized;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework.Security;
using CYVETO.WinControls.Utils;
using System.Threading;
using CYVETO.WinControls.Utils.InvokeDelegates;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Custom
{
    /// <summary>
    /// Obecný výběrový číselník
    /// </summary>
    [DefaultEvent("AfterKeyChangeEvent")]
    [MDAName("CYVETOCustom:CYVETOCiselnik")]
	public class AvCiselnik : CYVETO.WinControls.Basic.AvUserControl, CYVETO.WinControls.Interfaces.ICheckable, CYVETO.Sys.XamlPrizpusobeni.IAutofillControl, CYVETO.WinControls.Interfaces.ISecurityWinControl, CYVETO.WinControls.Interfaces.IUID, CYVETO.CYVETOFramework.Interfaces.ISourceProFiltry, CYVETO.WinControls.Interfaces.IDeveloperToolTip, CYVETO.CYVETOFramework.IKontrolaPameti, System.IDisposable, CYVETO.CYVETOFramework.IOdstranSiObjekty, System.Windows.Forms.IDataGridViewEditingControl
	{
        #region Fields

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel btnPanel;
        private CYVETO.WinControls.Basic.AvTextBox txtDetail;
        private CYVETO.WinControls.Basic.AvTextBoxMaskCiselnik txtDisplay;
        private CYVETO.WinControls.Basic.AvXPComboButton btnTlacka;
        private System.ComponentModel.IContainer components;
        private string second_uid;
        /// <summary>
        /// Depth of nested key assignments made through Key and setKey; AfterKeyChangeEvent is
        /// raised only at depth 1.
        /// </summary>
        private int pocetVnoreniDoPrirazeniKey;
        private bool kback;
        private string oldKey;
        private string _key;
        /// <summary>
        /// True when the Key setter has already called BeforeKeyChangeEvent for the current change,
        /// so setKey does not call it a second time.
        /// </summary>
        private bool beforeKeyProveden;
        /// <summary>
        /// Key assigned before loading; it is applied after the data arrives if Key is still null
        /// by then.
        /// </summary>
        private string preKey;
        private bool hidenKey;
        private bool noWait;
        /// <summary>
        /// Gate for Key and Text: until it is true, Key assignments are parked in preKey and Text
        /// assignments are dropped.
        /// </summary>
        private bool loaded;
        private bool fromCache;
        private string wHere;
        private string sqlObjectName;
        /// <summary>
        /// Display text assigned before loading; veciVReadDataInvoke re-applies it after an
        /// asynchronous read.
        /// </summary>
        private string displayTmp;
        private bool useMaskBox;
        private CYVETO.WinControls.Basic.AvTextBox txtProVzhled;
        private MaskTypes maskType;
        private AvCiselnik[] seznamZavislychCiselnikuProSpusteniAgendyZCiselniku;
        private ObecnyMultiselectWhere multiCiselnikVSestave;
        private DefiniceParametruProAgendu parametryProAgendu;
        private bool zvyraznit;
        private bool povinne;
        private bool uzMuzesDoplnovat;
        private bool nenastavovatNahodnouHodnotu;
        private string guidProPravo;
        private ConditionList condList;
        private string uid;
        private bool jsemVeFiltru;
        private VyplneneHodnoty objektVyplneneHodnoty;
        protected string[] povoleneOperatory;
        protected string prednastavitOperator;
        protected string hodnotaKPredvyplneni;
        private DataGridView p_EditingControl;
        private int p_ControlIndex;
        private bool p_changed;
        /// <summary>
        /// Text captured on lost focus, which Display prefers while it differs from the current
        /// text and no popup is open.
        /// </summary>
        private string display;
        /// <summary>
        /// True while setKey runs; one Key assignment made during that time is swallowed and clears
        /// the flag.
        /// </summary>
        private bool keySet;
        private string idProCache;
        private CoMamVracetDoFiltruEnum coMamVracetDoFiltru;
        private bool aktual;
        private System.Collections.Hashtable additionalParms;
        private bool isButtonAdded;
        private bool isButtonCaption;
        internal AddTreeViewButtonParams treeviewParams;
        private string sortStr;
        /// <summary>
        /// Popup that is currently open; null when it is closed.
        /// </summary>
        private BasePopupForm openedForm;
        private IDataSource pSeznam;
        protected bool praveProbihaNacitaniCiselniku;
        /// <summary>
        /// Set while DoReadData runs, so LoadSeznam leaves loaded for DoReadData to set.
        /// </summary>
        private bool isDoRead;
        /// <summary>
        /// Set by showError after a failed read; from then on Key and Text assignments are ignored.
        /// </summary>
        private bool isError;
        private int displayWidth = 141;
        /// <summary>
        /// Per-instance identity used for the KontrolaPameti table entry in the constructor,
        /// LoadSeznam and Dispose.
        /// </summary>
        private string guid = System.Guid.NewGuid().ToString();
        private bool enabled = true;
        private bool popisekVisible = true;
        private bool threadingRead = true;
        private bool autoWidth = true;
        private bool sort = true;
        private string blank = "_";
        private bool saveLiteral = true;
        private bool doplnovatHodnotuProPovinnePriJednomZaznamu = true;
        private Pristupnosti pristup = Pristupnosti.ReadWrite;
        private bool goHome = true;
        /// <summary>
        /// Maps each data column name to its popup caption and its width (see AddPopupColumn).
        /// </summary>
        private System.Collections.Specialized.NameValueCollection popupColumns = new System.Collections.Specialized.NameValueCollection();
        private bool veFiltruJsemOd = true;
        /// <summary>
        /// Filter part contributed by the popup; it is kept so it can be cut out of RowFilter when
        /// it is replaced.
        /// </summary>
        private string popupFilter = "";

        #endregion Fields

        #region InitializeFromMDA

        /// <summary>
        /// Metoda pro doplnění kódu, který se spouští na konci konstruktoru. Slouží pro aplikační doplňky.
        /// </summary>
        protected virtual void InitializeFromMDA()
        {
        }

        #endregion InitializeFromMDA

        #region Public properties

        [DefaultValue(null)]
        public string Second_uid
		{
			get { return this.second_uid; }
			set { this.second_uid = value; }
		}

        /// <summary>
        /// Specifikuje šířku okna s popiskem v pixelech
        /// </summary>
       	[ System.ComponentModel.DefaultValue(141) ]
		public int DisplayWidth
		{
			get 
			{
                return this.displayWidth; 
			}
			set 
			{
                this.displayWidth = value; 
                // Every change relays the control out at once; a value of 0 collapses the value
                // part and fixes the splitter.
                this.resizeControls();
            }
		}

        /// <summary>
        /// Vrací název identifikačního sloupce v datasetu
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string KeyField
		{
			// The column names are stored on the inner text box, which performs the lookup; this
			// control only forwards them.
			get { return this.txtDisplay.KeyField; }
			set { this.txtDisplay.KeyField = value; } 
		}

        /// <summary>
        /// Vrací a nastavuje název sloupce pro zobrazení
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DisplayField
		{
			get { return this.txtDisplay.DisplayField; }
			set { this.txtDisplay.DisplayField = value; }
		}


        /// <summary>
        /// Vrací název sloupce pro zobrazení popisku
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string DetailField
		{
			get { return this.txtDisplay.DetailField; }
			set { this.txtDisplay.DetailField = value; }
		}



        /// <summary>
        /// Specifikuje, zda lze posouvat rozdělovník mezi hodnotou a bočním popiskem
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[System.ComponentModel.DefaultValue(true)]
		public bool SplitterVisible
		{
			set 
			{
                // Returns early when the splitter is already in the requested state. A fixed
                // splitter gets a 1-pixel bar and a movable one a 4-pixel bar.
                if (this.splitContainer1.IsSplitterFixed == !value)
                {
                    return;
                }
                this.splitContainer1.IsSplitterFixed = !value;
                if (this.splitContainer1.IsSplitterFixed)
                {
                    this.splitContainer1.SplitterWidth = 1;
                }
                else
                {
                    this.splitContainer1.SplitterWidth = 4;
                }
			}
			get{ return !this.splitContainer1.IsSplitterFixed;}
		}


        /// <summary>
        /// Povoluje nebo zakazuje práci se všemi prvky číselníku
        /// </summary>
		[DefaultValue(true)]
		public  bool Enabled
		{
			get{ return this.enabled; }
			set
			{
                // Captured before the field is overwritten, so EnabledChanged is raised only on a
                // real change, while the children, TabStop and base are updated on every set.
                bool doResetovat = this.enabled != value;

                for (int i = 0; i < this.Controls.Count; i++)
				{
                    this.Controls[i].Enabled = value;
				}

				this.enabled = value;
                this.TabStop = value;
                base.Enabled = value;

                if (doResetovat)
                {
                    this.OnEnabledChanged(new EventArgs());
                }

                // Re-derives the enablement of Panel1 and the caption from the access right and
                // any load error, which can override what the loop just set on the children.
                this.refreshniZobrazeni();
				
				// A disabled control gets the system Control background. Re-enabling restores
				// Window only if the box still shows Control, so a highlight colour set by
				// Zvyraznit is kept.
				if(this.txtDisplay != null)
				{
					if(!this.txtDisplay.Enabled && !this.enabled)
					{
                        this.txtDisplay.BackColor = System.Drawing.SystemColors.Control;
					}
                    else if (this.txtDisplay.BackColor == System.Drawing.SystemColors.Control)
					{
                        this.txtDisplay.BackColor = System.Drawing.SystemColors.Window;
					}
				}
			}
		}

		/// <summary>
		/// Copy of the key as last accepted by this control. It is compared with txtDisplay.Key to
		/// detect changes and is passed to AfterKeyChangeEvent, whereas the public Key reads the
		/// text box directly.
		/// </summary>
		private string key
		{ get { return this._key; } set { this._key = value; } }


        #endregion Public properties

        #region public virtual properties

        /// <summary>
        /// Pokud je nastaveno na <code>true</code>, tak se do textového pole doplňuje text vybraného záznamu.
        /// </summary>
        public virtual bool FillText
        {
            get { return this.txtDisplay.FillText; }
            set { this.txtDisplay.FillText = value; }
        }

        #endregion public virtual properties

        #region Public Get and Set Key a text


        /// <summary>
        /// Nastavuje a čte hodnotu klíče vybraného záznamu
        /// </summary>
        public string Key
        {
            get { return this.txtDisplay.Key; }
            set
            {
                // setKey raises keySet while it runs, so one Key assignment made during it, for
                // example from a BeforeKeyChangeEvent or AfterKeyChangeEvent handler, is swallowed
                // and the flag is cleared.
                if (this.keySet)
                {
                    this.keySet = false;
                    return;
                }
                // Before the first load the value is parked in preKey. LoadSeznam and the
                // post-read steps apply it once data exists and Key is still null.
                if (!this.loaded)
                {
                    this.preKey = value;
                    return;
                }
                // After a failed read (showError) all assignments are ignored.
                if (this.isError)
                {
                    return;
                }
                // An empty string and null both mean no selection, so "" is normalized before it
                // is compared with the key in the text box.
                if (value == "")
                {
                    value = null;
                }

                if (this.txtDisplay.Key != value)
                {
                    this.hidenKey = false;
                    this.oldKey = this.txtDisplay.Key;
                    // BeforeKeyChangeEvent may veto the change. beforeKeyProveden tells setKey,
                    // which runs when the text box reports the change, not to ask the handler
                    // again.
                    bool r = true;
                    this.beforeKeyProveden = false;
                    if (this.BeforeKeyChangeEvent != null)
                    {
                        r = this.BeforeKeyChangeEvent(this, value);
                        this.beforeKeyProveden = true;
                    }
                    if (r)
                    {
                        // Handlers may set Key again, so assignments nest. Only the outermost
                        // level, where the counter is 1, raises AfterKeyChangeEvent, and the
                        // finally block keeps the count balanced even when an exception is thrown.
                        this.pocetVnoreniDoPrirazeniKey++;
                        try
                        {
                            string v = value;
                            // Reading the key back from the text box after assigning it is what
                            // the checks below use to decide whether the assignment found a row.
                            this.txtDisplay.Key = value;
                            this.key = this.txtDisplay.Key;

                            // The text box may hand back the stored key in different letter case;
                            // taking the stored key lets the comparison below succeed when only the
                            // case differs, e.g. "abc" read back as "ABC".
                            if (value != null && this.key != null && this.key != value && string.Equals(this.key, value, StringComparison.OrdinalIgnoreCase))
                            {
                                value = this.key;
                            }

                            // Success means a key is set, the text box shows text and the
                            // read-back key equals the requested one. The side caption is then
                            // filled from the row's detail text, and with an edit mask
                            // AfterTextChanged is raised here as well.
                            if (this.txtDisplay.Key != null && this.txtDisplay.Text != "" && this.key == value)
                            {
                                this.txtDetail.Text = (this.txtDisplay.DetailText);
                                if (this.EditMask != "")
                                {
                                    this.AfterTextChangedFun(this, new EventArgs());
                                }
                            }
                            else
                            {
                                // Otherwise the value is taken again exactly as requested, before
                                // any case adoption, and is tried once more with IsHiddenKey set
                                // on the text box.
                                value = v;

                                if (value != null && value != this.key)
                                {
                                    this.txtDisplay.IsHiddenKey = true;

                                    this.txtDisplay.Key = value;
                                    this.key = this.txtDisplay.Key;

                                    if (value != null && this.key != null && this.key != value && string.Equals(this.key, value, StringComparison.OrdinalIgnoreCase))
                                    {
                                        value = this.key;
                                    }

                                    if (this.txtDisplay.Key != null && this.txtDisplay.Text != "" && this.key == value)
                                    {
                                        this.txtDetail.Text = (this.txtDisplay.DetailText);
                                        if (this.EditMask != "")
                                        {
                                            this.AfterTextChangedFun(this, new EventArgs());
                                        }
                                    }
                                    else
                                    {
                                        // The second try also failed, so text, caption and key are
                                        // all cleared and never disagree.
                                        this.txtDisplay.Text = "";
                                        this.txtDetail.Text = "";
                                        this.txtDisplay.Key = null;

                                        this.key = this.txtDisplay.Key;
                                    }
                                    // IsHiddenKey is switched off again whatever the outcome of
                                    // the second try.
                                    this.txtDisplay.IsHiddenKey = false;
                                    
                                }
                                else
                                {
                                    // A null was requested, or the text box already holds the
                                    // requested value, so text, caption and key are cleared.
                                    this.txtDisplay.Text = "";
                                    this.txtDetail.Text = "";
                                    this.txtDisplay.Key = null;

                                    this.key = this.txtDisplay.Key;
                                }
                            }
                            if (this.pocetVnoreniDoPrirazeniKey == 1)
                            {
                                this.vyvolejAfterKeyChange(false);
                            }
                        }
                        finally
                        {
                            this.pocetVnoreniDoPrirazeniKey--;
                        }
                    }
                    else
                    {
                        // Vetoed: the text box gets back the key it had before, and neither the
                        // cached key nor the change events are touched.
                        this.txtDisplay.Key = this.oldKey;
                    }
                    // Both flags are reset for the next change, whether it was accepted or vetoed.
                    this.kback = false;
                    this.beforeKeyProveden = false;
                }
            }
        }


        public override string Text
        {
            get 
            {
                if (this.txtDisplay != null)
                {
                    return this.txtDisplay.Text; 
                }
                return null;
            }
            set 
            {
                if (this.txtDisplay != null)
                {
                    // Like Key, text assignments are ignored until the data is loaded and after a
                    // load error. Unlike Key they are not parked; the Display setter keeps
                    // displayTmp for that.
                    if (!this.loaded)
                    {
                        return;
                    }
                    if (this.isError)
                    {
                        return;
                    }
                    if (this.txtDisplay.Text != value)
                    {
                        this.txtDisplay.Text = value;
                        this.txtDetail.Text = this.txtDisplay.DetailText;
                        // Setting the text can select a different row; AfterKeyChangeEvent is
                        // raised only when the resulting key differs from the cached one.
                        bool r = this.key != this.txtDisplay.Key;
                        this.key = this.txtDisplay.Key;
                        if (r)
                        {
                            this.vyvolejAfterKeyChange(!this.nevyvolavejKeyChangeOkamzite);
                        }
                    }
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataRow CurrentDataRow
        {
            get 
            { 
                return this.txtDisplay.CurrentDataRow; 
            }
        }

        /// <summary>
        /// Vrací tabulku s daty číselníku
        /// </summary>
        public DataTable Data
        {
            get { return this.txtDisplay.Data; }
        }

        #endregion Public Get and Set Key a text

        /// <summary>
        /// Specifikuje zda je zobrazen boční popisek prvku.
        /// </summary>
		[DefaultValue(true)]
		public bool PopisekVisible
		{
			set 
			{
                // Relays out when either the flag or the caption box's actual visibility differs
                // from the new value, so the two are brought back in step even if something else
                // hid the caption.
                if (this.popisekVisible == value && this.txtDetail.Visible == value)
				{
				}
				else
				{
                    this.popisekVisible = value;
                    this.txtDetail.Visible = value;
                    this.resizeControls();
				}
			}
			get {return this.popisekVisible;}
		}


		[DefaultValue(true)]
		public bool ThreadingRead
		{
			get{return this.threadingRead;}
			set{this.threadingRead = value;}
		}

		/// <summary>
		/// Zda číselník nebude dělat zamknutí za účelem asynchronního načtení záznamu
		/// </summary>
		[DefaultValue(false)]
		public bool NoWait
		{
			set{this.noWait = value;}
			get{return this.noWait;}
		}

		/// <summary>
		/// Zda číselník je načten
		/// </summary>
		[DefaultValue(false)]
		public bool Loaded
		{
			set{this.loaded = value;}
			get{return this.loaded;}
		}

		/// <summary>
		/// Zda se má vnutit načtení dat z cache místo z SQL serveru
		/// použije se pouze v případě, že jsou data uložená v cache.
		/// </summary>
		[DefaultValue(false)]
		public bool	FromCache
		{
			get{return this.fromCache;}
			set{this.fromCache = value;}
		}

		public virtual bool PrizpusobovatVelikost 
		{
			get {return true;}
		}

		/// <summary>
		/// Specifikuje rozšířující SQL podmínku do WHERE klauzule, která se použije při vyvolání stored procedure pro načtení dat
		/// </summary>
		public string WHEre 
		{
			// WHEre and Where read and write the same field. LoadSeznam passes it to the data
			// source, and the cache calls receive it too.
			get{return this.wHere;}
			set{this.wHere = value;}
		}

		/// <summary>
		/// Specifikuje rozšířující SQL podmínku do WHERE klauzule, která se použije při vyvolání stored procedure pro načtení dat
		/// </summary>
		public string Where 
		{
			get{return this.wHere;}
			set{this.wHere = value;}
		}


        /// <summary>
        /// Specifikuje zda se má šířka zobrazeného okna automaticky upravit podle všech sloupců číselníky nebo zda se má brát šířka okna popup, která je předaná jako parametr
        /// </summary>
		[DefaultValue(true)]
		public bool AutoWidth 
		{
			get{return this.autoWidth;}
			set{this.autoWidth = value;}
		}

		/// <summary>
		/// Specifikuje zda je datová sada seřazena
		/// </summary>
		[DefaultValue(true)]
		public bool Sort 
		{
			get{return this.sort;}
			set {this.sort = value;}	
		}

		/// <summary>
		/// Vrací název procedury SQL serveru pro načtení číselníku. Pouze pro čtení.
		/// </summary>
		public string SqlObjectName
		{
			get{return this.sqlObjectName;}
		}

		public bool IsSqlObjectNameNotNull
		{
			get
			{
				// True only for a name that is neither null nor empty.
				bool result = false;
				if(this.sqlObjectName != null && this.sqlObjectName != "")
				{
					result = true;
				}
				return result;
			}
		}

		/// <summary>
		/// Vrací popisek
		/// </summary>
		public virtual string Display
		{
			get
			{
                // Once h has been set, which OdstranSiObjekty does, the display text is always
                // empty.
                if (this.h)
				{
					return "";
				}
                string result = this.txtDisplay.Text;
                // With an edit mask the formatted text is reported instead of the raw text.
                if (this.txtDisplay.Mask != "")
                {
                    result = this.txtDisplay.MaskedText;
                }
                // display holds the text captured on lost focus. While it differs from the current
                // text and no popup is open it wins, so the value shown when focus left is the one
                // reported. GotFocusFun, setKey and closing the popup clear it.
                if (this.display != null && this.display != "" && this.display != result && this.openedForm == null)
                {
                    result = this.display;
                }
                return result;
			}
			set
			{
                // The text is also kept in displayTmp because the Text setter ignores it before
                // loading; veciVReadDataInvoke re-applies it after an asynchronous read.
                this.displayTmp = value;
                Text = value;
            }
		}

        [
            Browsable(false), 
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public virtual string LookupText
        {
            get
            {
                // Alias of Display, in both directions.
                return this.Display;
            }
            set
            {
                this.Display = value;
            }
        }


		/// <summary>
		/// Vrací textový popis výběru. Pouze pro čtení.
		/// </summary>
		public string DisplayDetail
		{
			get{return this.txtDetail.Text;}
		}

		/// <summary>
		/// Vrací nebo nastavuje nevyplněné znaky v editační masce
		/// </summary>
		[
		DefaultValue("_")
		]
		public string Blank
		{
			get{return "_";}
			set{this.blank = value;}
		}

		/// <summary>
		/// Určuje jestli se bude ke vkládání hodnot používat maskovaný textbox
		/// </summary>
		[
		DefaultValue(false)
		]
		public bool UseMaskBox
		{
			get{return this.useMaskBox;}
			set{this.useMaskBox = value;}
		}

		/// <summary>
		/// Určuje typ masky
		/// </summary>
		[
		 DefaultValue(MaskTypes.None)
		]
		public MaskTypes MaskType
		{
			get{return this.maskType;}
			set{this.maskType = value;}
		}

		/// <summary>
		/// Editační maska pro vkládání hodnot.
		/// </summary>
		[
		 DefaultValue("")
		]
		public string EditMask
		{
			get{return this.txtDisplay.Mask;}
			set 
			{
				// With MaskTypes.None the mask is never changed. Regular converts the pattern
				// through regexToMask, and Simple uses the string as the mask directly.
				if(this.maskType == MaskTypes.None)
				{
					return;
				}
				if(this.maskType == MaskTypes.Regular)
				{
					this.txtDisplay.Mask = this.regexToMask(value);
				}
				else
				{
					this.txtDisplay.Mask = value;
				}
			}
		}

		/// <summary>
		/// Metoda převede regulární výraz do masky.
		/// </summary>
		/// <param name="s">Regulární výraz se očekává v následující syntaxi \d{n} kde n značí maximální počet znaků.</param>
		/// <returns>Vrací masku pro kontrolu.</returns>
		private string regexToMask(string s)
		{
			string tres = "";
			string res = "";
			bool isD = false;
			int digitCount = 0;
			string digit = "#";
			// A pattern without braces only loses its backslashes and has each d turned into #,
			// e.g. \d\d becomes ##.
			if(s.IndexOf("{") < 0)
			{
				res = s.Replace("\\",""); 
				res = s.Replace("\\",""); 
				res = res.Replace("d","#");
				return res;
			}
			// Otherwise the pattern is scanned character by character. tres collects the current
			// token, \d selects # as the placeholder, the digits inside braces become digitCount,
			// and the closing brace emits that many placeholders. Trace for \d{3}-\d{2}: \d sets
			// #, {3} emits ###, - is copied, \d{2} emits ##, giving ###-##.
			for(int i = 0;i<s.Length;i++)
			{
				// isD is true right after a quantifier, and exactly one following character other
				// than a backslash is then copied as a literal.
				if(isD && s.Substring(i,1) != "\\")
				{
					res+=s.Substring(i,1);
					isD = false;
					
				}
				else
				{
					if(s.Substring(i,1) == "}")
					{
						// Convert.ToInt16 throws when the text before the closing brace is not a
						// number, such as {a}.
						digitCount = System.Convert.ToInt16(tres);
						tres = "";
					}
					tres = tres+s.Substring(i,1);
					if(tres == @"\d")
					{
						digit = "#";
						tres = "";
					}
					if(tres == "{")
					{
						tres = "";
					}
					if(tres == "}" && digitCount > 0)
					{
						isD = true;
						tres = "";
						for(int j = 0;j<digitCount;j++)
						{
							res+= digit;
						}
						digitCount = 0;
					}
				}
			}
			return res;
		}


		[DefaultValue(true)]
		public bool SaveLiteral
		{
			get{return this.saveLiteral;}
			set{this.saveLiteral = value;}
		}

		/// <summary>
		/// Přiřazuje pouze objektu txtDisplay contextové menu
		/// </summary>
		public ContextMenu PolozkaContextMenu
		{
			get{return this.txtDisplay.ContextMenu;}
			set{this.txtDisplay.ContextMenu = value;}
		}

		/// <summary>
		/// Číselníky závislé na tomto číselníku, které se mají aktualizovat v případě změny stavu záložky, ve které se tento číselník nachází
		/// </summary>
		public AvCiselnik[] SeznamZavislychCiselnikuProSpusteniAgendyZCiselniku
		{
			get
			{
				return this.seznamZavislychCiselnikuProSpusteniAgendyZCiselniku;
			}
			set
			{
				this.seznamZavislychCiselnikuProSpusteniAgendyZCiselniku = value;
			}
		}

        public ObecnyMultiselectWhere MultiCiselnikVSestave
        {
            get
            {
                return this.multiCiselnikVSestave;
            }
            set
            {
                this.multiCiselnikVSestave = value;
            }
        }

        /// <summary>
        /// Pokud je v číselníku jen jeden záznam a prvek je povinný, hodnota se automaticky vyplní
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DoplnovatHodnotuProPovinnePriJednomZaznamu
        {
            get
            {
                return this.doplnovatHodnotuProPovinnePriJednomZaznamu;
            }
            set
            {
                // Switching the automatic fill off also clears the text when no key is selected
                // and FillText is on.
                this.doplnovatHodnotuProPovinnePriJednomZaznamu = value;

                if (!value && ((this.key== null) && this.Text != null) && this.FillText)
                {
                    this.Text = null;
                }
            }
        }

        /// <summary>
        /// definice parametru pro přenos hodnot ze záložky, ve které je daný číselník na agendu
        /// </summary>
        public DefiniceParametruProAgendu ParametryProAgendu
        {
            set
            {
                this.parametryProAgendu = value;
            }
            get
            {
                return this.parametryProAgendu;
            }
        }

        /// <summary>
        /// Zvýrazní editační plochu.
        /// </summary>
		[DefaultValue(false)]
        public bool Zvyraznit
        {
            set
            {
                // The colour depends on Enabled at the time of setting: a disabled control always
                // gets the Control colour, and the highlight is only remembered in the field.
                this.zvyraznit = value;
                if (Enabled)
                {
                    if (value)
                    {
                        this.txtDisplay.BackColor = CYVETO.WinControls.Basic.AvStyle.Zvyraznit;
                    }
                    else
                    {
                        this.txtDisplay.BackColor = SystemColors.Window;
                    }
                }
                else
                {
                    this.txtDisplay.BackColor = System.Drawing.SystemColors.Control;
                }
            }
            get { return this.zvyraznit; }
        }

        /// <summary>
        /// Maximální délka textu.
        /// </summary>
        [DefaultValue(0)]
        public int MaxLength
        {
            get { return this.txtDisplay.MaxLength; }
            set { this.txtDisplay.MaxLength = value; }
        }

		/// <summary>
		/// Vrací identifikátor agendy, která se načte při stisku tlačítka "novy" nebo null
		/// </summary>
		/// <returns></returns>

        public virtual string GetIdProAgenduNaCudliku()
        {
            // The base implementation returns null; subclasses override it to name the agenda for
            // the new-record button.
            return null;
        }

        #region Resize

        private void resizeControls()
        {
            // A display width of 0 collapses the value part: the splitter goes to 0 and is fixed.
            if (this.displayWidth == 0)
            {
                this.splitContainer1.SplitterDistance = 0;
                this.SplitterVisible = false;
                return;
            }
            // With the caption visible, the value part gets displayWidth plus a 3-pixel gap, and
            // the text box leaves room for the button panel (16 pixels wide initially). E.g. width
            // 141 in a 495-pixel control gives splitter 144, text box 125 and the panel at x 126.
            if (this.popisekVisible)
            {
                // A control narrower than displayWidth gives all its width to the value part, e.g.
                // Width 100 gives splitter 100, text box 100 - 16 - 7 = 77 and the panel at x 78.
                // A width of 0 skips the layout.
                if (this.displayWidth > this.Width)
                {
                    if (this.Width > 0)
                    {
                        this.splitContainer1.SplitterDistance = this.Width;
                        this.txtDisplay.Width = this.Width - this.btnPanel.Width - 7;
                        this.btnPanel.Location = new System.Drawing.Point(this.txtDisplay.Width + 1, 2);
                    }
                }
                else
                {
                    this.splitContainer1.SplitterDistance = this.displayWidth + 3;
                    this.txtDisplay.Width = this.displayWidth - this.btnPanel.Width;
                    this.btnPanel.Location = new System.Drawing.Point(this.txtDisplay.Width + 1, 2);
                }
            }
            else
            {
                // Without the caption the second panel may shrink to nothing, and the splitter
                // moves to the right edge.
                this.splitContainer1.Panel2MinSize = 0;
                this.splitContainer1.SplitterDistance = this.Width;
            }
        }

        private void AvCiselnik_Resize(object sender, System.EventArgs e)
        {
            this.resizeControls();
        }

        #endregion Resize

        #region Destructor and Constructors

        public AvCiselnik()
        {
            // Registers the instance under its guid in the KontrolaPameti table. Dispose removes
            // the same entry, and LoadSeznam later updates its description.
            CYVETO.CYVETOFramework.KontrolaPameti.ZapisObjektDoTabulky(this.guid, "AvCiselnik ");
            CYVETO.CYVETOFramework.Session.IsClient = true;
            this.InitializeComponent();
            // Validated is also routed to LostFocusFun, so the display text is captured and
            // AvLostFocus considered after validation as well as when the text box loses focus.
            this.txtDisplay.LostFocus += new System.EventHandler(this.LostFocusFun);
            this.txtDisplay.GotFocus += new System.EventHandler(this.GotFocusFun);
            this.Validating += new CancelEventHandler(AvCiselnik_Validating);
            this.Validated += new System.EventHandler(this.LostFocusFun);
            // Runs last, so overrides see the fully built child controls.
            this.InitializeFromMDA();
        }

        public AvCiselnik(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : this()
        {
            // Each of the three strings is ignored when it is null or the literal text null in any
            // letter case. Operators are split on |, e.g. =|<> gives two entries, and a string
            // without | gives one.
            if (_povoleneOperatory != null && _povoleneOperatory.ToLower() != "null")
            {
                if (_povoleneOperatory.IndexOf("|") == -1)
                {
                    this.povoleneOperatory = new string[] { _povoleneOperatory };
                }
                else
                {
                    this.povoleneOperatory = _povoleneOperatory.Split(new char[] { '|' });
                }
            }
            if (_prednastavitOperator != null && _prednastavitOperator.ToLower() != "null")
            {
                this.prednastavitOperator = _prednastavitOperator;
            }
            if (_hodnotaKPredvyplneni != null && _hodnotaKPredvyplneni.ToLower() != "null")
            {
                this.hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
            }
        }

        protected virtual void Init(string sqlobjectname)
        {
            try
            {
                this.sqlObjectName = sqlobjectname;
                // A new data source is created only when none exists or the current one serves
                // another SQL object; PermanentConnection is the opposite of ThreadingRead. A
                // SpatnePouzitiSessionException is swallowed, leaving the previous source in
                // place.
                if (this.pSeznam == null || this.pSeznam.SQLObjectName != sqlobjectname)
                {
                    this.pSeznam = GetIDataSource(sqlobjectname);
                    this.pSeznam.PermanentConnection = !this.threadingRead;
                }
            }
            catch (SpatnePouzitiSessionException)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the KontrolaPameti entry made by the constructor before the components are
            // disposed.
            CYVETO.CYVETOFramework.KontrolaPameti.OdmazniObjektZTabulky(this.guid);
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left panel of the split container holds the editable text box,
        /// the panel with the drop-down button and the read-only txtProVzhled docked right, and the
        /// right panel holds the read-only caption. The button click opens or closes the popup, and
        /// the text box's AfterTextChanged drives setKey.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTlacka = new CYVETO.WinControls.Basic.AvXPComboButton();
            this.txtDetail = new CYVETO.WinControls.Basic.AvTextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnPanel = new System.Windows.Forms.Panel();
            this.txtDisplay = new CYVETO.WinControls.Basic.AvTextBoxMaskCiselnik();
            this.txtProVzhled = new CYVETO.WinControls.Basic.AvTextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.btnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTlacka
            // 
            this.btnTlacka.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnTlacka.BlueStyle = true;
            this.btnTlacka.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnTlacka.ImageKey = "(none)";
            this.btnTlacka.Location = new System.Drawing.Point(0, 0);
            this.btnTlacka.Name = "btnTlacka";
            this.btnTlacka.Size = new System.Drawing.Size(16, 16);
            this.btnTlacka.TabIndex = 1;
            this.btnTlacka.TabStop = false;
            this.btnTlacka.TriTecky = false;
            this.btnTlacka.UseVisualStyleBackColor = true;
            this.btnTlacka.Click += new System.EventHandler(this.btnTlacka_Click);
            // 
            // txtDetail
            // 
            this.txtDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDetail.Location = new System.Drawing.Point(0, 0);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.NenastavovatNahodnouHodnotu = false;
            this.txtDetail.ObjektVyplneneHodnoty = null;
            this.txtDetail.ReadOnly = true;
            this.txtDetail.Size = new System.Drawing.Size(285, 20);
            this.txtDetail.TabIndex = 2;
            this.txtDetail.TabStop = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.btnPanel);
            this.splitContainer1.Panel1.Controls.Add(this.txtDisplay);
            this.splitContainer1.Panel1.Controls.Add(this.txtProVzhled);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.Controls.Add(this.txtDetail);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Panel2MinSize = 0;
            this.splitContainer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(495, 24);
            this.splitContainer1.SplitterDistance = 206;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.TabStop = false;
            // 
            // btnPanel
            // 
            this.btnPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPanel.BackColor = System.Drawing.SystemColors.Control;
            this.btnPanel.Controls.Add(this.btnTlacka);
            this.btnPanel.Location = new System.Drawing.Point(187, 2);
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Size = new System.Drawing.Size(16, 16);
            this.btnPanel.TabIndex = 2;
            // 
            // txtDisplay
            // 
            this.txtDisplay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtDisplay.Data = null;
            this.txtDisplay.FillText = true;
            this.txtDisplay.Key = null;
            this.txtDisplay.KladnaZapornaOboji = CYVETO.WinControls.Basic.AvTextBoxMask.KladnaZapornaObojiEnum.Oboji;
            this.txtDisplay.Location = new System.Drawing.Point(0, 0);
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.NenastavovatNahodnouHodnotu = false;
            this.txtDisplay.ObjektVyplneneHodnoty = null;
            this.txtDisplay.OddelovacTisicu = " ";
            this.txtDisplay.Size = new System.Drawing.Size(185, 20);
            this.txtDisplay.TabIndex = 0;
            this.txtDisplay.AfterTextChanged += new System.EventHandler(this.txtDisplay_AfterTextChanged);
            // 
            // txtProVzhled
            // 
            this.txtProVzhled.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtProVzhled.Location = new System.Drawing.Point(182, 0);
            this.txtProVzhled.Name = "txtProVzhled";
            this.txtProVzhled.NenastavovatNahodnouHodnotu = false;
            this.txtProVzhled.ObjektVyplneneHodnoty = null;
            this.txtProVzhled.ReadOnly = true;
            this.txtProVzhled.Size = new System.Drawing.Size(24, 20);
            this.txtProVzhled.TabIndex = 3;
            this.txtProVzhled.TabStop = false;
            // 
            // AvCiselnik
            // 
            this.Controls.Add(this.splitContainer1);
            this.Name = "AvCiselnik";
            this.Size = new System.Drawing.Size(495, 24);
            this.Resize += new System.EventHandler(this.AvCiselnik_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.btnPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Destructor and Constructors

        #region Property Povinne
        /// <summary>
        /// Určuje, zda je vyplnění prvku povinné. Při nastavení se případně doplní hodnota, pokud číselník obsahuje jediný záznam.
        /// </summary>
      	[ System.ComponentModel.DefaultValue(false) ]
        public bool Povinne
        {
            get { return this.povinne; }
            set
            {
                // Setting the flag immediately tries the single-row fill, which does nothing until
                // DoplnHodnotuProPovinnePriJednomZaznamu has been called once.
                this.povinne = value;
                this.doplnHodnotuProPovinnePriJednomZaznamu();
            }
        }
		

        /// <summary>
        /// Znovu inicializuje pohled na data textového pole
        /// </summary>
        public void ReinitDataView()
        {
            this.txtDisplay.reinitDataView(true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DataView CurrentDataView 
        {
            get 
            {
                if (this.txtDisplay != null)
                {
                    return this.txtDisplay.CurrentDataView; 
                }
                return null;
            }
            set
            {
                if (this.txtDisplay != null)
                {
                    this.txtDisplay.CurrentDataView = value;
                }
            }
        }

        
        private void doplnHodnotuProPovinnePriJednomZaznamu()
        {
            try
            {
                // uzMuzesDoplnovat is set only by the public wrapper, which also runs after each
                // read. The fill needs the option, Povinne and a view with exactly one row. E.g. a
                // single row with key 5 sets Key to "5", while zero or two rows leave Key alone.
                if (this.uzMuzesDoplnovat)
                {
                    if (this.doplnovatHodnotuProPovinnePriJednomZaznamu && this.povinne)
                    {
                        if ((this.CurrentDataView != null) && (this.CurrentDataView.Count == 1))
                        {
                            if (this.CurrentDataView[0][this.KeyField] != null)
                            {
                                this.Key = this.CurrentDataView[0][this.KeyField].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through UserErrors rather than propagated to the caller,
                // such as the Povinne setter.
                CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        public void DoplnHodnotuProPovinnePriJednomZaznamu()
        {
            try
            {
                // Opens the gate for all later fills, the Povinne setter included, and then tries
                // once.
                this.uzMuzesDoplnovat = true;
                this.doplnHodnotuProPovinnePriJednomZaznamu();
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Vrací hodnotu o tom, zda je reference na číselník validní a obsahuje všechny povinné hodnoty
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValid()
        {
            bool result;

            // With FillText the selection must be a real key, so null or the marker text <KeyValue
            // is null> is invalid. Without FillText any non-empty typed text is valid.
            if (this.FillText)
            {
                if (this.key == "<KeyValue is null>")
                {
                    result = false;
                }
                else
                {
                    result = (this.key != null);
                }
            }
            else
            {
                result = this.txtDisplay.Text != null && this.txtDisplay.Text != "";
            }
            return result;
        }

        #endregion Property Povinne

        #region Nastaveni Nahodne hodnoty
        /// <summary>
        /// Zakazuje nastavení náhodné hodnoty z dat
        /// </summary>
        public bool NenastavovatNahodnouHodnotu
        {
            get
            {
                return this.nenastavovatNahodnouHodnotu;
            }
            set
            {
                this.nenastavovatNahodnouHodnotu = value;
            }
        }

        /// <summary>
        /// Nastaví náhodnou hodnotu z dat, pokud to není zakázáno
        /// </summary>
        public bool NastavSiNahodnouHodnotu()
        {
            bool result = false;
            // Returns false and does nothing when NenastavovatNahodnouHodnotu is set, when there
            // is no view, or when the view is empty. Otherwise a row index is chosen (0 for a
            // single row) and its key is assigned through Key, so the usual veto and change events
            // apply.
            if (!this.nenastavovatNahodnouHodnotu && this.CurrentDataView != null)
            {
                int radku = this.CurrentDataView.Count;
                if (radku > 0)
                {
                    int rand = 0;
                    if (radku > 1)
                    {
                        Random random = new Random();
                        rand = random.Next(radku - 1);
                    }
                    this.Key = this.CurrentDataView[rand][this.KeyField].ToString();
                    result = true;
                }
            }
            return result;
        }
        #endregion Nastaveni Nahodne hodnoty


        #region Práva
        /// <summary>
        /// Nastavuje guid práva pro daný objekt
        /// </summary>
        [
        DefaultValue(null)
        ] 
        public string GuidProPravo
        {
            get 
            {
                return this.guidProPravo;
            }
            set 
            {
                this.guidProPravo = value;
            }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false)
        ] 
        public ConditionList CondList 
        { 
            get 
            { 
                return this.condList; 
            }
            set
            {
                this.condList = value;
            }
        }


        /// <summary>
        /// Aktuálně nastavené přístupové právo
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        , Browsable(false)
        ] 
        public Pristupnosti Pristup 
        { 
            get { return this.pristup; }
            set
            {
                // Every assignment re-applies the look, even when the right has not changed.
                this.pristup = value;
                this.refreshniZobrazeni();
            }
        }

        /// <summary>
        /// Obnoví vzhled prvku podle aktuálně nastaveného práva
        /// </summary>
        private void refreshniZobrazeni()
        {
            try
            {
                // Only ReadWrite leaves the value part usable, and then only when the control is
                // enabled and no load error was shown; ReadOnly and Deny disable it. The caption
                // follows Enabled regardless of the right.
                if (this.pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.ReadWrite))
                {
                    splitContainer1.Panel1.Enabled = this.Enabled & !this.isError;
                }
                else
                {
                    splitContainer1.Panel1.Enabled = false;
                }
                txtDetail.Enabled = this.Enabled;

                if (this.pristup.Equals(CYVETO.CYVETOFramework.Security.Pristupnosti.Deny))
                {
                    showDeny();
                }
                else
                {
                    hideDeny();
                }
            }
            catch (Exception ex)
            {
                CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
            }
        }

        /// <summary>
        /// Schová prvky a zobrazí textové pole s hláškou o odepřeném přístupu
        /// </summary>
        private void showDeny()
        {
            // Removing any earlier overlay first keeps at most one txtDeny, which hideDeny finds
            // by that name.
            hideDeny();
            splitContainer1.Visible = false;
            AvTextBox txtDeny = new CYVETO.WinControls.Basic.AvTextBox();
            txtDeny.BorderStyle = BorderStyle.FixedSingle;
            txtDeny.Dock = System.Windows.Forms.DockStyle.Fill;
            txtDeny.EditingControlDataGridView = null;
            txtDeny.EditingControlFormattedValue = "";
            txtDeny.EditingControlRowIndex = 0;
            txtDeny.EditingControlValueChanged = false;
            txtDeny.Location = new System.Drawing.Point(0, 0);
            txtDeny.Name = "txtDeny";
            txtDeny.NenastavovatNahodnouHodnotu = false;
            txtDeny.ObjektVyplneneHodnoty = null;
            txtDeny.ReadOnly = true;
            this.Controls.Add(txtDeny);
            txtDeny.Text = ">Přístup odmítnut<";
        }

        /// <summary>
        /// Vrátí zobrazení do původního stavu
        /// </summary>
        private void hideDeny()
        {
            // IndexOfKey matches the Name given in showDeny. The split container is shown again
            // even when no overlay existed.
            int indexDeny = this.Controls.IndexOfKey("txtDeny");
            if (indexDeny > -1)
            {
                this.Controls.RemoveAt(indexDeny);
            }
            splitContainer1.Visible = true;
        }


        /// <summary>
        /// Přepočítá práva na GuidProPravo.
        /// </summary>
        public void RefreshSecurityStatus()
        {
            // Without GuidProPravo the right is left as it is. Otherwise write, read and deny are
            // tried in that order and the first one granted is applied; if none is granted,
            // Pristup stays unchanged. When PravaSPodminkama returns true for CondList, the
            // overloads that take the condition list are used.
            if (this.GuidProPravo != null)
            {
                // next stays true until a check succeeds, which skips the remaining checks.
                bool next = true;
            
                bool jeCondList = CYVETO.WinControls.Utils.Utils.PravaSPodminkama(this.CondList);
                if (!jeCondList)
                {
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(this.GuidProPravo))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.ReadWrite;
                            next = false;
                        }
                    }
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(this.GuidProPravo))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.ReadOnly;
                            next = false;
                        }
                    }
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(this.GuidProPravo))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Deny;
                            next = false;
                        }
                    }
                }
                else
                {
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessWrite(this.GuidProPravo, this.CondList))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.ReadWrite;
                            next = false;
                        }
                    }
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessRead(this.GuidProPravo, this.CondList))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.ReadOnly;
                            next = false;
                        }
                    }
                    if (next)
                    {
                        if (CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessDeny(this.GuidProPravo, this.CondList))
                        {
                            this.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Deny;
                            next = false;
                        }
                    }
                }
            }
            
        }

        #endregion Práva

        #region Implementace IUID
        /// <summary>
        /// Nastavuje nebo vrací identifikátor prvku.
        /// </summary>
        [
        DefaultValue(null)
        ] 
        public string UID
        {
            get
            {
                return this.uid;
            }
            set
            {
                this.uid = value;
            }
        }
        #endregion

        public virtual DataView DataProCiselnik
        {
            get
            {
                // An AvICiselnik instance is loaded on demand when it has no view yet. Any other
                // instance must already be loaded, otherwise a message exception is thrown.
                if ((this as AvICiselnik) != null && this.CurrentDataView == null)
                {
                    this.NactiRucneData();
                }

                if (this.CurrentDataView == null )
                {
                    throw new OnlyMessageBoxException("CurrentDataView ještě není načteno. není možné se na něj ptát.");
                }
                else
                {
                    return this.CurrentDataView;
                }
            }
        }

        public bool JsemVeFiltru
        {
            get
            {
                return jsemVeFiltru;
            }
            set
            {
                jsemVeFiltru = value;
            }
        }

        public virtual void InitForFilter()
        {
        }

        public virtual bool Multiselect
        {
            get
            {
                return false;
            }
        }

        public virtual bool UseTempTable
        {
            get
            {
                bool result = false;
                // True whenever the Kod of DefiniceSestavy is not null.
                if(!this.DefiniceSestavy.Kod.IsNull)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool NewWindow
        {
            get
            {
                return true;
            }
        }

        public string[] DataSetNames
        {
            get
            {
                // The keys of popupColumns are data column names, e.g. after
                // AddPopupColumn("name", "Name", 120) this returns ["name"].
                string[] result = new string[popupColumns.Count];
                popupColumns.AllKeys.CopyTo(result, 0);

                return result;
            }
        }

        public string[] PublicNames
        {
            get
            {
                string[] result = new string[popupColumns.Count];
                int i = 0;
                foreach (string s in this.DataSetNames)
                {
                    // Each key holds the caption first and the width second (see AddPopupColumn),
                    // so the first value is the caption; in the example this returns ["Name"].
                    result[i] = popupColumns.GetValues(s)[0];
                    i++;
                }

                return result;
            }
        }

        public string GuidProXML
        {
            // The same identifier the cache uses, which defaults to the SQL object name.
            get { return this.IDProCache; }
        }

        public virtual void ZpracujZmenuPriZadani()
        {

        }


        public VyplneneHodnoty ObjektVyplneneHodnoty
        {
            get
            {
                return this.objektVyplneneHodnoty;
            }
            set
            {
                this.objektVyplneneHodnoty = value;
            }
        }

        public string[] PovoleneOperatory
        {
            get
            {
                return povoleneOperatory;
            }
        }

        public string PrednastavitOperator
        {
            get
            {
                return prednastavitOperator;
            }
        }

        public string HodnotaKPredvyplneni
        {
            get
            {
                return hodnotaKPredvyplneni;
            }
        }

        [
        System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        Browsable(false)
        ] 
        public string TextProDeveloperToolTip
        {
            get 
            {
                // The tooltip text is stored on the caption box.
                return this.txtDetail.TextProDeveloperToolTip;
            }
            set 
            {
                this.txtDetail.TextProDeveloperToolTip = value;
            }
        }

        [
        System.ComponentModel.DefaultValue(false)
        , Browsable(false)
        , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ] 
        public bool DocasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru
        {
            get 
            {
                // Reads false once txtDisplay has been released.
                return this.txtDisplay != null && txtDisplay.DocasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru;
            }
            set 
            {
                if (this.txtDisplay != null)
                {
                    txtDisplay.DocasnaPropertaProZnemozneniVynulovaniKlicePriZmeneFiltru = value;
                }
            }
        }


        #region Desktructor
		public override void OdstranSiObjekty()
		{
			// h and loaded are changed first, so the focus handlers, Display, Key and Text stop
			// acting while the parts are torn down. Each later step has its own try block, so a
			// failure is only logged and the remaining steps still run.
			h = true;
            this.loaded = false;
			try
			{
				base.OdstranSiObjekty();
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

			try
			{
				// The table is detached from the view before the view itself is dropped.
				if (this.CurrentDataView != null)
				{
					this.CurrentDataView.Table = null;
					this.CurrentDataView = null;
				}
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}
			try
			{
				// zrusime si event handlery, ktere jsme inicializovali v konstruktoru
				this.txtDisplay.LostFocus -= new System.EventHandler(this.LostFocusFun);
				this.txtDisplay.GotFocus -= new System.EventHandler(this.GotFocusFun);
				this.Validating -= new CancelEventHandler(AvCiselnik_Validating);
				this.Validated -= new System.EventHandler(this.LostFocusFun);
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

			try
			{
				if(this.txtDisplay != null)
				{
					this.txtDisplay.OdstranSiObjekty();
				}
				this.txtDisplay = null;
			}
			catch(Exception ex)
			{
				CYVETOErrors.UserErrorsDeveloperOnly(ex);
			}

		}


		#endregion Desktructor


        #region Implementace IEditingControl

        public void ApplyCellStyleToEditingControl( DataGridViewCellStyle dataGridViewCellStyle )
        {
            // Only the font of the grid cell style is taken over.
            this.Font = dataGridViewCellStyle.Font;
        }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public DataGridView EditingControlDataGridView { get { return this.p_EditingControl; } set { this.p_EditingControl = value; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public object EditingControlFormattedValue
        {
            // The grid must be an AvGridView: the current data row is published on it before the
            // key is returned as the cell value.
            get
            {
                ((AvGridView) this.EditingControlDataGridView).CurrentAvCiselnikDataRow = this.CurrentDataRow;
                return this.Key;
            }
            set
            {
                // A null cell value leaves the current key as it is. Any other value is converted
                // with ToString and goes through Key with its veto and events.
                if (value != null)
                {
                    this.Key = value.ToString();
                }
            }
        }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EditingControlRowIndex { get { return this.p_ControlIndex; } set { this.p_ControlIndex = value; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EditingControlValueChanged { get { return this.p_changed; } set { this.p_changed = value; } }

        public bool EditingControlWantsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
        {
            // Up, Down and Return are kept by this control; every other key, the left and right
            // arrows included, is left to the grid.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Return:
                    return true;
                case Keys.Right:
                case Keys.Left:
                    return false;
            }
            return false;
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return this.Cursor;
            }
        }


        public object GetEditingControlFormattedValue( DataGridViewDataErrorContexts context )
        {
            return this.EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // Outside a grid only the caption is hidden and the splitter fixed. Inside one, the
            // control takes the grid's details setting, the current column's extra parameters and
            // its row filter, turns on the validity filter, loads data if needed and then calls
            // FireUpCiselnikCreated on the grid.
            CYVETO.CYVETOFramework.Session.IsClient = true;
            bool pu = false;
            System.Collections.Hashtable ap = null;
            string filtr = string.Empty;
            if (this.EditingControlDataGridView != null)
            {
                pu = ((AvGridView)EditingControlDataGridView).DetailsVisible;
                ap = ((AvGridView)EditingControlDataGridView).CurrentColumnAdditionalParameters;
                string sloupec = ((AvGridView)EditingControlDataGridView).CurrentCell.OwningColumn.DataPropertyName;
                filtr = ((AvGridView)EditingControlDataGridView).GetRowFilterForColumn(sloupec);
                // Aktual = true applies VratRowFilter, but a non-null filter from the grid then
                // replaces the whole RowFilter.
                this.Aktual = true;
                CYVETO.CYVETOFramework.Session.IsClient = true;

                // Existing extra parameters are kept when the column defines none.
                if (ap != null)
                {
                    this.AdditionalParms = ap;
                }
                if(this.CurrentDataView == null)
                {
                    this.NactiRucneData();
                }
                if (this.CurrentDataView != null && filtr != null)
                {
                    this.CurrentDataView.RowFilter = filtr;
                }
                ((AvGridView)(this.EditingControlDataGridView)).FireUpCiselnikCreated(this);
            }
            // pu stays false without a grid, so the caption is hidden in that case too.
            this.PopisekVisible = pu;
            this.SplitterVisible = false;
        }

        public virtual string GetValueToDisplay(DataRow r)
        {
            // E.g. display A1 with detail Alpha gives "A1, Alpha" when the caption is visible, and
            // a blank detail or a hidden caption gives just "A1". The display part is trimmed and
            // the detail is appended untrimmed.
            string result = r[this.DisplayField].ToString().Trim();
            if (this.PopisekVisible && r[this.DetailField].ToString().Trim().Length > 0)
            {
                result = result + ", " + r[this.DetailField];
            }
            return result;
        }

		/// <summary>
		/// Určuje, zda se při změně hodnoty v prvku má editační prvek přemístit. Vždy vrací false.
		/// </summary>
        public bool RepositionEditingControlOnValueChange { get { return false; } }
		
        #endregion Implementace IEditingControl

		#region Implementace IDGUnikat
		public string IdentString
		{
			get
			{
				// Concatenates the SQL object name, IDProCache, the WHERE extension (empty when
				// null) and each extra parameter as its key followed by its value. A parameter
				// with a null value throws.
				string res = "";
				if(this.additionalParms != null)
				{
					IDictionaryEnumerator ad = this.additionalParms.GetEnumerator();
					while(ad.MoveNext())
					{
						if(ad.Value == null)
						{
							throw(new Exception("Při převodu parametrů na identifikátor byla nalezena hodnota null. Klíč: "+ ad.Key.ToString()));
						}
						res += ad.Key.ToString()+ad.Value.ToString();
					}
				}
				string w=this.wHere == null?"":this.wHere;
				res = this.sqlObjectName+this.IDProCache+w+res;
				return res;
			}
		}
		#endregion Implementace IDGUnikat

        #region Events
		/// <summary>
		/// Raised with the accepted key once per outermost change; it may be deferred until
		/// Validating when NevyvolavejKeyChangeOkamzite is on.
		/// </summary>
		public event KeyChangeEventHandler AfterKeyChangeEvent;
		/// <summary>
		/// Returns false to veto a pending key; it is called at most once per change, from either
		/// Key or setKey.
		/// </summary>
		public event RetKeyChangeEventHandler BeforeKeyChangeEvent;
		public event EventHandler AfterTextChanged;
		public event EventHandler AvLostFocus;
		public event EventHandler AvGotFocus;
		public event EventHandler RefreshButtonClick;
		public event EventHandler ButtonPressed;
		public event EventHandler ButtonCaptionPressed;
		public event EventHandler AfterReadData;


		private void ButtonPressedFun(object sender, EventArgs e)
		{
			if(this.ButtonPressed != null)
			{
				this.ButtonPressed(this,e);
			}
		}

		private void ButtonCaptionPressedFun(object sender, EventArgs e)
		{
			// With tree-view parameters the caption button toggles the tree popup, and
			// ButtonCaptionPressed is not raised.
			if(this.treeviewParams != null)
			{
				this.showClosePopupForm(true);
				return;
			}
			if(this.ButtonCaptionPressed != null)
			{
				this.ButtonCaptionPressed(this, e);
			}
		}

		/// <summary>
		/// Pokud je nastaveno na true a prvek má focus, vyvolání události <see cref="AfterKeyChangeEvent"/> se odloží až do validace prvku. Standardně je nastaveno na False.
		/// </summary>
		[DefaultValue(false)]
		public bool NevyvolavejKeyChangeOkamzite
		{
			get{return this.nevyvolavejKeyChangeOkamzite;}
			set{this.nevyvolavejKeyChangeOkamzite = value;}
		}


		public bool OnRefreshButtonClick()
		{
			// Returns whether a handler was attached, so the caller can tell whether anyone
			// handled the refresh.
			if(RefreshButtonClick != null)
			{
				this.RefreshButtonClick(this, new EventArgs());
				return true;
			}
			return false;
		}

		private void LostFocusFun(object sender, EventArgs e)
		{
			if(this.h)
			{
				return;
			}
			// Remembers what was shown when focus left, so Display keeps returning it.
			this.display = this.Display;
			// AvLostFocus is raised only when focus has not just moved to one of this control's
			// own parts.
			if(this.ActiveControl != this.btnTlacka &&
				this.ActiveControl != this.splitContainer1 &&
				this.ActiveControl != this.txtDisplay &&
				this.ActiveControl != this.txtDetail &&
				this.AvLostFocus != null)
			{
				this.AvLostFocus(this, e);
			}
		}

		private void GotFocusFun(object sender, EventArgs e)
		{
			// goHome is true only for the first focus. The caret then goes to the start and, with
			// the button visible, focus briefly visits the button before returning to the text
			// box. Later focus events only clear the cached display.
			if(this.goHome)
			{
				this.txtDisplay.SelectionStart = 0;
				this.goHome = false;
				if(this.btnTlacka.Visible)
				{
					this.btnTlacka.Focus();
					this.txtDisplay.Focus();
				}
			}
			this.display = null;
			if(this.AvGotFocus != null)
			{
				this.AvGotFocus(this, e);
			}
		}

		private void vyvolejAfterKeyChange(bool natvrdo)
		{
			if(this.h)
			{
				return;
			}
			// Inside a grid the current cell is marked dirty first, even when the event itself is
			// deferred.
			if(this.EditingControlDataGridView != null)
			{
				this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			}
			try
			{
				// The event is raised now when deferral is off, when focus is elsewhere or when
				// the call is forced; otherwise a flag queues it for AvCiselnik_Validating.
				// Handler exceptions are reported rather than propagated.
				if(	!this.nevyvolavejKeyChangeOkamzite ||
					!this.ContainsFocus ||
					natvrdo)
				{
					if(this.AfterKeyChangeEvent!= null)
					{
						this.AfterKeyChangeEvent(this, this.key);
					}
					this.veFronteCekajKeyChange = false;
				}
				else
				{
					this.veFronteCekajKeyChange = true;
				}
			}
				
			catch(Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}

		}

		/// <summary>
		/// Set when an AfterKeyChangeEvent was postponed while the control had focus; cleared when
		/// the event finally runs.
		/// </summary>
		private bool veFronteCekajKeyChange = false;
		private bool nevyvolavejKeyChangeOkamzite = false;

		private void AvCiselnik_Validating(object sender, CancelEventArgs e)
		{
			// Fires the queued event during validation, forced so the focus test cannot postpone
			// it again.
			if(this.nevyvolavejKeyChangeOkamzite &&
				this.veFronteCekajKeyChange)
			{
				this.vyvolejAfterKeyChange(true);
			}
		}

		private void AfterReadDataFun(object sender, EventArgs e)
		{
			if(this.AfterReadData != null)
			{
				// ReinitDataView runs only when AfterReadData has subscribers, after they have
				// run.
				this.AfterReadData(this, e);
				this.ReinitDataView();
			}
		}

		private void AfterTextChangedFun(object sender, EventArgs e)
		{
			if(this.AfterTextChanged != null)
			{
				this.AfterTextChanged(this, e);
			}
		}


		private void setKey()
		{

			// Counterpart of the Key setter for changes reported by the text box's
			// AfterTextChanged. It has the same loaded and error gates and the same veto and
			// nesting rules, but the new key is read from txtDisplay instead of being assigned to
			// it.
			if(!this.loaded)
			{
				return;
			}
			if(this.isError)
			{
				return;
			}
			// Held while this method runs, so Key assignments made from within are swallowed (see
			// the Key setter).
			this.keySet = true;
			if(this.txtDisplay.Key == "")
			{
				this.txtDisplay.Key = null;
			}
			if(this.txtDisplay.Key != this.key)
			{

				this.oldKey = this.key;
				bool r = true;
				// Skips the veto handler when the Key setter has already asked it about this
				// change.
				if(this.BeforeKeyChangeEvent != null &&
                    !this.beforeKeyProveden)
				{
					r = this.BeforeKeyChangeEvent(this, this.txtDisplay.Key);
				}
				if(r)
				{
                    pocetVnoreniDoPrirazeniKey++;
					try
					{

						this.key = this.txtDisplay.Key;
						this.txtDetail.Text = (this.txtDisplay.DetailText);
						// Clears the text captured on lost focus, so Display reflects the new
						// selection.
						this.display = null;
						if(this.pocetVnoreniDoPrirazeniKey == 1)
						{
							this.vyvolejAfterKeyChange(false);
						}
					}
					finally
					{
						this.pocetVnoreniDoPrirazeniKey--;
					}
				}
				else
				{
					// Vetoed: the previous key is put back into the text box.
					this.txtDisplay.Key = this.oldKey;
				}
				this.kback = false;
			}
			this.keySet = false;
		}

		private void txtDisplay_AfterTextChanged(object sender, EventArgs e)
		{
			//udelame vse pro konitinuitu chovani dosavadnich objektu i pro nove
			this.AfterTextChangedFun(sender, e);
			// AfterTextChanged handlers run before the key is synchronized. Key already reads the
			// text box, but AfterKeyChangeEvent is raised only afterwards.
			this.setKey();
		}

		#region Menici se eventy
		public delegate void KeyChangeEventHandler(object sender, string newKey);
		public delegate bool RetKeyChangeEventHandler(object sender, string newKey);
		#endregion Menici se eventy

		#endregion Events

		#region Popup Columns

		public System.Collections.Specialized.NameValueCollection PopupColumns
		{
			get
			{
				return this.popupColumns;
			}
		}

		public void AddPopupColumn(string DataColumnName, string PopUpColumnName, int Width)
		{
			// Adds two values under the same key: the caption, then the width as text, e.g.
			// ("name", "Name", 120) stores ["Name", "120"]. Adding the same column again appends
			// more values to that key.
			this.popupColumns.Add(DataColumnName, PopUpColumnName);
			this.popupColumns.Add(DataColumnName, Width.ToString());
		}

		public void RemovePopupColumn(string DataColumnName)
		{
			// Removes the key together with all its values.
			this.popupColumns.Remove(DataColumnName);
		}
		
		private void reCalcPopupWidth()
		{
		}

		#endregion Popup Columns

		#region DataPreloading

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string IDProCache
		{
			get
			{
				// Falls back to the SQL object name on first read and keeps that value afterwards,
				// even if the name later changes, until it is set explicitly.
				if (this.idProCache == null)
				{
					this.idProCache = this.sqlObjectName;
				}

				return this.idProCache;
			}
			set
			{
				this.idProCache = value;
			}
		}

		public virtual DataTable GetCacheNew()
		{
			DataTable table = null;
			try
			{
                // When Enviroment.JsemNaProseku() is true, a null cache id raises an information
                // exception, which the general catch reports. Null is then returned, and
                // LoadSeznam reads from the data source instead.
                if (Enviroment.JsemNaProseku())
                {
                    if (this.IDProCache == null)
                    {
                        throw new OnlyInformationException(String.Format("Číselník {0} požádal o cache s argumentem null. Tato hláška se zobrazuje pouze v testovacím prostředí.", this.ToString()));
                    }
                }

				table = CiselnikCacheTabulky.VratZCache(this.IDProCache, this.sqlObjectName, this.WHEre, CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(this.AdditionalParms));
			}
            catch (System.Threading.ThreadAbortException)
			{
                // On the .NET Framework a ThreadAbortException is raised again at the end of its
                // catch block unless the abort is reset; resetting it here lets the method return
                // normally.
                SharedFramework.ResetAbort();
			}
			catch (Exception ex)
			{
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
			
			return table;
		}

		public virtual void SetCacheNew(DataTable table)
		{
			try
			{
                if (Enviroment.JsemNaProseku())
                {
                    if (this.IDProCache == null)
                    {
                        throw new OnlyInformationException(String.Format("Číselník {0} požádal o vložení do cache s argumentem null. Tato hláška se zobrazuje pouze v testovacím prostředí.", this.ToString()));
                    }
                }
                
                CiselnikCacheTabulky.UlozDoCache(this.IDProCache, this.sqlObjectName, table, this.WHEre, CYVETODataCommunication.GetCYVETODataProviderParametersFromHashTable(this.additionalParms));
			}
            catch (System.Threading.ThreadAbortException)
			{
                SharedFramework.ResetAbort();
			}
			catch (Exception ex)
			{
                // For an ArgumentException, and only when Enviroment.JsemNaProseku() is true, an
                // extra log entry naming the cache id is written before the exception itself is
                // reported.
                if (Enviroment.JsemNaProseku())
                {
                    if (ex is ArgumentException)
                    {
                        OnlyErrorLogException oele = new OnlyErrorLogException(String.Format("Nastala chyba ArgumentException v číselníku {0}", this.IDProCache));
                        CYVETOErrors.UserErrors(oele, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                    }
                }
				CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}
		#endregion

		#region Filtry
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CoMamVracetDoFiltruEnum CoMamVracetDoFiltru
		{
			get{return this.coMamVracetDoFiltru;}
			set{this.coMamVracetDoFiltru = value;}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool VeFiltruJsemOd
		{
			get{return this.veFiltruJsemOd;}
			set{this.veFiltruJsemOd = value;}
		}
		/// <summary>
		/// Omezí se na platné záznamy
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue(false)
		]
		public bool Aktual
		{
			get{return this.aktual;}
			set
            {
                // Acts only on a real change. Switching on applies VratRowFilter to a loaded view;
                // switching off leaves the current RowFilter in place.
                if (this.aktual != value)
                {
                    this.aktual = value;
                    if (this.aktual)
                    {
                        if (this.CurrentDataView != null)
                        {
                            this.CurrentDataView.RowFilter = this.VratRowFilter();
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Používá se pro nastavení dalších parametrů, které se nedají získat pomocí klasického přístupu z property
        /// </summary>
        /// <param name="param"></param>
		public virtual void NastavParametry(object param)
		{

		}

        public virtual string VratRowFilter()
		{
			string result="";
			// Returns an empty filter unless Aktual is on. A missing view or table, or a platnost
			// column, gives platnost = 'P'. Otherwise platnostOd and platnostDo must both exist,
			// and the filter keeps rows whose range, with nulls treated as open, includes the
			// server's current date written in invariant M/d/yyyy form. Without any of these
			// columns a message exception is thrown.
			if (this.aktual)
			{
			    if( this.CurrentDataView == null || this.CurrentDataView.Table == null || this.CurrentDataView.Table.Columns.Contains("platnost"))
                {
                    result = "platnost = 'P'";
                }
                if (result == "")
                {
                    if (this.CurrentDataView.Table.Columns.Contains("platnostOd") && this.CurrentDataView.Table.Columns.Contains("platnostDo"))
                    {
                        result = "(IsNull(platnostOd, #" + DateTime.MinValue.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture)+"#) <= #" +
                            CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) +
                            "#) and (IsNull(platnostDo, #" + DateTime.MaxValue.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture)+"#) >= #" +
                            CYVETO.CYVETOFramework.Enviroment.ServerInfo.Now.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#)";
                    }
                }
				if (result == "")
				{
					throw new OnlyMessageBoxException("Procedura ciselniku '" + this.sqlObjectName +"' musi vracet sloupec 'platnost' nebo 'platnostOd' a 'platnostDo'");
				}
			}
			return result;
		}

		public void SetPopupFilter(object sender, string filterString)
		{
			// Only a BasePopupForm instance, including derived form types, can change the popup
			// filter.
			if (!(sender is BasePopupForm))
			{
				return;
			}
            if (this.popupFilter == filterString)
            {
                return;
            }
			// The previous popup filter is cut out of the current RowFilter, first together with a
			// leading " and ", then bare, and the new one is appended to what remains. E.g.
			// RowFilter platnost = 'P' with popup filter a gives platnost = 'P' and a; changing to
			// b gives platnost = 'P' and b; an empty string gives platnost = 'P' again.
			// CurrentDataView must already be loaded.
			string newFilter = this.CurrentDataView.RowFilter;
			if (this.popupFilter != "")
			{
				newFilter = newFilter.Replace(" and " + this.popupFilter, "");
				newFilter = newFilter.Replace(this.popupFilter, "");
			}
			this.popupFilter = filterString;
			
			if ((newFilter != "") && (this.popupFilter != ""))
			{
				this.CurrentDataView.RowFilter = newFilter + " and " + this.popupFilter;
			}
			else if (newFilter != "")
			{
				this.CurrentDataView.RowFilter = newFilter;
			}
			else
			{
				// When nothing else remains, the popup filter alone, possibly empty, becomes the
				// RowFilter.
				this.CurrentDataView.RowFilter = this.popupFilter;
			}
		}



		#endregion Filtry

		#region Additional Parms
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue(null)]		
		public System.Collections.Hashtable AdditionalParms
		{

			get
			{
				return this.additionalParms;

			}
			set
			{

				this.additionalParms = value;

			}
		}

		/// <summary>
		/// vložený parametr procedury na najetí dat
		/// </summary>
		/// <param name="klic">string</param>
		/// <param name="val">object</param>
		public void PridejAdditionalParms(string klic, object val)
		{
			// Null or empty names are ignored. The table is created on first use, and an existing
			// entry is overwritten, so each name holds a single value.
			if(klic != null &&  klic != "")
			{
				if(this.AdditionalParms == null)
				{
					this.AdditionalParms = new Hashtable();
				}
				if(this.AdditionalParms.ContainsKey(klic))
				{
					this.AdditionalParms[klic] = val;
				}
				else
				{
					this.AdditionalParms.Add(klic, val);
				}
			}
		}


		/// <summary>
		/// Metoda smaže parametr procedury
		/// </summary>
		/// <param name="klic">Klíč, který se má smazat ze vstupu jako parametrů procedury</param>
		public void SmazAdditionalParms(string klic)
		{
			// A missing name, table or entry is not an error; nothing happens.
			if(klic != null && klic != "" && this.AdditionalParms != null && this.AdditionalParms.ContainsKey(klic))
			{
				this.AdditionalParms.Remove(klic);
			}

		}

		/// <summary>
		/// smaže všechny  parametry procedury na načtení dat
		/// </summary>
		public void SmazVsechnyAdditionalParms()
		{
			if(this.AdditionalParms != null)
			{
				this.AdditionalParms.Clear();
			}
		}


		/// <summary>
		/// Metoda vrací hodnotu DBGuid podle klíče v additional params
		/// </summary>
		/// <param name="klic">klíč v tabulce</param>
		/// <returns>DBGuid</returns>
		public DBGuid GetAdditionalParmsValue_DBGuid(string klic)
		{
			DBGuid result = null;

			if(this.AdditionalParms != null && this.AdditionalParms.ContainsKey(klic))
			{
				// Whatever is stored is converted through ToString to DBGuid; a missing table or
				// key gives null.
				result = (DBGuid)this.AdditionalParms[klic].ToString();
			}
			else
			{
				result = null;
			}

			return result;
		}


		public void SetAdditionalParmsValue_DBGuid(string klic, DBGuid hodnota)
		{
			// A null DBGuid removes the parameter; otherwise its string form is stored, which the
			// getter converts back.
			if(hodnota.IsNull)
			{
				this.SmazAdditionalParms(klic);
			}
			else
			{
				this.PridejAdditionalParms(klic, hodnota.ToString());
			}
		}

		public DBBool GetAdditionalParmsValue_DBBool(string klic)
		{
			DBBool result = null;

			if(this.AdditionalParms != null && this.AdditionalParms.ContainsKey(klic))
			{
				// The stored object is cast directly, so it must be a DBBool, which is what
				// SetAdditionalParmsValue_DBBool stores.
				result = (DBBool)this.AdditionalParms[klic];
			}
			else
			{
				result = null;
			}

			return result;
		}

		public void SetAdditionalParmsValue_DBBool(string klic, DBBool hodnota)
		{
			if(hodnota.IsNull)
			{
				this.SmazAdditionalParms(klic);
			}
			else
			{
				this.PridejAdditionalParms(klic, hodnota);
			}
		}
		#endregion Additional Parms

		#region tlacitko "Detail" a okenko
		private void addButton(string caption)
		{
			// Only the first call adds a button; later calls, including those with captions, are
			// ignored.
			if(this.isButtonAdded)
			{
				return;
			}
			this.isButtonAdded = true;

			AvPoint btn = new AvPoint();
			btn.BackColor = System.Drawing.SystemColors.ButtonFace;
			// The new 16-pixel button sits to the right of the drop-down button. The panel grows
			// by its width and moves left by the same amount, so its right edge stays put, while
			// the text box shrinks and txtProVzhled widens by it. E.g. a panel at x 187 with width
			// 16 becomes x 171 with width 32.
			btn.Location = new System.Drawing.Point(this.btnTlacka.Width, 0);
			btn.Name = "btnCustom";
			btn.Size = new System.Drawing.Size(16, 16);
			btn.TabIndex = 1;
			btn.UseVisualStyleBackColor = true;
			btn.Click += new System.EventHandler(this.btnCustom_Click);
			if (caption != null)
			{
				btn.Text = caption;
			}
			this.btnPanel.Left = this.btnPanel.Left - btn.Width;
			this.txtProVzhled.Width += btn.Width;
			this.txtDisplay.Width -=  btn.Width;
			this.btnPanel.Width += btn.Width;
			this.btnPanel.Controls.Add(btn);
		}

		public void AddButton()
		{
			this.addButton(null);
		}

		
		public void AddButtonCaption(string caption)
		{
			// Marks the custom button, so its click raises ButtonCaptionPressed instead of
			// ButtonPressed.
			this.isButtonCaption = true;
			this.addButton(caption);
		}

		public void AddTreeViewButton(AddTreeViewButtonParams param)
		{
			// Stores the tree settings first, because ButtonCaptionPressedFun checks them to open
			// the tree popup.
			this.treeviewParams = param;
			this.AddButtonCaption(" •") ;
		}

		private void btnCustom_Click(object sender, System.EventArgs e)
		{
			if(this.isButtonCaption)
			{
				this.ButtonCaptionPressedFun(sender, e);
			}
			else
			{
				this.ButtonPressedFun(sender, e);
			}
		}

		private void btnTlacka_Click(object sender, System.EventArgs e)
		{
			this.showClosePopupForm(false);
		}

		public void ClosePopupForm()
		{
			// Closes and disposes the popup, refocuses this control and clears the cached display,
			// so Display shows the current text again.
			if (this.openedForm != null)
				{
					this.openedForm.Close();
					this.openedForm.Dispose();
					this.openedForm = null;
					this.Focus();
					display = null;
				}
		}

		private void showClosePopupForm(bool strom)
		{
			// The button toggles: an open popup is closed; otherwise a new one is built, unless no
			// data view has been loaded yet.
			if(this.openedForm == null)
			{
				// jistota, že je seznam načten
				if(this.CurrentDataView == null)
				{
					return;
				}
				this.openedForm = this.CreateForm(strom);
				Size s = this.openedForm.Size;
				// The popup is placed under the control's bottom-left corner in screen
				// coordinates, or above the control when CalcLocation decides so.
				Point pompo = this.PointToScreen(Point.Empty);
				Point m1 = new Point(pompo.X, pompo.Y + this.Height);

				Point tablacka = CalcLocation(m1, pompo, s);
					
				this.openedForm.Location = tablacka;
					
				if(this.openedForm != null)
				{
					// The popup is owned by the containing form, and the current key is handed to
					// it through SetKey before it is shown topmost.
					System.Windows.Forms.Form f = this.FindForm();
					if(f != null)
					{
						f.AddOwnedForm(this.openedForm);
						this.openedForm.Owner = f;
					}
				}
				if(this.key != null)
				{
					this.openedForm.SetKey(this.key);
				}
				this.openedForm.TopMost = true;
				display = null;
				this.openedForm.ShowMe();
				this.openedForm.BringToFront();
			}
			else
			{
				this.ClosePopupForm();
			}
		}
		#endregion tlacitko "Detail" a okenko

		#region Sort

		/// <summary>
		/// Vrací nebo zapisuje textový popis řazení podle libovolného výrazu, který je platný pro syntaxi DataView.Sort
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SortStr
		{
			get{return this.sortStr;}
			set{this.sortStr = value;}
		}



		#endregion Sort

		#region Popup

		protected virtual BasePopupForm CreateForm(bool strom)
		{
			BasePopupForm popup = null;
			// A tree popup takes its width from the tree parameters when that width is non-zero;
			// otherwise a grid popup is used. Both get this control as their source before
			// SestavForm builds them.
			if (strom)
			{
				popup = new BasePopupFormTreeView();
				if(this.treeviewParams.Width != 0)
				{
					popup.Width = this.treeviewParams.Width;
				}
			}
			else
			{
				popup = new BasePopupFormGrid();
			}
			popup.ObjektCiselnik = this;
			popup.SestavForm();
			return popup;
		}

		/// <summary>
		/// Metoda slouží pro kalkulaci pozice seznamu.
		/// </summary>
		/// <param name="bottomLocation"></param>
		/// <param name="topLocation"></param>
		/// <param name="popupSize"></param>
		/// <returns></returns>
		public static Point CalcLocation(Point bottomLocation, Point topLocation, Size popupSize)
		{
			// Works within the working area of the primary display. With several monitors it uses
			// the screen holding both points, or the screen holding the bottom point when the two
			// differ.
			Point res = bottomLocation;
			Rectangle ar = SystemInformation.WorkingArea;
			if (SystemInformation.MonitorCount > 1)
			{
				Screen horni = Screen.FromPoint(bottomLocation);
				Screen dolni = Screen.FromPoint(topLocation);
				if (horni.Equals(dolni))
				{
					ar = dolni.WorkingArea;
				}
				else
				{
					ar = horni.WorkingArea;
				}
			}
			// Flips the popup above only when it overflows the bottom, and by more than it would
			// overflow the top. E.g. with an area from 0 to 1000, the control's top at 900, height
			// 24 and a 300-pixel popup, opening below ends at 1224 (224 over), while opening above
			// starts at 600 (-600 over), so it opens at y 600.
			int vysledekBottom = bottomLocation.Y + popupSize.Height;
			int vysledekTop = topLocation.Y - popupSize.Height;
			int lastPixelBottom = vysledekBottom - ar.Bottom;
			int lastPixelTop = ar.Top - vysledekTop;
			if (lastPixelBottom > 0 // seznam přesahuje spodní okraj
				&& lastPixelBottom > lastPixelTop) // a nahoře přesahuje méně
			{
				//vysuneme nahoru
				res = topLocation;
				res.Y = res.Y - popupSize.Height;
			}
			// Then clamps horizontally, right edge first, so a popup wider than the area ends up
			// aligned with the left edge.
			if (res.X + popupSize.Width > ar.Right)
			{
				res.X = ar.Right - popupSize.Width;
			}
			if (res.X < ar.Left)
			{
				res.X = ar.Left;
			}
			return res;
		}

		private void preparePopupForm()
		{
			if(this.openedForm == null)
			{
				this.openedForm = this.CreateForm(false);
			}

			this.openedForm.Close();
			this.openedForm = null;

		}

		#endregion Popup

		#region IDataSource
		/// <summary>
		/// Subclasses can supply another source; the base source is bound to the current session
		/// id.
		/// </summary>
		protected virtual IDataSource GetIDataSource(string sqlobjectname)
		{
			IDataSource result = new DataProSeznam(sqlobjectname, CYVETO.CYVETOFramework.Session.Current.ID);
			return result;
		}
        #endregion IDataSource

        #region Data preparing
        #region ONE PART OF LOAD
        public void NactiRucneData()
        {
            this.NactiRucneData(null);
        }

        public void NactiRucneData(DataTable source)
        {
            // The key and the highlight are remembered. When the read leaves the key unchanged,
            // the highlight is set again through Zvyraznit, which re-applies its colour.
            string nut = this.key;
            bool nuz = this.zvyraznit;
            this.DoReadData(source);
            if (nut == this.key)
            {
                this.Zvyraznit = nuz;
            }
        }

        public void LoadSeznam(string sqlobjectname)
		{
            // Does nothing in design mode.
            if (SharedFramework.NotDesignMode)
            {
                try
                {
                    // Builds a dotted path of parent names for the KontrolaPameti entry, e.g.
                    // Form1.panel1.ciselnik1. Errors here are reported only when
                    // Enviroment.JsemNaProseku() is true.
                    Control rod = this.Parent;
                    string nasledek = this.Name;

                    while (rod != null)
                    {
                        nasledek = rod.Name + "." + nasledek;
                        rod = rod.Parent;
                    }

                    CYVETO.CYVETOFramework.KontrolaPameti.ObnovPopisVTabulce(guid, "AvCiselnik | " + sqlobjectname + " | " + nasledek);
                }
                catch (Exception ex)
                {
                    if (CYVETO.CYVETOFramework.Enviroment.JsemNaProseku())
                    {
                        CYVETOErrors.UserErrors(ex);
                    }
                }
                this.sqlObjectName = sqlobjectname;

                // The cache is tried first. On a miss the data source is created for this SQL
                // object if needed, given the connection mode, extra parameters, WHERE extension
                // and session, and its table is stored in the cache before being handed to the
                // text box.
                DataTable seznam = this.GetCacheNew();
                if (seznam == null)
                {
                    if(this.pSeznam == null || this.pSeznam.SQLObjectName != sqlobjectname)
                    {
                        this.pSeznam = GetIDataSource(sqlobjectname);
                    }
                    this.pSeznam.PermanentConnection = !threadingRead;
                    this.pSeznam.AdditionalParms = this.AdditionalParms;
                    this.pSeznam.Where = this.WHEre;

                    this.pSeznam.SessionId = CYVETO.CYVETOFramework.Session.Current.ID;
                    DataTable seznam2 = this.pSeznam.LoadTable();
                    this.SetCacheNew(seznam2);

                    this.txtDisplay.LoadSeznam(seznam2);
                }
                else
                {
                    this.txtDisplay.LoadSeznam(seznam);
                }

                // Marks the control loaded only for non-AvICiselnik instances and only outside
                // DoReadData, which sets loaded itself after the read. The parked preKey is then
                // applied if Key is still empty.
                if (!(this as AvICiselnik != null) && this.isDoRead == false)
                {
                    this.loaded = true;
                    if (this.preKey != null && (Key == null))
                    {
                        this.Key = this.preKey;
                    }
                }
                // AfterLoad and the view re-initialization run here only when the control is
                // already loaded.
                if (this.loaded)
                {
                    this.zavolejAfterLoad(this.txtDisplay.CurrentDataView.Table);
                }

                this.isDoRead = false;
                // Resets the view filter to the validity filter, discarding any earlier RowFilter;
                // RefreshDataSet restores the earlier filter afterwards.
                if (this.CurrentDataView != null)
                {
                    this.CurrentDataView.RowFilter = this.VratRowFilter();
                }
            }
		}

		public void LoadSeznam(DataTable tabulka)
		{
			this.txtDisplay.LoadSeznam(tabulka);
			// loaded follows whether the text box produced a view.
			this.loaded = (this.txtDisplay.CurrentDataView != null);
            if (this.CurrentDataView != null)
            {
                this.CurrentDataView.RowFilter = this.VratRowFilter();
            }
            this.isDoRead = false;
        }

		public void LoadSeznam(DataView dView)
		{
			// Takes the view as it is, without the validity filter, AfterLoad or preKey handling.
			this.txtDisplay.CurrentDataView = dView;
			this.loaded = (this.txtDisplay.CurrentDataView != null);
		}

		#endregion ONE PART OF LOAD

		#region SECOND PART OF LOAD
		public void ZamkniSePredNactenim()
		{
			// Acts only off the UI thread, where the waiting overlay is marshalled through
			// AvInvoke; on the UI thread nothing is shown.
			if(this.InvokeRequired)
			{
				this.AvInvoke(new showWaitDelegate(showWait));
			}
		}
		public void OdemkniSePoNacteni()
		{
			if(this.InvokeRequired)
			{
                this.AvInvoke(new hideWaitDelegate(hideWait));
            }
		}

        /// <summary>
        /// Set through SetReadLookupsProbehlo; nothing in this class resets it.
        /// </summary>
        private bool readLookupsProbehlo = false;

        public void SetReadLookupsProbehlo()
        {
            this.readLookupsProbehlo = true;
        }

        public bool ReadLookupsProbehlo
        {
            get
            {
                return this.readLookupsProbehlo;
            }
        }

        private DateTime? startReadTime = null;

        public DateTime? StartReadTime
        {
            get
            {
                return this.startReadTime;
            }
        }

         private DateTime? endReadTime = null;

        public DateTime? EndReadTime
        {
            get
            {
                return this.endReadTime;
            }
        }

        public TimeSpan ReadDuration
        {
            get
            {
                // Zero until both time stamps exist, that is, after the first DoReadData.
                TimeSpan result = TimeSpan.Zero;
                if (this.startReadTime.HasValue && this.endReadTime.HasValue)
                {
                    result = this.endReadTime.Value - this.startReadTime.Value;
                }
                return result;
            }
        }
		public void DoReadData()
		{
			this.DoReadData(null);
		}
		public void DoReadData(DataTable source)
		{
            // isDoRead tells LoadSeznam that this method will set loaded itself.
            this.isDoRead = true;
            try
            {
                this.startReadTime = DateTime.Now;
                // praveProbihaNacitaniCiselniku blocks a second read while one is running, and
                // design mode skips the read; in both cases only the time stamps change.
                if (SharedFramework.NotDesignMode && !this.praveProbihaNacitaniCiselniku)
                {
                    try
                    {
                        try
                        {
                            this.praveProbihaNacitaniCiselniku = true;
                            this.ZamkniSePredNactenim();
                            // The sequence is: show the waiting overlay, read, hide the overlay,
                            // mark the control loaded. loaded is set only if the read did not
                            // throw.
                            this.ReadData(source);
                            this.OdemkniSePoNacteni();
                            this.loaded = true;
                        }
                        catch (System.Threading.ThreadAbortException)
                        { // nedělat nic - očekávaný konec vlákna, ale je potřeba vyvolat ResetAbort
                            try
                            {
                                SharedFramework.ResetAbort();
                            }
                            catch (ThreadStateException)
                            {
                                // proste nema co resetovat
                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure the waiting overlay is removed first and the error
                            // overlay added afterwards, so hideWait cannot bring the value part
                            // back. Access-denied errors are shown but not logged.
                            if (!this.loaded)
                            {
                                this.OdemkniSePoNacteni();
                            }
                            AvInvoke(new showErrorDelegate(this.showError), ex.Message + ex.StackTrace);
                            if (!(ex is CYVETO.CYVETOFramework.Exceptions.AccessDeniedException))
                            {
                                Exception exMod = new OnlyErrorLogException("Metoda DoReadData: " + ex.Message);
                                CYVETOErrors.UserErrors(exMod, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                            }
                        }
                    }
                    finally
                    {
                        this.praveProbihaNacitaniCiselniku = false;
                        // With a window handle the post-load steps go through AvInvoke. Without
                        // one they run directly, and the AfterReadData event and the displayTmp
                        // handling are skipped.
                        if (this.IsHandleCreated)
                        {
                            AvInvoke(new EmptyDelegate(this.veciVReadDataInvoke));
                        }
                        else
                        {
                            if (this.loaded)
                            {
                                this.zavolejAfterLoad(this.txtDisplay.CurrentDataView.Table);
                                if (this.preKey != null && (Key == null))
                                {
                                    this.Key = this.preKey;
                                }
                                this.DoplnHodnotuProPovinnePriJednomZaznamu();
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            { // nedělat nic - očekávaný konec vlákna, ale je potřeba vyvolat ResetAbort
                SharedFramework.ResetAbort();
            }
            finally
            {
                // The end time is written even when the read was skipped or failed.
                this.endReadTime = DateTime.Now;
            }
        }

		private void veciVReadDataInvoke()
		{
			try
            {
                try
                {
                    // AfterLoad and the view re-initialization run first, then the display text
                    // parked by the Display setter. The finally block raises AfterReadData,
                    // applies the parked preKey and runs the single-row fill even when the earlier
                    // steps threw.
                    if (this.loaded)
                    {
                        this.zavolejAfterLoad(this.txtDisplay.CurrentDataView.Table);
                    }
                    if (this.displayTmp != null && this.displayTmp != "")
                    {
                        this.Display = this.displayTmp;
                        this.displayTmp = null;
                    }
                }
                catch (Exception ex)
                {
                    CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
                finally
                {
                    if (this.loaded)
                    {
                        this.AfterReadDataFun(this, new EventArgs());
                    }
                    
                    if (this.preKey != null && (Key == null))
                    {
                        this.Key = this.preKey;
                    }
                    this.DoplnHodnotuProPovinnePriJednomZaznamu();
                }
            }
            catch (System.Threading.ThreadAbortException)
            { // nedělat nic - očekávaný konec vlákna, ale je potřeba vyvolat ResetAbort
                SharedFramework.ResetAbort();
            }
            catch (Exception ex)
            {
                if (!(ex is CYVETO.CYVETOFramework.Exceptions.AccessDeniedException))
                {
                    Exception exMod = new OnlyErrorLogException("Metoda veciVReadDataInvoke: " + ex.Message);
                    CYVETOErrors.UserErrors(exMod, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
                }
            }
		}

		private void showError(string errtext)
		{
			// isError makes the Key and Text setters ignore assignments and keeps the value part
			// disabled in refreshniZobrazeni. The overlay named txtError shows the text passed in,
			// which DoReadData builds from the exception message and stack trace.
			this.isError = true;
			this.splitContainer1.Visible = false;
			AvTextBox txtError = new CYVETO.WinControls.Basic.AvTextBox();
			txtError.BorderStyle = BorderStyle.FixedSingle;
			txtError.Dock = System.Windows.Forms.DockStyle.Fill;
			txtError.EditingControlDataGridView = null;
			txtError.EditingControlFormattedValue = "";
			txtError.EditingControlRowIndex = 0;
			txtError.EditingControlValueChanged = false;
			txtError.Location = new System.Drawing.Point(0, 0);
			txtError.Name = "txtError";
			txtError.NenastavovatNahodnouHodnotu = false;
			txtError.ObjektVyplneneHodnoty = null;
			txtError.ReadOnly = true;
			this.Controls.Add(txtError);
			txtError.Text = errtext;
		}
		private void showWait()
		{
			// Calling hideWait first keeps at most one txtWait.
			this.hideWait();
			this.splitContainer1.Visible = false;
			AvTextBox txtWait = new CYVETO.WinControls.Basic.AvTextBox();
			txtWait.BorderStyle = BorderStyle.FixedSingle;
			txtWait.Dock = System.Windows.Forms.DockStyle.Fill;
			txtWait.EditingControlDataGridView = null;
			txtWait.EditingControlFormattedValue = "";
			txtWait.EditingControlRowIndex = 0;
			txtWait.EditingControlValueChanged = false;
			txtWait.Location = new System.Drawing.Point(0, 0);
			txtWait.Name = "txtWait";
			txtWait.NenastavovatNahodnouHodnotu = false;
			txtWait.ObjektVyplneneHodnoty = null;
			txtWait.ReadOnly = true;
			this.Controls.Add(txtWait);
			txtWait.Text = "Probíhá načítání dat.....";
		}

		private void hideWait()
		{
			int ind = this.Controls.IndexOfKey("txtWait");
			if (ind > -1)
			{
				this.Controls.RemoveAt(ind);
			}
			// The value part stays hidden under a Deny right, so the deny overlay remains the only
			// thing shown.
			if (!((CYVETO.WinControls.Interfaces.ISecurityWinControl)this).Pristup.Equals( Pristupnosti.Deny))
			{
				this.splitContainer1.Visible = true;
			}
		}

		private delegate void showWaitDelegate();
		private delegate void hideWaitDelegate();
		private delegate void showErrorDelegate(string errtext);

		#endregion SECOND PART OF LOAD

		#region THIRD PART OF LOAD
		public virtual void ReadData()
		{
			this.ReadData(null);
		}
		/// <summary>
		/// A supplied table bypasses the cache and the SQL object; otherwise LoadSeznam is called
		/// with the stored object name.
		/// </summary>
		public virtual void ReadData(DataTable source)
		{
            if (source != null)
			{
				this.LoadSeznam(source);
			}
			else
			{
				this.LoadSeznam(this.sqlObjectName);
			}
        }
		private void zavolejAfterLoad(DataTable table)
		{
			// The subclass hook runs before the view is re-initialized.
			this.AfterLoad(table);
			this.ReinitDataView();
		}
		
		protected virtual void AfterLoad(DataTable table)
		{
		}
		#endregion

		public virtual void RefreshDataSet()
		{
			// LoadSeznam resets RowFilter to the validity filter, so the filter in use is saved
			// here and put back after the reload.
			string r = null;
			if (this.CurrentDataView != null)
			{
				r = this.CurrentDataView.RowFilter;
			}
			this.LoadSeznam(this.sqlObjectName);
			if (this.CurrentDataView != null)
			{
				this.CurrentDataView.RowFilter = r;
			}
		}

		public virtual void RefreshClasic()
		{
			this.RefreshDataSet();
		}
		#endregion Data Preparing

        #region Nested types

        /// <summary>
        /// Settings for the tree popup: a Width of 0 keeps the popup's own width, and UseRowFilter
        /// defaults to true.
        /// </summary>
        public class AddTreeViewButtonParams
        {
            public string NadpisNadForm;
            public string Column_id;
            public string Column_parent_id;
            public string Column_text;
            public string Column_imageIndexField;
            public string Column_selectedImageIndexField;
            public string Column_isSelectAllowed;
            public string[] Pictures;
            public bool ExpandAllAfterRead;
            public bool ExpandSelectedAfterRead;
            public int Width;
            public bool UseRowFilter = true;

            public AddTreeViewButtonParams()
            {
            }

            public AddTreeViewButtonParams(string nadpisNadForm, string column_id, string column_parent_id, string column_text, string column_imageIndexField, string column_selectedImageIndexField, string[] pictures)
            {
                this.NadpisNadForm = nadpisNadForm;
                this.Column_id = column_id;
                this.Column_parent_id = column_parent_id;
                this.Column_text = column_text;
                this.Column_imageIndexField = column_imageIndexField;
                this.Column_selectedImageIndexField = column_selectedImageIndexField;
                this.Pictures = pictures;
            }
        }

	    /// <summary>
	    /// Vraci buď číslo "0" nebo "1".
	    /// </summary>
	    public enum CoMamVracetDoFiltruEnum
	    {
		    /// <summary>
		    /// Display
		    /// </summary>
		    Display = 0,
		    /// <summary>
		    /// ID
		    /// </summary>
		    ID = 1
	    }

        /// <summary>
        /// Typ editační masky
        /// </summary>
        public enum MaskTypes
        {
            /// <summary>
            /// None makes the EditMask setter do nothing, Simple uses the value as the mask, and
            /// Regular converts it through regexToMask.
            /// </summary>
            None = 0,
            Simple = 1,
            Regular = 2
        }

        #endregion Nested types
    }

}
