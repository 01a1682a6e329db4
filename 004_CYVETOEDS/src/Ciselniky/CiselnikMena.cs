using System.ComponentModel;
using System.Xml.Serialization;

using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Popisek pro CiselnikMena.
	/// </summary>
    [CYVETO.Sys.XamlPrizpusobeni.MDANameAttribute("EDSBase:CiselnikMena")]
    public class CiselnikMena : ciselnikPredek
	{
       	private System.ComponentModel.Container components ;

        /// <summary>
        /// Currency lookup keyed by id and showing kod; unlike the cache ID, the data source is the
        /// literal "cmena".
        /// </summary>
        public CiselnikMena()
        {
			InitializeComponent();
            
              // povinne vlastnosti
            KeyField="id";
            DisplayField="kod";

			IDProCache = is_SQLSpPrefix + "mena";

			AddPopupColumn("kod", "Měna", 50);
			AddPopupColumn("popis", "Popis", 350);
			
			Init("cmena");
        }
  
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
