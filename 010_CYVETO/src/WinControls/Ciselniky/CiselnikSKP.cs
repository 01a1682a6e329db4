using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikSKP.
	/// </summary>
	public class CiselnikSKP : CYVETO.WinControls.Custom.AvCiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Classification code lookup; unlike the other lookups it calls no Init, and data are
		/// loaded only by NactiData.
		/// </summary>
		public CiselnikSKP()
		{
			try 
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "kod";
				DetailField = "text";
				AddPopupColumn("kod", "Kód", 30);
				AddPopupColumn("text", "Text", 150);
				DisplayWidth = 100;
				// The cache id and the list name loaded in NactiData are the same.
				IDProCache = "cSKP";
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		public void NactiData() 
		{
			LoadSeznam("cSKP");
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
