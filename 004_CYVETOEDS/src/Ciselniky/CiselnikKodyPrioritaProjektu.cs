/*
 * Lookup of project priority codes keyed by id. It shows kodPrioritaProjektu with popis as detail,
 * and it loads from eKodyPrioritaProjektu with the SQL prefix and postfix added.
 */
using System;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Driver pro číselník KódyPrioritaProjektu.
	/// </summary>
	public class CiselnikKodyPrioritaProjektu : ciselnikPredek
	{
		public CiselnikKodyPrioritaProjektu()
			: base()
		{
			KeyField = "id";
			DisplayField = "kodPrioritaProjektu";
			DetailField = "popis";

			IDProCache = ciselnikPredek.is_SQLSpPrefix + "eKodyPrioritaProjektu";
			AddPopupColumn("kodPrioritaProjektu", "Kód", 60);
			AddPopupColumn("popis", "Popis", 300);
			Init(IDProCache + ciselnikPredek.is_SQLPostfix);
		}
	}
}
