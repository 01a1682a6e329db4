using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using static CYVETO.Tests.Okna;

namespace CYVETO.Tests
{
	/// <summary>
	/// The EDS form (EDSformular.exe, 004 ProgramFormular): a project file made by EDS, opened, saved
	/// and sent without a database; the packaged form (001 ExportFormSingl).
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	[Collection("Databaze")]
	public class FormularTests
	{
		private readonly DBGuid sid;

		public FormularTests(PrihlasenaSession session)
		{
			this.sid = session.SessionId;
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
		}

		private static DataTable tabulka(string jmeno)
		{
			DataTable dt = new DataTable(jmeno);
			dt.Columns.Add("id", typeof(Guid));
			dt.Columns.Add("eProjekt_ID", typeof(Guid));
			return dt;
		}

		// the project type and spending level a project of EDS has (the project window needs them), made once
		private static string typProjektu, urovenVydaje;

		/// <summary>
		/// EDS saves a project to a file: the code lists from the database (NaplnitEDS), the project as
		/// an export.
		/// </summary>
		private string ulozZEDS(string nazev, KlicovaSlovaEDS obsah = KlicovaSlovaEDS.ProjektExport, DateTime? expirace = null)
		{
			cProjekt projekt = new cProjekt(this.sid);
			projekt.Nazev = nazev;
			projekt.Rok = 2026;
			projekt.Obec = "Brno";
			if (typProjektu == null)
			{
				cKodyTypuProjektu typ = new cKodyTypuProjektu(this.sid);
				typ.KodTypProjektu = "E0";
				typ.Popis = "Nový projekt";
				typ.Uzivatelsky = true;
				typProjektu = typ.ClientSave();
				cKodyFunkceStatu okruh = new cKodyFunkceStatu(this.sid);
				okruh.Kod = "3141";
				okruh.Popis = "Rozvoj školství";
				okruh.Typ = "E";
				okruh.VsKodyFunkceStatu_ID = new cKodyFunkceStatu(this.sid) { Kod = "314", Typ = "E" }.ClientSave();
				cKodyFunkceStatu uroven = new cKodyFunkceStatu(this.sid);
				uroven.Kod = "314123456";
				uroven.Popis = "Základní školy";
				uroven.Typ = "E";
				uroven.VsKodyFunkceStatu_ID = okruh.ClientSave();
				urovenVydaje = uroven.ClientSave();
			}
			projekt.EKodyTypuProjektu_ID = typProjektu;
			projekt.EKodyFunkceStatu_ID = urovenVydaje;
			cProjektUcastnik ucastnik = new cProjektUcastnik(this.sid);
			ucastnik.ObchodniJmeno = "Obec Brno";
			cDataFormu formu = new cDataFormu();
			formu.KamUkladamData = KamSDatyEnum.Soubor;
			formu.JeToProjektNeboCerpani = obsah;
			formu.DatumExpirace = expirace ?? DateTime.Today.AddDays(30);
			formu.SouborPracovni = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".EDS");
			formu.NaplnitEDS();
			DataTable cile = tabulka("_eCil");
			cile.Columns.Add("poradoveCislo", typeof(int));
			cile.Columns.Add("cil");
			cile.Columns.Add("deleteRow", typeof(bool));
			cile.Rows.Add(Guid.NewGuid(), null, 1, "Opravit střechu", false);
			// the balance of a new project, as the balance tab has it
			NH_DT_DT_Int_Int_Int_Int bilance = cBilanceGridSingle_Proxy.NactiData(this.sid, Guid.Empty.ToString(), null, 2026);
			formu.UlozData(projekt, ucastnik, bilance.RetDataTableI, bilance.RetDataTableN, bilance.MinRokInvest, bilance.MaxRokInvest,
				bilance.MinRokNeInvest, bilance.MaxRokNeInvest, tabulka("_eHarmonogramGrid"), tabulka("_eParametr"), cile, tabulka("_eIndikator"), tabulka("_ePoznamka"));
			return formu.SouborPracovni;
		}

		private static MenuItem polozka(Form okno, string text)
		{
			foreach (MenuItem i in okno.Menu.MenuItems[0].MenuItems)
				if (i.Text == text) return i;
			return null;
		}

		/// <summary>
		/// Clicks a menu item after the timer's tick has returned (the tick does not run again while a
		/// dialog opened inside it is shown).
		/// </summary>
		private static void klikni(Form okno, string text)
		{
			MenuItem i = polozka(okno, text);
			okno.BeginInvoke(new MethodInvoker(i.PerformClick));
		}

