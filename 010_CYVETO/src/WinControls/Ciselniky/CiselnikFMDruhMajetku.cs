/*
 * Lookup control for the cFMDruhMajetku source, keyed by id and showing druh with nazev as detail.
 * Those two fields are also its popup columns.
 */
using System;
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikFMDruhMajetku : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The parameterless form passes aktual = false on to the main constructor.
		/// </summary>
		public CiselnikFMDruhMajetku():this(false)
		{
			
		}

		public CiselnikFMDruhMajetku(bool aktual)
		{
			try
			{
				// The trace entry, tagged with the current session id, is written first, so it
				// appears even when setup later fails; such failures are shown in a message box,
				// not thrown.
				CYVETO.Sys.AvTrace.WriteToTrace("Begin CiselnikFMDruhMajetku", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
				InitializeComponent();

				KeyField = "id";
				DisplayField = "druh";
				DetailField = "nazev";
				IDProCache = "cFMDruhMajetku";
				Aktual = aktual;

				AddPopupColumn("druh", "Druh", 30);
				AddPopupColumn("nazev", "Název", 80);

				Init("cFMDruhMajetku");

			}
			catch(Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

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
		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
