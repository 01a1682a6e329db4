using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikKodyUcelovyZnak.
	/// </summary>
	public class CiselnikKodyUcelovyZnak : ciselnikPredek
	{
		private Container components = null;

		public CiselnikKodyUcelovyZnak()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            this.KeyField = "id";
            this.DisplayField = "kodUcelovyZnak";
            this.DetailField = "popisUcelovehoZnaku";
            // The key is id, the code is displayed and the description is shown as detail.
            this.IDProCache = is_SQLSpPrefix + "eKodyUcelovyZnak";

            // natazeni sloupcu pro popUp
            this.AddPopupColumn("kodUcelovyZnak", "Kód", 50);
            this.AddPopupColumn("popisUcelovehoZnaku", "Popis", 350);
            // The chapter column is shown only in the popup and is not the display or the detail.
            this.AddPopupColumn("kod_ka", "Kapitola", 50);

            // Init must come after the key, display and cache fields are set, because it uses
            // IDProCache.
            Init(IDProCache + is_SQLPostfix);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
}
