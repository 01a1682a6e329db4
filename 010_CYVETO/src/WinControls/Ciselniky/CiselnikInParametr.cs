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
	/// Summary description for CiselnikInParametr.
	/// </summary>
	public class CiselnikInParametr : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string akce_ID;

		public string Akce_ID
		{
			get{return akce_ID;}
			set
			{
				akce_ID = value;
				if (value == null)
				{
					// The parameter sent is named "as_Akce_ID", not "Akce_ID".
					SmazAdditionalParms("as_Akce_ID");
				}
				else
				{
					PridejAdditionalParms("as_Akce_ID", value);
				}
			}
		}


		public CiselnikInParametr() : base()
		{

			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
			
				KeyField = "id";
				DisplayField = "cislo";
				DetailField = "parametr";
					
				AddPopupColumn("cislo", "Číslo", 30);
				AddPopupColumn("parametr", "Parametr", 150);
				this.DisplayWidth = 100;

				IDProCache = "_AkceParametr";
				Init("_AkceParametr");
			}
			catch(Exception Ex)
			{
				AvMessageBox.Show("Během inicializace číselníku došlo k chybě: " + Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
