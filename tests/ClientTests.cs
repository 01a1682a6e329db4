using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Mail;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sys;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Crypto.UI;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Filter;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Part 010, the WinForms client: the filter window's WHERE condition (server and local grid),
	/// required fields on a form, amounts typed in Czech format, a signed PDF checked. The filter's saved
	/// criteria and a list's saved column order are user settings, so a user is logged in.
	/// </summary>
	public class ClientTests : IClassFixture<PrihlasenaSession>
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
		/// The page of the filter window with one criterion per column type, the ones the window creates
		/// for text, whole-number, decimal and date columns (frmFilterProGrid.vratControlProFilter).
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

		private static DataTable seznam()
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
			data.Rows.Add("e", "Ostrava", 5, 50m, new DateTime(2005, 1, 15));
			return data;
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

		/// <summary>
		/// A decimal criterion's comma becomes the server's dot, but the comma typed in a text criterion stays.
		/// </summary>
		[Fact]
		public void Filtr_CarkaVTextuZustaneVeWhereProServer()
		{
			cesky(delegate
			{
				TextBoxWhere nazev; TextBoxIntWhere pocet; TextBoxDecimalWhere castka; TextBoxDatumWhere datum;
				TabPage strana = stranaFiltru(out nazev, out pocet, out castka, out datum);
				zadej(nazev, "like", "Šroub 6,3", "");
				zadej(castka, "=", "1234,5", "");

				bool naplnena = false;
				Assert.Equal("(p.nazev like '%Šroub 6,3%' and p.castka = 1234.50)",
					frmFilterProGrid.VratSqlWhereSimplDetailHist(frmFilterProGrid.SetavWhere(strana), definice(), " and ", ref naplnena, null, null, null, null, false));
			});
		}

		[Fact]
		public void Filtr_NaSeznamuVGriduUkazeJenVyhovujiciRadky()
		{
			cesky(delegate
			{
				DataTable data = seznam();
				AvROGrid grid = new AvROGrid();
				grid.IDIdentifier = "id";
				grid.IsMultiSelect = true;
				grid.SetDataTable(data);

				TextBoxWhere nazev; TextBoxIntWhere pocet; TextBoxDecimalWhere castka; TextBoxDatumWhere datum;
				TabPage strana = stranaFiltru(out nazev, out pocet, out castka, out datum);
				// January 2005 (its last day whole) and the amount at least 100,40
				zadej(datum, "between", "01012005", "31012005");
				zadej(castka, ">=", "100,4", "");
				cDefiniceFiltru def = definice();
				string vyraz = FilterSluzby.ConvertToDateTimeGridSyntax(frmFilterProGrid.SetavWhere(strana), def.ColumnNames, def.Types);
				// a bad expression fails here, not in the grid's error window
				new DataView(data).RowFilter = vyraz;
				grid.FiltrujSe(vyraz);
				grid.SelectAll();
				string[] vybrane = grid.GetSelectedIDs();
				Array.Sort(vybrane);
				Assert.Equal(new string[] { "a", "b" }, vybrane);

				// one day: the row at 15:30 of that day too
				castka.Smaz();
				zadej(datum, "=", "02012005", "");
				grid.FiltrujSe(FilterSluzby.ConvertToDateTimeGridSyntax(frmFilterProGrid.SetavWhere(strana), def.ColumnNames, def.Types));
				grid.SelectAll();
				Assert.Equal(new string[] { "a" }, grid.GetSelectedIDs());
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

				// a saved filter opened again shows the same criteria
				zadej(datum, "between", "01012005", "31012005");
				foreach (TextBoxWhere kriterium in new TextBoxWhere[] { castka, datum })
				{
					TextBoxWhere znovu = (TextBoxWhere)kriterium.Clone();
					znovu.RozeberVyraz(kriterium.VratVyrazWhere(false));
					Assert.Equal(kriterium.VratVyrazWhere(false), znovu.VratVyrazWhere(false));
				}
			});
		}

		/// <summary>
		/// Vybrat > Importovat: a criterion of a file of exported criteria, ticked in its Importovat cell,
		/// is imported on OK into the agenda's saved criteria.
		/// </summary>
		[Fact]
		public void Filtr_ImportZaskrtnutehoKriteria()
		{
			cesky(delegate
			{
				string agenda = "Test_" + Guid.NewGuid().ToString("N");
				DataTable soubor = new DataTable("criteria");
				foreach (string sloupec in new string[] { "SQLObjectName", "nazevNadrizAgendy", "datumExportu", "nazev", "vyraz",
					"celyCSVyraz", "sqlPodSeznamVyraz", "podSeznamVyraz", "podSeznamNazev", "isDefault", "logicOperator", "isCount" })
					soubor.Columns.Add(sloupec);
				soubor.Rows.Add(agenda, "Projekty", "13.12.2026", "Obec Praha", "obec = 'Praha'", "Obec = 'Praha'", "", "", "", "False", " and ", "True");
				frmImportKriterii import = new frmImportKriterii();
				import.NastavTablu(soubor);
				System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer();
				casovac.Tick += delegate
				{
					casovac.Stop();
					// a click on the check box, then OK
					AvGridView grid = (AvGridView)Okna.najdi(import, typeof(AvGridView));
					System.Drawing.Rectangle bunka = grid.GetCellDisplayRectangle(grid.Columns["importovatAnebSemSTim"].Index, 0, false);
					MouseEventArgs mys = new MouseEventArgs(MouseButtons.Left, 1, bunka.X + bunka.Width / 2, bunka.Y + bunka.Height / 2, 0);
					foreach (string udalost in new string[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
						typeof(DataGridView).GetMethod(udalost, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { mys });
					import.btnOK.PerformClick();
					if (import.Thisform.Visible) import.Thisform.Close();
				};
				casovac.Start();
				import.ShowAsDialog();
				Assert.True(new cSeznamKriterii(agenda).FindIndex("Obec Praha", false) > -1);
			});
		}

		/// <summary>
		/// Pokročilý výběr > Uložit: two advanced criteria saved into the filter's list of criteria
		/// and read back as the filter reads them, each turned into its WHERE as Seznam kritérií > Spustit
		/// does, filter the rows of all their own conditions.
		/// </summary>
		[Fact]
		public void Filtr_UlozenyPokrocilyVyberSeVratiSeVsemiPodminkami()
		{
			string agenda = "Test_" + Guid.NewGuid().ToString("N");
			cSeznamKriterii kriteria = new cSeznamKriterii(agenda);
			eP_Solution.WinControls.KomExtender.EP_Solution ep = new eP_Solution.WinControls.KomExtender.EP_Solution();
			ep.InsertNextCondition("Počet >= 2", "pocet >= 2", "pocet", "and");
			ep.InsertNextCondition("Název = 'Praha'", "nazev = 'Praha'", "nazev", "and");
			kriteria.UlozFilter("Praha", ep.SaveToString(), ep.VratWhere(true), "False", agenda, "-", "True", null);
			ep.Clean();
			ep.InsertNextCondition("Částka < 100", "castka < 100", "castka", "and");
			kriteria.UlozFilter("Levné", ep.SaveToString(), ep.VratWhere(true), "False", agenda, "-", "True", null);

			kriteria = new cSeznamKriterii(agenda);
			Func<string, string> radky = delegate(string nazev)
			{
				DataView v = new DataView(seznam(), ep.VratVyrazZeStringu(kriteria.Vyrazy[kriteria.FindIndex(nazev)].ToString()), "id", DataViewRowState.CurrentRows);
				List<string> ret = new List<string>();
				foreach (DataRowView r in v) ret.Add(r["id"].ToString());
				return string.Join(",", ret);
			};
			Assert.Equal("d", radky("Praha"));
			Assert.Equal("e", radky("Levné"));
		}

		/// <summary>
		/// Pokročilý výběr > Uložit a Spustit: the filter's list of criteria makes the saved one,
		/// found by its name (fillGridDataTable, AvRWGrid2.SelectRows), the row that Spustit runs, also when
		/// it is not the first.
		/// </summary>
		[Fact]
		public void Filtr_UlozeneKriteriumJeAktualnimRadkemSeznamu()
		{
			AvRWGrid2 grid = new AvRWGrid2();
			grid.AddMetaDataInfo("name", "Název výběru", true, null);
			DataTable kriteria = new DataTable("criteria");
			kriteria.Columns.Add("name", typeof(string));
			kriteria.Columns.Add("criteria", typeof(string));
			grid.SetDataTable(kriteria);
			kriteria.Rows.Add("Praha", "nazev = 'Praha'");
			kriteria.Rows.Add("Levné", "castka < 100");

			Assert.Equal(1, grid.SelectRows("name", "Levné"));
			Assert.Equal("Levné", grid.CurrentDataRow["name"]);
		}

		/// <summary>
		/// Vybrat > Exportovat: the name the save dialog offers holds the date (14.12.2026) and ends with ".sec";
		/// saved under it (here in a folder of the test's own), the file is one that Importovat, which lists
		/// *.sec, shows.
		/// </summary>
		[Fact]
		public void Filtr_ExportKriteriiPodNabizenymJmenem()
		{
			cesky(delegate
			{
				string agenda = "Test_" + Guid.NewGuid().ToString("N");
				cSeznamKriterii kriteria = new cSeznamKriterii(agenda);
				kriteria.PridejKriterium("Obec Praha", "obec = 'Praha'", "Obec = 'Praha'", "", "", "", "False", " and ", "True");
				string slozka = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(slozka);
				// Mono's save dialog opens in the Desktop folder and, where that is missing (a new machine),
				// stops at its own message "... does not exist" before the offered name is saved
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
				string nabidnuto = null;
				System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer();
				casovac.Tick += delegate
				{
					Form dialog = new List<Form>(Okna.vsechnyFormy()).Find(f => f.Visible && f.Text == "Export uložených kriterií" && f.AcceptButton != null);
					if (dialog == null) return;
					casovac.Stop();
					foreach (ComboBox c in vsechnyPrvky<ComboBox>(dialog))
					{
						if (!c.Text.StartsWith("LanbeVan, export. kriteria - ")) continue;
						nabidnuto = c.Text;
						// the offered name in a folder of the test's own
						c.Text = Path.Combine(slozka, nabidnuto);
					}
					// Save, as the user clicks it
					dialog.AcceptButton.PerformClick();
				};
				casovac.Start();
				frmImportKriterii.ExportujKriteria(new string[] { "Obec Praha" }, kriteria, agenda, "Projekty");
				casovac.Stop();

				Assert.Equal("LanbeVan, export. kriteria - " + Enviroment.ServerInfo.Now.ToString("dd.MM.yyyy") + ", admin.sec", nabidnuto);
				Assert.Equal(new string[] { Path.Combine(slozka, nabidnuto) }, Directory.GetFiles(slozka, "*.sec"));
				Directory.Delete(slozka, true);
			});
		}

		private static List<T> vsechnyPrvky<T>(Control kde) where T : Control
		{
			List<T> prvky = new List<T>();
			foreach (Control c in kde.Controls)
			{
				if (c is T) prvky.Add((T)c);
				prvky.AddRange(vsechnyPrvky<T>(c));
			}
			return prvky;
		}

		#endregion

		#region seznam

		[Fact]
		public void Seznam_SerazenyPodleUlozenehoPoradiAHledani()
		{
			AvROGrid grid = new AvROGrid();
			grid.IDIdentifier = "id";
			// the list sets the user's saved order before its data arrive
			grid.SetSortOrder(new string[] { "castka" }, new ColumnSortOrder[] { ColumnSortOrder.Desc });
			grid.SetDataTable(seznam());

			Assert.Equal("castka Desc", grid.GetSort());
			// typing "pr" finds the first Praha in the shown order
			Assert.True(grid.SelectRows("nazev", "pr") > -1);
			Assert.Equal("d", grid.CurrentDataRow["id"]);
			Assert.Equal(-1, grid.SelectRows("nazev", "olomouc"));
		}

		/// <summary>
		/// A list's column order saved on close (name=position among the shown columns) comes back on the
		/// next start, the data's columns that the list does not show (id) standing before them.
		/// </summary>
		[Fact]
		public void Seznam_UlozenePoradiSloupcuSeVrati()
		{
			string uid = "Test_" + Guid.NewGuid().ToString("N");
			AvClientUserConfigSingl.SetProperty("AvSeznamColumnsSettings\\" + uid + "\\ColumnsVisibleIndex", "nazev=0|datum=2|pocet=1|castka=3");
			AvROGrid grid = new AvROGrid();
			grid.ColumnMapping(new string[] { "datum", "nazev", "pocet", "castka" }, new string[] { "Datum", "Název", "Počet", "Částka" });
			grid.SetDataTable(seznam());
			grid.UpravSloupce();
			grid.ReadOptionFromXML(uid);

			List<DataGridViewColumn> zobrazene = new List<DataGridViewColumn>();
			foreach (DataGridViewColumn sloupec in ((DataGridView)Okna.najdi(grid, typeof(DataGridView))).Columns)
				if (sloupec.Visible) zobrazene.Add(sloupec);
			zobrazene.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
			Assert.Equal(new string[] { "Název", "Počet", "Datum", "Částka" }, zobrazene.ConvertAll(s => s.HeaderText).ToArray());
		}

		/// <summary>
		/// While an agenda's data load and are processed its commands are off; once both end they are on
		/// again, except the one its menu defines as off.
		/// </summary>
		[Fact]
		public void Seznam_PrikazyPoNacitaniAZpracovaniZnovuZapnute()
		{
			string uid = "Test_" + Guid.NewGuid().ToString("N");
			AvSeznamMenu menu = new AvSeznamMenu(null);
			AvSeznamMenu.Item pridat = new AvSeznamMenu.Item("PRIDAT", "Přidat", "Přidat záznam");
			AvSeznamMenu.Item smazat = new AvSeznamMenu.Item("SMAZAT", "Smazat", "Smazat záznam");
			smazat.SetPropertyEnabled(false);
			menu.SetItems(pridat, smazat);
			using (CYVETO.WinControls.Agendy.AvFramesSeznamDetail sd = new CYVETO.WinControls.Agendy.AvFramesSeznamDetail())
			{
				sd.UID = uid;
				sd.ControlProAddToToolbar = new Panel();
				sd.AddToGridMenu(menu, uid);

				sd.NastavProbihaZpracovaniDat(true, "načítání", true);
				Assert.False(pridat.Enabled);
				sd.NastavProbihaZpracovaniDat(true, "zpracování", true);
				sd.NastavProbihaZpracovaniDat(false, null, true);
				Assert.True(pridat.Enabled);
				Assert.False(smazat.Enabled);
			}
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

		/// <summary>
		/// A bank account and its IBAN checked together (ClientFunction.KontrolaBankovniUcet_IBAN): a wrong
		/// account is refused even when the IBAN beside it is right.
		/// </summary>
		[Fact]
		public void Formular_SpatnyUcetSeSpravnymIbanNeprojde()
		{
			cesky(delegate
			{
				Assert.True(CYVETO.WinControls.Utils.ClientFunction.KontrolaBankovniUcet_IBAN("19-2000145399", "CZ6508000000192000145399"));
				Assert.False(CYVETO.WinControls.Utils.ClientFunction.KontrolaBankovniUcet_IBAN("19-2000145398", "CZ6508000000192000145399"));
			});
		}

		/// <summary>
		/// A label as the designers size it, lower than a line of Mono's font (13 px), shows its caption, and
		/// a caption wider than its label keeps its end on the one line the label has (the user clipboard's
		/// "Ctrl + F11" showed "Ctrl +"). Read off the screen: DrawToBitmap draws nothing under Mono.
		/// </summary>
		[Fact]
		public void Popisek_NizsiNezRadekPismaUkazeSvujText()
		{
			CYVETO.WinControls.Basic.AvLabel cislo = new CYVETO.WinControls.Basic.AvLabel();
			cislo.SetBounds(16, 16, 80, 13);
			cislo.Text = "Číslo uživatele:";
			CYVETO.WinControls.Basic.AvLabel klavesa = new CYVETO.WinControls.Basic.AvLabel();
			klavesa.SetBounds(16, 40, 54, 16);
			klavesa.Text = "Ctrl + F11";
			using (Form okno = new Form())
			{
				okno.Controls.AddRange(new Control[] { cislo, klavesa });
				okno.Show();
				// Xvfb's screen is black until the window is drawn
				for (int i = 0; i < 100 && tmaveBody(okno, okno.ClientSize.Width - 20) > 0; i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.NotEqual(0, tmaveBody(cislo, 0));
				Assert.NotEqual(0, tmaveBody(klavesa, TextRenderer.MeasureText("Ctrl +", klavesa.Font).Width));
			}
		}

		/// <summary>
		/// Dark points of a control's client area on the screen, from column odX to its right edge.
		/// </summary>
		private static int tmaveBody(Control prvek, int odX)
		{
			int pocet = 0;
			using (System.Drawing.Bitmap obraz = new System.Drawing.Bitmap(prvek.ClientSize.Width, prvek.ClientSize.Height))
			{
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(obraz))
					g.CopyFromScreen(prvek.PointToScreen(System.Drawing.Point.Empty), System.Drawing.Point.Empty, prvek.ClientSize);
				for (int x = odX; x < obraz.Width; x++)
					for (int y = 0; y < obraz.Height; y++)
						if (obraz.GetPixel(x, y).GetBrightness() < 0.4)
							pocet++;
			}
			return pocet;
		}

		/// <summary>
		/// The e-mail window of the error window and every AvGridView list read their images from the
		/// resources of Framework.dll (placeholders); a missing one stops the window being built.
		/// </summary>
		[Fact]
		public void Okna_ObrazkyZeZdrojuAplikace()
		{
			using (frmMail mail = new frmMail((DBGuid)null, (DBString)"admin", "Chyba", "Popis chyby"))
			{
				mail.Show();
				Assert.NotNull(mail.Icon);
			}
			using (AvGridView grid = new AvGridView())
				Assert.False(grid.AutoGenerateColumns);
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
				Assert.Equal(12345, pocet.Hodnota);
			});
		}

		/// <summary>
		/// A number in a field whose mask groups thousands (the EDS filter's whole-amount criterion,
		/// "%#15,0kl "; the mask "%#7-2KC " with a minus between its counts) shows with its separators and
		/// is a valid number.
		/// </summary>
		[Fact]
		public void Castka_SOddelovacemTisicuJePlatna()
		{
			cesky(delegate
			{
				AvTextBoxMask castka = new AvTextBoxMask();
				castka.Mask = "%#15,0kl ";
				castka.Text = "1234567";
				Assert.Equal("1 234 567", castka.Text);
				Assert.True(castka.IsValid());
				AvTextBoxMask cena = new AvTextBoxMask();
				cena.Mask = "%#7-2KC ";
				cena.Text = "12345,5";
				Assert.Equal(12345.5, cena.CiselnaHodnota);
				Assert.True(cena.IsValid());
			});
		}

		/// <summary>
		/// A date typed key by key as dd.mm.yyyy, dots included, into a date field (the project's Vypracováno,
		/// the filter's date criterion): after the day the field moves past its first dot itself, and the dot
		/// typed then is that one, not a jump over the month (which gave 15.20.2626).
		/// </summary>
		[Fact]
		public void Datum_PsaneSTeckamiDaDatum()
		{
			cesky(delegate
			{
				foreach (string psano in new string[] { "15.01.2026", "15012026" })
				{
					using (Form okno = new Form())
					{
						AvTextBoxDatum datum = new AvTextBoxDatum();
						okno.Controls.Add(datum);
						okno.Show();
						AvTextBoxMask pole = (AvTextBoxMask)Okna.najdi(datum, typeof(AvTextBoxMask));
						pole.Focus();
						pole.SelectionStart = 0;
						// each key as the window system gives it to the field (WM_CHAR)
						MethodInfo zprava = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
						foreach (char znak in psano)
						{
							zprava.Invoke(pole, new object[] { Message.Create(pole.Handle, 0x0102, (IntPtr)znak, IntPtr.Zero) });
							Application.DoEvents();
						}
						Assert.Equal("15.01.2026", pole.TextSMaskou);
						Assert.Equal(new DateTime(2026, 1, 15), (DateTime)datum.Datum);
					}
				}
			});
		}

		#endregion

		#region bankovní výpisy

		/// <summary>
		/// A bank statement in ABO (.okm): an item whose sign place (column 47) is blank takes its sign from
		/// column 205, where 0 marks a debit, which is read as a minus amount; 1 (a credit) stays plus.
		/// </summary>
		[Fact]
		public void Vypis_AboZnaminkoZNahradniPozice()
		{
			cesky(delegate
			{
				string hlavicka = "51" + "000019" + "2000145399" + "20260114" + "001" + "20260113" + "00000"
					+ "000000000100000+" + "000000000090000+" + "000000000012345+" + "000000000002345+"
					+ "Ucet projektu".PadRight(30);
				string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".okm");
				File.WriteAllText(soubor, hlavicka + "\r\n" + polozkaAbo("0") + "\r\n" + polozkaAbo("1") + "\r\n", Encoding.ASCII);
				try
				{
					DataTable vypis = CYVETO.WinControls.Report.Utility.VytvorDataTableOpis(soubor, 0);
					Assert.Equal(2, vypis.Rows.Count);
					Assert.Equal(-123.45m, vypis.Rows[0]["castka"]);
					Assert.Equal(123.45m, vypis.Rows[1]["castka"]);
				}
				finally
				{
					File.Delete(soubor);
				}
			});
		}

		/// <summary>
		/// An item line (52) of an ABO statement: 123,45 CZK with a blank sign place, its sign in column 205.
		/// </summary>
		private static string polozkaAbo(string znaminkoNahradni)
		{
			StringBuilder radek = new StringBuilder("52".PadRight(470));
			Action<int, string> zapis = (od, text) => { radek.Remove(od, text.Length); radek.Insert(od, text); };
			zapis(23, "0000001234567890" + "0800000");
			zapis(47, "CZK" + "000000000012345");
			zapis(117, "0000001234");
			zapis(137, "0000000308");
			zapis(147, "0000000000");
			zapis(191, "20260115");
			zapis(204, znaminkoNahradni);
			zapis(439, "Dodavatel s.r.o.".PadRight(30));
			return radek.ToString();
		}

		#endregion

		#region podpis PDF

		/// <summary>
		/// A PDF signed with a self-made certificate (BouncyCastle key pair and certificate, iTextSharp signature).
		/// </summary>
		private static byte[] podepsanePdf(out Org.BouncyCastle.X509.X509Certificate certifikat)
		{
			RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
			generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
			AsymmetricCipherKeyPair klice = generator.GenerateKeyPair();
			X509V3CertificateGenerator certGenerator = new X509V3CertificateGenerator();
			X509Name jmeno = new X509Name("CN=Jan Novák " + Guid.NewGuid().ToString("N"));
			certGenerator.SetIssuerDN(jmeno);
			certGenerator.SetSubjectDN(jmeno);
			certGenerator.SetPublicKey(klice.Public);
			certGenerator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.ValueOf(DateTime.Now.Ticks));
			certGenerator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			certGenerator.SetNotAfter(DateTime.UtcNow.AddYears(1));
			certifikat = certGenerator.Generate(new Asn1SignatureFactory("SHA256WithRSA", klice.Private));

			MemoryStream dokument = new MemoryStream();
			Document pdf = new Document();
			PdfWriter.GetInstance(pdf, dokument);
			pdf.Open();
			pdf.Add(new Paragraph("Rozpočet 2005"));
			pdf.Close();
			MemoryStream podepsany = new MemoryStream();
			PdfStamper razitko = PdfStamper.CreateSignature(new PdfReader(dokument.ToArray()), podepsany, '\0');
			razitko.SignatureAppearance.SetCrypto(klice.Private, new Org.BouncyCastle.X509.X509Certificate[] { certifikat }, null, PdfSignatureAppearance.WincerSigned);
			razitko.Close();
			return podepsany.ToArray();
		}

		[Fact]
		public void Pdf_OvereniPodpisu()
		{
			Org.BouncyCastle.X509.X509Certificate certifikat;
			byte[] pdf = podepsanePdf(out certifikat);
			// VerifyPdf trusts the certificates in the user's trusted root store
			sCertifikatem(StoreName.Root, certifikat, delegate
			{
				PdfVerifyStruct podpis = Assert.Single(PdfFactory.VerifyPdf(pdf));
				Assert.StartsWith("Jan Novák", podpis.Subject);
				Assert.True(podpis.CoversWholeDocument);
				Assert.False(podpis.DocumentChanged);
				Assert.Null(podpis.Errors);

				// a byte changed inside the signed part
				byte[] zmeneny = (byte[])pdf.Clone();
				int i = Encoding.ASCII.GetString(zmeneny).IndexOf("/CreationDate(D:") + 18;
				zmeneny[i] = (byte)(zmeneny[i] == (byte)'1' ? '2' : '1');
				Assert.True(Assert.Single(PdfFactory.VerifyPdf(zmeneny)).DocumentChanged);
			});
			// a certificate the user does not trust, and bytes that are no PDF
			Assert.NotNull(Assert.Single(PdfFactory.VerifyPdf(pdf)).Errors);
			Assert.Null(PdfFactory.VerifyPdf(new byte[] { 1, 2, 3 }));
		}

		[Fact]
		public void Pdf_OsobniCertifikatNeniDuveryhodny()
		{
			Org.BouncyCastle.X509.X509Certificate certifikat;
			byte[] pdf = podepsanePdf(out certifikat);
			// the trusted root store exists, as on Windows, without that certificate
			X509Store koreny = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
			koreny.Open(OpenFlags.ReadWrite);
			koreny.Close();
			// the signer's own certificate in the user's personal store, not among the trusted roots
			sCertifikatem(StoreName.My, certifikat, delegate
			{
				Assert.NotNull(Assert.Single(PdfFactory.VerifyPdf(pdf)).Errors);
			});
		}

		/// <summary>
		/// Runs akce with the certificate in the user's store of that name, and takes it out again.
		/// </summary>
		private static void sCertifikatem(StoreName nazev, Org.BouncyCastle.X509.X509Certificate certifikat, Action akce)
		{
			X509Certificate2 vlozeny = new X509Certificate2(certifikat.GetEncoded());
			X509Store uloziste = new X509Store(nazev, StoreLocation.CurrentUser);
			uloziste.Open(OpenFlags.ReadWrite);
			uloziste.Add(vlozeny);
			uloziste.Close();
			try
			{
				akce();
			}
			finally
			{
				uloziste.Open(OpenFlags.ReadWrite);
				uloziste.Remove(vlozeny);
				uloziste.Close();
			}
		}

		#endregion

		#region panely: práva, uvolnění, soubory aplikace

		/// <summary>
		/// A panel's right checked as a form checks its controls (AvFormBasedOnUserControl.CheckSecurity):
		/// a read right leaves it disabled, a denial disables it, and write access enables it again.
		/// </summary>
		[Fact]
		public void PanelPodlePrava_CteniZakazuje_ZapisZnovuPovoli()
		{
			string pravo = "TestPanel_" + Guid.NewGuid().ToString("N");
			PrihlasenaSession.sql("insert into dbo.cUzivatelPravo (cUzivatel_id, guid, typPristupu) values (@p0, @p1, 'R')",
				Session.Current.CUzivatel_id.ToGuid(), pravo);
			try
			{
				CYVETO.XAMLControls.Basic.CYVETOUserControl panel = new CYVETO.XAMLControls.Basic.CYVETOUserControl();
				panel.GuidProPravo = pravo;
				Session.Current.Rights.Reload();
				AvFormBasedOnUserControl.CheckSecurity(panel);
				Assert.False(panel.Enabled);

				PrihlasenaSession.sql("update dbo.cUzivatelPravo set typPristupu = 'D' where guid = @p0", pravo);
				Session.Current.Rights.Reload();
				AvFormBasedOnUserControl.CheckSecurity(panel);
				Assert.False(panel.Enabled);

				PrihlasenaSession.sql("update dbo.cUzivatelPravo set typPristupu = 'W' where guid = @p0", pravo);
				Session.Current.Rights.Reload();
				AvFormBasedOnUserControl.CheckSecurity(panel);
				Assert.True(panel.Enabled);
			}
			finally
			{
				PrihlasenaSession.sql("delete from dbo.cUzivatelPravo where guid = @p0", pravo);
				Session.Current.Rights.Reload();
			}
		}

		/// <summary>
		/// A panel's Disposed event reaches the code that subscribed to it.
		/// </summary>
		[Fact]
		public void Panel_DisposeOznamiOdberatelum()
		{
			AvUserControl panel = new AvUserControl();
			int oznameni = 0;
			panel.Disposed += delegate { oznameni++; };
			panel.Dispose();
			Assert.Equal(1, oznameni);
		}

		/// <summary>
		/// A file in a folder whose name begins with the file's name: fetched from the application's
		/// server folder into the local one (ReturnLocation), and sent from a local folder to the server
		/// (SaveToServerDisk, as the hotline report form sends its file).
		/// </summary>
		[Fact]
		public void SouborVeSlozceSeJmenemSouboru_PrectenIOdeslan()
		{
			string koren = "TestSoubory" + Guid.NewGuid().ToString("N");
			string aplikace = Enviroment.GetAppPath();
			try
			{
				Directory.CreateDirectory(Path.Combine(aplikace, koren, "server", "napoveda.txt.d"));
				File.WriteAllText(Path.Combine(aplikace, koren, "server", "napoveda.txt.d", "napoveda.txt"), "nápověda");

				string mistni = new CYVETO.WinControls.Utils.ReadServerFiles().ReturnLocation("napoveda.txt", koren + "\\klient\\napoveda.txt.d", koren + "\\server\\napoveda.txt.d");
				Assert.Equal(Path.Combine(aplikace, koren, "klient", "napoveda.txt.d", "napoveda.txt"), Path.GetFullPath(mistni));
				Assert.Equal("nápověda", File.ReadAllText(mistni));

				new CYVETO.WinControls.Utils.ReadServerFiles().SaveToServerDisk("napoveda.txt", "odeslana.txt", Path.GetDirectoryName(Path.GetFullPath(mistni)), koren + "\\prijato", false);
				Assert.Equal("nápověda", File.ReadAllText(Path.Combine(aplikace, koren, "prijato", "odeslana.txt")));
			}
			finally
			{
				Directory.Delete(Path.Combine(aplikace, koren), true);
			}
		}

		#endregion
	}
}
