/*
 * Sets up a lookup keyed on id, with cisloSmlouvy as the display field and dodavatel as the detail
 * field. It adds six popup columns, each 80 wide, and uses cEFSmlouva for IDProCache. Init with
 * cEFSmlouvaCiselnik runs only after all of these settings.
 */
using System.Windows;
using System.Data.SqlClient;
using DevExpress.XtraEditors;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikEFSmlouvaCisloSmlouvyGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikEFSmlouvaCisloSmlouvyGen()
		{
			KeyField="id";
			IDProCache="cEFSmlouva";
			DisplayField = "cisloSmlouvy"; 
			AddPopupColumn("cisloSmlouvy","Číslo smlouvy",80);
			DetailField = "dodavatel"; 
			AddPopupColumn("dodavatel","Dodavatel",80); 
			AddPopupColumn("cisPartnera","Číslo partnera",80); 
			AddPopupColumn("kodProjektu","Realizační smlouva",80); 
			AddPopupColumn("variabilniSymbol","Variabilní symbol",80);
			AddPopupColumn("specifickySymbol","Specifický symbol",80);
			Init("cEFSmlouvaCiselnik");
		}
	}
}
