using System.ComponentModel;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikOkres.
	/// </summary>
	public class CiselnikOkres : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts showing the name with the label hidden; exceptions are swallowed with no message.
		/// </summary>
		public CiselnikOkres()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "nazev";
				DetailField = "kod";

				//sloupce, které se mají zobrazit ve seznamu číselníku
				AddPopupColumn("nazev", "Okres", 120);
				AddPopupColumn("kod", "Kód", 80);
				PopisekVisible = false;
				//vstupní SQL dotazy
				Init("cOkres");
			}
			catch
			{}

		}

		/// <summary>
		/// Reading the data switches the control to showing the code with the label, and rebuilds
		/// the columns so the code comes first. Remove comes before Add so the columns are not
		/// added twice when this is read again.
		/// </summary>
		public override System.Data.DataView DataProCiselnik
		{
			get
			{
				DisplayField = "kod";
				DetailField = "nazev";
				PopisekVisible = true;
				RemovePopupColumn("kod");
				RemovePopupColumn("nazev");
				AddPopupColumn("kod", "Kód", 80);
				AddPopupColumn("nazev", "Okres", 120);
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
