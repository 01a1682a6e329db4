using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.Sestavy;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// The start of the program (issue 6): EDS's Main in local mode, login on Load through
	/// cLoginTools and frmLogin, the light menu from the agenda list, an agenda opened and closed,
	/// log out and log in again, Exit. The windows are driven through their own fields and menu
	/// items from a timer of the same message loop, as a user would click them.
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	[Collection("Databaze")]
	public class StartTests
	{
		private readonly List<Func<bool>> kroky = new List<Func<bool>>();
		private int krok;
		private readonly List<string> hlaseni = new List<string>();
		private readonly List<string> chyby = new List<string>();

		[Fact]
		public void Start_SpatneHesloOdmitne_SpravnymSePrihlasi_SestavySeOtevrouAZavrou()
		{
			bool oknoPrihlaseni = false;
			string prihlasen = null;
			object agenda = null;
			bool zavrena = false, odhlasen = false, znovuPrihlasen = false, heslaZmenena = false;
			Form hlavni = null;

			kroky.Add(() => prihlas("spatne", () => oknoPrihlaseni = true));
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
				if (!okno().Text.Contains(((PraAgenda)agenda).NadpisNadAgendou) || !polozka(okno(), "mnuZavritAgendu").Enabled) return false;
				klikni(polozka(okno(), "mnuZavritAgendu"));
				return true;
			});
			kroky.Add(() =>
			{
				if (CYVETO.Client.Agendy.SpusteneAgendy.Count > 0) return false;
				zavrena = true;
				klikni(polozka(okno(), "mnuZmenaHesla"));
				return true;
			});
			kroky.Add(() =>
			{
				// the same password again: the old one is checked and the new one saved
				Control zmena = najdi(typeof(CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword));
				if (zmena == null) return false;
				pole<TextBox>(zmena, "txtPuvodni").Text = "admin";
				pole<TextBox>(zmena, "txtHeslo").Text = "admin";
				pole<TextBox>(zmena, "txtHeslo1").Text = "admin";
				Button ok = pole<Button>(zmena, "btnOK");
				zmena.BeginInvoke(new MethodInvoker(ok.PerformClick));
				return true;
			});
			kroky.Add(() =>
			{
				// the dialog has returned: it is hidden and the main window enabled again
				if (najdi(typeof(CYVETO.LanbeVan.RegistrZamestnancu.frmChangePassword)) != null || !okno().Enabled) return false;
				heslaZmenena = true;
				klikni(polozka(okno(), "mnuLogout"));
				return true;
			});
			kroky.Add(() =>
			{
				if (!Session.Current.ID.IsNull || !polozka(okno(), "mnuLogin").Enabled) return false;
				odhlasen = true;
				klikni(polozka(okno(), "mnuLogin"));
				return true;
			});
			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne() || !zHlavniSmycky()) return false;
				znovuPrihlasen = true;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			// the other tests of the collection go on with a logged-in session
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.Empty(chyby);
			Assert.True(oknoPrihlaseni);
			Assert.Contains("Přihlášení se nezdařilo.", hlaseni[0]);
			Assert.Contains("Neplatné přihlašovací jméno nebo heslo.", hlaseni[0]);
			Assert.Equal(2, hlaseni.Count);
			Assert.Equal("Opravdu si přejete heslo změnit?", hlaseni[1]);
			Assert.Equal("admin", prihlasen);
			Assert.IsType<AgendaSestavy>(agenda);
			Assert.True(zavrena);
			Assert.True(odhlasen);
			Assert.True(znovuPrihlasen);
			Assert.True(heslaZmenena);
			// Exit closed the main window
			Assert.Equal(kroky.Count, krok);
			Assert.True(hlavni.IsDisposed || !hlavni.Visible);
			// the saved password is admin's again: the collection's session logs in with it
			Assert.False(Session.Current.ID.IsNull);
		}

		/// <summary>
		/// SESTAVY lists the report definitions of cSestavySeznamAgenda (db/schema.sql); the users'
		/// report is previewed from its sort tab with the data rows of vSestavaUzivatele.
		/// </summary>
		[Fact]
		public void Sestavy_SeznamUzivateluSeZobraziVNahledu()
		{
			List<string> sestavy = new List<string>();
			string nahled = null;
			CYVETO.WinControls.Report.frmReports formular = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() =>
			{
				if (!prihlasenoVOkne()) return false;
				klikni(polozka(okno(), "SESTAVY"));
				return true;
			});
			kroky.Add(() =>
			{
				AvTreeViewSCudly strom = (AvTreeViewSCudly)najdi(typeof(AvTreeViewSCudly));
				DetailReports detail = (DetailReports)najdi(typeof(DetailReports));
				if (strom == null || strom.TreeView.Nodes.Count == 0 || detail == null) return false;
				TreeNode vybrana = null;
				foreach (TreeNode slozka in strom.TreeView.Nodes)
				{
					slozka.Expand();
					foreach (TreeNode sestava in slozka.Nodes)
					{
						sestavy.Add(sestava.Text);
						if (sestava.Text == "Seznam uživatelů") vybrana = sestava;
					}
				}
				strom.TreeView.SelectedNode = vybrana;
				return true;
			});
			kroky.Add(() =>
			{
				// the sort tab comes first; the user turns to the preview
				formular = (CYVETO.WinControls.Report.frmReports)najdi(typeof(CYVETO.WinControls.Report.frmReports));
				if (formular == null || !formular.Enabled || formular.avReportTab.TabPages.Count < 2) return false;
				formular.avReportTab.SelectedTab = formular.tabReport;
				return true;
			});
			kroky.Add(() =>
			{
				CrystalDecisions.Windows.Forms.CrystalReportViewer prohlizec = (CrystalDecisions.Windows.Forms.CrystalReportViewer)najdi(formular, typeof(CrystalDecisions.Windows.Forms.CrystalReportViewer));
				TextBox text = prohlizec == null ? null : (TextBox)najdi(prohlizec, typeof(TextBox));
				if (text == null || text.Text.Length == 0) return false;
				nahled = text.Text;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka = spust();
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.Empty(chyby);
			Assert.Equal(new[] { "Seznam uživatelů", "Chybová hlášení" }, sestavy);
			Assert.Contains("admin", nahled);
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
			Exception vyjimka = null;
			Thread program = new Thread(() =>
			{
				try
				{
					System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer();
					casovac.Interval = 200;
					casovac.Tick += (s, e) =>
					{
						obsluzHlaseni();
						if (krok < kroky.Count && kroky[krok]()) krok++;
					};
					casovac.Start();
					typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
					casovac.Stop();
				}
				catch (Exception ex)
				{
					vyjimka = ex;
				}
			});
			program.IsBackground = true;
			program.SetApartmentState(ApartmentState.STA);
			program.Start();
			if (!program.Join(TimeSpan.FromSeconds(90)))
				chyby.Add("Main has not returned; step " + krok + ", windows: " + otevreneFormy());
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
		/// The timer ticks in Main's own message loop, not in a DoEvents or dialog loop that a handler or
		/// the title's update runs: under Mono such a nested loop drops the quit message Exit posts.
		/// </summary>
		private static bool zHlavniSmycky()
		{
			int smycky = 0;
			foreach (StackFrame f in new StackTrace().GetFrames())
			{
				MethodBase m = f.GetMethod();
				if (m.DeclaringType != null && m.DeclaringType.Assembly == typeof(Application).Assembly)
					smycky += m.Name == "RunLoop" ? 1 : m.Name == "DoEvents" ? 2 : 0;
			}
			return smycky == 1;
		}

		private static T viditelny<T>() where T : Form
		{
			foreach (Form f in Application.OpenForms)
				if (f is T && f.Visible) return (T)f;
			return null;
		}

		/// <summary>
		/// Fills the shown login window and presses its OK button.
		/// </summary>
		private bool prihlas(string heslo, Action poZobrazeni)
		{
			frmLogin login = viditelny<frmLogin>();
			if (login == null) return false;
			if (poZobrazeni != null) poZobrazeni();
			pole<TextBox>(login, "txtLogin").Text = "admin";
			pole<TextBox>(login, "txtHeslo").Text = heslo;
			Button ok = pole<Button>(login, "btnOK");
			login.BeginInvoke(new MethodInvoker(ok.PerformClick));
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
						if (b != null && b.DialogResult == DialogResult.Yes) ano = b;
					if (ano != null) ano.PerformClick(); else f.Close();
				}
				else if (f is frmShowError)
				{
					chyby.Add(f.Text + ": " + pole<Control>(f, "txtError")?.Text + " " + pole<Control>(f, "txtStack")?.Text);
					f.Close();
				}
			}
		}

		private static string otevreneFormy()
		{
			string ret = "";
			foreach (Form f in vsechnyFormy())
				ret += f.GetType().Name + "(" + f.Text + (f.Visible ? ", visible" : "") + ") ";
			return ret;
		}

		/// <summary>
		/// A shown control of the given type in any open window.
		/// </summary>
		private static Control najdi(Type typ)
		{
			foreach (Form f in vsechnyFormy())
			{
				if (!f.Visible) continue;
				Control c = najdi(f, typ);
				if (c != null) return c;
			}
			return null;
		}

		private static Control najdi(Control kde, Type typ)
		{
			if (typ.IsInstanceOfType(kde)) return kde;
			foreach (Control c in kde.Controls)
			{
				Control nalezeny = najdi(c, typ);
				if (nalezeny != null) return nalezeny;
			}
			return null;
		}

		private static IEnumerable<Form> vsechnyFormy()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}

		private static void klikni(ToolStripItem polozka)
		{
			okno().BeginInvoke(new MethodInvoker(polozka.PerformClick));
		}

		/// <summary>
		/// Menu item of the main window's menu by its UID.
		/// </summary>
		private static AvMenuItem polozka(Control kde, string uid)
		{
			foreach (Control c in kde.Controls)
			{
				AvMenuItem nalezena = c is MenuStrip ? polozka(((MenuStrip)c).Items, uid) : polozka(c, uid);
				if (nalezena != null) return nalezena;
			}
			return null;
		}

		private static AvMenuItem polozka(ToolStripItemCollection polozky, string uid)
		{
			foreach (ToolStripItem i in polozky)
			{
				if (i is AvMenuItem && ((AvMenuItem)i).UID == uid) return (AvMenuItem)i;
				if (i is ToolStripMenuItem)
				{
					AvMenuItem nalezena = polozka(((ToolStripMenuItem)i).DropDownItems, uid);
					if (nalezena != null) return nalezena;
				}
			}
			return null;
		}

		private static T pole<T>(object o, string jmeno) where T : class
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null) return f.GetValue(o) as T;
			}
			return null;
		}
		#endregion
	}
}
