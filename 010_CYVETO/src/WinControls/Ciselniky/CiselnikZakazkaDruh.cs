using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Ciselnik pro zobrazeni druhu zakazky.
	/// </summary>
	public class CiselnikZakazkaDruh : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Lookup of contract types keyed by id, showing the code and the contract type name as
		/// detail.
		/// </summary>
		public CiselnikZakazkaDruh() : base()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "kod";
				DetailField = "druhZakazky";
				Init("cZakazkaDruh");
				AddPopupColumn("kod", "Kód", 30);
				AddPopupColumn("druhZakazky", "Druh zakázky", 120);
				AddPopupColumn("financniLimitKc", "Finanční limit v Kč", 80);
				AddPopupColumn("financniLimit", "Finanční limit v EU", 80);
				AddPopupColumn("malyRozsah", "Malý rozsah", 80);
				// Cache id matches the name passed to Init, so this list shares its cached data
				// with other lookups using the same id.
				IDProCache = "cZakazkaDruh";
			}
			catch (Exception ex)
			{
				// A failure here is only shown to the user; the control is still created, possibly
				// half configured.
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
