/*
 * Configures a lookup of internal project numbers, keyed by "id", shown by "interniCislo" with
 * "nazev" as detail, cached under "cInProjekt" and loaded through
 * Init("cCiselnikInProjektInterni"). Every read of DataProCiselnik sets Aktual back to true first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;



namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikInProjektInterni.
	/// </summary>
	public class CiselnikInProjektInterni : AvCiselnik,AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikInProjektInterni()
		{
            try
            {
                InitializeComponent();
                KeyField = "id";
                DisplayField = "interniCislo";
                DetailField = "nazev";
                AddPopupColumn("interniCislo", "Interní číslo", 30);
                AddPopupColumn("nazev", "Název", 30);

                // Set after the popup columns and before Init. Any exception in this block is only
                // reported in the message box below, which leaves the control partly configured.
                this.DisplayWidth = 100;

                //vstupní SQL dotazy
                IDProCache = "cInProjekt";
                Init("cCiselnikInProjektInterni");
            }
            catch(Exception e)
            {
                AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
		}

		public override System.Data.DataView DataProCiselnik
		{
			get
			{
				// This runs on every read, so an Aktual value set by a caller is replaced before
				// the base view is returned.
				Aktual = true;
				return base.DataProCiselnik;
			}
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
		protected override void Dispose(bool disposing)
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
	}
}
