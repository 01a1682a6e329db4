extern alias klient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.DMS;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using Xunit;
using static CYVETO.Tests.Okna;
using static CYVETO.Tests.PrihlasenaSession;

namespace CYVETO.Tests
{
	/// <summary>
	/// The Client program (its Main, the generic main window, login, Agendy.Client.xml)
	/// opens the shared agendas of part 007 from the agenda list (Soubor > Otevřít agendu) and runs
	/// their own menu items: optional texts added, refused without a description, changed and
	/// deleted; an order's workflow ended; a DMS document with an attachment stored and deleted.
	/// The windows are driven from a timer of the program's message loop, as in StartTests.
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	[Collection("Databaze")]
	public class ClientProgramTests
	{
		private readonly List<Func<bool>> kroky = new List<Func<bool>>();
		private int krok;
		private readonly List<string> hlaseni = new List<string>();
		private readonly List<string> chyby = new List<string>();

		[Fact]
		public void Client_AgendySeznamuAgend_SeOtevrouAJejichPolozkyMenuProbehnou()
		{
			AvTrace.UserTypeEnum puvodniTyp = AvTrace.UserType;
			CYVETOAplication.ApplicationIdentifierEnum puvodniAplikace = CYVETOAplication.Instance.ApplicationIdentifier;
			AvTrace.UserType = AvTrace.UserTypeEnum.User;
			// the program starts with nobody logged in
			CYVETO.Rights.cLoginTools.Logout();
			string kodTextu = Guid.NewGuid().ToString("N").Substring(0, 8);
			Guid objednavka = Guid.NewGuid(), workflow = Guid.NewGuid();
			sql("insert into dbo.cObjednavka (id, cislo, kodStavu, stavWf) values (@p0, @p1, 'V', 'W')", objednavka, kodTextu);
			sql("insert into dbo.cWFWorkflow (id, cObject_id, cObjectName, cisloDokladu, stavWf, typWorkflow, castka) values (@p0, @p1, 'cObjednavka', @p2, 'W', 'OBJ', 1210)",
				workflow, objednavka, kodTextu);
			sql("insert into dbo.cWFWorkflowKrok (cWFWorkflow_id, poradi, stavWorkflow, kodAkce) values (@p0, 1, 'Čekám na schválení příkazcem', 'ZAL')", workflow);
			string dopis = Path.GetTempFileName(), priloha = Path.GetTempFileName();
			File.WriteAllText(dopis, "dopis");
			File.WriteAllText(priloha, "příloha");
			int hlaseniPredPrazdnym = -1;
			DataTable texty = null, wfDoklady = null, dokumenty = null;

			kroky.Add(() => prihlas("admin", null));
			kroky.Add(() => prihlasenoVOkne() && otevri("GC_VOLITELNE_TEXTY"));
			// two texts added, the second one with an empty description first (refused)
			kroky.Add(() => agenda("GC_VOLITELNE_TEXTY") != null && klikni("ADD"));
			kroky.Add(() => vyplnText("A " + kodTextu, "první"));
			kroky.Add(() => radek("GC_VOLITELNE_TEXTY", "popis", "A " + kodTextu) != null && klikni("ADD"));
			kroky.Add(() => { hlaseniPredPrazdnym = hlaseni.Count; return vyplnText("", "bez popisu"); });
			kroky.Add(() => hlaseni.Count > hlaseniPredPrazdnym && formular<frmVolitelneTexty>() != null
				&& vyplnText("B " + kodTextu, "druhý"));
			// the first changed, the second deleted
			kroky.Add(() => radek("GC_VOLITELNE_TEXTY", "popis", "B " + kodTextu) != null
				&& vyberRadek("GC_VOLITELNE_TEXTY", "popis", "A " + kodTextu));
			kroky.Add(() => klikni("EDIT"));
			kroky.Add(() => vyplnText("A " + kodTextu, "opravený"));
			kroky.Add(() => (string)radek("GC_VOLITELNE_TEXTY", "popis", "A " + kodTextu)?["volitelnyText"] == "opravený"
				&& vyberRadek("GC_VOLITELNE_TEXTY", "popis", "B " + kodTextu));
			kroky.Add(() => klikni("DELETE"));
			kroky.Add(() =>
			{
				if (radek("GC_VOLITELNE_TEXTY", "popis", "B " + kodTextu) != null) return false;
				texty = seznam("GC_VOLITELNE_TEXTY").Copy();
				return klikni("mnuZavritAgendu");
			});
			// the order's workflow ended
			kroky.Add(() => CYVETO.Client.Agendy.SpusteneAgendy.Count == 0 && otevri("SO_WF_DOKLADY"));
			kroky.Add(() => radek("SO_WF_DOKLADY", "cisloDokladu", "OBJ-" + kodTextu) != null
				&& vyberRadek("SO_WF_DOKLADY", "cisloDokladu", "OBJ-" + kodTextu));
			kroky.Add(() => klikni("UKONCIT_WF"));
			kroky.Add(() =>
			{
				if ((string)radek("SO_WF_DOKLADY", "cisloDokladu", "OBJ-" + kodTextu)?["stavWf"] != "U") return false;
				wfDoklady = seznam("SO_WF_DOKLADY").Copy();
				return klikni("mnuZavritAgendu");
			});
			// a document with an attachment stored in the DMS and the attachment deleted
			kroky.Add(() => CYVETO.Client.Agendy.SpusteneAgendy.Count == 0 && otevri("SS_DOKUMENTY"));
			kroky.Add(() => agenda("SS_DOKUMENTY") != null && klikni("PRIDEJ_DISK"));
			kroky.Add(() => vyplnSoubor(dopis));
			kroky.Add(() => radek("SS_DOKUMENTY", "typDokumentu", 0) != null && formular<frmDokumentyElo>() == null
				&& vyberRadek("SS_DOKUMENTY", "typDokumentu", 0));
			kroky.Add(() => klikni("PRIDEJ_PRILOHU_DISK"));
			kroky.Add(() => vyplnSoubor(priloha));
			kroky.Add(() => radek("SS_DOKUMENTY", "typDokumentu", 1) != null && formular<frmDokumentyElo>() == null
				&& vyberRadek("SS_DOKUMENTY", "typDokumentu", 1));
			kroky.Add(() => klikni("SMAZ"));
			kroky.Add(() =>
			{
				if ((string)radek("SS_DOKUMENTY", "typDokumentu", 1)?["deleted"] != "A") return false;
				dokumenty = seznam("SS_DOKUMENTY").Copy();
				return klikni("mnuZavritAgendu");
			});
			kroky.Add(() =>
			{
				if (CYVETO.Client.Agendy.SpusteneAgendy.Count > 0 || !zHlavniSmycky()) return false;
				polozka(okno(), "mnuKonec").PerformClick();
				return true;
			});

			Exception vyjimka;
			if (!spustMain(typeof(klient::CYVETO.Client.Program), new string[0], 200, casovac =>
				{
					obsluzHlaseni();
					if (krok < kroky.Count && kroky[krok]()) krok++;
				}, 120, out vyjimka))
				chyby.Add("Main has not returned; step " + krok + ", windows: " + otevreneFormy());
			AvTrace.UserType = puvodniTyp;
			CYVETOAplication.Instance.ApplicationIdentifier = puvodniAplikace;
			new PrihlasenaSession();

			Assert.Null(vyjimka);
			Assert.True(chyby.Count == 0, string.Join("\n", chyby));
			Assert.Equal(kroky.Count, krok);
			// the empty description was refused with the form's message
			Assert.Contains(AvTextBox.ErrorMessageProNevyplnenyGlobal, hlaseni[hlaseniPredPrazdnym]);
			Assert.Single(texty.Select("popis like '% " + kodTextu + "'"));
			Assert.Equal(objednavka, radekZ(wfDoklady, "cisloDokladu", "OBJ-" + kodTextu)["cObject_id"]);
			Assert.Equal("U", sql("select stavWf from dbo.cObjednavka where id = @p0", objednavka));
			Assert.Equal(2, dokumenty.Rows.Count);
			Assert.Equal("N", radekZ(dokumenty, "typDokumentu", 0)["deleted"]);
		}

