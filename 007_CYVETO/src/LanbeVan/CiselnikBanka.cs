using System.ComponentModel;

using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan
{
	/// <summary>
	/// Číselník bank (cBanka): kód banky s názvem; řádek nese i sídlo, adresu, kód SWIFT/BIC a
	/// příznak zahraniční banky.
	/// </summary>
	public class CiselnikBanka : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikBanka()
		{
			InitializeComponent();
			KeyField = "id";
			DisplayField = "kodBanky";
			DetailField = "nazev";
			PopisekVisible = false;

			//vstupní SQL dotazy
			Init("cCiselnikBanka");

			// sloupce, které se mají zobrazit v seznamu číselníku
			AddPopupColumn("kodBanky", "Kód", 30);
			AddPopupColumn("nazev", "Název", 80);
		}

		/// <summary>
		/// Nabízet jen banky, ze kterých se importuje kurzovní lístek (parametr importKurzu).
		/// </summary>
		[DefaultValue(false)]
		public bool JenImportKurzu
		{
			get { return GetAdditionalParmsValue_DBBool("importKurzu").ToBoolean(); }
			set
			{
				if (value)
					SetAdditionalParmsValue_DBBool("importKurzu", true);
				else
					SmazAdditionalParms("importKurzu");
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
