using System;
using System.Data;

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
			CiselnikAgendaWhere kopie = new CiselnikAgendaWhere();
			kopie.UID = UID;
			return kopie;
		}
	}
}
