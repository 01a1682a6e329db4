/*
 * Territory code lookup keyed by id. It shows kodUzemi with nazev as detail, and it loads from
 * eKodyUzemi with the SQL prefix and postfix added.
 */
using System;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Driver pro číselník KódyÚzemí (okres / LAU).
	/// </summary>
	public class CiselnikKodyUzemi : ciselnikPredek
	{
		public CiselnikKodyUzemi()
			: base()
		{
			KeyField = "id";
			DisplayField = "kodUzemi";
			DetailField = "nazev";

			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eKodyUzemi";
			AddPopupColumn("kodUzemi", "Kód", 60);
			AddPopupColumn("nazev", "Název", 300);
			Init(IDProCache + ciselnikPredek.is_SQLPostfix);
		}
	}
}
