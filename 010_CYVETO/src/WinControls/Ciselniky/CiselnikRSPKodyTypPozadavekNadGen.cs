/*
 * Configures a lookup over cRSPKodyTypPozadavekNad, keyed by id, showing kod with popis as detail,
 * and calls Init only after all fields and columns are set.
 */
using CYVETO.WinControls.Interfaces;

using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRSPKodyTypPozadavekNadGen : AvCiselnik, AvICiselnik
	{
		public CiselnikRSPKodyTypPozadavekNadGen()
		{
			this.KeyField = "id";
			this.IDProCache = "cRSPKodyTypPozadavekNad";
			this.DisplayField = "kod";
			this.AddPopupColumn("kod", "Kód typu požadavku nad", 80);
			this.DetailField = "popis";
			this.AddPopupColumn("popis", "Popis typu požadavku nad", 80);

			Init("cRSPKodyTypPozadavekNad");
		}
	}
}
