using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Code-list picker for cRezervaceCJ rows, showing cislo_rok with vraceno as detail.
	/// </summary>
	public class DDssSezRezCJ : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public DDssSezRezCJ()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			KeyField = "id";
            DisplayField = "cislo_rok";
			DetailField = "vraceno";
            IDProCache = "cRezervaceCJ";

            AddPopupColumn("cislo_rok", "Číslo", 30);
			AddPopupColumn("vraceno", "Název", 300);

			// The picker's own caption is hidden.
			this.PopisekVisible = false;

			// Init comes last, after the key, display and columns are set; it uses a different
			// name from IDProCache.
			Init("DDssSezRezCJ");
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
	}
}
