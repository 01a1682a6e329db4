using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using System.Data;
using System.Data.SqlClient;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikFakturyKeKartamEM.
	/// </summary>
	public class CiselnikFakturyKeKartamEM : CYVETO.WinControls.Custom.AvCiselnik
	{
		private System.ComponentModel.Container components = null; 
		public CiselnikFakturyKeKartamEM() : base()
		{					
			InitializeComponent();
			
			// The invoice number serves as both key and displayed value.
			KeyField = "cislo";
			DisplayField = "cislo";
			
			DetailField = "cisloFaDodavatele";			
			
			AddPopupColumn("cislo", "Č. faktury", 80);
			AddPopupColumn("cisloFaDodavatele", "Dodavatel", 100);
			AddPopupColumn("datumPrijeti", "Ze dne", 100);

			Init("cSeznamExtFaktur");
			// The cache id differs from the list name given to Init.
			IDProCache = "cKartaMajetku";
		}

		public void NactiData()
		{
			LoadSeznam("cSeznamExtFaktur");
		}

		public override System.Data.DataView DataProCiselnik
		{
			get
			{
				// Reloads the list on every read of this property, so the invoices are always
				// current but each read queries the data again.
				NactiData();
				return base.DataProCiselnik;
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

	/// <summary>
	/// Variant allowing several invoices to be picked at once, without a temporary table.
	/// </summary>
	public class CiselnikFakturyKeKartamEMMulti : CiselnikFakturyKeKartamEM
	{
		public CiselnikFakturyKeKartamEMMulti()
		{}

		public override bool Multiselect
		{
			get{return true;}
		}
		
		public override bool UseTempTable
		{
			get{return false;}
		}
	}
}
