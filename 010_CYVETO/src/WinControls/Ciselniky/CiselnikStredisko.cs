using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.Sestavy;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikStredisko.
	/// </summary>
	public class CiselnikStredisko : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string modul = "EM";
        private TypStrediskaEnum typStrediska = TypStrediskaEnum.PU;
		private bool vsechny = false;

        /// <summary>
        /// A value other than Vsechna is sent as its name ("PU", "EM", "RO"); the numbers are not
        /// sent.
        /// </summary>
        public enum TypStrediskaEnum { Vsechna = 0, PU = 1, EM = 2, RO = 3 }

        public override CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
        {
            get
            {
                return base.DefiniceSestavy;
            }
            set
            {
                // Setting a report definition also sets the module from its code.
                base.DefiniceSestavy = value;
                setniSeAModul();
            }
        }

        /// <summary>
        /// Takes the module from the first two characters of DefiniceSestavy.Kod, e.g. a code
        /// starting with "15" gives "PU". The data is reloaded only when the module changes. Kod
        /// must be at least two characters long, or Substring throws.
        /// </summary>
        private void setniSeAModul()
        {
            string smodul = modul;

            if (this.DefiniceSestavy != null)
            {
                switch (this.DefiniceSestavy.Kod.ToString().Substring(0, 2))
                {
                    case "01": Modul = "EM";
                        break;
                    case "03": Modul = "OP";
                        break;
                    case "04": Modul = "RZ";
                        break;
                    case "05":
                    case "15":
                    case "17": Modul = "PU";
                        break;
                    case "06": Modul = "SS";
                        break;
                    case "07": Modul = "PO";
                        break;
                    case "08": Modul = "RO";
                        break;
                    case "09": Modul = "FA";
                        break;
                    case "10": Modul = "SO";
                        break;
                    case "11": Modul = "SB";
                        break;
                    case "12": Modul = "VS";
                        break;
                    case "13": Modul = "US";
                        break;
                    case "14": Modul = "IN";
                        break;
                    case "40":
                    case "42": Modul = "UT";
                        break;
                    // An unknown prefix leaves the module alone and sets only the field vsechny;
                    // the setter is not used, so no "vsechny" parameter is sent.
                    default: vsechny = true;
                        break;
                }
                // smodul holds the module from before the switch, so an unchanged module does not
                // reload the data.
                if (modul != smodul)
                {
                    RefreshDataSet();
                }
            }
        }

        /// <summary>
        /// Tato property je pro přepsání původního, při metodě pro načtení číselníku "GetDataSet" (např. číselník strediska u faktury přijaté),
        /// aby se u jeho definici nastavovaly správně patřičné data podle DEFINICE SESTAVY
        /// </summary>
        public override DataView DataProCiselnik
        {
            // Each read resets Vsechny to false and applies the module from the report definition
            // first, so the list always follows DefiniceSestavy.
            get
            {
                Vsechny = false;
                setniSeAModul();
                if (CurrentDataView == null)
                {
                    return base.DataProCiselnik;
                }
                else
                {
                    return CurrentDataView;
                }
            }
        }

		public string Modul
		{
			get{return modul;}
			set
			{
				modul = value;
				// A null module means every module: "vsechny" is sent as true and the "modul"
				// parameter is removed.
				Vsechny = modul == null;
				if (value == null)
				{
					SmazAdditionalParms("modul");
				}
				else
				{
					PridejAdditionalParms("modul", value);
				}
			}
		}
        public TypStrediskaEnum TypStrediska
        {
            get { return typStrediska; }
            set 
            {
                typStrediska = value;
                switch (typStrediska)
                {
                    case TypStrediskaEnum.Vsechna:
                        SmazAdditionalParms("typStrediska");
                        break;
                    default:
                        PridejAdditionalParms("typStrediska", typStrediska.ToString());
                        break;
                }
            }
        }


        /// <summary>
        /// Tato metoda zkontroluje, zda se ma pouzit spravce rozpoctu.
        /// Pokud je spravce zapnuty, tak nastavi v tride CiselnikStredisko pouze nacitani ROckovych stredisek (tzn. i 899)
        /// </summary>
        public void ZjistiANastavSiJestliPouzitSpravceRozpoctu()
        {
            // Reads the "PouzitSpravceRozpoctu" parameter; only the text "true" (any case, spaces
            // trimmed) switches the type to RO. Otherwise the type is left as it was.
            bool Pouzit = PouzitSpravceRozpoctu();
            if (Pouzit)
            {
                TypStrediska = TypStrediskaEnum.RO;
            }
        }

        /// <summary>
        /// Metoda zjisti, zda je v aplikace pouhivan spravce rozpoctu, nebo ne.
        /// </summary>
        public static bool PouzitSpravceRozpoctu()
        {
            // A null parameter value would throw on Trim.
            string hodnotaParametru = CYVETOFramework.cParametr.DejHodnotu("OO", "GC", "PouzitSpravceRozpoctu", CYVETO.CYVETOFramework.Session.Current.ID);

           return ((string)hodnotaParametru.Trim().ToLower() == "true");
        }

		private string mySqlObjectName = "cStredisko";

		public CiselnikStredisko() : base()
		{
			try
			{
				InitializeComponent();
			
                // The whole setup, including the database calls, runs only outside the designer.
                if (NotDesignMode)
                {
                    // The setters are run again on the starting values so that "modul" and
                    // "vsechny" are put into AdditionalParms.
                    Modul = modul;
                    Vsechny = vsechny;

                    // od roku 2010 vsichni mají spravce rozpoctu; od roku 2010 menim nactite data pro ZV
                    if (Sys.SharedFramework.NotDesignMode && Sys.AvTrace.BezimBezDatabaze == false)
                    {
                        // The type filter is sent only when the accounting year is 2010 or later,
                        // and never when running without a database.
                        int rok = UserFunctionSingl_Proxy.GetYearFromUcetniRok(CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id, CYVETO.CYVETOFramework.Session.Current.ID);
                        if (rok >= 2010)
                        {
                            // Runs the setter to send the starting PU type as "typStrediska".
                            this.TypStrediska = typStrediska;
                        }
                    }

                    this.Width = 296;
                    DisplayWidth = 120;
                    KeyField = "id";
                    DisplayField = "cislo";
                    DetailField = "nazev";
                    IDProCache = "cStredisko";

                    AddPopupColumn("cislo", "Číslo", 250);
                    AddPopupColumn("nazev", "Název", 200);

                    this.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(CiselnikStredisko_AfterKeyChangeEvent);
                    // Init runs here, after all parameters and columns are in place.
                    NastavSqlObjectName(mySqlObjectName);
                } 
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Během inicializace číselníku středisko došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Konstruktor u kterého se využívá pouze u ev. majetku, když se určuje v programu RO zda se je dané (běžný operační) středisko RO-čkové(i v kombinaci s definicí sestavy která není převodní)
		/// </summary>
		/// <param name="relevantniRO"></param>
		public CiselnikStredisko(bool relevantniRO) : base()
		{
			try
			{
				InitializeComponent();

				if (NotDesignMode)                
				{
					// This constructor sends no "typStrediska" or "vsechny" parameter, unlike the
					// one without arguments.
					Modul = "RO";
					if (relevantniRO == true)
					{
						this.PridejAdditionalParms("relevantniProRO", true);
					}
					this.Width = 296;
					DisplayWidth = 120;
					KeyField = "id";
					DisplayField = "cislo";
					DetailField = "nazev";
					IDProCache = "cStredisko";

					AddPopupColumn("cislo", "Číslo", 250);
					AddPopupColumn("nazev", "Název", 200);

					this.AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(CiselnikStredisko_AfterKeyChangeEvent);
					NastavSqlObjectName(mySqlObjectName);
				} 
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Během inicializace číselníku středisko došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		public string GetSqlObjectName()
		{
			return mySqlObjectName;
		}
		/// <summary>
		/// Keeps the name so that GetSqlObjectName returns it, then calls Init on it.
		/// </summary>
		public void NastavSqlObjectName(string sqlObjectName)
		{
			mySqlObjectName = sqlObjectName;
			this.Init(sqlObjectName);
		}
		private void CiselnikStredisko_AfterKeyChangeEvent(object sender, string newKey)
		{

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Setting this, even to false, always adds the "vsechny" parameter.
		/// </summary>
		[DefaultValue(false)]
		public bool Vsechny
		{
			get{return vsechny;}
			set
			{
				vsechny = value;
				PridejAdditionalParms("vsechny", value);
			}
		}

        private bool opravaKartyMajetku = false;
        /// <summary>
        /// Tato property je pouzita pro ciselnik z editoru oprav karty majetku.
        /// Jen kvuli nacteni strediska, ktere je neuctovane v pu/em obou
        /// </summary>
        [DefaultValue(false)]
        public bool OpravaKartyMajetku
        {
            get { return opravaKartyMajetku; }
            set
            {
                opravaKartyMajetku = value;
                PridejAdditionalParms("opravaKartyMajetku", value);
            }
        }


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion // Component Designer generated code
	}
}
