using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using Xunit;
using static CYVETO.Tests.Okna;
using static CYVETO.Tests.PrihlasenaSession;

namespace CYVETO.Tests
{
	/// <summary>
	/// The project agenda of EDS from the program's start: PROJEKTY from the light menu, projects
	/// added in the project window (project tab and a goal), one refused for its empty goal, one changed and
	/// shown after Obnovit, the list sorted by a column header and filtered, the history tab, the list and
	/// the history printed through the report stand-in, one deleted, and a project locked by another user or
	/// put into a budget proposal opened with the lock text. The windows are driven through their own fields,
	/// buttons and menu items from a timer of Main's message loop, as a user would click them.
	/// The code lists the project tab picks from are the schema's first rows and made-up ones written here.
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	[Collection("Databaze")]
	public class ProjektAgendaTests
	{
		internal static readonly Guid Kapitola = new Guid("11111111-0000-0000-0000-000000000314");
		internal static readonly Guid Uroven = new Guid("22222222-0000-0000-0000-000314123456");
		private static readonly Guid jinyUzivatel = new Guid("44444444-0000-0000-0000-000000000001");
		private static readonly Guid navrh = new Guid("55555555-0000-0000-0000-000000000001");
		internal static readonly Guid Euro = new Guid("66666666-0000-0000-0000-000000000978");

		private readonly List<Func<bool>> kroky = new List<Func<bool>>();
		private int krok;
		private readonly List<string> hlaseni = new List<string>();
		private readonly List<string> chyby = new List<string>();

		/// <summary>
		/// Beside the code lists the schema brings (a chapter given to admin, its spending levels with the
		/// level 314123456, the project type E0): the project type E1 of the state budget, the currency EUR,
		/// another user and a budget proposal.
		/// </summary>
		internal static void CiselnikyProjektu()
		{
			// the chapter given to admin, its spending levels and the type E0 come with the schema (002 db/ciselniky.sql)
			sql("insert into dbo._eKodyTypuProjektu (id, kodTypProjektu, popis, dotace, uzivatelsky, statniRozpocet, urcenoPro) values "
				+ "('33333333-0000-0000-0000-0000000000e1', 'E1', 'Projekt státního rozpočtu', 'D', true, 'A', 'E') on conflict do nothing");
			sql("insert into dbo.cMena (id, kod, nazev) values (@p0, 'EUR', 'Euro') on conflict do nothing", Euro);
			sql("insert into dbo.cUzivatel (id, login) values (@p0, 'jiny') on conflict do nothing", jinyUzivatel);
			sql("insert into dbo.isp_NavrhRozpoctu (id, cislo, stav) values (@p0, 'N-1', 'N') on conflict do nothing", navrh);
		}

