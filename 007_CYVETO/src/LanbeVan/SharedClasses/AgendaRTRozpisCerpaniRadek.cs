/*
 * Returns a fixed SQL fragment that yields bit 1 when the row's isrc.UD_id is non-null and 0
 * otherwise, so the enclosing query must alias a table as isrc.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.LanbeVan.SharedClasses {
	public class AgendaRTRozpisCerpaniRadek {
    public static string VratVyrazDoWheruProSloupecMaRozpisCerpani() {
      return "cast(case when isrc.UD_id is null then 0 else 1 end as bit)";
    }
	}
}
