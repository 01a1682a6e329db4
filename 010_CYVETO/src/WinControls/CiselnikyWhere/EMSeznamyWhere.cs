/*
 * Provides a filter control for one code-list field. The user picks a comparison operator and then
 * either one code from a drop-down or, for the "in" operator, a semicolon-separated list of codes
 * chosen in a picker dialog. The code list comes from InicializujDDItems, which maps a qualified
 * list-type name to a list source, or from a caller-supplied DropDownSeznam or object/property
 * pair. Operator changes, drop-down value changes and list-text changes all run one handler, which
 * swaps the visible and required editor, raises AfterValueChange and asks the enclosing form to
 * highlight required fields. VratVyrazWhere turns the state into a SQL-style condition on UID,
 * RozeberVyraz parses such a condition back into the editors, and PridejAddParams records the
 * chosen code in a shared parameter table.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Filter;
using CYVETO.WinControls.CiselnikyVyber;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Summary description for EMSeznamyWhere.
	/// </summary>
	public class EMSeznamyWhere : CYVETO.WinControls.Basic.AvUserControl, CYVETO.WinControls.Interfaces.IWhereAbleControl, CYVETO.WinControls.Interfaces.IUID, CYVETO.WinControls.Interfaces.IEnumerable, System.ICloneable, ISourceProFiltry
	{
		
		/// <summary>
		/// Operator chooser; the operator text it returns through VratOperatorZComboBoxu decides
		/// which editor is shown and how the condition is built.
		/// </summary>
		protected CYVETO.WinControls.Filter.cmdWhereOperators cmdWhereOperators;
		/// <summary>
		/// Single-value editor holding the code list in DDItems; its Kod is the value used for
		/// every operator except "in".
		/// </summary>
		protected CYVETO.WinControls.Custom.DropDownComboBox txtOd;
		/// <summary>
		/// Editor for the "in" operator, holding codes separated by semicolons; it is created in
		/// Init rather than by the designer and placed exactly over txtOd, so the handler shows
		/// only one of the two at a time.
		/// </summary>
		private CYVETO.WinControls.Basic.AvTextBoxButtonFiltr txtIn;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds a new two-column table (kod, popis) from the drop-down items on every read, so
		/// the view follows whatever list is currently assigned to txtOd; the column names match
		/// KeyField and DisplayField below.
		/// </summary>
		public virtual DataView DataProCiselnik
		{
			get
			{
				DataTable DT = new DataTable();

				DT.Columns.Add("kod");
				DT.Columns.Add("popis");
				DataRow DR;

				foreach (DropDownSeznam.DDItem DD in txtOd.DDItems.Items)
				{
					DR = DT.NewRow();
					DR["kod"] = DD.Kod;
					DR["popis"] = DD.Popis;
					DT.Rows.Add(DR);
				}

				DataView DV = new DataView(DT);
				return DV;
			}
		}

		#region AvWhereAbleControl

		/// <summary>
		/// The filter settings in this region are fixed: single selection, no temporary table, no
		/// new window, and one public column popis shown under the caption Popis.
		/// </summary>
		public bool Multiselect
		{
			get { return false; }
		}

		public bool UseTempTable
		{
			get { return false; }
		}

		public bool NewWindow
		{
			get { return false; }
		}

		public string[] DataSetNames
		{
			get { return new string[] { "popis" }; }
		}

		public string[] PublicNames
		{
			get { return new string[] { "Popis" }; }
		}

		public string DetailField
		{
			get { return "popis"; }
		}

		public string DisplayField
		{
			get { return "popis"; }
		}

		public string KeyField
		{
			// Key column name, matching the kod column built in DataProCiselnik.
			get { return "kod"; }
		}

		public string GuidProXML
		{
			get { return null; }
		}

		/// <summary>
		/// Empty virtual hook that derived controls can override.
		/// </summary>
		public virtual void ZpracujZmenuPriZadani()
		{
			
		}

		private VyplneneHodnoty objektVyplneneHodnoty;
		public VyplneneHodnoty ObjektVyplneneHodnoty
		{
			get { return objektVyplneneHodnoty; }
			set { objektVyplneneHodnoty = value; }
		}

		[DefaultValue(FilterRezim.and)]
		private FilterRezim rezim;
		public FilterRezim Rezim
		{
			get { return rezim; }
			set { rezim = value; }
		}

		/// <summary>
		/// Starts at -1, while the other layout values start at 0.
		/// </summary>
		private int topProSimple = -1;
		public int TopProSimple
		{
			get { return topProSimple; }
			set { topProSimple = value; }
		}

		private int tabIndexProSimple;
		public int TabIndexProSimple
		{
			get { return tabIndexProSimple; }
			set { tabIndexProSimple = value; }
		}

		private int topProDetail;
		public int TopProDetail
		{
			get { return topProDetail; }
			set { topProDetail = value; }
		}

		private int tabIndexProDetail;
		public int TabIndexProDetail
		{
			get { return tabIndexProDetail; }
			set { tabIndexProDetail = value; }
		}

		/// <summary>
		/// The copy is built from typSeznamu alone, so it gets the same code list only when the
		/// list was chosen by type name; operators, UID, required state and lists given as a
		/// DropDownSeznam or object/property pair are not carried over.
		/// </summary>
		public object Clone()
		{
			if (typSeznamu != null)
				return new EMSeznamyWhere(typSeznamu);
			else
				return new EMSeznamyWhere();
		}

		#endregion

		#region AvWhereControl

		private bool zobrazitOperatorVycet;
		public bool ZobrazitOperatorVycet
		{
			get { return zobrazitOperatorVycet; }
			// Replaces the operator list on each set: true offers the same five operators as Init,
			// false leaves out "výčet (in)". The trailing spaces pad the entries to one width, and
			// RozeberVyraz finds entries by their bracketed operator, so the bracket text must
			// stay as it is.
			set
			{
				zobrazitOperatorVycet = value;
				string[] operatory;
				if (zobrazitOperatorVycet)
					operatory = new string[] { "je rovno (=)              ", "různé (<>)                ", "výčet (in)                ", "je prázdný (is null)      ", "není prázdný (is not null)" };
				else
					operatory = new string[] { "je rovno (=)              ", "různé (<>)                ", "je prázdný (is null)      ", "není prázdný (is not null)" };

				cmdWhereOperators.Operators = operatory;
			}
		}

		/// <summary>
		/// Must run after InitializeComponent, because it copies txtOd's location and size onto the
		/// new list editor and replaces the operator list. The list editor's text changes are wired
		/// to the operator-change handler, so typing in it re-runs the visibility, required-field
		/// and AfterValueChange logic.
		/// </summary>
		public void Init()
		{
			txtIn = new CYVETO.WinControls.Basic.AvTextBoxButtonFiltr();
			txtIn.Visible = false;
			txtIn.EnableEdit = true;
			txtIn.Location = txtOd.Location;
			txtIn.Size = new System.Drawing.Size(txtOd.Width, txtOd.Height);
			Controls.Add(txtIn);
			txtIn.TextChanged += new EventHandler(cmdWhereOperators_SelectedIndexChanged);
			txtIn.ButtonClick += new EventHandler(txtIn_ButtonClick);

			string[] operatory = new string[] { "je rovno (=)              ", "různé (<>)                ", "výčet (in)                ", "je prázdný (is null)      ", "není prázdný (is not null)" };
			cmdWhereOperators.Operators = operatory;

			// EmptyValue is set through the type name, so it is shared by every DropDownComboBox;
			// a single space then marks "no choice", which PridejAddParams and VratVyrazWhere
			// treat as not filled.
			DropDownComboBox.EmptyValue = " ";
			txtOd.PovolitPrazdne = true;

		}

		private string[] povoleneOperatory;
		public string[] PovoleneOperatory
		{
			get { return povoleneOperatory; }
		}

		private string prednastavitOperator;
		public string PrednastavitOperator
		{
			get { return prednastavitOperator; }
		}

		private string hodnotaKPredvyplneni;
		public string HodnotaKPredvyplneni
		{
			get { return hodnotaKPredvyplneni; }
		}

		/// <summary>
		/// Any text argument equal to "null" in any letter case leaves its setting unset. A real
		/// null argument cannot be passed, because ToLower is called on each one. Allowed operators
		/// arrive as one string: "=|in" is split into two entries, while "=" becomes a single
		/// entry.
		/// </summary>
		public EMSeznamyWhere(string objectName, string propertyName, string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
			this(objectName, propertyName)
		{

			if (_povoleneOperatory.ToLower() != "null")
			{
				if (_povoleneOperatory.IndexOf("|") == -1)
					povoleneOperatory = new string[] { _povoleneOperatory };
				else
					povoleneOperatory = _povoleneOperatory.Split('|');
			}

			if (_prednastavitOperator.ToLower() != "null")
			{
				prednastavitOperator = _prednastavitOperator;
			}

			if (_hodnotaKPredvyplneni.ToLower() != "null")
			{
				hodnotaKPredvyplneni = _hodnotaKPredvyplneni;
			}

			// Applies the allowed operators, the preset operator and the prefill value, then runs
			// the change handler directly so editor visibility and required state match the preset
			// before the control is shown.
			cmdWhereOperators.NastavOperatory(PovoleneOperatory, PrednastavitOperator, HodnotaKPredvyplneni);
			cmdWhereOperators_SelectedIndexChanged(null, null);
		}
		#endregion

		private cDefiniceEnum definiceEnum = new cDefiniceEnum();

		/// <summary>
		/// Loads the code list from an object and property name pair; typSeznamu stays null, so
		/// Clone yields a control with no list.
		/// </summary>
		public EMSeznamyWhere(string objectName, string propertyName)
		{
			InitializeComponent();
			Init();
			txtOd.DDItems = new DropDownSeznam(objectName, propertyName);
		}

		public EMSeznamyWhere()
		{
			InitializeComponent();
			Init();
		}

		public EMSeznamyWhere(string typSeznamu)
		{
			InitializeComponent();
			Init();
			// Going through InicializujDDItems stores the type name, so Clone can rebuild the same
			// list.
			InicializujDDItems(typSeznamu);
		}

		public void InicializujDDItems(string objectName, string propertyName)
		{
			txtOd.DDItems = new DropDownSeznam(objectName, propertyName);
		}

		public void InicializujDDItems(DropDownSeznam _ddItems)
		{
			txtOd.DDItems = _ddItems;
		}

		private string typSeznamu;
		/// <summary>
		/// Maps an exact, case-sensitive list-type name to a list source. Some names create a
		/// dedicated list class, and the rest create a DropDownSeznam for an object and property
		/// name. The property is not always derived from the key (stav_prijemky loads Stav of
		/// cUsSklad), so each key must be checked in its own case. An unknown name leaves the
		/// current list in place.
		/// </summary>
		public void InicializujDDItems(string typSeznamu)
		{
			// Stored before the switch, so Clone passes on even a name the switch does not
			// recognise.
			this.typSeznamu = typSeznamu;
			switch (typSeznamu)
			{
						#region sss

				case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cPovaha":
					txtOd.DDItems = new CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cPovaha();
					break;

				case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.zaznamniPovinnost":
					txtOd.DDItems = new CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cZaznamniPovinnost();
					break;

				case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cPredchudce":
					txtOd.DDItems = new CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cPredchudce();
					break;

				case "CYVETO.LanbeVan.Rozpocet.Seznamy.cRORozZaznamStav":
					txtOd.DDItems = new CYVETO.LanbeVan.Rozpocet.Seznamy.cRORozZaznamStav();
					break;

				case "CYVETO.LanbeVan.Rozpocet.Seznamy.cRORozZaznamFormaZaznamu":
					txtOd.DDItems = new CYVETO.LanbeVan.Rozpocet.Seznamy.cRORozZaznamFormaZaznamu();
					break;

				case "CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cStavRozsireny":
					txtOd.DDItems = new CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy.cStavRozsireny();
					break;

				#endregion
						#region em

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cDruhRozsirujicihoUdaje":
					txtOd.DDItems = new CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cDruhRozsirujicihoUdaje();
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cStavInventury":
					txtOd.DDItems = new CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cStavInventury();
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.VysledekInventury":
					// This key names a list class but loads the generic list for property
					// VysledekInventury of cInventura.
					txtOd.DDItems = new DropDownSeznam("cInventura", "VysledekInventury");
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cTypMajetku":
					txtOd.DDItems = new DropDownSeznam("cKartaMajetku", "typMajetku");
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cStavMajetku":
					// The only list in this mapping built with a constructor argument.
					txtOd.DDItems = new CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cStavMajetku(false);
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cTypExternihoDokladu":
					txtOd.DDItems = new DropDownSeznam("cKartaMajetku", "typExternihoDokladu");
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cStatistika":
					txtOd.DDItems = new DropDownSeznam("cKartaMajetku", "statistika");
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cZpusobUzivani":
					txtOd.DDItems = new DropDownSeznam("cKartaMajetku", "zpusobUzivani");
					break;
				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cDruhPristupu":
					txtOd.DDItems = new CYVETO.LanbeVan.EvidenceMajetku.Seznamy.cDruhPristupu();
					break;

				case "CYVETO.LanbeVan.EvidenceMajetku.Seznamy.funkceVkomisi":
					txtOd.DDItems = new DropDownSeznam("cEmInventarizacniKomise", "FunkceVkomisi");
					break;
				#endregion
						#region zamestnanci

				case "CYVETO.LanbeVan.RegistrZamestnancu.Seznamy.cPohlavi":
					txtOd.DDItems = new CYVETO.LanbeVan.RegistrZamestnancu.Seznamy.cPohlavi();
					break;

				case "CYVETO.LanbeVan.RegistrZamestnancu.Seznamy.Zalozen":
					txtOd.DDItems = new DropDownSeznam("cZamestnanec", "zalozen");
					break;

				#endregion
						#region pokladna

				case "CYVETO.LanbeVan.Pokladna.Seznamy.cTypUzlu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cTypUzlu", "polozka");
					break;

				#endregion
						#region fakturace

				case "CYVETO.LanbeVan.Fakturace.Seznamy.DDZaznamniPovinnostPrijatyDoklad":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaPrijatyDoklad", "zaznamniPovinnost");
					break;

				case "CYVETO.LanbeVan.Fakturace.Seznamy.DDZaznamniPovinnostVydanyDoklad":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaVydanyDoklad", "zaznamniPovinnost");
					break;

				#endregion

						#region pokladna

				case "CYVETO.LanbeVan.Pokladna.Seznamy.cTypPokladny":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cPokladna", "typPokladny");
					break;

				case "CYVETO.LanbeVan.Pokladna.Seznamy.cTypPrenosu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cPokladna", "typPrenosu");
					break;

				case "CYVETO.LanbeVan.Pokladna.Seznamy.cTypDruhu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cDruhPoDokladu", "typDruhu");
					break;

				#endregion
						#region pu

				case "CYVETO.LanbeVan.PoOperace.Seznamy.cTypOperace":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cPoOperace", "typOperace");
					break;

				case "CYVETO.LanbeVan.PoOperace.Seznamy.cTypPokladny":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cPoOperace", "typPokladny");
					break;

				case "CYVETO.LanbeVan.PKOperace.Seznamy.cTypPKOperace":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cPKOperace", "typOperace");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.typOperace":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("PU", "typOperace");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.zauctovaci_klic":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("PU", "zauctovaci_klic");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.prazdny":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("PU", "prazdny");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.pouziti":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cKurzovniRozdil", "pouziti");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.typKZ":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cKurzovniRozdil", "typKZ");
					break;
				#endregion
						#region sklad

				case "CYVETO.LanbeVan.Sklad.Seznamy.zaokrouhleni_DPH":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "zaokrouhleni_DPH");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.zaokrouhleni_dokladu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "zaokrouhleni_dokladu");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.stav_prijemky":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "Stav");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.stav_prevodky":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "StavPrevodky");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.ucetnictvi":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "ucetnictvi");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.uctovani":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "uctovani");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.ocenovani":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "ocenovani");
					break;

				case "CYVETO.LanbeVan.Sklad.Seznamy.sumarizace":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUsSklad", "sumarizace");
					break;
				#endregion
						#region pu

				case "CYVETO.LanbeVan.PU.Seznamy.charakter":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcet", "charakter");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.charakteristika":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("PU", "charakteristika");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.znamenkoV":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cVysledovka", "znamenko");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.znamenkoR":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cRozvaha", "znamenko");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.priznakRadku":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cVysledovka", "priznakRadku");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.druh":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cRozvaha", "druh");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.podminka1":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcVazba", "podminka1");
					break;


				case "CYVETO.LanbeVan.PU.Seznamy.cUcDoklad_stav":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcDoklad", "stav");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.cUcDoklad_stavStorno":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcDoklad", "stavStorno");
					break;
						
				case "CYVETO.LanbeVan.PU.Seznamy.ucetDPH_zapocitat":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("uctyDPH", "zapocitat");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.ucetDPH_sloupec":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("uctyDPH", "sloupec");
					break;
				case "CYVETO.LanbeVan.PU.Seznamy.cUcKnihaImportOrganizace_typSouboru":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcKnihaImportOrganizace", "typSouboru");
					break;

				#endregion
						#region GC

				case "CYVETO.LanbeVan.GC.Seznamy.cUcetniRokStav":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcetniRok", "stav");
					break;

				case "CYVETO.LanbeVan.GC.Seznamy.menovyKurz_typ":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("menovyKurz", "typ");
					break;
				#endregion
						#region rozpocet

				case "CYVETO.LanbeVan.Rozpocet.Seznamy.cOpatreniStav":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cOpatreni", "stav");
					break;
				#endregion
						#region sb

				case "CYVETO.LanbeVan.SB.Seznamy.typPlatby":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("SB_Platby", "typPlatby");
					break;
				#endregion
						#region VS

				case "CYVETO.LanbeVan.VystrojniSklad.Seznamy.cVsDruhDokladu_Charakter":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cVsDruhDokladu", "charakter");
					break;

				case "CYVETO.LanbeVan.VystrojniSklad.Seznamy.cVsPolozka_Typ":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cVsPolozka", "typ");
					break;

				case "CYVETO.LanbeVan.VystrojniSklad.Seznamy.hrazeno":
					// The key hrazeno loads the cVsVydejka_Odber list class.
					txtOd.DDItems = new CYVETO.LanbeVan.VystrojniSklad.Seznamy.cVsVydejka_Odber();
					break;
				#endregion

						#region in

				case "CYVETO.LanbeVan.Investice.Seznamy.cInProjekt_Typ":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cInProjekt", "typ");
					break;

				case "CYVETO.LanbeVan.Investice.Seznamy.Dotace":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("InCerpaniIN", "Dotace");
					break;

				case "CYVETO.LanbeVan.Investice.Seznamy.cInParametr_limit":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("isp_AkceParametr", "limit");
					break;

				case "CYVETO.LanbeVan.Investice.Seznamy.cInUkazatelIN_cerpano":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cInUkazatelIN", "cerpano");
					break;

				#endregion
						#region fa

				case "CYVETO.LanbeVan.Fakturace.Seznamy.cFaDoklad_charakter":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaDoklad", "charakter");
					break;

				case "CYVETO.LanbeVan.Fakturace.Seznamy.cFaDoklad_typ":
					// The key ends in _typ, but the property loaded is typFiltr.
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaDoklad", "typFiltr");
					break;

				case "CYVETO.LanbeVan.Fakturace.Seznamy.cFaDPHVypocetHlav_typ":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaDPHVypocetHlav", "typ");
					break;

				case "CYVETO.LanbeVan.Fakturace.Seznamy.cFaUkonceni":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cFaDoklad", "ukonceni");
					break;

				#endregion
			
						#region sb
				case "CYVETO.LanbeVan.SB.Seznamy.pobocka":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cParametr", "Pobocka");
					break;

				case "CYVETO.LanbeVan.SB.Seznamy.typSouboru":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("SB", "typSouboru");
					break;
				#endregion

						#region pu

				case "CYVETO.LanbeVan.PU.Seznamy.PrijemVydaj":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcPrijemVydaj", "typ");
					break;
				#endregion
			
						#region Op
				case "CYVETO.LanbeVan.OP.Seznamy.ZpusobVyhodnoceni":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cZadavaciRizeni", "zpusobVyhodnoceni");
					break;
				case "CYVETO.LanbeVan.OP.Seznamy.TypZakazky":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cZadavaciRizeniDruh", "typZakazky");
					break;
				#endregion
			
						#region ss

				case "CYVETO.LanbeVan.SS.Seznamy.cTypZdanovacihoObdobi":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cSsCastkyProStatistiku", "typZdanovacihoObdobi");
					break;

				case "CYVETO.LanbeVan.SS.Seznamy.cZpusobVyrizeni":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cSsCastkyProStatistiku", "zpusobVyrizeni");
					break;

				#endregion

						#region pu
				
				case "CYVETO.LanbeVan.SS.Seznamy.cScriptCreate_typZmeny":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cScriptCreate", "typZmeny");
					break;
				
				case "CYVETO.LanbeVan.SS.Seznamy.cEMPredkontace_DruhPohybu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cEMPredkontace", "DruhPohybu");
					break;		
				#endregion
			
							#region zamestnanci
				case "CYVETO.LanbeVan.RegistrZamestnancu.Seznamy.cRzImportSchedule_kodImportu":
							txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cRzImportSchedule", "kodImportu");
							break;
				#endregion
			
						#region GC

				case "CYVETO.LanbeVan.GC.Seznamy.cSchedule_typPeriody":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cSchedule", "typPeriody");
					break;
				#endregion
			
				#region PU

				case "CYVETO.LanbeVan.PU.Seznamy.DropDown":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("DropDown", "SeznamAnoNe");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.cUcKnihaImportSchedule_kodImportu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcKnihaImportSchedule", "kodImportu");
					break;

				case "CYVETO.LanbeVan.PU.Seznamy.cUcKnihaImportSoucet_stavImportu":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cUcKnihaImportSoucet", "stavImportu");
					break;

				#endregion

				#region RT

				case "CYVETO.LanbeVan.RT.Seznamy.StavPravomoci":
					txtOd.DDItems = new CYVETO.WinControls.Custom.DropDownSeznam("cRTPravomoc", "stav");
					break;
					#endregion
					}
		}

		/// <summary>
		/// Enumeration definition handed to the picker dialog in txtIn_ButtonClick; it can be
		/// replaced before the dialog is opened.
		/// </summary>
		public cDefiniceEnum DefiniceEnum
		{
			get { return definiceEnum; }
			set { definiceEnum = value; }
		}

		/// <summary>
		/// Alternative data for the picker dialog; it is null unless a derived control overrides or
		/// sets it.
		/// </summary>
		protected virtual DataProSeznam DifferentDataProIn { get; set; }

		/// <summary>
		/// Opens the multi-select picker over the same items as the drop-down. When the list editor
		/// already has text, SelectRows is called first with -1, and then rows whose col value
		/// matches one of the split codes are selected. After OK, the selected col values are
		/// joined by appending ";" after each and cutting the last one, so rows A and B give "A;B".
		/// Cancel or a null table leaves the text unchanged, and exceptions go to
		/// CYVETOErrors.UserErrors with the session ID and login name.
		/// </summary>
		public void txtIn_ButtonClick(object sender, EventArgs e)
		{
			try
			{
				CiselnikVycetVyber vyber = new CiselnikVycetVyber(definiceEnum, true, txtOd.DDItems.Items, null, false, DifferentDataProIn);

				string[] mynames;
				if (txtIn.Text.Length > 0)
				{
					vyber.Grid.AvROGrid1.SelectRows(new int[] { -1 });
					mynames = txtIn.Text.Split(";".ToCharArray());
					vyber.Grid.AvROGrid1.SelectRows("col", mynames);
				}

				if (System.Windows.Forms.DialogResult.OK == vyber.ShowAsDialog())
				{
					System.Data.DataTable mydt = vyber.Grid.GetSelectedRows();
					if (mydt == null)
						return;

					txtIn.Text = "";
					for (int i = 0; i < mydt.Rows.Count; i++)
					{
						txtIn.Text += mydt.Rows[i]["col"].ToString() + ";";
					}
					txtIn.Text = txtIn.Text.Substring(0, txtIn.Text.Length - 1);
				}
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName);
			}
		}

		#region IUID Members

		/// <summary>
		/// Backing delegate for AfterValueChange, raised from the change handler; subscribers hear
		/// about operator, drop-down and list-text changes alike, sometimes with null event
		/// arguments.
		/// </summary>
		private event EventHandler hi;
		public event EventHandler AfterValueChange
		{
			add { hi += value; }
			remove { hi -= value; }
		}

		/// <summary>
		/// Column name placed at the front of conditions and used as the prefix of the parameter
		/// key.
		/// </summary>
		private string uid;
		[DefaultValue(null)]
		public string UID
		{
			get { return uid; }
			set { uid = value; }
		}

		/// <summary>
		/// The old UID_od entry is removed first because Hashtable.Add throws on a duplicate key;
		/// if the test below then fails, the key stays absent. The entry is added when UID and a
		/// real code are set, when the operator is is null or is not null, or when it is in with
		/// non-blank list text. For a null-check operator the stored value is the drop-down code,
		/// which the change handler has set to null. The text, such as "stav A", is returned only
		/// when cesky is true.
		/// </summary>
		public override string PridejAddParams(ref System.Collections.Hashtable addp, bool cesky)
		{
			string res = null;

			string op = cmdWhereOperators.VratOperatorZComboBoxu();

			if (addp.ContainsKey(UID + "_od"))
				addp.Remove(UID + "_od");

			if ((UID != null) && (txtOd.Kod != null) && (txtOd.Kod != DropDownComboBox.EmptyValue) && (((op != "is null") | (op != "is not null"))) ||
				((op == "is null") || (op == "is not null") || ((op == "in") && (txtIn.Text.Trim().Length > 0))))
			{
				addp.Add(UID + "_od", txtOd.Kod);
				res = UID + " " + txtOd.Kod;
			}

			if (!cesky)
				res = null;

			return res;
		}
		#endregion

		/// <summary>
		/// Builds a condition on UID under the same test as PridejAddParams and returns null when
		/// that test fails. Single quotes in values are doubled. Null-check operators produce "stav
		/// is null" or "stav is not null". Any other operator is placed between UID and the quoted
		/// code, so operator text &lt;&gt; with code X gives "stav &lt;&gt; 'X'".
		/// </summary>
		public string VratVyrazWhere(bool cesky)
		{
			string res = null;

			string op = cmdWhereOperators.VratOperatorZComboBoxu();

			if ((UID != null) && (txtOd.Kod != null) && (txtOd.Kod != DropDownComboBox.EmptyValue) && (((op != "is null") | (op != "is not null"))) ||
				((op == "is null") || (op == "is not null") || ((op == "in") && (txtIn.Text.Trim().Length > 0))))
			{
				res = UID;

				switch (op)
				{
					case "is null": res += " " + op;
						break;
					case "is not null": res += " " + op;
						break;
					// Each semicolon becomes a closing quote, a comma and an opening quote, so
					// list text A;B for UID stav gives stav in ('A', 'B'); blank list text makes
					// the result null.
					case "in": res += " " + op + " ('" + this.txtIn.Text.Replace("'", "''").Replace(";", "', '") + "')";
						if (this.txtIn.Text.Trim().Length == 0)
							res = null;
						break;
					default:
						res += " " + op;
						res += " '" + txtOd.Kod.Replace("'", "''") + "'";
						break;
				}
			}
			return res;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdWhereOperators = new CYVETO.WinControls.Filter.cmdWhereOperators();
			this.txtOd = new CYVETO.WinControls.Custom.DropDownComboBox();
			this.SuspendLayout();
			// 
			// cmdWhereOperators
			// 
			this.cmdWhereOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmdWhereOperators.DropDownWidth = 120;
			this.cmdWhereOperators.Location = new System.Drawing.Point(0, 0);
			this.cmdWhereOperators.Name = "cmdWhereOperators";
			this.cmdWhereOperators.NenastavovatNahodnouHodnotu = false;
			this.cmdWhereOperators.PictureBoxProNevyplneny = null;
			this.cmdWhereOperators.Size = new System.Drawing.Size(80, 21);
			this.cmdWhereOperators.TabIndex = 2;
			this.cmdWhereOperators.ZobrazitJednuMoznostLabelem = true;
			this.cmdWhereOperators.SelectedIndexChanged += new System.EventHandler(this.cmdWhereOperators_SelectedIndexChanged);
			// 
			// txtOd
			// 
			this.txtOd.Location = new System.Drawing.Point(88, 0);
			this.txtOd.ModAddParams = false;
			this.txtOd.Name = "txtOd";
			this.txtOd.NenastavovatNahodnouHodnotu = false;
			this.txtOd.PictureBoxProNevyplneny = null;
			this.txtOd.Size = new System.Drawing.Size(228, 20);
			this.txtOd.TabIndex = 0;
			this.txtOd.VsechnyVyrazy = false;
			this.txtOd.ValueChanged += new System.EventHandler(this.txtOd_ValueChanged);
			// 
			// EMSeznamyWhere
			// 
			this.Controls.Add(this.txtOd);
			this.Controls.Add(this.cmdWhereOperators);
			this.Name = "EMSeznamyWhere";
			this.Size = new System.Drawing.Size(344, 21);
			this.Load += new System.EventHandler(this.EMSeznamyWhere_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Shared handler for operator changes, list-editor text changes and drop-down value
		/// changes; the constructor also calls it with null arguments. For is null and is not null
		/// it disables and clears the drop-down and makes neither editor required. For in it shows
		/// the list editor, required according to povinneGeneral. Otherwise it shows the drop-down
		/// with the same requirement, allowing empty only when it is not required.
		/// </summary>
		private void cmdWhereOperators_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string op = cmdWhereOperators.VratOperatorZComboBoxu();

			switch (op)
			{
				case "is null":
				case "is not null": txtOd.Enabled = false;
					this.txtOd.Kod = null;
					this.txtOd.Povinne = false;
					this.txtOd.PovolitPrazdne = true;
					this.txtOd.Visible = true;
					this.txtIn.Povinne = false;
					this.txtIn.Visible = false;
					break;
				case "in": this.txtOd.Visible = false;
					this.txtOd.Povinne = false;
					this.txtIn.Povinne = povinneGeneral;
					this.txtIn.Visible = true;
					break;
				default: txtOd.Enabled = true;
					this.txtOd.Visible = true;
					this.txtOd.Povinne = povinneGeneral;
					this.txtOd.PovolitPrazdne = !povinneGeneral;
					this.txtIn.Visible = false;
					this.txtIn.Povinne = false;
					break;
			}

			// Raised before the blank-code cleanup below, so subscribers can still see a
			// whitespace-only code.
			if (hi != null)
				hi(this, e);

			// A whitespace-only code, such as the single-space EmptyValue, is normalised to null.
			if ((txtOd.Kod != null) && (txtOd.Kod.Trim() == ""))
			{
				txtOd.Kod = null;
			}
			// Walks up the parent chain to the nearest AvFormBasedOnUserControl and asks it to
			// highlight this control as required. It does nothing when neither editor is required
			// or when no such ancestor exists.
			Control p = this.Parent;

			if ((txtOd.Povinne) || (txtIn.Povinne))
			{
				while (p != null)
				{
					if (p is CYVETO.WinControls.Custom.AvFormBasedOnUserControl)
					{
						((CYVETO.WinControls.Custom.AvFormBasedOnUserControl)p).ZvyrazniPovinne(this, true);
						return;
					}
					else
						p = p.Parent;
				}
			}
		}

		/// <summary>
		/// Parses a condition of the form column operator value, as produced by VratVyrazWhere,
		/// back into the editors; the text needs at least two spaces after its first character. The
		/// operator is the word between the first two spaces, and the rest is the value with every
		/// single quote removed. For example, stav in ('A', 'B') gives value (A, B), then (A;B),
		/// and finally A;B once the brackets are cut.
		/// </summary>
		public void RozeberVyraz(string vyraz)
		{
			int bIN1 = vyraz.IndexOf(" ", 1);
			int bIN2 = vyraz.IndexOf(" ", bIN1 + 1);
			string op = vyraz.Substring(bIN1 + 1, bIN2 - bIN1 - 1);
			string value = vyraz.Substring(bIN2 + 1);
			string val = value.Replace("'", "");

			switch (op.ToLower())
			{
				case "is":
					// For stav is null the operator word is "is" and the value is "null", so they
					// are rejoined into "is null"; "is not null" is rebuilt the same way.
					op = op + " " + value;
					break;
				case "in": val = val.Replace(", ", ";");
					txtIn.Text = val.Substring(1, val.Length - 2);
					break;
				case "like":
					// Leading and trailing % wildcards are stripped, so %abc% puts abc into the
					// drop-down.
					if ((val.Length > 0) && (val[0] == '%'))
						val = val.Substring(1);
					if ((val.Length > 0) && (val[val.Length - 1] == '%'))
						val = val.Substring(0, val.Length - 1);
					txtOd.Kod = val;
					break;
				default:
					txtOd.Kod = val;
					break;
			}


			// Wrapping in brackets matches the bracketed part of the operator texts: = becomes
			// (=), which is found in "je rovno (=)".
			op = "(" + op + ")";

			for (int i = 0; i < cmdWhereOperators.Items.Count; i++)
			{
				// The loop does not stop at a match, so the last matching entry ends up selected.
				if (cmdWhereOperators.Items[i].ToString().IndexOf(op, 0) >= 0)
				{
					cmdWhereOperators.SelectedIndex = i;
				}
			}
		}

		/// <summary>
		/// Routes drop-down value changes through the shared handler with null event arguments.
		/// </summary>
		private void txtOd_ValueChanged(object sender, EventArgs e)
		{
			this.cmdWhereOperators_SelectedIndexChanged(sender, null);
		}

		/// <summary>
		/// Resets to the first operator, clears and re-enables the drop-down and hides the list
		/// editor; the list editor's own text is kept.
		/// </summary>
		public void Smaz()
		{
			cmdWhereOperators.SelectedIndex = 0;
			txtOd.Text = "";
			txtOd.Enabled = true;
			txtIn.Visible = false;
		}

		/// <summary>
		/// Requirement flag that the change handler applies to whichever editor the current
		/// operator shows; NastavPovinne sets only the drop-down directly.
		/// </summary>
		private bool povinneGeneral;
		public void NastavPovinne(bool jak)
		{
			this.txtOd.Povinne = jak;
			povinneGeneral = jak;
		}

		private void EMSeznamyWhere_Load(object sender, EventArgs e)
		{
			// On load, an empty drop-down is allowed only when it is not required.
			txtOd.PovolitPrazdne = !txtOd.Povinne;
		}
	}
}