		[Fact]
		public void Projekty_PridatOpravitVybratHistorieTiskSmazatAZamky()
		{
			CiselnikyProjektu();
			string pripona = " " + Guid.NewGuid().ToString("N").Substring(0, 6);
			string most = "Oprava mostu" + pripona, skola = "Škola" + pripona, mostII = most + " II";
			string idMost = null, idSkola = null;
			string pred = null, tisk = null, tiskHistorie = null, zamceno = null, vNavrhu = null, poVyrazeni = null, bezTypu = null;
			List<string> serazene = null, historie = new List<string>();
			int vybrane = -1, poSmazani = -1;
			bool ulozitZamceneho = true, ulozitVNavrhu = true, ulozitPoVyrazeni = false, ulozitBezTypu = false;
			// a project without a type, as the web upload leaves it
			string idBezTypu = sql("insert into dbo._eProjekt (kodyka_ID, nazev, rok) values (@p0, @p1, 2026) returning id",
				Kapitola, "Bez typu" + pripona).ToString();

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() => prihlasenoVOkne() && klikni("PROJEKTY"));
			kroky.Add(() => seznam() != null && klikni("PRIDEJ"));
			kroky.Add(() => vyplnAUloz(most, "Bezpečný most"));
			kroky.Add(() => (idMost = idRadku(most)) != null && klikni("PRIDEJ"));
			kroky.Add(() => vyplnAUloz(skola, "Nová třída"));
			// a goal is required: the empty row that the goals tab adds is refused
			kroky.Add(() => (idSkola = idRadku(skola)) != null && klikni("PRIDEJ"));
			kroky.Add(() => vyplnAUloz("Bez cíle" + pripona, null));
			// with the goal but without the spending level: the required field is refused
			kroky.Add(() =>
			{
				if (hlaseni.Count == 0 || okenko() == null) return false;
				pole<AvCiselnik>(projekt(okenko()), "cisUrovenVydaje").Key = null;
				cile(okenko()).Rows[0].Cells["cil"].Value = "Cíl";
				return stiskni(pole<Control>(pole<Control>(okenko(), "btnUloz"), "avButton1"));
			});
			kroky.Add(() =>
			{
				if (hlaseni.Count < 2 || okenko() == null) return false;
				stiskni(pole<Control>(okenko(), "btnZrus"));
				return true;
			});
			kroky.Add(() => okenko() == null && vyber(idMost) && klikni("OPRAV"));
			kroky.Add(() =>
			{
				frmProjekt f = okenko();
				if (f == null || !f.Thisform.Text.EndsWith(" - oprava záznamu")) return false;
				pred = pole<TextBox>(projekt(f), "txtNazev").Text;
				pole<TextBox>(projekt(f), "txtNazev").Text = mostII;
				stiskni(pole<Control>(pole<Control>(f, "btnUloz"), "avButton1"));
				return true;
			});
			kroky.Add(() => okenko() == null && klikni("REFRESH"));
			kroky.Add(() =>
			{
				if (idRadku(mostII) == null) return false;
				// a click on the header of Název sorts the list by it, a second click backwards
				DataGridView tabulka = (DataGridView)najdi(seznam(), typeof(DataGridView));
				int sloupec = -1;
				foreach (DataGridViewColumn c in tabulka.Columns)
					if (c.HeaderText == "Název") sloupec = c.Index;
				MethodInfo klik = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
				DataGridViewCellMouseEventArgs e = new DataGridViewCellMouseEventArgs(sloupec, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
				klik.Invoke(tabulka, new object[] { e });
				klik.Invoke(tabulka, new object[] { e });
				serazene = new List<string>();
				foreach (DataGridViewRow r in tabulka.Rows)
					serazene.Add(r.Cells[sloupec].FormattedValue.ToString());
				return klikni("VYBER");
			});
			kroky.Add(() => filtruj(skola));
			kroky.Add(() =>
			{
				if (najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid)) != null || seznam().GetDataTable().Rows.Count != 1) return false;
				vybrane = seznam().GetDataTable().Rows.Count;
				return klikni("VYBER");
			});
			// no project is named so: the filter window asks whether to use it, the user says No
			kroky.Add(() => filtruj("Žádný" + pripona));
			kroky.Add(() => hlaseni.Count > 1 && najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid)) != null && stiskni(pole<Control>(najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid)), "btnZrus")));
			kroky.Add(() => najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid)) == null && klikni("VYBER"));
			kroky.Add(() => filtruj(""));
			kroky.Add(() => najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid)) == null && vyber(idMost));
			kroky.Add(() =>
			{
				// the history tab of the detail
				AvDetailTabProAgendu detail = (AvDetailTabProAgendu)agenda().Detail;
				foreach (TabPage t in detail.AvTabControl1.TabPages)
					if (t.Text == "Historie") detail.AvTabControl1.SelectedTab = t;
				return true;
			});
			kroky.Add(() =>
			{
				frmHistorieDoDetailu h = (frmHistorieDoDetailu)najdi(agenda().Detail, typeof(frmHistorieDoDetailu));
				DataTable dt = h.GridHistorie.GetDataTable();
				if (dt == null || dt.Rows.Count < 2) return false;
				foreach (DataRow r in dt.Rows)
					historie.Add(r["property"] + ": " + r["staraHodnota"] + " -> " + r["novaHodnota"]);
				return klikni("TISK");
			});
			kroky.Add(() => (tisk = nahledSestavy()) != null && klikni("TISKHISTORIE"));
			kroky.Add(() => (tiskHistorie = nahledSestavy()) != null && vyber(idSkola) && klikni("SMAZ"));
			kroky.Add(() =>
			{
				if (idRadku(skola) != null) return false;
				poSmazani = seznam().GetDataTable().Rows.Count;
				// another user locks the project
				sql("update dbo._eProjekt set zamklUzivatel_ID = @p0 where id = @p1", jinyUzivatel, new Guid(idMost));
				return vyber(idMost) && klikni("OPRAV");
			});
			kroky.Add(() => zavri(ref zamceno, ref ulozitZamceneho, () =>
			{
				// the lock is lifted and the project put into a budget proposal, as the proposal does
				sql("update dbo._eProjekt set zamklUzivatel_ID = null where id = @p0", new Guid(idMost));
				cProjekt p = (cProjekt)new cProjekt(Session.Current.ID).ClientLoad(idMost);
				p.PridejDoNavrhu(Session.Current.CUzivatel_id, (DBGuid)navrh.ToString());
				p.ClientSave();
			}));
			kroky.Add(() => klikni("OPRAV"));
			kroky.Add(() => zavri(ref vNavrhu, ref ulozitVNavrhu, () =>
			{
				cProjekt p = (cProjekt)new cProjekt(Session.Current.ID).ClientLoad(idMost);
				p.VyradZNavrhu();
				p.ClientSave();
			}));
			kroky.Add(() => klikni("OPRAV"));
			kroky.Add(() => zavri(ref poVyrazeni, ref ulozitPoVyrazeni, null));
			kroky.Add(() => okenko() == null && vyber(idBezTypu) && klikni("OPRAV"));
			kroky.Add(() => zavri(ref bezTypu, ref ulozitBezTypu, null));
			kroky.Add(() =>
			{
				if (okenko() != null || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(kroky.Count, krok);
			Assert.Equal(" Je třeba vyplnit cíl na řádku 1.Data nutno opravit", hlaseni[0]);
			Assert.StartsWith("Některé povinné položky nejsou vyplněny.\n\rcisUrovenVydaje", hlaseni[1]);
			Assert.Equal(most, pred);
			Assert.True(serazene.IndexOf(skola) < serazene.IndexOf(mostII));
			Assert.Equal(1, vybrane);
			Assert.StartsWith("Tento výběr nevrací žádné záznamy.", hlaseni[2]);
			Assert.Contains("Nazev: " + most + " -> " + mostII, historie);
			Assert.Contains("Cíl - Nový záznam:  -> ", historie);
			Assert.Contains(mostII, tisk);
			Assert.Contains(skola, tisk);
			Assert.Contains(mostII, tiskHistorie);
			Assert.Contains("Opravdu chcete vybraný záznam zrušit ?", hlaseni[3]);
			Assert.EndsWith(" Projekt zamknut uživatelem jiny.", zamceno);
			Assert.False(ulozitZamceneho);
			Assert.EndsWith(" Nelze editovat, je v návrhu N-1.", vNavrhu);
			Assert.False(ulozitVNavrhu);
			Assert.EndsWith(" - oprava záznamu", poVyrazeni);
			Assert.True(ulozitPoVyrazeni);
			Assert.EndsWith(" - oprava záznamu", bezTypu);
			Assert.True(ulozitBezTypu);
			Assert.Null(sql("select eNavrhRozpoctu_ID from dbo._eProjekt where id = @p0", new Guid(idMost)) as Guid?);
			Assert.Equal("D", sql("select formaDotace from dbo._eProjekt where id = @p0", new Guid(idMost)));
			Assert.Equal(Euro, sql("select cMena_id from dbo._eProjekt where id = @p0", new Guid(idMost)));
			Assert.Equal("Bezpečný most", sql("select cil from dbo._eCil where eProjekt_ID = @p0", new Guid(idMost)));
		}

		/// <summary>
		/// Projekty opened on an empty list (the user's default filter, a name no project has yet, taken
		/// when the program asks): Opravit, Smazat, Tisk and Tisk historie are off; the project added there
		/// turns them on.
		/// </summary>
		[Fact]
		public void Projekty_PrazdnySeznam_PrikazyRadkuAzSProjektem()
		{
			CiselnikyProjektu();
			string nazev = "Prázdný seznam " + Guid.NewGuid().ToString("N").Substring(0, 6), filtr = "Nový projekt", uid = "EDS_eProjekt";
			string pred = null, po = null;
			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne()) return false;
				new CYVETO.WinControls.Filter.cSeznamKriterii().UlozFilter(filtr, "nazev = '" + nazev + "'", "", "True", uid, " and ", "True", null);
				return klikni("PROJEKTY");
			});
			kroky.Add(() => seznam() != null && zHlavniSmycky() && (pred = povolene()) != null && klikni("PRIDEJ"));
			kroky.Add(() => vyplnAUloz(nazev, "Cíl"));
			kroky.Add(() =>
			{
				if (okenko() != null || idRadku(nazev) == null || !zHlavniSmycky()) return false;
				po = povolene();
				new CYVETO.WinControls.Filter.cSeznamKriterii(uid).SmazFilter(filtr, uid);
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(kroky.Count, krok);
			Assert.StartsWith("Implicitní výběr nevrací žádné záznamy.", hlaseni[0]);
			Assert.Equal("PRIDEJ", pred);
			Assert.Equal("PRIDEJ OPRAV SMAZ TISK TISKHISTORIE", po);
		}

		#region Okna agendy
		private static AgendaProjekt agenda()
		{
			return CYVETO.Client.Agendy.SpusteneAgendy["PROJEKTY"] as AgendaProjekt;
		}

		private static AvSeznamSCudly seznam()
		{
			return agenda() == null ? null : agenda().Seznam as AvSeznamSCudly;
		}

		/// <summary>
		/// The agenda's commands Přidat, Opravit, Smazat, Tisk and Tisk historie that are on.
		/// </summary>
		private static string povolene()
		{
			List<string> ret = new List<string>();
			foreach (string uid in new string[] { "PRIDEJ", "OPRAV", "SMAZ", "TISK", "TISKHISTORIE" })
				if (polozka(okno(), uid).Enabled) ret.Add(uid);
			return string.Join(" ", ret);
		}

		/// <summary>
		/// The id of the listed project of that name, or null.
		/// </summary>
		private static string idRadku(string nazev)
		{
			foreach (DataRow r in seznam().GetDataTable().Rows)
				if (r["nazev"].ToString() == nazev) return r["id"].ToString();
			return null;
		}

		private static bool vyber(string id)
		{
			seznam().CurrentRowNumber = seznam().AvROGrid1.SelectRows("id", id);
			return seznam().CurrentDataRow != null && seznam().CurrentDataRow["id"].ToString() == id;
		}

		/// <summary>
		/// The project window (not the agenda's detail): a shown frmProjekt outside the main window.
		/// </summary>
		private static frmProjekt okenko()
		{
			foreach (Form f in Application.OpenForms)
			{
				if (f == okno() || !f.Visible) continue;
				frmProjekt p = (frmProjekt)najdi(f, typeof(frmProjekt));
				if (p != null) return p;
			}
			return null;
		}

		private static ProjektPanel projekt(frmProjekt f)
		{
			return pole<ProjektPanel>(f, "projektPanel");
		}

		private static DataGridView cile(frmProjekt f)
		{
			return pole<DataGridView>(pole<GridZamer>(pole<ZamerPanelGrid>(f, "zamerPanel"), "gridZamer1"), "avGridView");
		}

		/// <summary>
		/// The project tab: name, chapter, spending level and currency; the goals tab: its goal cell
		/// clicked (the pointer leaves the grid for the cell's editing control) and the goal typed there.
		/// Then Uložit.
		/// </summary>
		private static bool vyplnAUloz(string nazev, string cil)
		{
			frmProjekt f = okenko();
			if (f == null || !projekt(f).jeNacteno() || cile(f).Rows.Count == 0) return false;
			ProjektPanel p = projekt(f);
			pole<TextBox>(p, "txtNazev").Text = nazev;
			pole<AvCiselnik>(p, "cisKapitola").Key = Kapitola.ToString();
			pole<AvCiselnik>(p, "cisUrovenVydaje").Key = Uroven.ToString();
			pole<AvCiselnik>(p, "cisMena").Key = Euro.ToString();
			if (cil != null)
			{
				pole<TabControl>(f, "tabZalozky").SelectedIndex = 1;
				cile(f).CurrentCell = cile(f).Rows[0].Cells["cil"];
				cile(f).BeginEdit(true);
				MethodInfo mysOdesla = typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance);
				mysOdesla.Invoke(cile(f), new object[] { EventArgs.Empty });
				cile(f).EditingControl.Text = cil;
				// and the pointer goes to Uložit
				mysOdesla.Invoke(cile(f), new object[] { EventArgs.Empty });
			}
			return stiskni(pole<Control>(pole<Control>(f, "btnUloz"), "avButton1"));
		}

		/// <summary>
		/// In the shown filter window the criterion for Název is set and the filter run.
		/// </summary>
		private bool filtruj(string nazev)
		{
			Control filtr = najdi(typeof(CYVETO.WinControls.Filter.frmFilterProGrid));
			if (filtr == null) return false;
			foreach (Control c in pole<TabPage>(filtr, "tpgDetail").Controls)
				if (c is IWhereAbleControl && c is IUID && ((IUID)c).UID == "nazev") pole<TextBox>(c, "txtOd").Text = nazev;
			return stiskni(pole<Control>(pole<Control>(filtr, "btnUloz"), "avButton1"));
		}

		/// <summary>
		/// The text of the shown report preview, once the report is there; its window is closed.
		/// </summary>
		private static string nahledSestavy()
		{
			CYVETO.WinControls.Report.frmReports sestava = (CYVETO.WinControls.Report.frmReports)najdi(typeof(CYVETO.WinControls.Report.frmReports));
			Control prohlizec = sestava == null ? null : najdi(sestava, typeof(CrystalDecisions.Windows.Forms.CrystalReportViewer));
			TextBox text = prohlizec == null ? null : (TextBox)najdi(prohlizec, typeof(TextBox));
			if (text == null || text.Text.Length == 0) return null;
			sestava.Thisform.Close();
			return text.Text;
		}

		/// <summary>
		/// Notes the shown project window's title and whether it can be saved, closes it with Zpět and
		/// then runs potom.
		/// </summary>
		private static bool zavri(ref string nadpis, ref bool ulozit, Action potom)
		{
			frmProjekt f = okenko();
			if (f == null || !f.Thisform.Text.Contains(" - oprava záznamu")) return false;
			nadpis = f.Thisform.Text;
			ulozit = pole<Control>(f, "btnUloz").Enabled;
			stiskni(pole<Control>(f, "btnZrus"));
			if (potom != null) potom();
			return true;
		}
		#endregion

		#region Program
		/// <summary>
		/// Main on a thread of its own, as in its own process, with the timer that drives the windows.
		/// The pickers' code lists are read afresh, as after a logout; afterwards the collection's session
		/// is logged in again.
		/// </summary>
		private Exception spust()
		{
			AvTrace.UserTypeEnum puvodniTyp = AvTrace.UserType;
			AvTrace.UserType = AvTrace.UserTypeEnum.User;
			CiselnikCacheTabulky.SmazCache();
			Exception vyjimka;
			if (!spustMain(typeof(Program), new string[0], 300, casovac =>
				{
					try
					{
						obsluzHlaseni();
						if (krok < kroky.Count && kroky[krok]()) krok++;
					}
					catch (Exception ex)
					{
						chyby.Add("step " + krok + ": " + ex);
						casovac.Stop();
					}
				}, 60, out vyjimka))
				chyby.Add("Main has not returned; step " + krok + ", messages: " + string.Join(" | ", hlaseni) + ", windows: " + otevreneFormy());
			AvTrace.UserType = puvodniTyp;
			// the other tests of the collection go on with a logged-in session and the pickers read afresh
			new PrihlasenaSession();
			CiselnikCacheTabulky.SmazCache();
			return vyjimka;
		}

		private static MainMdiContainerIsprofin okno()
		{
			return MainMdiContainerIsprofin.HlavniOknoAplikaceIsprofin;
		}

		private static bool prihlasenoVOkne()
		{
			return okno() != null && !Session.Current.ID.IsNull && polozka(okno(), "mnuLogout") != null && polozka(okno(), "mnuLogout").Enabled;
		}

		/// <summary>
		/// Message boxes are read and answered Yes (or OK), the filter's question No (the default filter's
		/// Yes); an error window is a failure.
		/// </summary>
		private void obsluzHlaseni()
		{
			foreach (Form f in new List<Form>(vsechnyFormy()))
			{
				if (!f.Visible) continue;
				if (f.GetType().Name == "MessageBoxForm")
				{
					// its buttons are there once it has been laid out
					if (!(bool)f.GetType().GetField("buttons_placed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)) continue;
					hlaseni.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
					// the first button: Yes, or OK
					pole<Button[]>(f, "buttons")[0].PerformClick();
				}
				else if (f.GetType() == typeof(Form) && f.Modal)
				{
					// AvMessageBoxDetail: its text and its buttons; the default filter is taken
					string text = "";
					foreach (Control c in f.Controls)
						if (c is Label && c.Text.Length > 0) { hlaseni.Add(text = c.Text); break; }
					DialogResult odpoved = text.StartsWith("Implicitní výběr") ? DialogResult.Yes : DialogResult.No;
					foreach (Control c in f.Controls)
						if (c is Button && ((Button)c).DialogResult == odpoved) ((Button)c).PerformClick();
				}
				else if (f is frmShowError)
				{
					chyby.Add(f.Text + ": " + pole<Control>(f, "txtError")?.Text + " " + pole<Control>(f, "txtStack")?.Text);
					f.Close();
				}
			}
		}

		/// <summary>
		/// Clicks the menu item of that UID once it is there and enabled and no other window is open.
		/// </summary>
		private static bool klikni(string uid)
		{
			AvMenuItem p = polozka(okno(), uid);
			foreach (Form f in vsechnyFormy())
				if (f != okno() && f.Visible && f.Modal) return false;
			if (p == null || !p.Enabled || !okno().Enabled || okenko() != null) return false;
			okno().BeginInvoke(new MethodInvoker(p.PerformClick));
			return true;
		}

		private static bool stiskni(Control tlacitko)
		{
			tlacitko.BeginInvoke(new MethodInvoker(((Button)tlacitko).PerformClick));
			return true;
		}

		#endregion
	}
	/// <summary>
	/// The saves of the project window and of the web upload (cDataFormu, cProjektSingle) and the budget and
	/// void checks they rest on, through the proxies after a login.
	/// </summary>
	[Collection("Databaze")]
	public class ProjektUlozeniTests
	{
		private readonly DBGuid sid;

		public ProjektUlozeniTests(PrihlasenaSession session)
		{
			this.sid = session.SessionId;
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
			ProjektAgendaTests.CiselnikyProjektu();
		}

		private cProjekt novyProjekt(string nazev)
		{
			cProjekt p = new cProjekt(this.sid);
			p.Nazev = nazev;
			p.Rok = 2026;
			p.Kodyka_ID = ProjektAgendaTests.Kapitola.ToString();
			return p;
		}

		private static DataTable radky(params string[] sloupce)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("ID");
			dt.Columns.Add("eProjekt_ID");
			foreach (string s in sloupce)
				dt.Columns.Add(s);
			dt.Columns.Add("deleteRow", typeof(bool)).DefaultValue = false;
			return dt;
		}

		private static int pocet(string tabulka, string id)
		{
			return Convert.ToInt32(sql("select count(*) from dbo." + tabulka + " where eProjekt_ID = @p0 and not deleted", new Guid(id)));
		}

		/// <summary>
		/// The window saves a goal of a project whose own row has not changed: the project is loaded by
		/// cDataFormu's id, and the goal is logged under the project as its next change.
		/// </summary>
		[Fact]
		public void UlozData_ZmenenJenCil_ZapiseSeDalsiZmenouProjektu()
		{
			cDataFormu formu = new cDataFormu();
			DataTable cile = radky("poradoveCislo", "cil");
			cile.Rows.Add(Guid.NewGuid().ToString(), null, 1, "První cíl");
			string id = formu.UlozData(novyProjekt("Jen cíl"), null, null, null, 0, 0, 0, 0, null, null, cile, null, null);

			formu.eProjektID = (DBGuid)id;
			cile = radky("poradoveCislo", "cil");
			cile.Rows.Add(Guid.NewGuid().ToString(), id, 2, "Druhý cíl");
			Assert.Equal(id, formu.UlozData(null, null, null, null, 0, 0, 0, 0, null, null, cile, null, null));

			Assert.Equal(2, pocet("_eCil", id));
			Assert.Equal(2, Convert.ToInt32(sql(
				"select max(PoradoveCisloZmeny) from dbo.cHistoryGeneral where idObjektu = @p0 and property like 'Cíl - %'", id)));
		}

		/// <summary>
		/// A project uploaded from the web twice with the same schedule row keeps one row: the save of
		/// everything loads the rows by their ids.
		/// </summary>
		[Fact]
		public void UlozDataZWebu_Podruhe_HarmonogramNezdvoji()
		{
			string id = Guid.NewGuid().ToString();
			string radek = Guid.NewGuid().ToString();
			for (int i = 0; i < 2; i++)
			{
				DataTable harmonogram = radky("eKodyHarmonogram_id", "poradoveCislo", "datumZahajeni", "datumUkonceni", "zavaznostDatumZahajeni", "zavaznostDatumUkonceni");
				harmonogram.Rows.Add(radek, id, null, 1, "2026-03-01", "2026-09-30", "N", "N");
				cProjektSingle_Proxy.UlozDataZWebu(this.sid, (DBGuid)id, novyProjekt("Z webu"), null, null, null, 0, 0, 0, 0,
					harmonogram, null, null, null, null);
			}
			Assert.Equal(1, pocet("_eHarmonogram", id));
			Assert.Equal(1, IsDataComunication.GetTable("_eHarmonogramGrid", this.sid, "eProjekt_ID ='" + id + "'").Rows.Count);
		}

		/// <summary>
		/// A budget line with an empty year is saved without that year and read back for the budget grid;
		/// an amount of a past year is actual spending, which keeps the project from being made void.
		/// </summary>
		[Fact]
		public void Bilance_PrazdnyRokSeNeulozi_SkutecnostBraniZneplatneni()
		{
			Guid kodRadku = Guid.NewGuid();
			sql("insert into dbo._eKodyRadku (id, kodRadku, popis, typRadku, sr) values (@p0, @p1, 'Stavby', 'I', 'A')",
				kodRadku, "R" + kodRadku.ToString("N").Substring(0, 5));
			int rok = cIsprofinMain.VratRok(this.sid);
			cDataFormu formu = new cDataFormu();
			NH_DT_DT_Int_Int_Int_Int prazdna = formu.VratTabulkyBilance();
			DataRow r = prazdna.RetDataTableI.NewRow();
			r["eKodyRadku_ID"] = kodRadku;
			r["SR"] = "A";
			r["skutecnostProjektu"] = 0;
			r["prevodDoAgregace"] = 0;
			r["odvodDoSR"] = 0;
			r["R" + (rok - 1)] = 50m;
			r["R" + rok] = 100m;
			prazdna.RetDataTableI.Rows.Add(r);

			string id = formu.UlozData(novyProjekt("Bilance"), null, prazdna.RetDataTableI, prazdna.RetDataTableN,
				prazdna.MinRokInvest, prazdna.MaxRokInvest, prazdna.MinRokNeInvest, prazdna.MaxRokNeInvest, null, null, null, null, null);

			formu.eProjektID = (DBGuid)id;
			NH_DT_DT_Int_Int_Int_Int bilance = formu.VratTabulkyBilance();
			Assert.Single(bilance.RetDataTableI.Rows);
			Assert.Empty(bilance.RetDataTableN.Rows);
			Assert.Equal(100m, bilance.RetDataTableI.Rows[0]["R" + rok]);
			Assert.Equal(50m, bilance.RetDataTableI.Rows[0]["R" + (rok - 1)]);
			Assert.Equal(DBNull.Value, bilance.RetDataTableI.Rows[0]["IDR" + (rok + 1)]);
			Assert.StartsWith("Akce má vyplněnou skutečnost", cProjektSingle_Proxy.MohuZneplatnit(this.sid, (DBGuid)id));
		}
	}
}
