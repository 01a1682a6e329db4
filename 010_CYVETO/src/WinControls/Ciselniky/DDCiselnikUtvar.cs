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
	/// Code-list picker for units from cUtvar, keyed by id and showing the unit code and name.
	/// </summary>
	public class DDCiselnikUtvar : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public DDCiselnikUtvar()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			KeyField = "id";
			DisplayField = "kodUtvaru";
			DetailField = "nazevUtvaru";

			AddPopupColumn("kodUtvaru", "Kód útvaru", 30);
			AddPopupColumn("nazevUtvaru", "Název útvaru", 300);

			// Init comes last, after the key, display and columns are set. No IDProCache is set
			// here, unlike the other pickers.
			Init("cUtvar");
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