		#region Ovladani oken
		private static MainMdiContainer okno()
		{
			return MainMdiContainer.HlavniOknoAplikace;
		}

		private static bool prihlasenoVOkne()
		{
			return okno() != null && !Session.Current.ID.IsNull && viditelny<frmLogin>() == null
				&& polozka(okno(), "mnuLogout") != null && polozka(okno(), "mnuLogout").Enabled;
		}

		/// <summary>
		/// Soubor > Otevřít agendu, then the agenda chosen in the agenda list (as a double click).
		/// </summary>
		private bool otevri(string id)
		{
			frmSeznamAgend seznamAgend = viditelny<frmSeznamAgend>();
			if (seznamAgend == null)
			{
				klikni("mnuOtevritAgendu");
				return false;
			}
			object agendy = pole<object>(seznamAgend, "avSeznamDefinovanychAgend1");
			object definice = AvSeznamDefinovanychAgend.VratDefiniciAgendy(id);
			seznamAgend.BeginInvoke(new MethodInvoker(() => agendy.GetType().GetMethod("agenda_OnSelect", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(agendy, new object[] { id, definice })));
			return true;
		}

		private static PraAgenda agenda(string id)
		{
			return CYVETO.Client.Agendy.SpusteneAgendy[id];
		}

		private static DataTable seznam(string id)
		{
			AvSeznamSCudly s = agenda(id) == null ? null : agenda(id).Seznam as AvSeznamSCudly;
			return s == null ? null : s.GetDataTable();
		}

		private static DataRow radek(string id, string sloupec, object hodnota)
		{
			DataTable t = seznam(id);
			return t == null ? null : radekZ(t, sloupec, hodnota);
		}

		private static DataRow radekZ(DataTable t, string sloupec, object hodnota)
		{
			foreach (DataRow r in t.Rows)
				if (Equals(r[sloupec], hodnota)) return r;
			return null;
		}

		/// <summary>
		/// The row is focused in the agenda's list, as a click on it (by a column the list shows);
		/// the list tells the agenda after a short delay, which a second focus restarts.
		/// </summary>
		private static bool vyberRadek(string id, string sloupec, object hodnota)
		{
			AvSeznamSCudly s = (AvSeznamSCudly)agenda(id).Seznam;
			s.CurrentRowNumber = s.SelectRows(sloupec, hodnota.ToString());
			return s.CurrentDataRow != null && Equals(s.CurrentDataRow[sloupec], hodnota);
		}

		/// <summary>
		/// The last opened form of the type outside the main window (the detail below a list is
		/// another copy).
		/// </summary>
		private static T formular<T>() where T : Control
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form f = Application.OpenForms[i];
				if (!f.Visible || f == okno()) continue;
				Control c = najdi(f, typeof(T));
				if (c != null) return (T)c;
			}
			return null;
		}

