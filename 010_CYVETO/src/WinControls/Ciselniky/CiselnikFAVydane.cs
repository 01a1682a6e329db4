/*
 * A lookup control over issued invoices, keyed by "id", showing "cislo" and detailing
 * "nazevPartnera". The constructor sets the fields, the cache ID and the popup columns, then calls
 * Init with "cCiselnikFAVydane". Any error during setup is shown in a message box, so the control
 * is still created. Setting Pobocka_id forwards the branch to the data source as the additional
 * parameter "pobocka_id".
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
	public class CiselnikFAVydane : AvCiselnik, AvICiselnik
	{
		#region promenne
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// pobrčka skladu, z kterého se vybírá
		/// </summary>
		string pobocka_id;
		#endregion

		#region konstruktor
		public CiselnikFAVydane()
		{
			//
			// Required for designer support
			//

			try
			{
				InitializeComponent();

				this.KeyField = "id";
                this.DisplayField = "cislo";
                this.DetailField = "nazevPartnera";
                this.IDProCache = "cFaVydanyDoklad";

				this.AddPopupColumn("cislo", "Číslo faktury", 80);
				this.AddPopupColumn("nazevPartnera", "Partner", 100);

                this.Init("cCiselnikFAVydane");
			}
			catch (Exception ex)
			{
                // The exception is not rethrown, so the control may be left partly configured.
                CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region get / set metody
		public string Pobocka_id{
			get {return pobocka_id;}
			// Every assignment passes the value on again; the getter returns only the stored
			// field.
			set {
				pobocka_id = value;		
				this.PridejAdditionalParms("pobocka_id", pobocka_id);
			}
		}

		#endregion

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
