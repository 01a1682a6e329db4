using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUzivatel.
	/// </summary>
	[MDAName("CYVETOCiselniky:CiselnikUzivatel")]
	public class CiselnikUzivatel : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// An exception during setup is shown in a message box and not rethrown, so the control may
		/// stay without a query or columns.
		/// </summary>
		public CiselnikUzivatel()
		{
			try
			{
				InitializeComponent();
				this.Width = 296;
				// 48*2 gives a display field width of 96.
				this.DisplayWidth = 48*2;
				KeyField = "id";
				DisplayField = "login";
				DetailField = "celeJmeno";
				// The cache key differs from the SQL object name passed to Init.
				IDProCache = "cUzivatel";

				//vstupní SQL dotazy
				Init("cCiselnikUzivatel");

				// sloupce, které se mají zobrazit v seznamu číselníku
				AddPopupColumn("login", "Login", 30);
				AddPopupColumn("osobniCislo", "Osobní číslo", 30);
				AddPopupColumn("prijmeni", "Příjmení", 150);
				AddPopupColumn("jmeno", "Jméno", 150);
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
