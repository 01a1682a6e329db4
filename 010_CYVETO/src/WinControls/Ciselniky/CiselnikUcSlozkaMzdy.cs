using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUcSlozkaMzdy.
	/// </summary>
	public class CiselnikUcSlozkaMzdy : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikUcSlozkaMzdy()
		{
			InitializeComponent();

			// Set before Init so the first load already asks for valid rows only.
			Aktual = true;
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "popis";

			AddPopupColumn("kod", "Kód", 30);
			AddPopupColumn("popis", "Popis", 150);
		
			Init("cUcSlozkaMzdy");
		}
		
		/// <summary>
		/// Aktual is set to true on every read, so a false value assigned by a caller never reaches
		/// the loaded data.
		/// </summary>
		public override System.Data.DataView DataProCiselnik
		{
			get
			{
				Aktual = true;		// plynule probíhá zuzování na smazané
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
