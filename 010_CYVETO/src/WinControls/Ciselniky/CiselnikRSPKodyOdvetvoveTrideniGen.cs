using System.Windows.Forms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRSPKodyOdvetvoveTrideniGen:CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRSPKodyOdvetvoveTrideniGen()
		{
			#region nastaveni properities

			// Lookup picker for sector classification codes: stores id, shows the code and its
			// name as detail.
			this.KeyField="id";
			this.IDProCache="cRSPKodyOdvetvoveTrideni"; 
                      
			/*Náhled si můžete vytvořit kombinací textů, které jsou v příslušném popup seznamu (Popup). 
			 * viz heslo <link WhatsThisHelpID.AvControls.AvCiselnik.DisplayField, tady>DisplayField</link>. */
			DisplayField = "kodOdvetvi";
			AddPopupColumn("kodOdvetvi", "Kód odvětví", 80);
			DetailField = "nazev";
			AddPopupColumn("nazev", "Název paragrafu", 80);
        
			// Do systému si zde specifikujete, kterou agendu budete chtít zobrazit.
			Init("cRSPKodyOdvetvoveTrideniAgenda");

			#endregion
		}
        
	}
}
