/*
 * Lookup controls derived from ciselnikPredek. Each sets key, display and detail fields and popup
 * columns, then calls Init with prefix, list name and postfix. CiselnikKodyFunkceStatuRPT narrows
 * CiselnikKodyFunkceStatu to the "=" operator, passes a hierarchy level as a parameter and may add
 * a type filter. CiselnikKodyFunkceStatu1URPT fixes that level to "1". CiselnikKodyCinnost also
 * registers a tree-view button with an icon list.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Třída čísleníku Kodu banky.
	/// </summary>
	public class ciselnikKodyBanky : ciselnikPredek
	{
		private System.ComponentModel.Container components;

		public ciselnikKodyBanky()
			: base()
		{
			InitializeComponent();
			KeyField = "id";
			DisplayField = "kodBanky";
			DetailField = "nazev";

			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eKodyBanky";
			AddPopupColumn("kodBanky", "Kód banky", 40);
			AddPopupColumn("nazev", "Název banky", 300);
			AddPopupColumn("kodStatuZkraceny", "Stát", 30);
			Init(IDProCache + ciselnikPredek.is_SQLPostfix);
		}

		#region kód tvořený návrhářem Windows Forms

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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CiselnikStat
			// 
			this.Name = "CiselnikStat";
			this.Size = new System.Drawing.Size(495, 23);
			this.ResumeLayout(false);
		}
		#endregion
	}

	/// <summary>
	/// Driver pro číselník KódyFunkceStatu
	/// </summary>
	public class CiselnikKodyFunkceStatu : ciselnikPredek
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// Both constructors share init, so field and column setup is the same. The second one
		/// hands the operator and prefill arguments to the base first.
		/// </summary>
		public CiselnikKodyFunkceStatu() : base() { init(); }
		public CiselnikKodyFunkceStatu(String _povoleneOperatory, String _prednastavitOperator, String _hodnotaKPredvyplneni) : base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni) { init(); }

		private void init()
		{
			InitializeComponent();
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "popis";

			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eKodyFunkceStatu";
			AddPopupColumn("kod", "Kód", 80);
			AddPopupColumn("popis", "Popis", 300);
			AddPopupColumn("charakter", "Charakter", 30);
			AddPopupColumn("druh", "Druh", 80);

			Init(IDProCache + ciselnikPredek.is_SQLPostfix);
		}

		#region kód tvořený návrhářem Windows Forms

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DisplayWidth = 110;
			this.Name = "CiselnikKodyFunkceStatuTree";
			this.ResumeLayout(false);
		}

		#endregion
	}

	public class CiselnikKodyFunkceStatuRPT : CiselnikKodyFunkceStatu
	{
		/// <summary>
		/// this() runs the parent chain, including init and Init, before the operators, parameters
		/// and filter below are set.
		/// </summary>
		public CiselnikKodyFunkceStatuRPT(string urovenHierarchie, string typ) : this()
		{
			//povoleneOperatory
			this.povoleneOperatory = new string[] { "=" };

			// Replaces any earlier AdditionalParms with a table holding only urovenHierarchie.
			AdditionalParms = new System.Collections.Hashtable();
			AdditionalParms.Add("urovenHierarchie", urovenHierarchie);

			// Example: level "1" has no '0', so the FS.typ filter is added ('E' for eCYVETO, 'S'
			// otherwise). Levels such as "0" or "10" get no filter, and a null level throws here.
			if (!urovenHierarchie.Contains("0"))
			{
				if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.eCYVETO)
				{
					WHEre = " FS.typ = 'E' ";
				}
				else
				{
					WHEre = " FS.typ = 'S' ";
				}
			}
		}

		public CiselnikKodyFunkceStatuRPT()
		{ }
	}

	public class CiselnikKodyFunkceStatu1URPT : CiselnikKodyFunkceStatuRPT
	{
		/// <summary>
		/// Level "1" contains no '0', so this control always gets the type filter. typ is passed as
		/// null.
		/// </summary>
		public CiselnikKodyFunkceStatu1URPT() : base("1", null) { }
	}

	/// <summary>
	/// Driver pro číselník KodyCinnost
	/// </summary>
	public class CiselnikKodyCinnost : ciselnikPredek
	{
		public CiselnikKodyCinnost()
			: base()
		{
			InitializeComponent();
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "popis";

			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eKodyCinnost";
			AddPopupColumn("kod", "Kód", 80);
			AddPopupColumn("popis", "Popis", 300);
			AddPopupColumn("charakter", "Charakter", 30);
			AddPopupColumn("druh", "Druh", 80);

			Init(IDProCache + ciselnikPredek.is_SQLPostfix);

			// 28 paths, where the second 14 repeat the first with a "_d" suffix. Some paths occur
			// more than once, so different positions can share an icon.
			string[] eds_icons = new string[] { @"\EDSImages\EDS_Vydaje.ico"
				, @"\EDSImages\EDS_Vydaje_Bloky.ico"
				, @"\EDSImages\EDS_Vydaje_Okruhy.ico"
				, @"\EDSImages\EDS_Vydaje_Mnozina.ico"
				, @"\EDSImages\EDS_Vydaje_Podmonozina.ico"
				, @"\EDSImages\EDS_Vydaje_Prvek.ico"
				, @"\EDSImages\EDS_Vydaje_Prvek.ico"
				, @"\EDSImages\EDS_Prijmy.ico"
				, @"\EDSImages\EDS_Prijmy_Bloky.ico"
				, @"\EDSImages\EDS_Prijmy_Okruhy.ico"
				, @"\EDSImages\EDS_Prijmy_Mnozina.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek.ico"
				, @"\EDSImages\EDS_Vydaje_d.ico"
				, @"\EDSImages\EDS_Vydaje_Bloky_d.ico"
				, @"\EDSImages\EDS_Vydaje_Okruhy_d.ico"
				, @"\EDSImages\EDS_Vydaje_Mnozina_d.ico"
				, @"\EDSImages\EDS_Vydaje_Podmonozina_d.ico"
				, @"\EDSImages\EDS_Vydaje_Prvek_d.ico"
				, @"\EDSImages\EDS_Vydaje_Prvek_d.ico"
				, @"\EDSImages\EDS_Prijmy_d.ico"
				, @"\EDSImages\EDS_Prijmy_Bloky_d.ico"
				, @"\EDSImages\EDS_Prijmy_Okruhy_d.ico"
				, @"\EDSImages\EDS_Prijmy_Mnozina_d.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek_d.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek_d.ico"
				, @"\EDSImages\EDS_Prijmy_Prvek_d.ico"	};

			AvCiselnik.AddTreeViewButtonParams addTreeView = new AvCiselnik.AddTreeViewButtonParams("Struktura",
				KeyField, "eKodyCinnost_ID", "doStromu", "ikona", "ikona", eds_icons); //Zobrazovaní ikon dle typu
			addTreeView.UseRowFilter = true; //Použití filtru DataView
			addTreeView.Column_isSelectAllowed = "vybratelny"; //Sloupec povolující selekci v treeview - TrueFalse/1-0
			addTreeView.Width = 600;
			// Registered after Init and after every setting on addTreeView has been made.
			AddTreeViewButton(addTreeView);
		}

		#region kód tvořený návrhářem Windows Forms

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DisplayWidth = 110;
			this.Name = "CiselnikKodyCinnost";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