		/// <summary>
		/// Starts the form on the file as its package does (Main on a thread of its own, as in its own
		/// process) and runs krok from a timer of its message loop on the shown window until it returns
		/// true. Message boxes are recorded and closed, other dialogs cancelled; error windows fail.
		/// </summary>
		private List<string> spustFormular(string soubor, Func<Form, bool> krok, string argument = null)
		{
			List<string> hlaseni = new List<string>();
			List<string> chyby = new List<string>();
			Exception vyjimka;
			AvTrace.UserTypeEnum puvodniTyp = AvTrace.UserType;
			AvTrace.UserType = AvTrace.UserTypeEnum.User;
			// a process of its own starts and ends without the code lists its pickers keep
			CiselnikCacheTabulky.SmazCache();
			bool hotovo = false;
			Dictionary<Form, DateTime> otevreneDialogy = new Dictionary<Form, DateTime>();
			bool skoncil = spustMain(typeof(ProgramFormular), argument == null ? new[] { soubor } : new[] { soubor, argument }, 200, casovac =>
				{
					Form okno = null;
					bool dialog = false;
					foreach (Form f in new List<Form>(vsechnyFormy()))
					{
						if (!f.Visible) continue;
						if (f.GetType().Name == "MessageBoxForm")
						{
							hlaseni.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
							f.Close();
							dialog = true;
						}
						else if (f is frmShowError)
						{
							chyby.Add(f.Text + ": " + najdi(f, typeof(TextBox))?.Text);
							f.Close();
							dialog = true;
						}
						else if (f.Modal)
						{
							// cancelled once it has read its folder (under Mono closing it sooner fails
							// the dialog's folder thread)
							if (!otevreneDialogy.ContainsKey(f))
								otevreneDialogy[f] = DateTime.Now;
							else if (DateTime.Now - otevreneDialogy[f] > TimeSpan.FromSeconds(2))
								f.DialogResult = DialogResult.Cancel;
							dialog = true;
						}
						else if (f.Menu != null)
						{
							okno = f;
						}
					}
					// the next step only from Main's own message loop, not from a dialog's
					if (!hotovo && !dialog && okno != null)
					{
						try { hotovo = krok(okno); }
						catch (Exception ex) { chyby.Add(ex.ToString()); hotovo = true; }
					}
				}, 90, out vyjimka);
			string formy = otevreneFormy();
			AvTrace.UserType = puvodniTyp;
			CiselnikCacheTabulky.SmazCache();
			AvTrace.SetBezimBezDatabaze(false);
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
			Session.Current.NastavSiNoveSessionID(this.sid, "CYVETO.Tests.FormularTests");
			Assert.True(skoncil, "Main has not returned: " + formy + " | " + string.Join(" | ", chyby) + " | " + string.Join(" | ", hlaseni));
			Assert.Null(vyjimka);
			Assert.Empty(chyby);
			return hlaseni;
		}

