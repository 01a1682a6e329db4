using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Part 004: the entry checks of the EDS client (IČO, rodné číslo) through its text boxes.
	/// Message boxes are skipped for a robot user.
	/// </summary>
	public class EdsKontrolyTests
	{
		public EdsKontrolyTests()
		{
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
		}

		private static bool icoPlatne(string text)
		{
			using (isICO ico = new isICO())
			{
				ico.Text = text;
				return ico.IsValid();
			}
		}

		private static bool rodneCisloPlatne(string text)
		{
			using (isRodneCislo rc = new isRodneCislo())
			{
				rc.Text = text;
				return rc.IsValid();
			}
		}

		[Fact]
		public void IsICO_PrijmePlatneOdmitneChybne()
		{
			Assert.True(icoPlatne("69947856"));
			Assert.False(icoPlatne("69947857"));
			Assert.False(icoPlatne(""));
		}

		/// <summary>
		/// Weights 8..2, remainder r: check digit (11 - r) mod 10, so remainder 0 gives 1 and 1 gives 0.
		/// A short entry is padded with leading zeros.
		/// </summary>
		[Fact]
		public void IsICO_ZbytekNulaAJednaAKratkeCislo()
		{
			Assert.True(icoPlatne("25596641"));
			Assert.False(icoPlatne("25596640"));
			Assert.True(icoPlatne("10000020"));
			Assert.False(icoPlatne("10000021"));
			Assert.True(icoPlatne("116"));
		}

		[Fact]
		public void IsRodneCislo_PrijmePlatneOdmitneChybne()
		{
			Assert.True(rodneCisloPlatne("8554121235"));
			Assert.False(rodneCisloPlatne("8554121236"));
		}

		/// <summary>
		/// Before 1954 nine digits without a check digit, from 1954 ten; remainder 10 is read as 0.
		/// </summary>
		[Fact]
		public void IsRodneCislo_DelkaDleRokuAZbytekDeset()
		{
			Assert.True(rodneCisloPlatne("530101123"));
			Assert.False(rodneCisloPlatne("5301011230"));
			Assert.False(rodneCisloPlatne("855412123"));
			Assert.True(rodneCisloPlatne("7801011230"));
			Assert.False(rodneCisloPlatne(""));
		}

		/// <summary>
		/// Born from 2000 on: ten digits though the number starts below 54.
		/// </summary>
		[Fact]
		public void IsRodneCislo_DesetMistneOdRoku2000()
		{
			Assert.True(rodneCisloPlatne("0551011230"));
			Assert.False(rodneCisloPlatne("0551011231"));
		}
	}

	/// <summary>
	/// Part 004 cDataFormu: a project's form data saved to an EDS file and read back.
	/// </summary>
	[Collection("Databaze")]
	public class EdsDataFormuTests
	{
		private readonly DBGuid sid;

		public EdsDataFormuTests(PrihlasenaSession session)
		{
			this.sid = session.SessionId;
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
		}

		/// <summary>
		/// Runs f on its own thread. After refusing a file cDataFormu asks for another one in a file dialog:
		/// that dialog is cancelled at once, as a user would.
		/// </summary>
		internal static T BezDialogu<T>(Func<T> f)
		{
			T vysledek = default(T);
			Exception chyba = null;
			Thread t = null;
			EventHandler zrus = (o, e) =>
			{
				if (Thread.CurrentThread != t)
					return;
				foreach (Form okno in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (okno.Modal && !okno.InvokeRequired)
						okno.DialogResult = DialogResult.Cancel;
			};
			t = new Thread(() =>
			{
				Application.Idle += zrus;
				try { vysledek = f(); }
				catch (Exception e) { chyba = e; }
				finally { Application.Idle -= zrus; }
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			Assert.True(t.Join(20000), "cDataFormu čeká v dialogu");
			if (chyba != null)
				throw new Exception(chyba.Message, chyba);
			return vysledek;
		}

		private static DataTable tabulka(string jmeno)
		{
			DataTable dt = new DataTable(jmeno);
			dt.Columns.Add("id", typeof(Guid));
			dt.Columns.Add("eProjekt_ID", typeof(Guid));
			return dt;
		}

		/// <summary>
		/// Saves a project through cDataFormu in file mode; the empty rows come from the server as for
		/// a grant title file.
		/// </summary>
		internal static string UlozProjektDoSouboru(DBGuid sid, string nazev, DateTime expirace)
		{
			cProjekt projekt = new cProjekt(sid);
			projekt.Nazev = nazev;
			projekt.Rok = 2026;
			projekt.Obec = "Brno";
			projekt.Linie = "A";
			return UlozProjektDoSouboru(sid, projekt, new DataSet("Ciselniky"), expirace);
		}

		internal static string UlozProjektDoSouboru(DBGuid sid, cProjekt projekt, DataSet ciselniky, DateTime expirace,
			KlicovaSlovaEDS obsah = KlicovaSlovaEDS.Projekt)
		{
			string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".EDS");
			cDataFormu formu = new cDataFormu();
			formu.KamUkladamData = KamSDatyEnum.Soubor;
			formu.JeToProjektNeboCerpani = obsah;
			formu.DsCiselniky = ciselniky;
			formu.DatumExpirace = expirace;
			formu.SouborPracovni = soubor;
			DataSet ds = new DataSet("DataProjektu");
			ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(new cProjekt(sid)).RetDataTable);
			ds.Tables.Add(cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(new cProjektUcastnik(sid)).RetDataTable);
			formu.DsProjektu = ds;

			cProjektUcastnik ucastnik = new cProjektUcastnik(sid);
			ucastnik.ObchodniJmeno = "Obec Brno";
			formu.UlozData(projekt, ucastnik, tabulka("BilanceI"), tabulka("BilanceN"), 2026, 2028, 2026, 2027,
				tabulka("_eHarmonogramGrid"), tabulka("_eParametr"), tabulka("_eCil"), tabulka("_eIndikator"), tabulka("_ePoznamka"));
			return soubor;
		}

		internal static cDataFormu OtevriSoubor(string soubor)
		{
			cDataFormu formu;
			Assert.True(OtevriSoubor(soubor, out formu));
			return formu;
		}

		private static bool OtevriSoubor(string soubor, out cDataFormu formu)
		{
			formu = new cDataFormu();
			formu.KamUkladamData = KamSDatyEnum.Soubor;
			formu.SouborPracovni = soubor;
			return BezDialogu(formu.OtevriSouborProjektu);
		}

		[Fact]
		public void UlozData_DoSouboru_OtevriANactiVratiProjekt()
		{
			string nazev = "Oprava mostu " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string soubor = UlozProjektDoSouboru(this.sid, nazev, DateTime.Today.AddDays(30));

			cDataFormu formu = OtevriSoubor(soubor);
			cProjekt projekt = formu.Nacti<cProjekt>();
			Assert.Equal(nazev, projekt.Nazev.ToString());
			Assert.Equal("Brno", projekt.Obec.ToString());
			Assert.Equal("Obec Brno", formu.Nacti<cProjektUcastnik>().ObchodniJmeno.ToString());
			Assert.False(string.IsNullOrEmpty(projekt.ID));
			Assert.Equal(soubor, formu.SouborPracovni);
		}

		/// <summary>
		/// The form application (EDSForm, without a database) opens a file made by EDS, saves the project
		/// into it and opens it again.
		/// </summary>
		[Fact]
		public void UlozData_VeFormulari_SouborJdeZnovuOtevrit()
		{
			string soubor = UlozProjektDoSouboru(this.sid, "Formulář", DateTime.Today.AddDays(30));
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
			AvTrace.SetBezimBezDatabaze(true);
			try
			{
				cDataFormu formu = OtevriSoubor(soubor);
				cProjekt projekt = formu.Nacti<cProjekt>();
				projekt.Obec = "Jihlava";
				formu.UlozData(projekt, formu.Nacti<cProjektUcastnik>(), null, null, 2026, 2028, 2026, 2027, null, null, null, null, null);
				Assert.Equal("Jihlava", OtevriSoubor(soubor).Nacti<cProjekt>().Obec.ToString());
			}
			finally
			{
				AvTrace.SetBezimBezDatabaze(false);
				CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
			}
		}

		/// <summary>
		/// A grant title file (EDS exports it as the matrix of new projects) opens as a template, not as
		/// the working file, and is refused once it has expired.
		/// </summary>
		[Fact]
		public void OtevriSouborProjektu_DotacniTitulJenPlatny()
		{
			cProjekt titul = new cProjekt(this.sid);
			titul.Nazev = "Titul";
			string platny = UlozProjektDoSouboru(this.sid, titul, new DataSet("Ciselniky"), DateTime.Now.AddDays(1), KlicovaSlovaEDS.DotacniTitul);
			string prosly = UlozProjektDoSouboru(this.sid, titul, new DataSet("Ciselniky"), DateTime.Now.AddDays(-1), KlicovaSlovaEDS.DotacniTitul);

			cDataFormu formu = OtevriSoubor(platny);
			Assert.Null(formu.SouborPracovni);
			Assert.Equal(platny, formu.SouborMatriceDT);
			Assert.False(OtevriSoubor(prosly, out formu));
		}

		/// <summary>
		/// The file header carries the expiry date and each balance table its year range.
		/// </summary>
		[Fact]
		public void UlozData_DoSouboru_ExpiraceARokyBilance()
		{
			DateTime expirace = DateTime.Today.AddDays(30).AddHours(15).AddMinutes(5);
			string soubor = UlozProjektDoSouboru(this.sid, "Bilance", expirace);

			cDataFormu formu = OtevriSoubor(soubor);
			Assert.Equal(expirace, formu.DatumExpirace);
			NH_DT_DT_Int_Int_Int_Int bilance = formu.VratTabulkyBilance();
			Assert.Equal(2026, bilance.MinRokInvest);
			Assert.Equal(2028, bilance.MaxRokInvest);
			Assert.Equal(2027, bilance.MaxRokNeInvest);
		}
	}

	/// <summary>
	/// Part 005 ProjektPanel: the identification panel of the form application (EDSForm, without a
	/// database) fills its fields from a project file, its pickers from the file's code lists.
	/// </summary>
	[Collection("Databaze")]
	public class EdsProjektPanelTests
	{
		private readonly DBGuid sid;

		public EdsProjektPanelTests(PrihlasenaSession session)
		{
			this.sid = session.SessionId;
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
		}

		private static DataTable ciselnik(DataSet ds, string jmeno, params string[] sloupce)
		{
			DataTable dt = ds.Tables.Add(jmeno);
			dt.Columns.Add("id");
			dt.Columns.Add("platnost");
			foreach (string s in sloupce)
				dt.Columns.Add(s);
			return dt;
		}

		/// <summary>
		/// The code lists the panel's pickers read (by their IDProCache), one project type "E0".
		/// </summary>
		private static DataSet ciselniky(Guid typProjektu)
		{
			DataSet ds = new DataSet("Ciselniky");
			ciselnik(ds, "_eKodySkp", "kod", "nazev", "eKodySKP_id", "vybratelny", "proStrom", "ikona");
			ciselnik(ds, "_eKodyCinnost", "kod", "popis", "gesceKapitola_ID");
			ciselnik(ds, "_eKodyFunkceStatu", "kod", "popis", "eKodyFunkceStatu_ID", "vybratelny", "proStrom", "ikona",
				"eKodyCinnost_ID", "kodOkruh", "popisOkruh", "okruh_ID", "gesceKapitola_ID", "typ");
			ciselnik(ds, "_eKodyKa", "kod_ka", "popis");
			ciselnik(ds, "_eKodyPrioritaProjektu", "kodPrioritaProjektu", "popis");
			DataTable typy = ciselnik(ds, "_eKodyTypuProjektuVazba", "kodTypProjektu", "popis", "eKodyTypuProjektu_ID_pred",
				"statniRozpocet", "dotace", "typ");
			typy.Columns.Add("uzivatelsky", typeof(int));
			typy.Columns.Add("prvovyskyt", typeof(bool));
			typy.Rows.Add(typProjektu.ToString(), "P", "E0", "Nový projekt", null, "N", "", "E", 1, true);
			ciselnik(ds, "_eRSPKodyUcel", "kod", "nazev");
			ciselnik(ds, "_eKodyUzemi", "kodUzemi", "nazev");
			ciselnik(ds, "_mena", "kod", "nazev");
			ciselnik(ds, "cCiselnikStat", "kodStatuZkraceny", "stat");
			ciselnik(ds, "_eKodyOdvetvoveTrideni", "kodOdvetvi", "nazevOdvetvi", "eKodyOdvetvoveTrideni_ID", "vybratelny", "proStrom", "ikona");
			ciselnik(ds, "_ePSC", "psc", "obec", "posta");
			return ds;
		}

		private static T prvek<T>(Control panel, string jmeno) where T : Control
		{
			return (T)panel.Controls.Find(jmeno, true)[0];
		}

		/// <summary>
		/// Saves a project with a project type and a spending level (EDS, with the database), then opens the
		/// file in the form application, puts a ProjektPanel on a form and loads it as the form does.
		/// </summary>
		private void sNactenymPanelem(string nazev, Action<ProjektPanel, AvFormBasedOnUserControl> kontrola)
		{
			DataSet ds = ciselniky(typ);
			ds.Tables["_eKodyFunkceStatu"].Rows.Add(uroven.ToString(), "P", "314123456", "Základní školy", null, null, null, null,
				null, "3141", "Rozvoj školství", okruh.ToString(), null, "E");
			cProjekt projekt = new cProjekt(this.sid);
			projekt.Nazev = nazev;
			projekt.Rok = 2026;
			projekt.Obec = "Brno";
			projekt.Linie = "A";
			projekt.EKodyTypuProjektu_ID = typ;
			projekt.EKodyFunkceStatu_ID = uroven;
			string soubor = EdsDataFormuTests.UlozProjektDoSouboru(this.sid, projekt, ds, DateTime.Today.AddDays(30));

			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
			AvTrace.SetBezimBezDatabaze(true);
			try
			{
				cDataFormu formu = EdsDataFormuTests.OtevriSoubor(soubor);
				caMain.DataFormu = formu;
				using (AvFormBasedOnUserControl formular = new AvFormBasedOnUserControl())
				using (ProjektPanel panel = new ProjektPanel())
				{
					formular.Controls.Add(panel);
					panel.ObjDataZalozek = new cDataZalozek();
					panel.ObjDataZalozek.DataFormu = formu;
					panel.ObjDataZalozek.FrmNaKteremLezim = formular;
					AvFormBasedOnUserControl.ReadLookups(true, panel);
					panel.Nacti();
					kontrola(panel, formular);
				}
			}
			finally
			{
				AvTrace.SetBezimBezDatabaze(false);
				CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDS;
			}
		}

		// the pickers keep a code list once read (per process), so every file carries the same code lists
		private static readonly Guid typ = Guid.NewGuid(), uroven = Guid.NewGuid(), okruh = Guid.NewGuid();

		/// <summary>
		/// The fields and the form title show the project; the spending level fills the grant title ("okruh"
		/// code - name) and passes its id to the other tabs; loading is no user change.
		/// </summary>
		[Fact]
		public void Nacti_ZeSouboru_VyplniPoleProjektu()
		{
			sNactenymPanelem("Rekonstrukce školy", (panel, formular) =>
			{
				Assert.True(panel.jeNacteno());
				Assert.Equal("Rekonstrukce školy", prvek<Control>(panel, "txtNazev").Text);
				Assert.Equal("2026", prvek<Control>(panel, "txtRok").Text);
				Assert.Equal("Brno", prvek<Control>(panel, "txtObec").Text);
				Assert.True(prvek<CheckBox>(panel, "chbLiniovaStavba").Checked);
				Assert.Equal("E0", prvek<CiselnikKodyTypyProjektuVazba>(panel, "cisKodyTypyProjektuVazba").Display);
				Assert.Equal("Rekonstrukce školy", formular.NadpisNadForm);
				Assert.Equal("3141 - Rozvoj školství", prvek<Control>(panel, "txtDotacniTitul").Text);
				Assert.Equal(okruh.ToString(), panel.ObjDataZalozek.DotacniTitul_id);
				Assert.False(panel.Zmeneno);
			});
		}

		/// <summary>
		/// A user edit after loading marks the panel changed, and the panel hands back the loaded project
		/// with the edit.
		/// </summary>
		[Fact]
		public void VratBusiness_PoZmeneVratiNactenyProjektSeZmenou()
		{
			sNactenymPanelem("Původní", (panel, formular) =>
			{
				string id = panel.ObjDataZalozek.eProjektID.ToString();
				prvek<Control>(panel, "txtNazev").Text = "Upravený";
				Assert.True(panel.Zmeneno);
				Assert.Equal("Upravený", formular.NadpisNadForm);
				cProjekt projekt = panel.VratBusiness<cProjekt>();
				Assert.Equal("Upravený", projekt.Nazev.ToString());
				Assert.Equal(id, projekt.ID);
				Assert.Equal(2026, (int)projekt.Rok);
			});
		}
	}
}
