/*
 * Lookup control set up for the cEmSazbaOdpis source, keyed by id and showing kod, with four popup
 * columns added after Init.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikEmSazbaOdpis.
	/// </summary>
	public class CiselnikEmSazbaOdpis : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{

		private System.ComponentModel.Container components = null;

		public CiselnikEmSazbaOdpis()
		{
			// A failure during setup is shown in a message box instead of thrown, so the control
			// is still created, possibly half configured.
			try
			{
				InitializeComponent();

				this.KeyField = "id";
				this.DisplayField = "kod";
				this.IDProCache = "cEmSazbaOdpis";
				Init("cEmSazbaOdpis");
				AddPopupColumn("kod","Kód", 2);
				AddPopupColumn("rovnomerny","Rovnoměrný", 2);
				AddPopupColumn("sazbaPrvniRok", "Sazba 1.rok", 2);
				AddPopupColumn("sazbaOstatniRoky", "Sazba ostatní roky", 2);
				// WHEre is set to an always-true condition, after Init and the popup columns.
				this.WHEre = " 1=1 ";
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
