using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.Sestavy;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikTabulky.
	/// </summary>
	public class CiselnikTabulky : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CiselnikTabulky() : base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
				// The parameter list is built before Init so that "jenPublikovane" = 0 goes along
				// with the first read of "REPublikace".
				AdditionalParms = new Hashtable();
				AdditionalParms.Add("jenPublikovane", 0);

				KeyField = "id";
				DisplayField = "name";
				DetailField = "Modul";
				// The cache key "adm_objects" differs from the SQL object name "REPublikace".
				IDProCache = "adm_objects";

				AddPopupColumn("name", "Název tabulky", 30);
				AddPopupColumn("Modul", "Modul", 80);
				Init("REPublikace");
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion // Component Designer generated code
	}
}
