/*
 * Sets up a lookup keyed on id that shows kod with popis as detail, in two popup columns 80 wide.
 * It is cached as cRSPKodyRozhrani, and Init is called with the same name.
 */
using System.Windows;
using System.Data.SqlClient;
using DevExpress.XtraEditors;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRSPKodyRozhraniGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRSPKodyRozhraniGen()
		{
			KeyField="id";
			IDProCache="cRSPKodyRozhrani";
			DisplayField = "kod"; 
			AddPopupColumn("kod","kod",80);
			DetailField = "popis"; 
			AddPopupColumn("popis","popis",80); 
			Init("cRSPKodyRozhrani");
		}
	}
}
