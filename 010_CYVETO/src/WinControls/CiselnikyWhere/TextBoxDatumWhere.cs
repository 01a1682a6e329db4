using System;
using System.Globalization;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru nad sloupcem s datem (zadání dd.MM.yyyy, v SQL 'yyyyMMdd').
	/// </summary>
	public class TextBoxDatumWhere : TextBoxWhere
	{
		public TextBoxDatumWhere()
		{
			Name = "TextBoxDatumWhere";
			NastavMasku("##.##.####");
		}

		protected override string[] Operatory
		{
			get { return new string[] { "je rovno (=)", "různé (<>)", "po (>)", "od (>=)", "před (<)", "do (<=)", "mezi (between)", "je prázdný (is null)", "není prázdný (is not null)" }; }
		}

		protected override string HodnotaProSql(string text)
		{
			DateTime datum;
			if (DateTime.TryParseExact(text.Trim(), "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
			{
				return "'" + datum.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
			}
			return null;
		}

		protected override string TextZHodnoty(string hodnota)
		{
			DateTime datum;
			if (DateTime.TryParseExact(hodnota.Trim().Trim('\''), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
			{
				return datum.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
			}
			return hodnota.Trim().Trim('\'');
		}
	}
}
