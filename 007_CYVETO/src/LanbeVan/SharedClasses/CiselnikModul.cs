using System.ComponentModel;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Číselník modulů (kód a popis modulu).
	/// </summary>
	public class CiselnikModul : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikModul()
		{
			InitializeComponent();
			KeyField = "kodModulu";
			DisplayField = "kodModulu";
			DetailField = "popis";
			PopisekVisible = false;
			JsemVeFiltru = true;

			//vstupní SQL dotazy
			Init("cCiselnikModul");

			// sloupce, které se mají zobrazit v seznamu číselníku
			AddPopupColumn("kodModulu", "Kód modulu", 30);
			AddPopupColumn("popis", "Popis", 80);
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
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
