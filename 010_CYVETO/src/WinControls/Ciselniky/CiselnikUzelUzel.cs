using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUzelUzel.
	/// </summary>
	public class CiselnikUzelUzel : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public CiselnikUzelUzel() : this(false)
		{

		}

		/// <summary>
		/// With aktual the list is switched after Init. Any failure in setup is shown to the user
		/// in a message box and not rethrown.
		/// </summary>
		public CiselnikUzelUzel(bool aktual) : base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
				KeyField = "id";
				DisplayField = "uzel";
				DetailField = "nazevUzlu";
				// The cache key "cUzel" differs from the SQL object "cCiselnikUzel".
				IDProCache = "cUzel";
				Init("cCiselnikUzel");
				Aktual = aktual;
				
				AddPopupColumn("uzel", "Uzel", 30);
				AddPopupColumn("kodUzlu", "Kód", 30);
				AddPopupColumn("nazevUzlu", "Název", 80);
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Switches the SQL object the list is read from; KeyField, DisplayField and the popup
		/// columns stay the same.
		/// </summary>
		public void ChangePRocedure(string sqlObjectName)
		{
			this.Init(sqlObjectName);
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
