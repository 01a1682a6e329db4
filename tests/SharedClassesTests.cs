/*
 * Drives the client-side cash-desk, warehouse, rate, bank-account, VAT and pre-posting code
 * against the shared database, using rows each test inserts through sql with fresh Guids and codes
 * from kod, so repeated runs do not meet each other's data. The cash-desk helpers wire the
 * logged-in user to a desk: pokladnaSObdobimi gives the user a new centre, a single access and the
 * periods, and odhlas takes the access and the centre away again. The tests that set static login
 * state (the current desk, warehouse or user type) restore it in a finally block, so the next test
 * of the Databaze collection starts without it. Most inserted rows stay in the database; accesses
 * are only flagged deleted.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Shared.Ciselniky;
using CYVETO.Sys;
using CYVETO.LanbeVan.PKPokladna;
using CYVETO.LanbeVan.PodvojneUcetnictvi;
using CYVETO.LanbeVan.Pokladna;
using CYVETO.LanbeVan;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.SharedClasses;
using CYVETO.LanbeVan.UcetniSklad;
using CYVETO.LanbeVan.VystrojniSklad;
using CYVETO.WinControls.Forms;
using Xunit;
using static CYVETO.Tests.PrihlasenaSession;

namespace CYVETO.Tests
{
	/// <summary>
	/// The client code of part 007 (SharedClasses.dll) against the database in local mode:
	/// the cash-desk login (AktualniPristup with frmPrihlaseniKPokladne), the PK receipt table
	/// (UtilityPKPokladna) and the pre-posting parameters of a document (UtilityPlatebniPredkontace).
	/// Needs the tables of 007_CYVETO/db/pokladna.sql (db/setup.sh loads them).
	/// </summary>
	[Collection("Databaze")]
	public class SharedClassesTests : IClassFixture<HlavniOkno>
	{
		/// <summary>
		/// Session id of the collection's logged-in session, handed to every ClientLoad, ClientSave
		/// and table read below, while the user's own id is read from Session.Current.
		/// </summary>
		private readonly DBGuid sId;

		public SharedClassesTests(PrihlasenaSession session)
		{
			sId = session.SessionId;
		}

		#region Data
		/// <summary>
		/// Eight upper-case hex characters from a new Guid; callers cut it to three or four
		/// characters where a code field is shorter.
		/// </summary>
		private static string kod()
		{
			return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
		}

		/// <summary>
		/// The user's configured centre (the cash-desk login takes it from the session), set or
		/// cleared and the session's user details reloaded.
		/// </summary>
		private static void strediskoUzivatele(object stredisko)
		{
			// The row updated is the current session user's, so the centre follows whoever the
			// collection fixture logged in.
			sql("update dbo.cUzivatel set cStredisko_id = @p0 where id = @p1", stredisko, Session.Current.CUzivatel_id.ToGuid());
			Session.Current.NastavSiNoveSessionID(Session.Current.ID, "SharedClassesTests", null, true);
		}

		/// <summary>
		/// A cash desk that only the logged-in user may use (the user's other accesses are dropped, so
		/// the login takes the one desk without asking), with periods (RRMM) and their states.
		/// </summary>
		private Guid pokladnaSObdobimi(bool automatickyZauctovat, params string[] obdobi)
		{
			// Everything below is bound to the session user, so the desk logins read this user's
			// accesses.
			Guid uzivatel = Session.Current.CUzivatel_id.ToGuid();
			Guid pokladna = Guid.NewGuid(), stav = Guid.NewGuid(), druh = Guid.NewGuid(), stredisko = Guid.NewGuid();
			sql("insert into dbo.cStredisko (id, cislo, nazev) values (@p0, @p1, 'pokladna')", stredisko, kod());
			strediskoUzivatele(stredisko);
			// Earlier tests may have left this user with accesses; flagging them deleted leaves
			// the new one as the only live access.
			sql("update dbo.cPokladnaPristup set deleted = true where cUzivatel_id = @p0", uzivatel);
			sql("insert into dbo.cStavZpracovani (id, stav, nazevStavu) values (@p0, 1, 'pořízení')", stav);
			sql("insert into dbo.cDruhPoDokladu (id, kodDruhu, popisDruhu, typDruhu) values (@p0, @p1, 'příjem', 'P')", druh, kod());
			sql("insert into dbo.cPokladna (id, kodPokladny, popisPokladny, typPokladny, automatickyZauctovat, ptatSePoLimitu) values (@p0, @p1, 'test', 'H', @p2, false)",
				pokladna, kod(), automatickyZauctovat);
			sql("insert into dbo.cPokladnaPristup (cPokladna_id, cUzivatel_id, cStavZpracovani_id, cDruhPoDokladu_id) values (@p0, @p1, @p2, @p3)",
				pokladna, uzivatel, stav, druh);
			// The periods come in pairs: even index the period RRMM, odd index its state, so
			// rok+"01","U",rok+"03","O" inserts two rows; an odd count throws on obdobi[i + 1].
			for (int i = 0; i < obdobi.Length; i += 2)
				sql("insert into dbo.cPoObdobi (cPokladna_id, obdobi, stav) values (@p0, @p1, @p2)", pokladna, obdobi[i], obdobi[i + 1]);
			// Clears a desk left by an earlier test, so the next JePrihlasen starts with no desk
			// set.
			AktualniPristup.Pokladna = null;
			return pokladna;
		}

		private static void odhlas(Guid pokladna)
		{
			// Undoes pokladnaSObdobimi: the access is flagged deleted and the user's centre
			// cleared, while the desk, its periods, state and kind rows stay in the database.
			sql("update dbo.cPokladnaPristup set deleted = true where cPokladna_id = @p0", pokladna);
			AktualniPristup.Pokladna = null;
			strediskoUzivatele(null);
		}
		#endregion

		#region Prihlaseni k pokladne
		/// <summary>
		/// Two-digit years taken once when the class is loaded; the warehouse test shadows rok with
		/// the accounting year of the session.
		/// </summary>
		private static readonly string rok = DateTime.Now.ToString("yy"), loni = DateTime.Now.AddYears(-1).ToString("yy");

		[Fact]
		public void Pokladna_PrihlaseniVybereNejstarsiOtevreneObdobi()
		{
			// Periods 01 in state U, 03 in O and 02 in O, inserted in that order: the expected
			// pick is 02, the earliest month in state O, not the last row inserted nor 01.
			Guid pokladna = pokladnaSObdobimi(false, rok + "01", "U", rok + "03", "O", rok + "02", "O");
			try
			{
				Assert.True(AktualniPristup.JePrihlasen(true));
				Assert.Equal(pokladna.ToString(), AktualniPristup.Pokladna.ID);
				Assert.Equal(rok + "02", AktualniPristup.Obdobi.Obdobi.ToString());
				// One access row with one document kind, so the login lists a single kind.
				Assert.Single(AktualniPristup.SeznamIDDruhuDokladu);
			}
			finally
			{
				odhlas(pokladna);
			}
		}

		[Fact]
		public void Pokladna_BezObdobiLetosnihoRokuSeNeprihlasi()
		{
			// The only period is in last year, so the login is expected to refuse and leave no
			// desk.
			Guid pokladna = pokladnaSObdobimi(false, loni + "05", "O");
			try
			{
				Assert.False(AktualniPristup.JePrihlasen(true));
				Assert.Null(AktualniPristup.Pokladna);
			}
			finally
			{
				odhlas(pokladna);
			}
		}

		[Fact]
		public void Pokladna_AutomatickaUzaverkaPriPrihlaseniPosuneNaDalsiObdobi()
		{
			// last November is the current (oldest open) period; the desk has one of this year too
			Guid pokladna = pokladnaSObdobimi(true, loni + "11", "O", rok + "01", "O");
			try
			{
				Assert.True(AktualniPristup.JePrihlasen(true));
				// The desk has no row for month 12 of last year; the login with
				// automatickyZauctovat on is expected to move from 11 to it and set 11 to U.
				Assert.Equal(loni + "12", AktualniPristup.Obdobi.Obdobi.ToString());
				DataTable obdobi = cBaseDataCommunication.VratTabulkuZSQL("cPoObdobi", sId, " cPokladna_id = '" + pokladna + "' and obdobi = '" + loni + "11'");
				Assert.Equal("U", obdobi.Rows[0]["stav"].ToString());
			}
			finally
			{
				odhlas(pokladna);
			}
		}

		/// <summary>
		/// A user with two desks chooses one in the login dialog, which the user (not the robot) is shown:
		/// its list has a window (under Mono a list without one left the dialog blank), and the second
		/// desk's row with OK logs in to that desk.
		/// </summary>
		[Fact]
		public void Pokladna_ZeDvouPokladenVybereUzivatelVDialogu()
		{
			Guid prvni = pokladnaSObdobimi(false, rok + "01", "O"), druha = Guid.NewGuid();
			sql("insert into dbo.cPokladna (id, kodPokladny, popisPokladny, typPokladny, automatickyZauctovat, ptatSePoLimitu) values (@p0, @p1, 'druhá', 'H', false, false)", druha, kod());
			// The second desk's access copies the first desk's row, so it has the same user, state
			// and kind.
			sql("insert into dbo.cPokladnaPristup (cPokladna_id, cUzivatel_id, cStavZpracovani_id, cDruhPoDokladu_id) "
				+ "select @p0, cUzivatel_id, cStavZpracovani_id, cDruhPoDokladu_id from dbo.cPokladnaPristup where cPokladna_id = @p1", druha, prvni);
			sql("insert into dbo.cPoObdobi (cPokladna_id, obdobi, stav) values (@p0, @p1, 'O')", druha, rok + "01");
			bool seznamMaOkno = false;
			// A Windows Forms timer ticks on this thread only while a message loop runs, so its
			// handler works while JePrihlasen is inside the login dialog.
			Timer casovac = new Timer();
			casovac.Interval = 200;
			casovac.Tick += delegate
			{
				foreach (Form okno in Application.OpenForms)
				{
					// The dialog is found as the first control of an open form; forms without
					// controls are skipped by the Count check.
					frmPrihlaseniKPokladne dialog = okno.Controls.Count > 0 ? okno.Controls[0] as frmPrihlaseniKPokladne : null;
					if (dialog == null)
						continue;
					// Stopped before anything else so that a later tick cannot click OK a second
					// time.
					casovac.Stop();
					CYVETO.WinControls.Custom.AvROGrid seznam = dialog.GridSeznamPristupu.AvROGrid1;
					seznamMaOkno = seznam.IsHandleCreated;
					// Row 0 is tried first, then row 1; with desk one on top the loop sets row 0,
					// still sees desk one, sets row 1 and ends, and the assertion on Pokladna.ID
					// checks the outcome.
					for (int i = 0; i < 2 && seznam.CurrentDataRow["PR$cPokladna_id"].ToString() != druha.ToString(); i++)
						seznam.CurrentRowNumber = i;
					dialog.btnOK.PerformClick();
					return;
				}
			};
			AvTrace.UserTypeEnum typ = AvTrace.UserType;
			// Only a User type gets the dialog; the finally restores the earlier type.
			AvTrace.UserType = AvTrace.UserTypeEnum.User;
			casovac.Start();
			try
			{
				Assert.True(AktualniPristup.JePrihlasen(true));
				Assert.True(seznamMaOkno);
				Assert.Equal(druha.ToString(), AktualniPristup.Pokladna.ID);
			}
			finally
			{
				// Disposed whether or not the dialog came up, so no timer outlives the test.
				casovac.Dispose();
				AvTrace.UserType = typ;
				sql("update dbo.cPokladnaPristup set deleted = true where cPokladna_id = @p0", druha);
				odhlas(prvni);
			}
		}

		[Fact]
		public void Pokladny_UzivatelBezStrediskaZustaneOdhlasen()
		{
			// two centres exist, the user has neither: the login stops at the centre and leaves no desk set
			sql("insert into dbo.cStredisko (cislo, nazev) values (@p0, 'jiné')", kod());
			Guid pokladna = pokladnaSObdobimi(false, rok + "01", "O");
			Guid uzivatel = Session.Current.CUzivatel_id.ToGuid();
			Guid pk = Guid.NewGuid(), stav = Guid.NewGuid(), druh = Guid.NewGuid();
			// The PK desk kind gets a full setup of its own (access, state, kind and an open
			// period of this year), so only the missing centre can stop its login.
			sql("update dbo.cPKPokladnaPristup set deleted = true where cUzivatel_id = @p0", uzivatel);
			sql("insert into dbo.cPKStavZpracovani (id, stav, nazevStavu) values (@p0, 1, 'pořízení')", stav);
			sql("insert into dbo.cPKDokladDruh (id, kodDruhu, popisDruhu, typDruhu) values (@p0, @p1, 'příjem', 'P')", druh, kod());
			sql("insert into dbo.cPKPokladna (id, kodPokladny, popisPokladny) values (@p0, @p1, 'PK')", pk, kod());
			sql("insert into dbo.cPKPokladnaPristup (cPKPokladna_id, cUzivatel_id, cPKStavZpracovani_id, cPKDokladDruh_id) values (@p0, @p1, @p2, @p3)", pk, uzivatel, stav, druh);
			sql("insert into dbo.cPKObdobi (cPKPokladna_id, obdobi, stav) values (@p0, @p1, 'O')", pk, rok + "01");
			// pokladnaSObdobimi has just given the user a centre; it is cleared here so both
			// logins meet a user without one.
			strediskoUzivatele(null);
			PKAktualniPristup.Pokladna = null;
			try
			{
				// The login throws, and the desk stays null with the not-logged-in text as the
				// first info line.
				Assert.ThrowsAny<Exception>(() => AktualniPristup.JePrihlasen(true));
				Assert.Null(AktualniPristup.Pokladna);
				Assert.Equal("Aktuální pokladna: Uživatel není přihlášen k žádné pokladně.", AktualniPristup.InfoText[0]);

				Assert.ThrowsAny<Exception>(() => PKAktualniPristup.JePrihlasen(true));
				Assert.Null(PKAktualniPristup.Pokladna);
				Assert.Equal("Aktuální pokladna: Uživatel není přihlášen k žádné pokladně.", PKAktualniPristup.InfoText[0]);
			}
			finally
			{
				sql("update dbo.cPKPokladnaPristup set deleted = true where cPKPokladna_id = @p0", pk);
				PKAktualniPristup.Pokladna = null;
				odhlas(pokladna);
			}
		}
		#endregion

		#region Doklad PK pokladny
		[Fact]
		public void PKPokladna_TabulkaProTiskRozpiseDphPodleSazeb()
		{
			Guid mena = Guid.NewGuid(), stredisko = Guid.NewGuid(), pokladna = Guid.NewGuid(), obdobi = Guid.NewGuid(), druh = Guid.NewGuid(), doklad = Guid.NewGuid();
			sql("insert into dbo.cMena (id, kod, nazev) values (@p0, 'CZK', 'koruna')", mena);
			sql("insert into dbo.cStredisko (id, cislo, nazev) values (@p0, @p1, 'test')", stredisko, kod());
			sql("insert into dbo.cPKPokladna (id, kodPokladny, popisPokladny, nazevOrganizace, cMena_id, cStredisko_id) values (@p0, 'PK1', 'příruční', 'Úřad', @p1, @p2)", pokladna, mena, stredisko);
			sql("insert into dbo.cPKObdobi (id, cPKPokladna_id, obdobi, stav) values (@p0, @p1, '2403', 'O')", obdobi, pokladna);
			sql("insert into dbo.cPKDokladDruh (id, kodDruhu, popisDruhu, typDruhu) values (@p0, 'PP', 'příjem', 'P')", druh);
			// Totals of the document: 280 gross (110 + 120 + 50) and 250 net (100 + 100 + 50).
			sql("insert into dbo.cPKDoklad (id, cPKPokladna_id, cPKObdobi_id, cPKDokladDruh_id, cUzivatel_id, cisloDokladu, datumVystaveni, ucelPlatby, castkaCelkem, castkaCelkemCM, castkaCelkemBezDph, tisk_nazevFirmy, tisk_ICO) "
				+ "values (@p0, @p1, @p2, @p3, @p4, @p5, now(), 'nákup', 280, 280, 250, 'Firma', '123')",
				doklad, pokladna, obdobi, druh, Session.Current.CUzivatel_id.ToGuid(), kod());
			// gross/net by rate: 110/100 at 10 %, 120/100 at 20 %, 50 with no net amount at 0 %
			foreach (object[] radek in new object[][] { new object[] { 10m, 110m, 100m }, new object[] { 20m, 120m, 100m }, new object[] { 0m, 50m, null } })
			{
				// A new rate row for each line, so the lines do not share rates with rows from
				// other runs.
				object sazba = sql("insert into dbo.cSazbaDPH (sazba) values (@p0) returning id", radek[0]);
				sql("insert into dbo.cPKDokladRadek (cPKDoklad_id, cSazbaDph_id, castka, castkaBezDph) values (@p0, @p1, @p2, @p3)", doklad, sazba, radek[1], radek[2]);
			}

			cPKDoklad d = new cPKDoklad(sId);
			d = (cPKDoklad)d.ClientLoad(doklad.ToString());
			DataTable dt = UtilityPKPokladna.VyrobTabulkuProTiskDokladu(d, null, true, "kopie");

			// Two rows are expected; the first one is checked below.
			Assert.Equal(2, dt.Rows.Count);
			DataRow r = dt.Rows[0];
			Assert.True((bool)r["zobrazDPH"]);
			// The VAT total 30 is 10 from the 10 % line plus 20 from the 20 % line; the 0 % line
			// adds nothing.
			Assert.Equal(30m, Convert.ToDecimal(r["castkaCelkemDph"]));
			Assert.Equal(10m, (decimal)r["castkaDph_10"]);
			Assert.Equal(100m, (decimal)r["castkaBezDph_10"]);
			Assert.Equal(20m, (decimal)r["castkaDph_20"]);
			Assert.Equal(100m, (decimal)r["castkaBezDph_20"]);
			Assert.Equal(0m, (decimal)r["castkaDph_0"]);
			// The 0 % line has no net amount stored, yet its net is expected as 50, the line's
			// gross amount.
			Assert.Equal(50m, (decimal)r["castkaBezDph_0"]);
			Assert.Equal(new decimal[] { 0m, 10m, 20m }, new decimal[] { (decimal)r["sazbaDph_0"], (decimal)r["sazbaDph_10"], (decimal)r["sazbaDph_20"] });
			// The currency row says CZK and koruna, and the table is expected to show it as Kč.
			Assert.Equal("Kč", r["mena"]);
			Assert.True((bool)r["prijem"]);
			Assert.Equal("Firma", r["nazevFirmy"]);
			// The desk column joins its code and its description in parentheses.
			Assert.Equal("PK1 (příruční)", r["kodPokladny"]);
		}
		#endregion

		#region Ucetni sklad
		[Fact]
		public void UsSklad_PrihlaseniNabidneJenNesmazaneSklady()
		{
			// the warehouses of this test alone: one valid, one deleted, then one out of its validity
			sql("update dbo.cUsSklad set deleted = true");
			Guid platny = Guid.NewGuid(), smazany = Guid.NewGuid(), prosly = Guid.NewGuid();
			sql("insert into dbo.cUsSklad (id, cisloSkladu, nazev, uctovani) values (@p0, '01', 'platný', 'N')", platny);
			sql("insert into dbo.cUsSklad (id, cisloSkladu, nazev, uctovani, deleted) values (@p0, '02', 'smazaný', 'N', true)", smazany);
			Hashtable filtr = new Hashtable();
			filtr.Add("jenPlatne", 0);
			// the list the login counts (more than one row would open the choice window)
			Assert.Single(cBaseDataCommunication.VratTabulkuZSQL("cUsSklad", sId, null, filtr).Rows);
			try
			{
				Assert.Equal(1, Prihlaseni_UsSklad.Prihlasit(false, null));
				Assert.Equal(platny.ToString(), Prihlaseni_UsSklad.ID_Skladu);
				Assert.Equal(new string[] { "01", "platný" }, Prihlaseni_UsSklad.VratCisloAJmenoPrihlSkladu());

				// a warehouse out of its validity is offered and kept, the login only warns about it
				sql("insert into dbo.cUsSklad (id, cisloSkladu, nazev, uctovani, platnostDo) values (@p0, '03', 'prošlý', 'N', now() - interval '2 days')", prosly);
				// The warehouse is set directly rather than through Prihlasit, to check the access
				// and validity tests on their own.
				Prihlaseni_UsSklad.ID_Skladu = prosly.ToString();
				// The validity ended two days ago: access is still granted, while
				// PrihlSkladJePlatny reports it invalid.
				Assert.True(Prihlaseni_UsSklad.OverPristup(false));
				Assert.False(Prihlaseni_UsSklad.PrihlSkladJePlatny());

				// a deleted one is no longer accessible
				Prihlaseni_UsSklad.ID_Skladu = smazany.ToString();
				Assert.False(Prihlaseni_UsSklad.OverPristup(false));
			}
			finally
			{
				// The warehouse is static; it is cleared so that later tests do not inherit it.
				Prihlaseni_UsSklad.ID_Skladu = null;
			}
		}
		#endregion

		#region Vystrojni sklad
		[Fact]
		public void VsSklad_NovaCislaDokladuNavazujiNaPosledniCisloSkladu()
		{
			Guid sklad = Guid.NewGuid(), jinySklad = Guid.NewGuid(), prijemka = Guid.NewGuid();
			// The warehouse code is three characters, and it is part of every document number
			// checked below.
			string kodSkladu = kod().Substring(0, 3);
			sql("insert into dbo.cVsSklad (id, kod, nazev) values (@p0, @p1, 'výstroj'), (@p2, 'X', 'jiný')", sklad, kodSkladu, jinySklad);
			// The static warehouse that every GetNew… call below numbers against.
			VsAktualniPristup.Sklad = (cVsSklad)new cVsSklad(sId).ClientLoad(sklad.ToString());
			// New numbers are this two-digit year, the kind passed in, the warehouse code and five
			// digits, e.g. rok+"OZ"+code+"00001" for an empty warehouse.
			string rok = Session.Current.UcetniRok.ToString().Substring(2, 2);
			try
			{
				// an empty warehouse starts at 00001
				Assert.Equal(rok + "OZ" + kodSkladu + "00001", VsAktualniPristup.GetNewCisloObjednavky("OZ"));
				Assert.Equal(rok + "VD" + kodSkladu + "00001", VsAktualniPristup.GetNewCisloVydejky("VD"));
				Assert.Equal(1, VsAktualniPristup.GetNewCisloPrijemkyRadku(prijemka.ToString()));

				// two documents of each kind: the next number follows the highest one of this warehouse
				foreach (string tabulka in new string[] { "cVsObjednavka (cVsSklad_id, cisloObjednavky)", "cVsVydejka (cVsSklad_id, cisloDokladu)",
					"cVsOpravnyDoklad (cVsSklad_id, cisloDokladu)", "cVsPrijemka (cVsSklad_id, cisloPrijemky)" })
				{
					// Per table, 00041 and 00007 for this warehouse and 00900 for the other: the
					// next number is expected as 00042, one above this warehouse's highest,
					// ignoring the other warehouse and the prefix the stored numbers carry.
					sql("insert into dbo." + tabulka + " values (@p0, @p1), (@p0, @p2), (@p3, @p4)", sklad, "24XX" + kodSkladu + "00041", "24XX" + kodSkladu + "00007", jinySklad, "24XXX00900");
				}
				sql("insert into dbo.cVsPrijemkaRadek (cVsPrijemka_id, cisloRadku) values (@p0, 1), (@p0, 2)", prijemka);

				Assert.Equal(rok + "OZ" + kodSkladu + "00042", VsAktualniPristup.GetNewCisloObjednavky("OZ"));
				Assert.Equal(rok + "VD" + kodSkladu + "00042", VsAktualniPristup.GetNewCisloVydejky("VD"));
				Assert.Equal(rok + "OD" + kodSkladu + "00042", VsAktualniPristup.GetNewCisloOpravnehoDokladu("OD"));
				Assert.Equal(rok + "PR" + kodSkladu + "00042", VsAktualniPristup.GetNewCisloPrijemky("PR"));
				Assert.Equal(3, VsAktualniPristup.GetNewCisloPrijemkyRadku(prijemka.ToString()));
			}
			finally
			{
				VsAktualniPristup.Sklad = null;
			}
		}
		#endregion

		#region Menovy kurz
		[Fact]
		public void MenovyKurz_UpravKurzPorovnaKurzZListku()
		{
			Guid mena = Guid.NewGuid(), bezKurzu = Guid.NewGuid();
			sql("insert into dbo.cMena (id, kod, nazev) values (@p0, 'USD', 'dolar'), (@p1, 'GBP', 'libra')", mena, bezKurzu);
			// a daily rate and, three days later, a row of the rate list with no rate yet
			sql("insert into dbo.cMenovyKurz (cMena_id, typKurzu, datumKurzu, kurz) values (@p0, 'D', '2024-03-01', 22.5), (@p0, 'D', '2024-03-04', null), (@p0, 'M', '2024-03-02', 21)", mena);
			AvTrace.UserTypeEnum typ = AvTrace.UserType;
			// the robot user answers the question "update the rate list?" with no
			AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
			try
			{
				// The day asked for lies after the first daily row; the expected 22.5, not the M
				// row's 21, comes from that daily row, and the invariant culture shows it with
				// four decimals.
				Assert.Equal("22.5000", Convert.ToDecimal(CiselnikMenovyKurz3.VratRadekKurzu(mena.ToString(), new DateTime(2024, 3, 3), "GC")["kurz"]).ToString(System.Globalization.CultureInfo.InvariantCulture));
				// Same rate, a changed rate, the day after the row without a rate and a currency
				// with no rates at all, for each module; nothing is asserted, so the test only
				// requires that none of these calls throws.
				foreach (string modul in new string[] { "GC", "PO" })
				{
					frmMenovyKurz.UpravKurz(mena.ToString(), new DateTime(2024, 3, 3), modul, (DBDecimal)22.5m);
					frmMenovyKurz.UpravKurz(mena.ToString(), new DateTime(2024, 3, 3), modul, (DBDecimal)23m);
					frmMenovyKurz.UpravKurz(mena.ToString(), new DateTime(2024, 3, 5), modul, (DBDecimal)23m);
					frmMenovyKurz.UpravKurz(bezKurzu.ToString(), new DateTime(2024, 3, 5), modul, (DBDecimal)23m);
				}
			}
			finally
			{
				AvTrace.UserType = typ;
			}
		}
		#endregion

		#region Bankovni ucty
		/// <summary>
		/// An account of a branch saved as frmPodAgendaBankovniUcty saves it.
		/// </summary>
		private string ulozUcet(Guid pobocka, Guid banka, string ucet, bool hlavni, object platnostOd)
		{
			cBankovniUcty u = new cBankovniUcty(sId);
			u.CBanka_id = banka.ToString();
			u.Ucet = ucet;
			u.UcetIBAN = "";
			u.SpecSymbol = "";
			u.VarSymbol = "";
			u.Poznamka = "";
			u.IdObjektu = pobocka.ToString();
			u.CObjectName = "cPobocka";
			u.HlavniUcet = hlavni;
			u.CMena_id = DBGuid.Null;
			// With no start of validity the field stays DBDateTime.Null; a given date is unboxed
			// as DateTime first.
			u.PlatnostOd = platnostOd == null ? DBDateTime.Null : (DBDateTime)(DateTime)platnostOd;
			u.PlatnostDo = DBDateTime.Null;
			// The id this returns is what ClientLoad takes back in the test.
			return u.ClientSave();
		}

		/// <summary>
		/// The checks the sub-form runs before it saves an account of a branch (ucet at banka, no symbols).
		/// </summary>
		private DataTable duplicity(string objekt, string ucet, Guid banka, Guid pobocka, object platnostDo)
		{
			Hashtable coHledat = new Hashtable();
			coHledat.Add("ucet", ucet);
			coHledat.Add("cBanka_id", banka.ToString());
			coHledat.Add("cObject_id", pobocka.ToString());
			// Only the second check takes the validity end, a new Guid that no saved account has
			// as its own id, and the owner's object name.
			if (objekt == "cBankovniUcetDuplicita")
			{
				if (platnostDo != null)
					coHledat.Add("platnostDo", platnostDo);
				coHledat.Add("cBankovniUcet_id", Guid.NewGuid());
				coHledat.Add("cObjectName", "cPobocka");
			}
			return cBaseDataCommunication.VratTabulkuZSQL(objekt, sId, null, coHledat);
		}

		[Fact]
		public void BankovniUcty_UcetPobockyUlozenyAJinaPobockaHoNedostane()
		{
			Guid brno = Guid.NewGuid(), praha = Guid.NewGuid(), banka = Guid.NewGuid(), zrusena = Guid.NewGuid();
			// A random number keeps this run's account apart from accounts of earlier runs.
			string ucet = "19-" + new Random().Next(100000, 999999);
			sql("insert into dbo.cPobocka (id, kodPobocky, nazev) values (@p0, 'P1', 'Brno'), (@p1, 'P2', 'Praha')", brno, praha);
			sql("insert into dbo.cBanka (id, kodBanky, nazev, sidloBanky) values (@p0, @p1, 'banka', 'Ostrava')", banka, kod().Substring(0, 4));
			// This bank's validity ended long ago and it has no seat; the picker check at the end
			// relies on that.
			sql("insert into dbo.cBanka (id, kodBanky, nazev, platnostDo) values (@p0, @p1, 'zrušená', '2020-01-01')", zrusena, kod());

			// Brno's first account is its main one (the sub-form asks whether one exists), then a second
			Assert.False(cBankovniUcty.ExistHeadAccount(brno.ToString(), sId));
			string prvni = ulozUcet(brno, banka, ucet, true, new DateTime(2024, 1, 1));
			Assert.True(cBankovniUcty.ExistHeadAccount(brno.ToString(), sId));
			ulozUcet(brno, banka, "123457", false, null);
			cBankovniUcty nacteny = (cBankovniUcty)new cBankovniUcty(sId).ClientLoad(prvni);
			Assert.Equal(new object[] { ucet, true, banka.ToString() }, new object[] { nacteny.Ucet.ToString(), nacteny.HlavniUcet.ToBoolean(), nacteny.CBanka_id.ToString() });
			// Sorted by the account as text: "123457" comes before "19-…" because its second
			// character 2 is lower than 9, so row 0 is Brno's second account.
			DataRow[] ucty = cBaseDataCommunication.VratTabulkuZSQL("cBankovniUcet", sId, "idObjektu = '" + brno + "'").Select(null, "ucet");
			// The bank's seat is expected on the account row, read through its bank.
			Assert.Equal(new object[] { "123457", "Ostrava" }, new object[] { ucty[0]["ucet"], ucty[0]["sidloBanky"] });

			// the same account for Praha: Brno has it, valid from 2024; valid only up to 2023 it is no duplicate
			DataRow pobocka = (DataRow)Assert.Single(duplicity("cBankovniUctyDuplicity", ucet, banka, praha, null).Rows);
			// The duplicate row names the other owner, Brno, with its branch code.
			Assert.Equal(new object[] { brno.ToString(), "P1" }, new object[] { pobocka["cObject_id"].ToString(), pobocka["kodPobocky"] });
			DataRow platny = (DataRow)Assert.Single(duplicity("cBankovniUcetDuplicita", ucet, banka, praha, null).Rows);
			Assert.Equal(new object[] { "P1", "N" }, new object[] { platny["kod"], platny["jednorazovy"] });
			Assert.Empty(duplicity("cBankovniUcetDuplicita", ucet, banka, praha, new DateTime(2023, 12, 31)).Rows);
			// Brno itself is no other partner
			Assert.Empty(duplicity("cBankovniUcetDuplicita", ucet, banka, brno, null).Rows);

			// the bank picker of an editable sub-form offers only the banks valid today
			CiselnikBanka banky = new CiselnikBanka();
			// Data are read before Aktual is switched on and the key set.
			banky.DoReadData();
			banky.Aktual = true;
			banky.Key = banka.ToString();
			Assert.Equal("Ostrava", banky.CurrentDataRow["sidloBanky"]);
			// The picker's own row filter, combined with the expired bank's id, is expected to
			// match no row.
			Assert.Empty(banky.CurrentDataView.Table.Select("id = '" + zrusena + "' and " + banky.CurrentDataView.RowFilter));
		}
		#endregion

		#region Evidence DPH
		[Fact]
		public void EvidenceDph_RozdilyZalohVeSloupcichSeznamu()
		{
			// an advance invoice (net 1000) and an invoice that settles 600 of it: one VAT record drawn from
			// the advance, one of the invoice's own (no advance: the differences are 0)
			Guid zaloha = Guid.NewGuid(), faktura = Guid.NewGuid(), zeZalohy = Guid.NewGuid();
			// The advance (net 1000) and the invoice (net 2000).
			sql("insert into dbo.cFaPrijatyDoklad (id, cislo, castkaBezDph) values (@p0, @p1, 1000), (@p2, @p3, 2000)", zaloha, kod(), faktura, kod());
			sql("insert into dbo.cFaPrijatyDokladObject (cFaPrijatyDoklad_id, cObject_id, castkaBezDph, castkaDPH) values (@p0, @p1, 600, 126)", faktura, zaloha);
			sql("insert into dbo.cFaDPHZdroj (id, cObject_id, castkaZaklad, castkaDPH, cObject_id_Zdroj, cObject_Name_Zdroj) values (@p0, @p1, -600, -126, @p2, 'cFaPrijatyDoklad')", zeZalohy, faktura, zaloha);
			sql("insert into dbo.cFaDPHZdroj (cObject_id, castkaZaklad, castkaDPH) values (@p0, 2000, 420)", faktura);

			// The three difference columns are read by position: rozdilZaloh at i, then the base
			// and VAT differences at i + 1 and i + 2, so SqlNames must follow the order of
			// DataSetNames.
			int i = Array.IndexOf(AgEvidenceDPH.DataSetNames(), "rozdilZaloh");
			foreach (AgEvidenceDPH.TypDokladu typ in new AgEvidenceDPH.TypDokladu[] { AgEvidenceDPH.TypDokladu.cFaPrijatyDoklad, AgEvidenceDPH.TypDokladu.cPKDoklad })
			{
				string[] sloupce = AgEvidenceDPH.SqlNames("DPH_Z.cObject_id", typ);
				Hashtable parametry = new Hashtable();
				parametry.Add("select", "select DPH_Z.id, " + sloupce[i] + " as rozdilZaloh, " + sloupce[i + 1] + " as rozdilZaklad, " + sloupce[i + 2] + " as rozdilDPH");
				DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(null, "cFaDPHZdroj", sId, "DPH_Z.cObject_id = '" + faktura + "'", parametry);
				Assert.Equal(2, dt.Rows.Count);
				foreach (DataRow r in dt.Rows)
				{
					bool zalohy = typ == AgEvidenceDPH.TypDokladu.cFaPrijatyDoklad && r["id"].ToString() == zeZalohy.ToString();
					// For the received invoice the record drawn from the advance expects 400, the
					// advance's 1000 less the 600 settled; its own record and both rows under the
					// PK type expect 0.
					Assert.Equal(new decimal[] { zalohy ? 400m : 0m, 0m, 0m },
						new decimal[] { Convert.ToDecimal(r["rozdilZaloh"]), Convert.ToDecimal(r["rozdilZaklad"]), Convert.ToDecimal(r["rozdilDPH"]) });
				}
			}
		}
		#endregion

		#region Povinna platebni predkontace
		[Fact]
		public void PovinnaPredkontace_ZrusiSeJenDruhuBezZachovani()
		{
			string prijem = kod(), vydej = kod();
			// One configured kind with zachovat true (receipt P) and one with false (payment V),
			// both for cPokladniDoklad.
			sql("insert into dbo.cRoZrusPkInfo (zachovat, cObject_name, typ, kod) values (true, 'cPokladniDoklad', 'P', @p0), (false, 'cPokladniDoklad', 'V', @p1)", prijem, vydej);
			string doklad = Guid.NewGuid().ToString();

			// Both calls on configured rows are expected to return false.
			Assert.False(LanbeVan.SharedClasses.Utils.ZachovatPovinnouPlatebniPredkontaci(doklad, "cPokladniDoklad", prijem, "P"));
			Assert.False(LanbeVan.SharedClasses.Utils.ZrusitPovinnouPlatebniPredkontaci(doklad, "cPokladniDoklad", vydej, "V"));
			// the same kind under another superior document is not set: its pre-posting is cancelled
			Assert.True(LanbeVan.SharedClasses.Utils.ZachovatPovinnouPlatebniPredkontaci(doklad, "cBankAvizo", prijem, "P"));
		}
		#endregion

		#region Platebni predkontace
		[Fact]
		public void Predkontace_UhrazenaPrijataFakturaDaParametryJenProCteni()
		{
			// The paid state is added only when missing, then its id is read, so reruns reuse the
			// one row.
			sql("insert into dbo.cFaPrijatyDokladStav (stav, nazev) select 'U', 'uhrazen' where not exists (select 1 from dbo.cFaPrijatyDokladStav where stav = 'U')");
			object uhrazen = sql("select id from dbo.cFaPrijatyDokladStav where stav = 'U' limit 1");
			Guid faktura = Guid.NewGuid();
			string cislo = kod();
			sql("insert into dbo.cFaPrijatyDoklad (id, cislo, kodRealDokladu, datumVystaveni, datumSplatnosti, uhrada, uhradaCM, kurz, cFaPrijatyDokladStav_id, ucelPlatby) "
				+ "values (@p0, @p1, 'FP', '2024-02-20', '2024-03-15', 1210, 0, 1, @p2, 'nájem')", faktura, cislo, uhrazen);
			object sazba = sql("insert into dbo.cSazbaDPH (sazba) values (21) returning id");
			sql("insert into dbo.cFaPrijatyDokladRadek (cFaPrijatyDoklad_id, cSazbaDph_id, castka) values (@p0, @p1, 1210)", faktura, sazba);

			// The agenda name picks which kind of document the id is read as.
			ParametrProPredDoklady p = UtilityPlatebniPredkontace.VytvorPlatebniPredkontace(faktura.ToString(), null, "FA_PRIJATE_FAKTURY");

			Assert.Equal("cFaPrijatyDoklad", p.ObjectName);
			// The amount is the 1210 of uhrada, the same as the line's amount.
			Assert.Equal(1210m, p.Castka);
			Assert.Equal("FP:" + cislo, p.PopisekDokladu);
			// The period is the two-digit year and month of the due date; the issue date would
			// give 2402.
			Assert.Equal("2403", p.ObdobiNastrel);
			Assert.Equal("21", p.SazbaDph);
			// Expected read-only for an invoice in the paid state.
			Assert.True(p.IsAgendaReadOnly);
		}

		[Fact]
		public void Predkontace_UhrazenyVydanyZalohovyListDaParametryJenProCteni()
		{
			// an issued advance list is read like the other issued documents: its state and its lines' VAT rate
			sql("insert into dbo.cFaVydanyDokladStav (stav, nazev) select 'U', 'uhrazen' where not exists (select 1 from dbo.cFaVydanyDokladStav where stav = 'U')");
			object uhrazen = sql("select id from dbo.cFaVydanyDokladStav where stav = 'U' limit 1");
			Guid list = Guid.NewGuid();
			string cislo = kod();
			sql("insert into dbo.cFaVydanyDoklad (id, cislo, kodRealDokladu, datumVystaveni, datumSplatnosti, uhrada, uhradaCM, kurz, cFaVydanyDokladStav_id, poznamka) "
				+ "values (@p0, @p1, 'ZV', '2024-02-20', '2024-03-15', 1210, 0, 1, @p2, 'záloha')", list, cislo, uhrazen);
			object sazba = sql("insert into dbo.cSazbaDPH (sazba) values (21) returning id");
			sql("insert into dbo.cFaVydanyDokladRadek (cFaVydanyDoklad_id, cSazbaDph_id, castka) values (@p0, @p1, 1210)", list, sazba);

			// The issued advance list is asked for by its agenda name, yet its object name is
			// expected to be the issued document.
			ParametrProPredDoklady p = UtilityPlatebniPredkontace.VytvorPlatebniPredkontace(list.ToString(), null, "FA_VYDANE_ZALOHOVE_LISTY");

			Assert.Equal("cFaVydanyDoklad", p.ObjectName);
			Assert.Equal("ZV:" + cislo, p.PopisekDokladu);
			Assert.Equal("21", p.SazbaDph);
			Assert.True(p.IsAgendaReadOnly);
		}
		#endregion
	}
}