		private static bool vyplnText(string popis, string text)
		{
			frmVolitelneTexty form = formular<frmVolitelneTexty>();
			if (form == null) return false;
			pole<TextBox>(form, "txtPopis").Text = popis;
			pole<TextBox>(form, "txtVolitelnyText").Text = text;
			form.BeginInvoke(new MethodInvoker(form.btnUloz.ItemUloz.PerformClick));
			return true;
		}

		private static bool vyplnSoubor(string soubor)
		{
			frmDokumentyElo form = formular<frmDokumentyElo>();
			if (form == null) return false;
			pole<TextBox>(form, "txtSoubor").Text = soubor;
			Button ok = pole<Button>(form, "btnOK");
			form.BeginInvoke(new MethodInvoker(ok.PerformClick));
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
					// its buttons are made when it is first drawn
					Button[] tlacitka = pole<Button[]>(f, "buttons");
					if (tlacitka == null || Array.TrueForAll(tlacitka, b => b == null)) continue;
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					hlaseni.Add(text == null ? f.Text : (string)text.GetValue(f));
					Button ano = null;
					foreach (Button b in tlacitka)
						if (b != null && (b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes")) ano = b;
					if (ano != null) ano.PerformClick(); else f.Close();
				}
				else if (f is frmShowError)
				{
					chyby.Add(f.Text + ": " + pole<Control>(f, "txtError")?.Text + " " + pole<Control>(f, "txtStack")?.Text);
					f.Close();
				}
			}
		}

		/// <summary>
		/// Clicks a menu item of the main window (its own or the running agenda's) by its UID, from
		/// Main's own message loop: under Mono a message box shown from the loop of a dialog that
		/// is just closing returns at once.
		/// </summary>
		private static bool klikni(string uid)
		{
			AvMenuItem p = polozka(okno(), uid);
			if (p == null || !p.Enabled || !zHlavniSmycky()) return false;
			okno().BeginInvoke(new MethodInvoker(p.PerformClick));
			return true;
		}

		#endregion
	}
}
