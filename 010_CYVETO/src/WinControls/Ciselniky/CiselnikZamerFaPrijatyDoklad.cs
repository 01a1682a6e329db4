/*
 * Lookup control for the cCiselnikZamerFaPrijatyDoklad source, keyed by id and showing kodZameru
 * with nazev as detail. Its popup also lists the total and the spent amounts.
 */
using System.ComponentModel;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikZamerFaPrijatyDoklad : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// There is no try/catch here, so an exception from Init reaches whoever creates the
		/// control.
		/// </summary>
		public CiselnikZamerFaPrijatyDoklad()
		{
			InitializeComponent();

			KeyField = "id";
			DisplayField = "kodZameru";
			DetailField = "nazev";
			IDProCache = "cFaPrijatyDokladISOPRadek";

			AddPopupColumn("kodZameru", "Číslo záměru", 50);
			AddPopupColumn("nazev", "Popis záměru", 150);
			AddPopupColumn("castkaVydaje", "Celkové způsobilé výdaje", 100);
			AddPopupColumn("castkaCerpana", "Vyčerpané výdaje", 100);

			Init("cCiselnikZamerFaPrijatyDoklad");
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		protected override void Dispose( bool disposing )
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
