using System;
using System.Data;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Výběr více středisek do filtru sestavy. Podmínka je "UID in (vybraná id)".
	/// </summary>
	public class CiselnikStredisekVyber : ObecnyMultiselectWhere
	{
		public CiselnikStredisekVyber()
		{
			if (NotDesignMode)
			{
				NactiSe(new CiselnikStredisko());
			}
		}

		/// <summary>
		/// Vybere všechna střediska.
		/// </summary>
		public void SelectAll()
		{
			OznacVsechny();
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
			// The Czech form lists the numbers of the centres, the SQL form their keys.
			string sloupec = cesky ? InnerMzdrojDat.DisplayField : InnerMzdrojDat.KeyField;
			string seznam = "";
			foreach (DataRow dr in vybrane.Rows)
			{
				seznam += (seznam.Length > 0 ? ", " : "") + "'" + Convert.ToString(dr[sloupec]).Replace("'", "''") + "'";
			}
			return UID + " in (" + seznam + ")";
		}

		public override object Clone()
		{
			CiselnikStredisekVyber kopie = new CiselnikStredisekVyber();
			kopie.UID = UID;
			return kopie;
		}
	}
}
