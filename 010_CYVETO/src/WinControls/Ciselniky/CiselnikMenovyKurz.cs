/*
 * Configures a lookup over "cCiselnikMenovyKurz" rows keyed by id, displaying kurz with mnozstvi
 * as detail and offering kurz and the platnostOd/platnostDo range in the popup. Unlike most
 * sibling lookups, the popup columns are registered before Init is called and no cache id is set.
 * Setup errors are caught and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikMenovyKurz.
	/// </summary>
  public class CiselnikMenovyKurz : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikMenovyKurz()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "kurz";
				DetailField = "mnozstvi";

				PopisekVisible = false;

        AddPopupColumn("kurz", "Kurz", 30);
        AddPopupColumn("platnostOd", "Platnost od", 30);
        AddPopupColumn("platnostDo", "Platnost do", 30);

				Init("cCiselnikMenovyKurz");
			}
			catch (Exception e)
			{
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

    #region Component Designer generated code
    /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#endregion

		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
		}
	}
}
