using System;
using System.Collections;
using System.Windows.Forms;

namespace CYVETO
{
	/// <summary>
	/// Hlavni okno aplikace, jak ho vidi seznam spustenych agend.
	/// </summary>
	public interface IMainMdiContainer
	{
		/// <summary>
		/// Prida polozku do hlavniho menu aplikace.
		/// </summary>
		void PrihodItemDoMenu(object mi);

		/// <summary>
		/// Umisti prvek seznamu spustenych agend do hlavniho okna.
		/// </summary>
		void UmistiDoCtrlProSpusteneAgendy(Control ctrl);

		/// <summary>
		/// Vrati otevrena zavisla okna agend (okno -> agenda).
		/// </summary>
		Hashtable VratZavisleFormyAgend();
	}
}
