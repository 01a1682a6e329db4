/*
 * A lookup control over income and expense items, keyed by "id", showing "kod" and "nazev", cached
 * as "cUcPrijemVydaj" and loaded from "cCiselnikUcPrijemVydaj". A setup error is shown in a
 * message box rather than thrown. Vydaj stores its flag and forwards it as the additional
 * parameter "vydaj".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUcPrijemVydaj : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		private bool vydaj;

		public CiselnikUcPrijemVydaj()
		{
			//
			// Required for designer support
			//

			try
			{
				InitializeComponent();

				this.KeyField = "id";
				this.DisplayField = "kod";
				this.DetailField = "nazev";

				this.IDProCache = "cUcPrijemVydaj";

				this.AddPopupColumn("kod", "Kód", 30);
				this.AddPopupColumn("nazev", "Název", 80);

				this.Init("cCiselnikUcPrijemVydaj");
			}
			catch (Exception ex)
			{
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		public bool Vydaj
		{
			set
			{
				vydaj = value;
				// Each assignment forwards the flag again; reading the property never does.
				this.PridejAdditionalParms("vydaj", value);
			}
			get { return vydaj; }
		}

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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
