/*
 * A lookup control over work-group leaders, keyed by "id", showing "osobniCislo" and "Vedouci",
 * cached as "cZamestnanec" and loaded from "cPracSkupVeduci". Unlike the sibling lookups, the
 * constructor has no try/catch, so an error in Init escapes it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikSsPracSkupVedouci : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikSsPracSkupVedouci()
		{
			//
			// Required for designer support
			//
			InitializeComponent();
			
			this.KeyField = "id";
			this.DisplayField = "osobniCislo";
			this.DetailField = "Vedouci";

			this.IDProCache = "cZamestnanec";

			this.AddPopupColumn("osobniCislo", "Osobní číslo", 30);            
			this.AddPopupColumn("Vedouci", "Vedouci", 90);			

			this.Init("cPracSkupVeduci");
		}


		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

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
	}
}
