using System;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Argumenty změny výběru: čísla vybraných řádků.
	/// </summary>
	public class SelectionChangedArgs : EventArgs
	{
		private int[] vybraneRadky;

		public SelectionChangedArgs(int[] vybraneRadky)
		{
			this.vybraneRadky = vybraneRadky;
		}

		public int[] VybraneRadky
		{
			get { return vybraneRadky; }
		}
	}
}
