using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Výběr agend do filtru seznamu volitelných textů (sloupec popisAgenda): podmínka "UID in (vybrané názvy agend)".
	/// </summary>
	public class CiselnikAgendaWhere : ObecnyMultiselectWhere
	{
		public CiselnikAgendaWhere()
		{
			if (NotDesignMode)
			{
				NactiSe(new CiselnikAgenda());
			}
		}

		public override string VratVyrazWhere(bool cesky)
		{
			return VyrazIn(InnerMzdrojDat.KeyField);
		}

		public override object Clone()
		{
			CiselnikAgendaWhere kopie = new CiselnikAgendaWhere();
			kopie.UID = UID;
			return kopie;
		}
	}
}
