/*
 * Limits the filter to dates. The masked boxes hold eight digits, which HodnotaProSql turns into a
 * quoted 'dd.MM.yyyy 0:00:00' literal and TextZHodnoty turns back into digits for the box.
 */
using System;
using System.Globalization;

namespace CYVETO.WinControls.CiselnikyWhere
{
	/// <summary>
	/// Prvek filtru nad sloupcem s datem (pole s maskou vrací číslice ddMMyyyy, ve výrazu 'dd.MM.yyyy 0:00:00',
	/// jak ho čtou FilterSluzby.ConvertGridSyntaxToSQLWhere a ConvertToDateTimeGridSyntax).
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
			if (DateTime.TryParseExact(text.Trim(), new string[] { "ddMMyyyy", "dd.MM.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
			{
				// The parsed value has no time part, so "H:mm:ss" always writes 0:00:00. Input
				// that fits neither format gives null, and the condition is dropped.
				return "'" + datum.ToString("dd.MM.yyyy H:mm:ss", CultureInfo.InvariantCulture) + "'";
			}
			return null;
		}

		protected override string TextZHodnoty(string hodnota)
		{
			DateTime datum;
			// Both formats accept a one-digit day and month as they may be stored. A value that
			// cannot be parsed comes back without its quotes but otherwise unchanged.
			if (DateTime.TryParseExact(hodnota.Trim().Trim('\''), new string[] { "d.M.yyyy H:mm:ss", "d.M.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out datum))
			{
				return datum.ToString("ddMMyyyy", CultureInfo.InvariantCulture);
			}
			return hodnota.Trim().Trim('\'');
		}
	}
}
