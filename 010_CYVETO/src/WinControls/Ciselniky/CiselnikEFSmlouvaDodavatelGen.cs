using System.Windows.Forms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.CYVETOFramework;

using CYVETO.Prizpusobeni;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.BasicForms;
using CYVETO.XAMLControls.Agendy;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Interfaces;


namespace CYVETO.WinControls.Ciselniky
{
public class CiselnikEFSmlouvaDodavatelGen: CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
{
    public CiselnikEFSmlouvaDodavatelGen()
    {
        #region nastaveni properities

        // Lookup picker for supplier contracts: stores the id column, shows the supplier name and
        // its IČO as detail.
        this.KeyField = "id";
        this.IDProCache = "cEFSmlouva"; 

        /*Náhled si můžete vytvořit kombinací textů, které jsou v příslušném popup seznamu (Popup). 
         * viz heslo <link WhatsThisHelpID.AvControls.AvCiselnik.DisplayField, tady>DisplayField</link>. */
        DisplayField = "dodavatel";
        AddPopupColumn("dodavatel", "Dodavatel", 120);
        DetailField = "ico";
        AddPopupColumn("ico", "IČO", 80);
        
        // Do systému si zde specifikujete, kterou agendu budete chtít zobrazit.
        Init("cEFSmlouvaDodavateleDoCiselniku");

        #endregion
    }
    
}
[MDANameAttribute("CYVETOCiselniky:CiselnikEFSmlouvaDodavatel")]
    public class CiselnikEFSmlouvaDodavatel : CiselnikEFSmlouvaDodavatelGen{ }
}
