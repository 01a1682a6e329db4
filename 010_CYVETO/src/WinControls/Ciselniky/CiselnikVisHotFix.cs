/*
 * Configures a lookup over "cVisHotFix" keyed by id, showing nazev with popis as detail and cached
 * under the same name; with no try block, setup exceptions propagate to the caller.
 */
using CYVETO.WinControls.Basic;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.Prizpusobeni;
using CYVETO.Sys.XamlPrizpusobeni;

namespace CYVETO.WinControls.Ciselniky
{
  [MDAName("CYVETOCiselniky:CiselnikVisHotFix")]
	public class CiselnikVisHotFix : CYVETO.WinControls.Custom.AvCiselnik, AvICiselnik
	{
		public CiselnikVisHotFix()
		{
      KeyField = "id";
      IDProCache = "cVisHotFix";
      DisplayField = "nazev";
      AddPopupColumn("nazev", "nazev", 80);
      DetailField = "popis";
      AddPopupColumn("popis", "popis", 80);
      Init("cVisHotFix");
		}
  }
}
