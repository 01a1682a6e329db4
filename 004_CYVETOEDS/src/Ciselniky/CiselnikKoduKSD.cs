/*
 * Lookup control over a code list. The constructor sets the key, display and detail columns,
 * builds the cache id from is_SQLSpPrefix, adds two popup columns and calls Init.
 * CiselnikKoduKSDTree additionally adds a "Struktura" tree-view button.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikKoduKSD.
	/// </summary>
	public class CiselnikKoduKSD : ciselnikPredek
	{
		private Container components = null;

		public CiselnikKoduKSD()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // These fields and the popup columns are set before Init, which receives the cache id
            // with is_SQLPostfix appended.
            this.KeyField = "id";
            this.DisplayField = "kod";
            this.DetailField = "nazev";
            this.IDProCache = is_SQLSpPrefix + "eKodySkp";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("kod", "Kód", 50);
            this.AddPopupColumn("nazev", "Popis", 350);

            Init(IDProCache + is_SQLPostfix);	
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
            this.components = new System.ComponentModel.Container();

        }
		#endregion
	}
    /// <summary>
    /// Runs the full base setup first, so KeyField is already "id" when it is passed to the tree
    /// parameters.
    /// </summary>
    public class CiselnikKoduKSDTree : CiselnikKoduKSD
    {


        public CiselnikKoduKSDTree()
            : base()
        {
            // Icon paths handed to the tree button; the last three entries name the same file.
            string[] xx = new string[]{
                        @"\EDSImages\EDS_nelzeVybrat.ico"
                        ,@"\EDSImages\EDS_Kolecko.ico"                       
                        ,@"\EDSImages\EDS_Vydaje_Bloky.ico"
                        ,@"\EDSImages\EDS_Vydaje_Okruhy.ico"
                        ,@"\EDSImages\EDS_Vydaje_Mnozina.ico"
                        ,@"\EDSImages\EDS_Vydaje_Mnozina.ico"
                        ,@"\EDSImages\EDS_Vydaje_Mnozina.ico"
                        };
            // Column names are passed as given, and "ikona" fills two parameter slots.
            AvCiselnik.AddTreeViewButtonParams pepa = new CYVETO.WinControls.Custom.AvCiselnik.AddTreeViewButtonParams(
                        "Struktura"
                        , KeyField
                        , "eKodySKP_id"
                        , "proStrom"
                        , "ikona"
                        , "ikona"
                        , xx);
            // Turns row filtering on; Column_isSelectAllowed points at the vybratelny column, and
            // the width is 600.
            pepa.UseRowFilter = true;
            pepa.Column_isSelectAllowed = "vybratelny";
            pepa.Width = 600;
            this.AddTreeViewButton(pepa);
        }
    }
}
