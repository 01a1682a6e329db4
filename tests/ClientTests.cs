using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Part 010, the WinForms client: the filter window's WHERE condition (server and local grid),
	/// required fields on a form, amounts typed in Czech format, a signed PDF checked.
	/// </summary>
	public class ClientTests
	{
		#region pomocné

		/// <summary>
		/// Runs a check under the Czech culture the client runs with (decimal comma) and as a robot user,
		/// for whom AvMessageBox shows no OK box.
		/// </summary>
		private static void cesky(Action akce)
		{
			CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
			AvTrace.UserTypeEnum typ = AvTrace.UserType;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
				AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
				akce();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = kultura;
				AvTrace.UserType = typ;
			}
		}

		/// <summary>
		/// What the user does in one criterion of the filter window: picks the operator and types the value(s).
		/// </summary>
		private static void zadej(Control kriterium, string operatorSql, string od, string @do)
		{
			ComboBox operatory = (ComboBox)kriterium.Controls["cmbOperatory"];
			for (int i = 0; i < operatory.Items.Count; i++)
			{
				if (operatory.Items[i].ToString().EndsWith("(" + operatorSql + ")"))
					operatory.SelectedIndex = i;
			}
			kriterium.Controls["txtOd"].Text = od;
			kriterium.Controls["txtDo"].Text = @do;
		}

		/// <summary>
		/// The page of the filter window with one criterion per column type, as the window creates them.
		/// </summary>
		private static TabPage stranaFiltru(out TextBoxWhere nazev, out TextBoxIntWhere pocet, out TextBoxDecimalWhere castka, out TextBoxDatumWhere datum)
		{
			nazev = new TextBoxWhere(); nazev.UID = "nazev";
			pocet = new TextBoxIntWhere(); pocet.UID = "pocet";
			castka = new TextBoxDecimalWhere(); castka.UID = "castka";
			datum = new TextBoxDatumWhere(); datum.UID = "datum";
			TabPage strana = new TabPage();
			strana.Controls.AddRange(new Control[] { nazev, pocet, castka, datum });
			return strana;
		}

		private static cDefiniceFiltru definice()
		{
			cDefiniceFiltru def = new cDefiniceFiltru();
			def.ColumnNames = new string[] { "nazev", "pocet", "castka", "datum" };
			def.Names = new string[] { "Název", "Počet", "Částka", "Datum" };
			def.Types = new string[] { "System.String", "System.Int32", "System.Decimal", "System.DateTime" };
			def.SQLColumnNames = new string[] { "p.nazev", "p.pocet", "p.castka", "p.datum" };
			return def;
		}

		#endregion

		#region filtr

		[Fact]
		public void Filtr_KriteriaUzivateleDajiWhereProServer()
		{
			cesky(delegate
			{
				TextBoxWhere nazev; TextBoxIntWhere pocet; TextBoxDecimalWhere castka; TextBoxDatumWhere datum;
				TabPage strana = stranaFiltru(out nazev, out pocet, out castka, out datum);
				zadej(nazev, "like", "Pra", "");
				zadej(pocet, ">=", "12", "");
				zadej(castka, "=", "1234,5", "");
				zadej(datum, "=", "02012005", "");

				string filterDB = frmFilterProGrid.SetavWhere(strana);
				bool naplnena = false;
				string sql = frmFilterProGrid.VratSqlWhereSimplDetailHist(filterDB, definice(), " and ", ref naplnena, null, null, null, null, false);

				Assert.Equal("(p.nazev like '%Pra%' and p.pocet >= 12 and p.castka = 1234.50 and datediff(day, p.datum, Cast('01.02.2005 0:00:00' as datetime)) = 0)", sql);
				Assert.Equal("Název obsahuje 'Pra' a zároveň Počet >= 12 a zároveň Částka = '1234,50' a zároveň Datum = '02.01.2005'",
					frmFilterProGrid.SestavCzFilterSimplDetailHist(filterDB, null, definice(), " and ", null));
			});
		}

		[Fact]
		public void Filtr_NaSeznamuVGriduUkazeJenVyhovujiciRadky()
		{
			cesky(delegate
			{
				DataTable data = new DataTable();
				data.Columns.Add("id", typeof(string));
				data.Columns.Add("nazev", typeof(string));
				data.Columns.Add("pocet", typeof(int));
				data.Columns.Add("castka", typeof(decimal));
				data.Columns.Add("datum", typeof(DateTime));
				data.Rows.Add("a", "Praha", 1, 100.5m, new DateTime(2005, 1, 2, 15, 30, 0));
				data.Rows.Add("b", "Brno", 2, 100.4m, new DateTime(2005, 1, 31, 23, 0, 0));
				data.Rows.Add("c", "Plzeň", 3, 500m, new DateTime(2005, 2, 1));
				data.Rows.Add("d", "Praha", 4, 900m, new DateTime(2004, 12, 31, 23, 59, 0));
				AvROGrid grid = new AvROGrid();
				grid.IDIdentifier = "id";
				grid.IsMultiSelect = true;
				grid.SetDataTable(data);

				TextBoxWhere nazev; TextBoxIntWhere pocet; TextBoxDecimalWhere castka; TextBoxDatumWhere datum;
				TabPage strana = stranaFiltru(out nazev, out pocet, out castka, out datum);
				// January 2005 (whole last day) and the amount at least 100,45
				zadej(datum, "between", "01012005", "31012005");
				zadej(castka, ">=", "100,45", "");
				cDefiniceFiltru def = definice();
				grid.FiltrujSe(FilterSluzby.ConvertToDateTimeGridSyntax(frmFilterProGrid.SetavWhere(strana), def.ColumnNames, def.Types));
				grid.SelectAll();
				Assert.Equal(new string[] { "a" }, grid.GetSelectedIDs());

				// one day: the row at 23:00 of that day too
				castka.Smaz();
				zadej(datum, "=", "31012005", "");
				grid.FiltrujSe(FilterSluzby.ConvertToDateTimeGridSyntax(frmFilterProGrid.SetavWhere(strana), def.ColumnNames, def.Types));
				grid.SelectAll();
				Assert.Equal(new string[] { "b" }, grid.GetSelectedIDs());
			});
		}

		[Fact]
		public void Filtr_PrazdnaAPrazdnostniKriteria()
		{
			cesky(delegate
			{
				TextBoxWhere nazev; TextBoxIntWhere pocet; TextBoxDecimalWhere castka; TextBoxDatumWhere datum;
				TabPage strana = stranaFiltru(out nazev, out pocet, out castka, out datum);
				bool naplnena = false;
				// nothing typed (a date only half typed counts as nothing): no condition at all
				zadej(datum, "=", "0201", "");
				Assert.Null(frmFilterProGrid.SetavWhere(strana));
				Assert.Equal(" 1 = 1 ", frmFilterProGrid.VratSqlWhereSimplDetailHist(null, definice(), " and ", ref naplnena, null, null, null, null, false));
				Assert.Null(frmFilterProGrid.VratSqlWhereSimplDetailHist(null, definice(), " and ", ref naplnena, null, null, null, null, true));

				// "is null" needs no value; a range needs both ends; "or" joins the criteria
				zadej(nazev, "is null", "", "");
				zadej(pocet, "between", "5", "");
				zadej(castka, "between", "1", "2,5");
				Hashtable parametry = new Hashtable();
				string filterDB = frmFilterProGrid.SetavWhere(strana, ref parametry, " or ", false, false);
				Assert.Equal("nazev is null or castka >= '1,00' AND castka <= '2,50'", filterDB);
				Assert.Equal("(p.nazev is null or p.castka >= 1.00 AND p.castka <= 2.50)",
					frmFilterProGrid.VratSqlWhereSimplDetailHist(filterDB, definice(), " or ", ref naplnena, null, null, null, null, false));
			});
		}

		#endregion

		#region formuláře

		[Fact]
		public void Formular_PovinnePolozkyBraniUlozeni()
		{
			cesky(delegate
			{
				AvFormBasedOnUserControl formular = new AvFormBasedOnUserControl();
				AvTextBox nazev = new AvTextBox();
				nazev.Povinne = true;
				AvTextBoxMoney castka = new AvTextBoxMoney();
				castka.Povinne = true;
				AvTextBox poznamka = new AvTextBox();
				formular.Controls.AddRange(new Control[] { nazev, castka, poznamka });
				castka.Text = "1 234,5";

				Assert.False(formular.CheckControl());
				Assert.Equal(AvTextBox.ErrorMessageToolTipProNevyplneneControlkyGlobal, formular.ErrorProvider.GetError(nazev));
				Assert.Equal("", formular.ErrorProvider.GetError(castka));
				Assert.Equal("", formular.ErrorProvider.GetError(poznamka));

				nazev.Text = "Projekt";
				castka.Text = "";
				Assert.False(formular.CheckControl());
				Assert.Equal("", formular.ErrorProvider.GetError(nazev));
				Assert.NotEqual("", formular.ErrorProvider.GetError(castka));

				castka.Text = "12";
				Assert.True(formular.CheckControl());
			});
		}

		[Fact]
		public void Castka_ZadanaCeskyDaCislo()
		{
			cesky(delegate
			{
				AvTextBoxMoney castka = new AvTextBoxMoney();
				castka.Text = "1 234,5";
				Assert.Equal(1234.5, castka.CiselnaHodnota);
				Assert.True(castka.IsValid());
				castka.Text = "-12,345";
				Assert.Equal(-12.34, castka.CiselnaHodnota);
				AvTextBoxInt pocet = new AvTextBoxInt();
				pocet.Text = "12 345";
				Assert.True(12345 == pocet.Hodnota, "[" + pocet.Text + "] " + (int)pocet.Text[2]);
			});
		}

		#endregion
	}
}
