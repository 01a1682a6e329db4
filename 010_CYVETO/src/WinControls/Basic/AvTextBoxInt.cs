using System;
using System.ComponentModel;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Textové pole pro celé číslo.
	/// </summary>
	public class AvTextBoxInt : AvTextBoxMask
	{
		public AvTextBoxInt()
		{
			Mask = "%#10,0O";
		}

		/// <summary>
		/// Konstruktor s povolenými operátory, přednastaveným operátorem a hodnotou k předvyplnění (viz AvTextBox).
		/// </summary>
		public AvTextBoxInt(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni)
			: base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
			Mask = "%#10,0O";
			if (_hodnotaKPredvyplneni != null && _hodnotaKPredvyplneni != "null")
			{
				Text = _hodnotaKPredvyplneni;
			}
		}

		/// <summary>
		/// Zadané číslo; null, když pole není vyplněno číslem.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int? Hodnota
		{
			get
			{
				int hodnota;
				if (int.TryParse(Text.Replace(" ", ""), out hodnota))
				{
					return hodnota;
				}
				return null;
			}
			set { Text = value == null ? "" : value.Value.ToString(); }
		}
	}
}
