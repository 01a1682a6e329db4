using System;
using System.Collections;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.CYVETOUtils
{
	/// <summary>
	/// Predek obecnych ciselnikovych prvku filtru, ktere predavaji hodnotu jako dalsi parametr
	/// procedury a umi rozlisit rychly vyber (pospichej). Potomci dodaji vlastni prvek filtru.
	/// </summary>
	public abstract class ObecnyCiselnikWhere : AvUserControl, IWhereAbleControl
	{
		#region IWhereAbleControl
		public abstract string UID { get; set; }
		public abstract string VratVyrazWhere(bool cesky);
		public abstract void RozeberVyraz(string vyraz);
		public abstract void Smaz();
		public abstract string DalsiWhere { get; set; }
		public abstract bool ModAddParams { get; set; }
		public abstract bool VsechnyVyrazy { get; set; }
		public abstract int TopProSimple { get; set; }
		public abstract int TabIndexProSimple { get; set; }
		public abstract int TopProDetail { get; set; }
		public abstract int TabIndexProDetail { get; set; }
		public abstract event EventHandler AfterValueChange;

		/// <summary>
		/// Prida hodnotu prvku do dalsich parametru (bez rychleho vyberu).
		/// </summary>
		public string PridejAddParams(ref Hashtable addp, bool cesky)
		{
			return PridejAddParams(ref addp, cesky, false);
		}
		#endregion

		/// <summary>
		/// Prida hodnotu prvku do dalsich parametru; pospichej = rychly vyber.
		/// </summary>
		public abstract string PridejAddParams(ref Hashtable addp, bool cesky, bool pospichej);
	}
}
