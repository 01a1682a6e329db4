/*
 * Lookup control for the KodyUcel list that sets its key, display and detail columns, four popup
 * columns, and a name built from is_SQLSpPrefix, "eRSPKodyUcel" and is_SQLPostfix.
 */
using System.ComponentModel;

using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Driver pro číselník KódyÚčel
	/// </summary>
	public class CiselnikKodyUcel : ciselnikPredek
	{
		private System.ComponentModel.Container components;

		public CiselnikKodyUcel()
			: base()
		{
			InitializeComponent();
			KeyField = "id";
			DisplayField = "kod";
			DetailField = "nazev";

			// IDProCache is set before Init, which receives the same name with the postfix
			// appended.
			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eRSPKodyUcel";
			AddPopupColumn("kod", "Kód", 50);
			AddPopupColumn("nazev", "Popis", 350);
			AddPopupColumn("kodKapitola", "Kapitola", 50);
			AddPopupColumn("popisKapitola", "Název kapitoly", 350);

			Init(IDProCache + ciselnikPredek.is_SQLPostfix);
		}

		#region kód tvořený návrhářem Windows Forms

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
