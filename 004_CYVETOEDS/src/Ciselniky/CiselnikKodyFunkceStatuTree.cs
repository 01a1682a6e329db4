/*
 * Adds a tree view button to the function-code lookup. Rows link to their parent through
 * eKodyFunkceStatu_ID and show the proStrom column as text. Their icon comes from the ikona
 * column, and vybratelny is the column named for whether a row may be picked.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// CiselnikKodyFunkceStatu s možností zobrazit strom
	/// </summary>
	public class CiselnikKodyFunkceStatuTree : CiselnikKodyFunkceStatu
	{
		public CiselnikKodyFunkceStatuTree() : base()
		{
			AvCiselnik.AddTreeViewButtonParams p = new AvCiselnik.AddTreeViewButtonParams();
			p.Column_id = base.KeyField;
			p.Column_parent_id = "eKodyFunkceStatu_ID";
			p.Column_isSelectAllowed = "vybratelny";
			p.UseRowFilter = true;
			p.Column_text = "proStrom";
			p.Column_imageIndexField = "ikona";
			p.Width = 600;
			p.Pictures = new string[4] {
			"\\EDSImages\\EDS_Kolecko.ico",
			"\\EDSImages\\EDS_Vydaje_Bloky_d.ico",
			"\\EDSImages\\EDS_Vydaje_Okruhy_d.ico", 
			"\\EDSImages\\EDS_Vydaje_Mnozina.ico"};
			base.AddTreeViewButton(p);
		}
	}
}
