/*
 * Provides a lookup control for industry classification codes. Each row is keyed by id, shows
 * kodOdvetvi, and has nazevOdvetvi as its detail; the data comes from the
 * is_SQLSpPrefix/is_SQLPostfix named source. The Rok property narrows rows to one year through the
 * base Where and defaults to 2009 outside design mode. The tree subclass adds a tree-view button
 * built from parent, selectability, text and icon columns.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník kódů odvětvového třídění.
	/// </summary>
	public class ciselnikKodyOdvetvoveTrideni : ciselnikPredek
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		int rok;
		
		public ciselnikKodyOdvetvoveTrideni()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            KeyField = "id";
            DisplayField = "kodOdvetvi";
            DisplayWidth = 100;
            DetailField = "nazevOdvetvi";
            IDProCache = is_SQLSpPrefix + "eKodyOdvetvoveTrideni"; 

            AddPopupColumn("kodOdvetvi", "Kód", 60);
            AddPopupColumn("nazevOdvetvi", "Název", 300);
            Init(is_SQLSpPrefix + "eKodyOdvetvoveTrideni" + is_SQLPostfix);
			// Setting Rok only at run time keeps the designer from getting a Where clause; Rok is
			// assigned after Init has run.
			if(SharedFramework.NotDesignMode)
				Rok = 2009;
		}

		public int Rok
		{
			get
			{
				return rok;
			}

			set
			{
                // Builds the clause by concatenation, replacing any earlier Where; for example,
                // Rok = 2010 gives " rok = 2010".
                base.Where = " rok = " + value;
				rok = value;
			}
		}

		#region Komponenty vytvořené návrháři
		/// <summary>
		/// The DisplayWidth of 80 set here is overwritten by the constructor's later assignment of
		/// 100.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ciselnikKodyOdvetvoveTrideni
			// 
			this.DisplayWidth = 80;
			this.Name = "ciselnikKodyOdvetvoveTrideni";
			this.ResumeLayout(false);
		}
		#endregion
    }

	/// <summary>
	/// CiselnikKodyOdvetvoveTrideni s možností zobrazit strom
	/// </summary>
	public class ciselnikKodyOdvetvoveTrideniTree : ciselnikKodyOdvetvoveTrideni
	{
		public ciselnikKodyOdvetvoveTrideniTree() : base()
		{
			// Rows are linked to their parent through eKodyOdvetvoveTrideni_ID pointing at
			// KeyField. The vybratelny column controls whether a node can be picked, and the ikona
			// column chooses among the four icons in Pictures.
			AvCiselnik.AddTreeViewButtonParams p = new AvCiselnik.AddTreeViewButtonParams();
			p.Column_id = base.KeyField;
			p.Column_parent_id = "eKodyOdvetvoveTrideni_ID";
			p.Column_isSelectAllowed = "vybratelny";
			p.UseRowFilter = true;
			p.Column_text = "proStrom";
			p.Column_imageIndexField = "ikona";
			p.Width = 600;
			p.Pictures = new string[4] {
			"\\EDSImages\\EDS_Kolecko.ico",
			"\\EDSImages\\EDS_Vydaje_Bloky_d.ico",
			"\\EDSImages\\EDS_Vydaje_Okruhy_d.ico", 
			"\\EDSImages\\EDS_Vydaje_Mnozina.ico"};
			base.AddTreeViewButton(p);
		}
	}
    
}
