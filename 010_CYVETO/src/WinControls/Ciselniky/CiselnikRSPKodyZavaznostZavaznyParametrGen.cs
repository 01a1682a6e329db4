/*
 * Sets up a lookup keyed on id that displays kod with popis as detail, adding both as popup
 * columns 80 wide with longer captions. It ends with Init under the same name used for IDProCache.
 */
using System.Windows;
using System.Data.SqlClient;
using DevExpress.XtraEditors;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRSPKodyZavaznostZavaznyParametrGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		public CiselnikRSPKodyZavaznostZavaznyParametrGen()
		{
			KeyField="id";
			IDProCache="cRSPKodyZavaznostZavaznyParametr";
			DisplayField = "kod"; 
			AddPopupColumn("kod","Kód závaznosti závazného parametru",80);
			DetailField = "popis"; 
			AddPopupColumn("popis","Popis závaznosti závazného parametru",80); 
			Init("cRSPKodyZavaznostZavaznyParametr");
		}
	}
}
