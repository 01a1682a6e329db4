using System.ComponentModel;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Číselník agend (kód a popis agendy).
	/// </summary>
	public class CiselnikAgenda : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikAgenda()
		{
			InitializeComponent();
			KeyField = "popis";
			DisplayField = "popis";
			DetailField = "kodAgendy";
			PopisekVisible = false;
			JsemVeFiltru = true;

			//vstupní SQL dotazy
			Init("cCiselnikAgenda");

			// sloupce, které se mají zobrazit v seznamu číselníku
			AddPopupColumn("kodAgendy", "Kód agendy", 30);
			AddPopupColumn("popis", "Agenda", 80);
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
