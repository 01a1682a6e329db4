using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using cZpravaInfo = CYVETO.Servis.cZpravaInfo;
using cZpravaInfoUzivatel = CYVETO.Servis.cZpravaInfoUzivatel;
using CYVETO.Sestavy;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using Xunit;
using static CYVETO.Tests.Okna;

namespace CYVETO.Tests
{
	/// <summary>
	/// The program as its users run it: EDS's Main in local mode, login on Load through cLoginTools
	/// and frmLogin, then the jobs of the main window and its agendas, Exit. The windows are driven
	/// through their own fields and menu items from a timer of the same message loop, as a user would
	/// click them.
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	[Collection("Databaze")]
	public class StartTests
	{
		private readonly List<Func<bool>> kroky = new List<Func<bool>>();
		private int krok;
		private readonly List<string> hlaseni = new List<string>();
		private readonly List<string> chyby = new List<string>();
		private readonly List<string> sestavy = new List<string>();
		/// <summary>The user's report format on this computer (rpt: the viewer, html: an exported file).</summary>
		private const string formatSestav = "NastaveniAplikace\\Sestavy\\ReportFormat";

		[Fact]
		public void Start_SpatneHesloOdmitne_SpravnymSePrihlasi_SestavySeOtevrouAZavrou()
		{
			bool oknoPrihlaseni = false, uvodniOkno = true;
			string prihlasen = null;
			object agenda = null;
			bool zavrena = false;
			Form hlavni = null;

			kroky.Add(() => prihlas("spatne", () => { oknoPrihlaseni = true; uvodniOkno = SplashScreen.IsShowed; }));
			kroky.Add(() => hlaseni.Count > 0);
			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne()) return false;
				prihlasen = Session.Current.LoginName.ToString();
				hlavni = okno();
				klikni(polozka(okno(), "SESTAVY"));
				return true;
			});
			kroky.Add(() =>
			{
				if (CYVETO.Client.Agendy.SpusteneAgendy["SESTAVY"] == null) return false;
				agenda = CYVETO.Client.Agendy.SpusteneAgendy["SESTAVY"];
				return true;
			});
			kroky.Add(() =>
			{
				// the agenda is shown (its title in the main window's) and can be closed
				if (!okno().Text.Contains(((PraAgenda)agenda).NadpisNadAgendou) || !polozka(okno(), "mnuZavritAgendu").Enabled || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuZavritAgendu"));
				return true;
			});
			kroky.Add(() =>
			{
				if (CYVETO.Client.Agendy.SpusteneAgendy.Count > 0) return false;
				zavrena = true;
				return true;
			});
			kroky.Add(() =>
			{
				if (!zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			// the other tests of the collection go on with a logged-in session
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.True(oknoPrihlaseni);
			// the start window is gone once the login window is shown
			Assert.False(uvodniOkno);
			Assert.Contains("Přihlášení se nezdařilo.", hlaseni[0]);
			Assert.Contains("Neplatné přihlašovací jméno nebo heslo.", hlaseni[0]);
			Assert.Single(hlaseni);
			Assert.Equal("admin", prihlasen);
			Assert.IsType<AgendaSestavy>(agenda);
			Assert.True(zavrena);
			// Exit closed the main window
			Assert.Equal(kroky.Count, krok);
			Assert.True(hlavni.IsDisposed || !hlavni.Visible);
		}

		/// <summary>
		/// Soubor › Změnit heslo: a wrong old password and a mismatched confirmation are refused and the
		/// dialog stays open; the new password is saved (with its change in cPasswordHistorie), logs in
		/// after log out, where the login window offers the last name, and is changed back. Logging out
		/// saves the settings (cXmlConfig) without an error.
		/// </summary>
		[Fact]
		public void ZmenaHesla_ChybneOdmitne_NoveSePrihlasiPoOdhlaseni_AVratiSe()
		{
			DateTime zacatek = DateTime.Now;
			List<bool> oknoZustalo = new List<bool>();
			string nabizeneJmeno = null;
			bool prihlasenNovym = false;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuZmenaHesla"));
				return true;
			});
			kroky.Add(() => zmenHeslo("spatne", "heslo1", "heslo1"));
			kroky.Add(() =>
			{
				if (hlaseni.Count < 2) return false;
				oknoZustalo.Add(zmenaHesla() != null);
				return zmenHeslo("admin", "heslo1", "heslo2");
			});
			kroky.Add(() =>
			{
				if (hlaseni.Count < 3) return false;
				oknoZustalo.Add(zmenaHesla() != null);
				return zmenHeslo("admin", "heslo1", "heslo1");
			});
			kroky.Add(() =>
			{
				// the dialog has returned: it is hidden and the main window enabled again
				if (zmenaHesla() != null || !okno().Enabled) return false;
				klikni(polozka(okno(), "mnuLogout"));
				return true;
			});
			kroky.Add(() =>
			{
				// the user logs in again once the logout has finished
				if (!Session.Current.ID.IsNull || !polozka(okno(), "mnuLogin").Enabled || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuLogin"));
				return true;
			});
			kroky.Add(() => prihlas("heslo1", () => nabizeneJmeno = pole<TextBox>(viditelny<frmLogin>(), "txtLogin").Text));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				prihlasenNovym = true;
				klikni(polozka(okno(), "mnuZmenaHesla"));
				return true;
			});
			kroky.Add(() => zmenHeslo("heslo1", "admin", "admin"));
			kroky.Add(() =>
			{
				if (zmenaHesla() != null || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			// the saved password is admin's again: the collection's session logs in with it
			Session.Current.NastavSiNoveSessionID((DBGuid)null, "CYVETO.Tests.StartTests");
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(new[] { "Opravdu si přejete heslo změnit?", "Původní heslo není správné!",
				"Zadaná hesla nejsou shodná!", "Opravdu si přejete heslo změnit?", "Opravdu si přejete heslo změnit?" }, hlaseni);
			Assert.Equal(new[] { true, true }, oknoZustalo);
			Assert.Equal("admin", nabizeneJmeno);
			Assert.True(prihlasenNovym);
			Assert.False(Session.Current.ID.IsNull);
			Assert.Equal(0, chybNastaveni(zacatek));
		}

		/// <summary>
		/// SESTAVY lists the report definitions of cSestavySeznamAgenda (db/schema.sql); the users'
		/// report is previewed from its sort tab with the data rows of vSestavaUzivatele and printed
		/// with the preview's Tisk (no printer is installed here: to the file that the message names).
		/// With the user's report format set to HTML (NastaveniAplikace\Sestavy\ReportFormat) the
		/// report is exported by the report stand-in to a file, which the preview shows and prints.
		/// </summary>
		[Fact]
		public void Sestavy_SeznamUzivateluVNahleduTiskuAVExportu()
		{
			string nahled = null, tisk = null, export = null, stranka = null, tiskStranky = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				AvCompConfigSingl.SetProperty(null, Environment.MachineName, formatSestav, "rpt");
				klikni(polozka(okno(), "SESTAVY"));
				return true;
			});
			kroky.Add(() => vyberSestavu("Seznam uživatelů"));
			kroky.Add(() => ukazNahled());
			kroky.Add(() =>
			{
				// the preview has finished loading
				nahled = textNahledu();
				if (string.IsNullOrEmpty(nahled) || (bool)typeof(CYVETO.WinControls.Report.frmReports).GetField("probihaNacitani", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(najdi(typeof(CYVETO.WinControls.Report.frmReports)))) return false;
				return tiskni(typeof(CYVETO.WinControls.Report.frmReportPreviewRpt));
			});
			kroky.Add(() =>
			{
				if ((tisk = vytisteno()) == null) return false;
				// the report format is read when a report is chosen: another one, then this one again
				AvCompConfigSingl.SetProperty(null, Environment.MachineName, formatSestav, "html");
				return vyberSestavu("Chybová hlášení");
			});
			kroky.Add(() => najdi(typeof(CYVETO.WinControls.Report.frmReportPreviewBrowser)) != null && vyberSestavu("Seznam uživatelů"));
			kroky.Add(() => ukazNahled());
			kroky.Add(() =>
			{
				CYVETO.WinControls.Report.frmReportPreview prohlizec = (CYVETO.WinControls.Report.frmReportPreview)najdi(typeof(CYVETO.WinControls.Report.frmReportPreviewBrowser));
				if (prohlizec == null || prohlizec.ReportFileName == null || !System.IO.File.Exists(prohlizec.ReportFileName)) return false;
				export = System.IO.File.ReadAllText(prohlizec.ReportFileName);
				stranka = najdi(najdi(prohlizec, typeof(AxSHDocVw.AxWebBrowser)), typeof(TextBox)).Text;
				return tiskni(typeof(CYVETO.WinControls.Report.frmReportPreviewBrowser));
			});
			kroky.Add(() =>
			{
				if (!zHlavniSmycky() || (tiskStranky = vytisteno()) == null) return false;
				AvCompConfigSingl.SetProperty(null, Environment.MachineName, formatSestav, "rpt");
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(new[] { "Seznam uživatelů", "Chybová hlášení" }, sestavy);
			Assert.StartsWith("SE01", nahled);
			Assert.Contains("admin", nahled);
			Assert.Equal(nahled.Replace("\r\n", "\n").TrimEnd(), tisk.Replace("\r\n", "\n").TrimEnd());
			Assert.Contains("<title>SE01</title>", export);
			Assert.Contains("<td>admin</td>", export);
			Assert.Contains("\r\nadmin\t", stranka);
			Assert.Contains("\nadmin\t", tiskStranky);
		}

		/// <summary>
		/// Nápověda › O aplikaci: the application's version (adm_Objects_version, also in the status bar),
		/// the libraries' versions and the database's scripts (adm_DB_version); Provést diagnostiku
		/// databáze runs the diagnostics (dsp_cDBAVMEdiagnostika_select) and lists their result.
		/// </summary>
		[Fact]
		public void OAplikaci_VerzeADiagnostikaDatabaze()
		{
			string verze = null, stavovyRadek = null, diagnostika = null;
			List<string> soubory = new List<string>();

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuOProgramu"));
				return true;
			});
			kroky.Add(() =>
			{
				frmAbout oAplikaci = viditelny<frmAbout>();
				DataGridView mrizka = oAplikaci == null ? null : pole<DataGridView>(oAplikaci, "gridVerze");
				if (mrizka == null || mrizka.Rows.Count == 0) return false;
				verze = pole<Control>(oAplikaci, "lbVerzeAplikace").Text;
				foreach (DataGridViewRow radek in mrizka.Rows)
					soubory.Add(Convert.ToString(radek.Cells["soubor"].Value));
				stavovyRadek = pole<StatusBar>(okno(), "StatusBar1").Panels[1].Text;
				// the diagnostics' tab, then its button
				pole<TabControl>(oAplikaci, "tabInformace").SelectedTab = pole<TabPage>(oAplikaci, "tabPageDiagnostika");
				Button diag = pole<Button>(oAplikaci, "btnDiagnostika");
				oAplikaci.BeginInvoke(new MethodInvoker(diag.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				frmAbout oAplikaci = viditelny<frmAbout>();
				System.Data.DataTable vysledek = pole<DataGridView>(oAplikaci, "gridDiagnostika").DataSource as System.Data.DataTable;
				if (vysledek == null || !vysledek.Columns.Contains("posledniAktualizace") || vysledek.Rows.Count == 0) return false;
				diagnostika = vysledek.Rows[vysledek.Rows.Count - 1]["message"].ToString();
				Button ok = pole<Button>(oAplikaci, "btOK");
				oAplikaci.BeginInvoke(new MethodInvoker(ok.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				if (viditelny<frmAbout>() != null || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal("1.0", verze);
			Assert.Equal("Verze: 1.0", stavovyRadek);
			Assert.Contains("Framework.dll", soubory);
			Assert.Contains("DB 1", soubory);
			Assert.StartsWith("Databáze cyveto: ", diagnostika);
		}

		/// <summary>
		/// A message sent to the user (cZpravaInfo with its recipient in cZpravaInfoUzivatel) opens after
		/// login with its text and its sender's login and names (cUzivatel, view vZpravaInfoUzivatel);
		/// confirmed, it is marked read.
		/// </summary>
		[Fact]
		public void Zprava_PoPrihlaseniSeZobraziSOdesilatelem()
		{
			new PrihlasenaSession();
			cZpravaInfo zprava = new cZpravaInfo(Session.Current.ID);
			zprava.Telo = (DBString)"Zítra od 8:00 se server restartuje.";
			zprava.Vytvoreno = (DBDateTime)DateTime.Now;
			zprava.Odeslano = (DBDateTime)DateTime.Now;
			zprava.Platnostdo = (DBDateTime)DateTime.Now.AddDays(7);
			zprava.CUzivatel_id = Session.Current.CUzivatel_id;
			cZpravaInfoUzivatel adresat = new cZpravaInfoUzivatel(Session.Current.ID);
			adresat.CUzivatel_id = Session.Current.CUzivatel_id;
			adresat.CZpravaInfo_id = (DBGuid)zprava.ClientSave();
			string idAdresata = adresat.ClientSave();
			string text = null, odesilatel = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				Control okno = najdi(typeof(CYVETO.Servis.frmShowInfoZpravaDetail));
				if (okno == null) return false;
				text = pole<Control>(okno, "avTextBox_TextZpravy").Text;
				odesilatel = pole<Control>(okno, "avLabel_login").Text + " " + pole<Control>(okno, "avLabel_jmeno").Text + " " + pole<Control>(okno, "avLabel_prijmeni").Text;
				Button ok = pole<Button>(okno, "btnOK");
				okno.BeginInvoke(new MethodInvoker(ok.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				if (najdi(typeof(CYVETO.Servis.frmShowInfoZpravaDetail)) != null || !prihlasenoVOkne() || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal("Zítra od 8:00 se server restartuje.", text);
			Assert.Equal("admin Správce Aplikace", odesilatel);
			cZpravaInfoUzivatel precteno = (cZpravaInfoUzivatel)new cZpravaInfoUzivatel(Session.Current.ID).ClientLoad(idAdresata);
			Assert.False(precteno.Precteno.IsNull);
		}

		/// <summary>
		/// Nápověda › Uživatelská schránka: a text written for Ctrl+1 is there when the dialog opens
		/// again and is saved among the user's settings (cXmlConfig) when the program ends.
		/// </summary>
		[Fact]
		public void Schranka_TextSeUlozi()
		{
			string text = "S pozdravem, Správce " + Guid.NewGuid().ToString("N").Substring(0, 6);
			string znovu = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuUserClipboard"));
				return true;
			});
			kroky.Add(() =>
			{
				Control schranka = najdi(typeof(CYVETO.Servis.frmUzivatelskeSchranky));
				if (schranka == null) return false;
				pole<TextBox>(schranka, "avTextBox1").Text = text;
				Button ok = pole<Button>(schranka, "btnOK");
				schranka.BeginInvoke(new MethodInvoker(ok.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				if (najdi(typeof(CYVETO.Servis.frmUzivatelskeSchranky)) != null || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "mnuUserClipboard"));
				return true;
			});
			kroky.Add(() =>
			{
				Control schranka = najdi(typeof(CYVETO.Servis.frmUzivatelskeSchranky));
				if (schranka == null) return false;
				znovu = pole<TextBox>(schranka, "avTextBox1").Text;
				Button zpet = pole<Button>(schranka, "btnZrus");
				schranka.BeginInvoke(new MethodInvoker(zpet.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				if (najdi(typeof(CYVETO.Servis.frmUzivatelskeSchranky)) != null || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(text, znovu);
			bool ulozeno = false;
			foreach (System.Data.DataRow radek in cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", Session.Current.ID).Rows)
				ulozeno |= radek["kod"].ToString() == "AvCustomClipboard\\Body" && radek["hodnota"].ToString().StartsWith(text + "~|~");
			Assert.True(ulozeno);
		}

		/// <summary>
		/// An error reported by the program (CYVETOErrors.UserErrors, as its handlers do) is written to
		/// cErrorLog, so its window does not say "chybu nelze zalogovat"; the report SE02 (an old
		/// report: no filter form, its own procedure) lists it in SESTAVY.
		/// </summary>
		[Fact]
		public void Chyba_SeZapiseAVypiseVSestave()
		{
			string zprava = "Zkouška záznamu chyby " + Guid.NewGuid().ToString("N");
			string nahled = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				AvCompConfigSingl.SetProperty(null, Environment.MachineName, formatSestav, "rpt");
				okno().BeginInvoke(new MethodInvoker(() => CYVETOErrors.UserErrors(new Exception(zprava), Session.Current.ID, Session.Current.LoginName)));
				return true;
			});
			kroky.Add(() =>
			{
				if (chyby.Count == 0 || !zHlavniSmycky()) return false;
				klikni(polozka(okno(), "SESTAVY"));
				return true;
			});
			kroky.Add(() => vyberSestavu("Chybová hlášení"));
			kroky.Add(() =>
			{
				// without a filter or sort tab the report is shown at once
				string text = textNahledu();
				if (text == null || !text.Contains(zprava) || !zHlavniSmycky()) return false;
				nahled = text;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.Single(chyby);
			Assert.Contains(": Nastala výjimka v programu: ", chyby[0]);
			Assert.Contains(zprava, chyby[0]);
			Assert.DoesNotContain("nelze zalogovat", chyby[0]);
			Assert.StartsWith("SE02", nahled);
		}

		#region Ovladani oken
		/// <summary>
		/// The program runs on a thread of its own, as in its own process: Main's message loop with the
		/// timer that takes the steps one by one, each when it returns true; the user type is the one
		/// of the program's client.config.
		/// </summary>
		private Exception spust()
		{
			AvTrace.UserTypeEnum puvodniTyp = AvTrace.UserType;
			AvTrace.UserType = AvTrace.UserTypeEnum.User;
			// each run of Main stands for a new process: the Exit of an earlier run is forgotten (error
			// windows are not shown while the program is closing)
			typeof(Enviroment).GetField("zaviraniAplikaceZahajeno", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.MaxValue);
			Exception vyjimka;
			if (!spustMain(typeof(Program), new string[0], 200, casovac =>
				{
					obsluzHlaseni();
					if (krok < kroky.Count && kroky[krok]()) krok++;
				}, 90, out vyjimka))
				chyby.Add("Main has not returned; step " + krok + ", messages: " + string.Join(" | ", hlaseni) + ", windows: " + otevreneFormy());
			AvTrace.UserType = puvodniTyp;
			return vyjimka;
		}

		private static MainMdiContainerIsprofin okno()
		{
			return MainMdiContainerIsprofin.HlavniOknoAplikaceIsprofin;
		}

		/// <summary>
		/// The main window has finished its login: Log in is disabled, Log out enabled.
		/// </summary>
		private static bool prihlasenoVOkne()
		{
			return okno() != null && !Session.Current.ID.IsNull && viditelny<frmLogin>() == null
				&& !polozka(okno(), "mnuLogin").Enabled && polozka(okno(), "mnuLogout").Enabled;
		}

		/// <summary>
		/// Errors logged since the given time on saving the settings (cXmlConfig_NewSingl names the
		/// table's unique index).
		/// </summary>
		private static int chybNastaveni(DateTime od)
		{
			int pocet = 0;
			foreach (System.Data.DataRow radek in cBaseDataCommunication.VratTabulkuZSQL("cErrorLog", Session.Current.ID).Rows)
				if ((DateTime)radek["errorDateTime"] >= od && radek["errorMessage"].ToString().Contains("cXmlConfig")) pocet++;
			return pocet;
		}

		/// <summary>
		/// Selects a report of the SESTAVY tree by its label, as a click on it; the tree's labels are
		/// collected in sestavy.
		/// </summary>
		private bool vyberSestavu(string popisek)
		{
			AvTreeViewSCudly strom = (AvTreeViewSCudly)najdi(typeof(AvTreeViewSCudly));
			if (strom == null || strom.TreeView.Nodes.Count == 0 || najdi(typeof(DetailReports)) == null) return false;
			TreeNode vybrana = null;
			sestavy.Clear();
			foreach (TreeNode slozka in strom.TreeView.Nodes)
			{
				slozka.Expand();
				foreach (TreeNode sestava in slozka.Nodes)
				{
					sestavy.Add(sestava.Text);
					if (sestava.Text == popisek) vybrana = sestava;
				}
			}
			strom.BeginInvoke(new MethodInvoker(() => strom.TreeView.SelectedNode = vybrana));
			return true;
		}

		/// <summary>
		/// Turns from the report's sort tab to its preview, as the user does.
		/// </summary>
		private static bool ukazNahled()
		{
			CYVETO.WinControls.Report.frmReports formular = (CYVETO.WinControls.Report.frmReports)najdi(typeof(CYVETO.WinControls.Report.frmReports));
			if (formular == null || !formular.Enabled || formular.avReportTab.TabPages.Count < 2) return false;
			formular.avReportTab.SelectedTab = formular.tabReport;
			return true;
		}

		/// <summary>
		/// Presses Tisk on the shown report preview of the given kind, as the user does.
		/// </summary>
		private bool tiskni(Type nahled)
		{
			Control prohlizec = najdi(nahled);
			ToolStripButton tisk = pole<ToolStripButton>(prohlizec, "btnTisk");
			prohlizec.BeginInvoke(new MethodInvoker(tisk.PerformClick));
			return true;
		}

		/// <summary>
		/// What the last Tisk printed: with no printer installed, the file that its message names
		/// (read and removed), or null before the message.
		/// </summary>
		private string vytisteno()
		{
			string soubor = "vytištěna do souboru ", zprava = hlaseni.FindLast(h => h.Contains(soubor));
			if (zprava == null) return null;
			hlaseni.Remove(zprava);
			soubor = zprava.Substring(zprava.IndexOf(soubor) + soubor.Length);
			string text = System.IO.File.ReadAllText(soubor);
			System.IO.File.Delete(soubor);
			return text;
		}

		/// <summary>
		/// The text of the report preview (the report stand-in's viewer), or null.
		/// </summary>
		private static string textNahledu()
		{
			Control prohlizec = najdi(typeof(CrystalDecisions.Windows.Forms.CrystalReportViewer));
			TextBox text = prohlizec == null ? null : (TextBox)najdi(prohlizec, typeof(TextBox));
			return text == null ? null : text.Text;
		}

		private static Control zmenaHesla()
		{
			return najdi(typeof(CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword));
		}

		/// <summary>
		/// Fills the shown password dialog and presses its OK button.
		/// </summary>
		private static bool zmenHeslo(string puvodni, string heslo, string znovu)
		{
			Control zmena = zmenaHesla();
			if (zmena == null) return false;
			pole<TextBox>(zmena, "txtPuvodni").Text = puvodni;
			pole<TextBox>(zmena, "txtHeslo").Text = heslo;
			pole<TextBox>(zmena, "txtHeslo1").Text = znovu;
			Button ok = pole<Button>(zmena, "btnOK");
			zmena.BeginInvoke(new MethodInvoker(ok.PerformClick));
			return true;
		}

		/// <summary>
		/// Message boxes are read and confirmed; an error window is recorded as a failure.
		/// </summary>
		private void obsluzHlaseni()
		{
			foreach (Form f in new List<Form>(vsechnyFormy()))
			{
				if (!f.Visible) continue;
				if (f.GetType().Name == "MessageBoxForm")
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					hlaseni.Add(text == null ? f.Text : (string)text.GetValue(f));
					Button ano = null;
					foreach (Button b in pole<Button[]>(f, "buttons") ?? new Button[0])
						if (b != null && (b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes")) ano = b;
					if (ano != null) ano.PerformClick(); else f.Close();
				}
				else if (f is frmShowError)
				{
					chyby.Add("step " + krok + ": " + f.Text + ": " + pole<Control>(f, "txtError")?.Text + " " + pole<Control>(f, "txtStack")?.Text);
					f.Close();
				}
			}
		}

		private static void klikni(ToolStripItem polozka)
		{
			okno().BeginInvoke(new MethodInvoker(polozka.PerformClick));
		}

		#endregion
	}
}
