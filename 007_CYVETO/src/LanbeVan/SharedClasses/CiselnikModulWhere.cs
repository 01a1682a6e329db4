using System;
using System.Data;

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
			if (UID == null)
			{
				return null;
			}
			DataTable vybrane = GetSelectedRows();
			if (vybrane == null || vybrane.Rows.Count == 0)
			{
				return null;
			}
			string seznam = "";
			foreach (DataRow dr in vybrane.Rows)
			{
				seznam += (seznam.Length > 0 ? ", " : "") + "'" + Convert.ToString(dr[InnerMzdrojDat.KeyField]).Replace("'", "''") + "'";
			}
			return UID + " in (" + seznam + ")";
		}

		public override object Clone()
		{
			CiselnikModulWhere kopie = new CiselnikModulWhere();
			kopie.UID = UID;
			return kopie;
		}
	}
}
