using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Výběr modulů do filtru seznamu volitelných textů (sloupec kodModulu): podmínka "UID in (vybrané kódy modulů)".
	/// </summary>
	public class CiselnikModulWhere : ObecnyMultiselectWhere
	{
		public CiselnikModulWhere()
		{
			if (NotDesignMode)
			{
				NactiSe(new CiselnikModul());
			}
		}

		public override string VratVyrazWhere(bool cesky)
		{
			return VyrazIn(InnerMzdrojDat.KeyField);
		}

		public override object Clone()
		{
			CiselnikModulWhere kopie = new CiselnikModulWhere();
			kopie.UID = UID;
			return kopie;
		}
	}
}
