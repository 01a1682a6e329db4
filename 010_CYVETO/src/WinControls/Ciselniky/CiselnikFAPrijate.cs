using System;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Umožňuje výběr faktur v PU spolu s částkou z účtu.
	/// </summary>
	public class CiselnikFAPrijate : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		private string pobocka_id;

		/// <summary>
		/// An exception during setup is shown in a message box and not rethrown, so the control may
		/// stay without a query or columns.
		/// </summary>
		public CiselnikFAPrijate()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "cislo";
				DetailField = "nazevPartnera";

				// The cache key differs from the SQL object name passed to Init.
				IDProCache = "cFaPrijatyDoklad";
				AddPopupColumn("cislo", "Číslo faktury", 80);
				AddPopupColumn("nazevPartnera", "Partner", 100);
				Init("cCiselnikFAPrijate");

			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Pobočka
		/// </summary>
		public string Pobocka_id
		{
			get
			{
				return pobocka_id;
			}
			// Unlike the other id properties, null is also passed on to PridejAdditionalParms
			// instead of removing the parameter.
			set
			{
				pobocka_id = value;
				PridejAdditionalParms("pobocka_id",pobocka_id);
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
