using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikDruhObjednavek.
	/// </summary>
	public class CiselnikDruhObjednavek : AvCiselnik, AvICiselnik
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		string seznamName;
		
		/// <summary>
		/// Setting this calls Init again with the new list name.
		/// </summary>
		[DefaultValue("cDruhyObjednavekCis")]
		public string SeznamName
		{
			get{return seznamName;}
			set{seznamName = value;
				Init(seznamName);}
		}

		public CiselnikDruhObjednavek() : this(false)
		{

		}

		public CiselnikDruhObjednavek(bool aktual) : base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
                seznamName = "cDruhyObjednavekCis";
				InitializeComponent();
			
				KeyField = "id";
				DisplayField = "kod";
				DetailField = "popis";
				IDProCache = "cDruhyObjednavek";

				Init(seznamName);
				
				AddPopupColumn("kod", "Kód", 30);
				AddPopupColumn("popis", "Název", 120);
				AddPopupColumn("cerpani", "Čerpání", 50);
				this.PopisekVisible = true;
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