		/// <summary>
		/// The form started on a file made by EDS shows the project and its goals from the file; a change,
		/// and a goal typed into its cell, saved from its menu are in the file when it is opened again.
		/// </summary>
		[Fact]
		public void Formular_SouborZEDS_UkazeProjektAUloziZmenu()
		{
			string nazev = "Formulář " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string soubor = ulozZEDS(nazev);
			string videnyNazev = null, videnyCil = null;
			int krok = 0;
			List<string> hlaseni = spustFormular(soubor, okno =>
			{
				if (krok++ == 0)
				{
					videnyNazev = okno.Controls.Find("txtNazev", true)[0].Text;
					videnyCil = ((GridZamer)najdi(okno, typeof(GridZamer))).GetDataTable().Rows[0]["cil"].ToString();
					okno.Controls.Find("txtObec", true)[0].Text = "Jihlava";
					// the goal cell clicked (the pointer leaves the grid for the editing control) and typed
					((TabControl)najdi(okno, typeof(TabControl))).SelectedIndex = 1;
					DataGridView cile = (DataGridView)najdi(najdi(okno, typeof(GridZamer)), typeof(DataGridView));
					cile.CurrentCell = cile.Rows[0].Cells["cil"];
					cile.BeginEdit(true);
					typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cile, new object[] { EventArgs.Empty });
					cile.EditingControl.Text = "Opravit střechu a okna";
					klikni(okno, "Uložit do souboru");
					return false;
				}
				klikni(okno, "Konec");
				return true;
			});
			Assert.Empty(hlaseni);
			Assert.Equal(nazev, videnyNazev);
			Assert.Equal("Opravit střechu", videnyCil);
			cDataFormu ulozeny = EdsDataFormuTests.OtevriSoubor(soubor);
			Assert.Equal("Jihlava", ulozeny.Nacti<cProjekt>().Obec.ToString());
			Assert.Equal("Opravit střechu a okna", ulozeny.VratTabulku("_eCil").Rows[0]["cil"]);
		}

		/// <summary>
		/// Odeslat stores the project of the file in the database through the anonymous client (the sava
		/// element of the form's client.config); EDS then finds it with its goal.
		/// </summary>
		[Fact]
		public void Formular_Odeslat_UloziProjektDoDatabaze()
		{
			string nazev = "Odeslaný " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string soubor = ulozZEDS(nazev);
			int krok = 0;
			List<string> hlaseni = spustFormular(soubor, okno =>
			{
				klikni(okno, krok++ == 0 ? "Odeslat" : "Konec");
				return krok == 2;
			});
			Assert.Equal(new[] { "Projekt byl odeslán." }, hlaseni);
			DataTable projekty = IsDataComunication.GetTable("_eProjekt", this.sid, "nazev = '" + nazev + "'");
			Assert.Equal(1, projekty.Rows.Count);
			DataTable cile = IsDataComunication.GetTable("_eCil", this.sid, "eProjekt_ID = '" + projekty.Rows[0]["id"] + "'");
			Assert.Equal("Opravit střechu", cile.Rows[0]["cil"].ToString());
		}

		/// <summary>
		/// An expired grant title file is refused with the code's message and no window opens (the file
		/// dialog that asks for another one is cancelled).
		/// </summary>
		[Fact]
		public void Formular_ProslyDotacniTitul_Odmitne()
		{
			string soubor = ulozZEDS("Titul", KlicovaSlovaEDS.DotacniTitul, DateTime.Now.AddDays(-1));
			bool okno = false;
			List<string> hlaseni = spustFormular(soubor, o => okno = true);
			Assert.False(okno);
			Assert.Single(hlaseni);
			Assert.StartsWith("Soubor " + soubor + " nelze otevřít.\n\rPlatnost souboru je do ", hlaseni[0]);
		}

		/// <summary>
		/// Started as its package's sfx.xml says (the file, moveEDSFileToDocuments), the form moves the
		/// file from the install folder to the user's Documents and shows the project from there.
		/// </summary>
		[Fact]
		public void Formular_ZBalicku_PresuneSouborDoDokumentuAUkazeHo()
		{
			string soubor = ulozZEDS("Z balíčku");
			string vDokumentech = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.GetFileName(soubor));
			List<string> hlaseni;
			string videnyNazev = nazevZBalicku(soubor, out hlaseni);
			bool presunut = File.Exists(vDokumentech) && !File.Exists(soubor);
			File.Delete(vDokumentech);
			Assert.Empty(hlaseni);
			Assert.Equal("Z balíčku", videnyNazev);
			Assert.True(presunut);
		}

		/// <summary>
		/// The package unpacked in Documents: the file already there stays and the form shows it.
		/// </summary>
		[Fact]
		public void Formular_ZBalickuVDokumentech_NechaSouborAUkazeHo()
		{
			string soubor = ulozZEDS("V Dokumentech");
			string vDokumentech = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Path.GetFileName(soubor));
			File.Move(soubor, vDokumentech);
			List<string> hlaseni;
			string videnyNazev = nazevZBalicku(vDokumentech, out hlaseni);
			bool zustal = File.Exists(vDokumentech);
			File.Delete(vDokumentech);
			Assert.Empty(hlaseni);
			Assert.Equal("V Dokumentech", videnyNazev);
			Assert.True(zustal);
		}

		/// <summary>
		/// The form started as its package's sfx.xml says (the file, moveEDSFileToDocuments): the project
		/// name it shows, then Konec.
		/// </summary>
		private string nazevZBalicku(string soubor, out List<string> hlaseni)
		{
			string videnyNazev = null;
			hlaseni = spustFormular(soubor, okno =>
			{
				videnyNazev = okno.Controls.Find("txtNazev", true)[0].Text;
				klikni(okno, "Konec");
				return true;
			}, "moveEDSFileToDocuments");
			return videnyNazev;
		}

		/// <summary>
		/// The package holds the form program (EDS_Formular beside the program) and the data file, and
		/// runs the form on the file.
		/// </summary>
		[Fact]
		public void GetSFXForm_BaliFormularADataSoubor()
		{
			string soubor = ulozZEDS("Balíček");
			byte[] data = File.ReadAllBytes(soubor);
			byte[] balicek = ExportFormSingl_Proxy.GetSFXForm(soubor, data, ProjektType.EDS);
			ZipFile zip = new ZipFile(new MemoryStream(balicek));
			Assert.NotNull(zip.GetEntry("EDSformular.exe"));
			Assert.NotNull(zip.GetEntry("EDS.exe"));
			ZipEntry projekt = zip.GetEntry(Path.GetFileName(soubor));
			Assert.Equal(data.Length, projekt.Size);
			string popis = new StreamReader(zip.GetInputStream(zip.GetEntry("sfx.xml"))).ReadToEnd();
			Assert.Contains("<executeAfter file=\"EDSformular.exe\" arguments=\"" + Path.GetFileName(soubor) + " moveEDSFileToDocuments\"", popis);
		}
	}
}
