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
			// The Czech form lists the numbers of the centres, the SQL form their keys.
			return VyrazIn(cesky ? InnerMzdrojDat.DisplayField : InnerMzdrojDat.KeyField);
		}

		public override object Clone()
		{
			CiselnikStredisekVyber kopie = new CiselnikStredisekVyber();
			kopie.UID = UID;
			return kopie;
		}
	}
}
