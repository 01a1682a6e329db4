using System;
using System.Globalization;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru nad číselným sloupcem s desetinnými místy.
	/// </summary>
	public class TextBoxDecimalWhere : TextBoxWhere
	{
		public TextBoxDecimalWhere()
		{
			Name = "TextBoxDecimalWhere";
			NastavMasku("%#15,2O");
		}

		protected override string[] Operatory
		{
			get { return new string[] { "je rovno (=)", "různé (<>)", "větší (>)", "větší nebo rovno (>=)", "menší (<)", "menší nebo rovno (<=)", "mezi (between)", "je prázdný (is null)", "není prázdný (is not null)" }; }
		}

		/// <summary>
		/// Číslo v apostrofech s desetinnou čárkou ('12,5'); FilterSluzby.ConvertGridSyntaxToSQLWhere z něj dělá 12.5.
		/// </summary>
		protected override string HodnotaProSql(string text)
		{
			decimal hodnota;
			string cislo = text.Replace(" ", "").Replace(".", ",");
			if (decimal.TryParse(cislo, NumberStyles.Number, new CultureInfo("cs-CZ"), out hodnota))
			{
				return "'" + hodnota.ToString(new CultureInfo("cs-CZ")) + "'";
			}
			return null;
		}

		protected override string TextZHodnoty(string hodnota)
		{
			return hodnota.Trim().Trim('\'').Replace(".", ",");
		}
	}
}
