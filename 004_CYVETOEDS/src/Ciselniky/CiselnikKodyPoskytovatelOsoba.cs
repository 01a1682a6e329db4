using System.Windows.Forms;
using System.Xml.Serialization;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Sys;


namespace CYVETO.EDS.Ciselniky {
	/// <summary>
	/// Picker for provider contact persons. No DetailField is set, and Init gets the cache key
	/// without a postfix.
	/// </summary>
	public class CiselnikKodyPoskytovatelOsoba: ciselnikPredek {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public CiselnikKodyPoskytovatelOsoba() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            KeyField = "id";

            DisplayField = "vypracoval";
            IDProCache = is_SQLSpPrefix + "eKodyPoskytovatelOsoba";

            AddPopupColumn("vypracoval", "Vypracoval", 256);
            // The width of 2 leaves the department column practically hidden.
            AddPopupColumn("utvar", "Útvar", 2);
            AddPopupColumn("email", "E-mail", 30);
            AddPopupColumn("telefon", "Telefon", 20);
            AddPopupColumn("schvalil", "Schválil", 256);
            AddPopupColumn("funkce", "Funkce", 256);
			Init(IDProCache);
		}

        #region Component Designer generated code
        protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
