/*
 * Limits the filter to whole numbers, with its own mask and with comparison operators instead of
 * like.
 */
using System;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru nad celočíselným sloupcem.
	/// </summary>
	public class TextBoxIntWhere : TextBoxWhere
	{
		public TextBoxIntWhere()
		{
			Name = "TextBoxIntWhere";
			NastavMasku("%#10,0O");
		}

		protected override string[] Operatory
		{
			get { return new string[] { "je rovno (=)", "různé (<>)", "větší (>)", "větší nebo rovno (>=)", "menší (<)", "menší nebo rovno (<=)", "mezi (between)", "je prázdný (is null)", "není prázdný (is not null)" }; }
		}

		protected override string HodnotaProSql(string text)
		{
			long hodnota;
			// Spaces are removed before parsing and the number is written without quotes: "1 234"
			// gives 1234. Text that is not a number gives null, and the condition is dropped.
			return long.TryParse(text.Replace(" ", ""), out hodnota) ? hodnota.ToString() : null;
		}

		protected override string TextZHodnoty(string hodnota)
		{
			return hodnota.Trim();
		}
	}
}
