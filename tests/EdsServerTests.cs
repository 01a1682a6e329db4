/*
 * Drives the EDS server classes through their proxies under a live session and checks each result
 * by reading the stored rows back with plain filtered selects. Each test builds its own rows with
 * random codes from kod, so the tests do not rely on each other's data. Several tests read the
 * fixed system years 2009, 2010 and 2011, which must already be in _eKodySystemovyRok. The project
 * tests share ulozNovyProjekt, which saves a project with one participant, two schedule rows and
 * one budget row; later tests reload, lock or extend that project. Two tests reach
 * cBilanceGridSingle by reflection, and one changes a shared cParametry row inside a try/finally.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using Xunit;
using cAdresa = CYVETO.EDS.Ciselniky.cAdresa;
using cParametr = CYVETO.CYVETOFramework.cParametr;

namespace CYVETO.Tests
{
	/// <summary>
	/// The EDS server classes (parts 001-003) against the database in local mode: row codes
	/// (cKodyRadkuSingl), projects with their children (cProjektSingle, cZamek) and limit orders
	/// (cLimitPrikazSingl). Needs the tables of 003_CYVETOEDSAkce/db/eds.sql (db/setup.sh loads them).
	/// </summary>
	[Collection("Databaze")]
	public class EdsServerTests
	{
		/// <summary>
		/// Session id taken once from the fixture of the "Databaze" collection; every proxy call
		/// and select in the class runs under it.
		/// </summary>
		private readonly DBGuid sId;

		public EdsServerTests(PrihlasenaSession session)
		{
			sId = session.SessionId;
		}

		/// <summary>
		/// Upper-case hex prefix of a new Guid, used as a unique code: 10 characters by default, 13
		/// for an EDS number, 4 or 3 for short codes. The "N" form has 32 characters, so a delka
		/// above 32 makes Substring throw.
		/// </summary>
		private static string kod(int delka = 10)
		{
			return Guid.NewGuid().ToString("N").Substring(0, delka).ToUpper();
		}

		/// <summary>
		/// Reads rows through the framework's list path. The where text is passed on as it is, so
		/// callers quote ids and codes themselves.
		/// </summary>
		private DataTable radky(string tabulka, string where)
		{
			return CYVETODataCommunication.GetDataTableFromDataStore(tabulka, sId, where, (CYVETODataCommunication.CYVETODataProviderParameters)null);
		}

		#region Kody radku
		/// <summary>
		/// Builds an unsaved row code of type "V" under the given parent id, or at the top level
		/// when the parent is null. A null date leaves that validity property unset.
		/// </summary>
		private cKodyRadku novyKod(string nadrizeny, DateTime? od, DateTime? doKdy)
		{
			cKodyRadku k = new cKodyRadku(sId);
			k.KodRadku = (DBString)kod();
			k.Popis = (DBString)"test";
			k.TypRadku = (DBString)"V";
			k.EKodyRadku_ID = nadrizeny;
			if (od.HasValue) k.PlatnostOd = (DBDateTime)od.Value;
			if (doKdy.HasValue) k.PlatnostDo = (DBDateTime)doKdy.Value;
			return k;
		}

		/// <summary>
		/// Reads one validity column of a saved code straight from _eKodyRadku, so the check sees
		/// what the save wrote. Rows[0] means the id must exist.
		/// </summary>
		private DateTime platnost(string id, string sloupec)
		{
			return Convert.ToDateTime(radky("_eKodyRadku", "id = '" + id + "'").Rows[0][sloupec]);
		}

		[Fact]
		public void KodyRadku_PosunutaPlatnostSePredaPodrizenym()
		{
			DateTime od = new DateTime(2020, 1, 1), doKdy = new DateTime(2030, 12, 31);
			// A three-level chain: the parent and the child share 2020-01-01 to 2030-12-31, and
			// the grandchild starts with them but has no end.
			string rodic = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, od, doKdy), null, null, null);
			string dite = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, od, doKdy), null, null, null);
			string vnuk = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(dite, od, null), null, null, null);
			// a child that already starts after the new start and ends before the new end keeps its dates
			string uvnitr = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, new DateTime(2023, 5, 1), new DateTime(2024, 4, 30)), null, null, null);

			// the form loads the code, edits it and passes the dates it had before editing
			cKodyRadku k = new cKodyRadku(sId);
			// ClientLoad gives the stored dates. They are kept before the edit and go to the proxy
			// as the previous range, next to the edited code and its KodRadku.
			k.ClientLoad(rodic);
			DBDateTime puvodniOd = k.PlatnostOd, puvodniDo = k.PlatnostDo;
			k.PlatnostOd = (DBDateTime)new DateTime(2022, 4, 3);
			k.PlatnostDo = (DBDateTime)new DateTime(2025, 6, 30);
			// the save returns the edited code, not the last of its children saved with it
			Assert.Equal(rodic, cKodyRadkuSingl_Proxy.UlozKodyRadku(k, k.KodRadku, puvodniOd, puvodniDo));

			// Child and grandchild had the parent's old start 2020-01-01, so both now start
			// 2022-04-03 and end 2025-06-30, even the grandchild that had no end.
			foreach (string id in new string[] { rodic, dite, vnuk })
			{
				Assert.Equal(new DateTime(2022, 4, 3), platnost(id, "platnostOd"));
				Assert.Equal(new DateTime(2025, 6, 30), platnost(id, "platnostDo"));
			}
			// uvnitr (2023-05-01 to 2024-04-30) lies within the new range 2022-04-03 to
			// 2025-06-30, so neither of its dates changes.
			Assert.Equal(new DateTime(2023, 5, 1), platnost(uvnitr, "platnostOd"));
			Assert.Equal(new DateTime(2024, 4, 30), platnost(uvnitr, "platnostDo"));
		}

		[Fact]
		public void KodyRadku_ZrusenyZacatekPrevezmouJenPodrizeneSeStejnymZacatkem()
		{
			DateTime od = new DateTime(2020, 1, 1), doKdy = new DateTime(2030, 12, 31);
			// stejny starts with the parent on 2020-01-01 and ends 2025-12-31. pozdejsi starts a
			// year later and has an open end.
			string rodic = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, od, doKdy), null, null, null);
			string stejny = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, od, new DateTime(2025, 12, 31)), null, null, null);
			string pozdejsi = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, new DateTime(2021, 1, 1), null), null, null, null);

			cKodyRadku k = new cKodyRadku(sId);
			k.ClientLoad(rodic);
			DBDateTime puvodniOd = k.PlatnostOd, puvodniDo = k.PlatnostDo;
			// A null string cast to DBDateTime removes the start, the same empty value the
			// matching child ends up with below.
			k.PlatnostOd = (DBDateTime)(string)null;
			cKodyRadkuSingl_Proxy.UlozKodyRadku(k, k.KodRadku, puvodniOd, puvodniDo);

			// the child that began with the parent loses its start too and keeps its own end
			DataRow r = radky("_eKodyRadku", "id = '" + stejny + "'").Rows[0];
			Assert.Equal(DBNull.Value, r["platnostOd"]);
			Assert.Equal(new DateTime(2025, 12, 31), Convert.ToDateTime(r["platnostDo"]));
			// pozdejsi did not share the parent's old start, so it keeps its 2021-01-01 start and
			// its open end.
			Assert.Equal(new DateTime(2021, 1, 1), platnost(pozdejsi, "platnostOd"));
			Assert.Equal(DBNull.Value, radky("_eKodyRadku", "id = '" + pozdejsi + "'").Rows[0]["platnostDo"]);
		}

		[Fact]
		public void DruhoveTrideni_PosunutyZacatekNeprodlouziKonecPodrizeneho()
		{
			// Economic classification codes belong to a system year. 2010 must exist, or
			// systemovyRok fails on Rows[0].
			string rok = systemovyRok(2010);
			cKodyDruhoveTrideni trida = new cKodyDruhoveTrideni(sId);
			trida.KodPolozky = (DBString)"6";
			trida.EKodySystemovyRok_id = (DBGuid)rok;
			trida.PlatnostOd = (DBDateTime)new DateTime(2020, 1, 1);
			trida.PlatnostDo = (DBDateTime)new DateTime(2030, 12, 31);
			// The class "6" is saved first so that its id can become the item's parent.
			string idTrida = cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(trida, null, null, null);
			cKodyDruhoveTrideni polozka = new cKodyDruhoveTrideni(sId);
			polozka.KodPolozky = (DBString)"6121";
			polozka.EKodyDruhoveTrideni_id = (DBGuid)idTrida;
			polozka.EKodySystemovyRok_id = (DBGuid)rok;
			polozka.PlatnostOd = (DBDateTime)new DateTime(2020, 1, 1);
			polozka.PlatnostDo = (DBDateTime)new DateTime(2022, 12, 31);
			string idPolozka = cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(polozka, null, null, null);

			// the class starts a year later: the item starts with it and keeps its own end
			trida = new cKodyDruhoveTrideni(sId);
			trida.ClientLoad(idTrida);
			DBDateTime puvodniOd = trida.PlatnostOd, puvodniDo = trida.PlatnostDo;
			trida.PlatnostOd = (DBDateTime)new DateTime(2021, 1, 1);
			cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(trida, trida.KodPolozky, puvodniOd, puvodniDo);

			// Here the item's old start 2020-01-01 moves to the class's new 2021-01-01, while its
			// end 2022-12-31 already lies inside the new range.
			DataRow r = radky("_eKodyDruhoveTrideni", "id = '" + idPolozka + "'").Rows[0];
			Assert.Equal(new DateTime(2021, 1, 1), Convert.ToDateTime(r["platnostOd"]));
			Assert.Equal(new DateTime(2022, 12, 31), Convert.ToDateTime(r["platnostDo"]));
		}

		[Fact]
		public void DruhoveTrideni_DelsiKodTridyPrepiseZacatekPolozky()
		{
			string rok = systemovyRok(2010);
			cKodyDruhoveTrideni trida = new cKodyDruhoveTrideni(sId);
			trida.KodPolozky = (DBString)"7";
			trida.EKodySystemovyRok_id = (DBGuid)rok;
			// No validity dates are set: only the rewriting of child codes is under test.
			string idTrida = cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(trida, null, null, null);
			cKodyDruhoveTrideni polozka = new cKodyDruhoveTrideni(sId);
			polozka.KodPolozky = (DBString)"7121";
			polozka.EKodyDruhoveTrideni_id = (DBGuid)idTrida;
			polozka.EKodySystemovyRok_id = (DBGuid)rok;
			string idPolozka = cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(polozka, null, null, null);

			// the class 7 becomes 71: only its one old character is replaced in the item's code
			trida = new cKodyDruhoveTrideni(sId);
			trida.ClientLoad(idTrida);
			DBString puvodniKod = trida.KodPolozky;
			trida.KodPolozky = (DBString)"71";
			// puvodniKod "7" tells the save which prefix of the children's codes to replace. The
			// validity is passed on unchanged.
			cKodyDruhoveTrideniSingl_Proxy.UlozDruhoveTrideni(trida, puvodniKod, trida.PlatnostOd, trida.PlatnostDo);

			// Worked case: "7121" drops its old one-character prefix "7" and takes "71", which
			// gives "71121".
			Assert.Equal("71121", radky("_eKodyDruhoveTrideni", "id = '" + idPolozka + "'").Rows[0]["kodPolozky"].ToString());
		}

		[Fact]
		public void OdvetvoveTrideni_KratsiKodOdvetviPrepiseZacatekPodrizeneho()
		{
			string rok = systemovyRok(2010);
			cKodyOdvetvoveTrideni odvetvi = new cKodyOdvetvoveTrideni(sId);
			odvetvi.KodOdvetvi = (DBString)"36";
			odvetvi.EKodySystemovyRok_id = (DBGuid)rok;
			string idOdvetvi = cKodyOdvetvoveTrideniSingl_Proxy.UlozOdvetvoveTrideni(odvetvi, null, null, null);
			cKodyOdvetvoveTrideni paragraf = new cKodyOdvetvoveTrideni(sId);
			paragraf.KodOdvetvi = (DBString)"3612";
			paragraf.EKodyOdvetvoveTrideni_id = (DBGuid)idOdvetvi;
			paragraf.EKodySystemovyRok_id = (DBGuid)rok;
			string idParagraf = cKodyOdvetvoveTrideniSingl_Proxy.UlozOdvetvoveTrideni(paragraf, null, null, null);

			// the section 36 becomes 4: both of its old characters give way in the sub-code
			odvetvi = new cKodyOdvetvoveTrideni(sId);
			odvetvi.ClientLoad(idOdvetvi);
			DBString puvodniKod = odvetvi.KodOdvetvi;
			odvetvi.KodOdvetvi = (DBString)"4";
			cKodyOdvetvoveTrideniSingl_Proxy.UlozOdvetvoveTrideni(odvetvi, puvodniKod, odvetvi.PlatnostOd, odvetvi.PlatnostDo);

			// Worked case: "3612" drops the two-character prefix "36" and takes "4": "4" + "12"
			// gives "412".
			Assert.Equal("412", radky("_eKodyOdvetvoveTrideni", "id = '" + idParagraf + "'").Rows[0]["kodOdvetvi"].ToString());
		}
		#endregion

		#region Projekt
		/// <summary>
		/// Schedule rows as the form sends them: every column is text except deleteRow. Each row
		/// gets a new ID and poradoveCislo counts from 1. Each row ends six months after its start,
		/// with the start's binding flag "A" and the end's flag "N".
		/// </summary>
		private static DataTable harmonogram(params DateTime[] zahajeni)
		{
			DataTable dt = new DataTable("Harmonogram");
			foreach (string s in new string[] { "ID", "eProjekt_ID", "eKodyHarmonogram_id", "poradoveCislo", "datumZahajeni", "datumUkonceni", "zavaznostDatumZahajeni", "zavaznostDatumUkonceni" })
				dt.Columns.Add(s);
			dt.Columns.Add("deleteRow", typeof(bool));
			int i = 1;
			foreach (DateTime d in zahajeni)
				dt.Rows.Add(Guid.NewGuid().ToString(), null, null, i++, d.ToString(), d.AddMonths(6).ToString(), "A", "N", false);
			return dt;
		}

		/// <summary>
		/// Saves a new project and returns its id, handing back the current EDS year in rok so
		/// callers can find the amounts. The budget grid has one investment row with 1000 in rok
		/// and 2500 in rok + 1, and zero in the other years.
		/// </summary>
		private string ulozNovyProjekt(string cisloEDS, out int rok)
		{
			cProjekt projekt = new cProjekt(sId);
			projekt.Nazev = (DBString)("Test " + cisloEDS);
			projekt.CisloEDS = (DBString)cisloEDS;
			cProjektUcastnik ucastnik = new cProjektUcastnik(sId);
			ucastnik.ObchodniJmeno = (DBString)("Příjemce " + cisloEDS);
			ucastnik.IC = (DBString)"12345678";

			// the budget grid as the form gets it from the server, with one row of amounts
			rok = cIsprofinMain.VratRok(sId);
			// The grid comes with a column R<year> per year. The loop below fills rok - 1 to rok +
			// 3, so those columns must exist.
			DataTable invest = cBilanceGridSingle_Proxy.VytvorPrazdnouTabulku(rok);
			DataRow r = invest.NewRow();
			// the row points at code-list rows (the project history shows their codes)
			cKodyUcelovyZnak znak = new cKodyUcelovyZnak(sId);
			znak.KodUcelovyZnak = (DBString)kod();
			cKodyDruhoveTrideni polozka = new cKodyDruhoveTrideni(sId);
			polozka.KodPolozky = (DBString)"5169";
			// Each code-list row is saved first, so the budget row points at real ids: a row code
			// without dates, the item 5169 and a purpose code with a random code.
			r["eKodyRadku_ID"] = new Guid(cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, null, null), null, null, null));
			r["eKodyDruhoveTrideni_ID"] = new Guid(polozka.ClientSave());
			r["ekodyUcelovyZnak_ID"] = new Guid(znak.ClientSave());
			r["SR"] = "A";
			r["spolufinancovani"] = "N";
			r["nnpv"] = "N";
			r["zavaznost"] = "A";
			foreach (string s in new string[] { "skutecnostProjektu", "prevodDoAgregace", "odvodDoSR", "minHodnota", "maxHodnota" })
				r[s] = 0m;
			// The two non-zero years make the project run from rok to rok + 1, which the load test
			// checks as Zacatek and Konec.
			for (int i = rok - 1; i <= rok + 3; i++)
				r["R" + i] = 0m;
			r["R" + rok] = 1000m;
			r["R" + (rok + 1)] = 2500m;
			invest.Rows.Add(r);

			// A null project id saves a new project, while the lock test passes an existing id.
			// The second balance table is null, and rok - 1 to rok + 3 go in for both year ranges.
			return cProjektSingle_Proxy.UlozData(sId, null, projekt, ucastnik, invest, null, rok - 1, rok + 3, rok - 1, rok + 3,
				harmonogram(new DateTime(2024, 1, 15), new DateTime(2024, 9, 1)), null, null, null, null, false);
		}

		[Fact]
		public void Projekt_UlozenySUcastnikemHarmonogramemABilanciSeNacteCely()
		{
			string cisloEDS = kod(13);
			int rok;
			string id = ulozNovyProjekt(cisloEDS, out rok);

			cProjekt p = new cProjekt(sId);
			// ServerLoadKomplet also fills Ucastnik, which the next assert reads.
			p.ServerLoadKomplet(id);
			Assert.Equal(cisloEDS, p.CisloEDS.ToString());
			Assert.Equal("Příjemce " + cisloEDS, p.Ucastnik.ObchodniJmeno.ToString());
			// the first and last year with an amount
			Assert.Equal(rok, (int)p.Zacatek);
			Assert.Equal(rok + 1, (int)p.Konec);

			// harmonogram gave two schedule rows, and the single budget row gives one _eBilance
			// row, whose yearly amounts sit in _eBilanceRoky.
			Assert.Equal(2, radky("_eHarmonogram", "eProjekt_id = '" + id + "'").Rows.Count);
			DataTable bilance = radky("_eBilance", "eProjekt_ID = '" + id + "'");
			Assert.Equal(1, bilance.Rows.Count);
			// Years from rok on: exactly two rows match, so the zero years rok + 2 and rok + 3 are
			// not stored. The amounts are 1000 + 2500 = 3500.
			DataTable roky = radky("_eBilanceRoky", "eBilance_ID = '" + bilance.Rows[0]["id"] + "' and rok >= " + rok);
			Assert.Equal(2, roky.Rows.Count);
			Assert.Equal(3500m, Convert.ToDecimal(roky.Compute("sum(castka)", null)));
		}

		[Fact]
		public void Bilance_NactenaPodleIdBilanceBezProjektu()
		{
			int rok;
			string id = ulozNovyProjekt(kod(13), out rok);
			// The save returns only the project id, so the balance id is read from the table.
			string idBilance = radky("_eBilance", "eProjekt_ID = '" + id + "'").Rows[0]["id"].ToString();

			// no project (the empty Guid, as the form passes it) but the balance: the balance's row comes back
			NH_DT_DT_Int_Int_Int_Int bilance = cBilanceGridSingle_Proxy.NactiData(sId, Guid.Empty.ToString(), idBilance, rok);
			Assert.Single(bilance.RetDataTableN.Rows);
			// The check is on rok + 1, the year that was saved with 2500.
			Assert.Equal(2500m, Convert.ToDecimal(bilance.RetDataTableN.Rows[0]["R" + (rok + 1)]));
		}

		// one instance of the grid class serving call after call, as its Singleton mode declares
		private static object bilanceGrid(out Type typ)
		{
			// The grid class is found by name in the proxy's assembly and created directly, so the
			// same object can be called several times without the proxy.
			typ = typeof(cBilanceGridSingle_Proxy).Assembly.GetType("CYVETO.EDS.Akce.cBilanceGridSingle");
			return Activator.CreateInstance(typ);
		}

		[Fact]
		public void Bilance_JednaInstanceDavaKazdemuVolaniJehoRoky()
		{
			Type typ;
			object grid = bilanceGrid(out typ);
			MethodInfo nactiData = typ.GetMethod("NactiData");
			int rok = 2026;

			// an empty table for the budget 1.1.0, then an empty balance five years later: two years before, three after
			typ.GetMethod("VytvorPrazdnouTabulku").Invoke(grid, new object[] { rok });
			NH_DT_DT_Int_Int_Int_Int bilance = (NH_DT_DT_Int_Int_Int_Int)nactiData.Invoke(grid, new object[] { sId, Guid.Empty.ToString(), null, rok + 5 });
			// Worked case for rok 2026: the empty balance for 2031 spans 2029 to 2034, whatever
			// the first call on the same instance set.
			Assert.Equal(rok + 3, bilance.MinRokInvest);
			Assert.Equal(rok + 8, bilance.MaxRokInvest);

			// the next empty balance, for the year itself, gets its own range, not the one before
			bilance = (NH_DT_DT_Int_Int_Int_Int)nactiData.Invoke(grid, new object[] { sId, Guid.Empty.ToString(), null, rok });
			// A second call on that instance, for 2026 itself, spans 2024 to 2029, not the earlier
			// 2029 to 2034.
			Assert.Equal(rok - 2, bilance.MinRokInvest);
			Assert.Equal(rok + 3, bilance.MaxRokInvest);
		}

		[Fact]
		public void Bilance_JednaInstanceVraciJenZaznamySvehoVolani()
		{
			Type typ;
			object grid = bilanceGrid(out typ);
			int rok = cIsprofinMain.VratRok(sId);
			DataTable invest = (DataTable)typ.GetMethod("VytvorPrazdnouTabulku").Invoke(grid, new object[] { rok });
			DataRow r = invest.NewRow();
			foreach (string s in new string[] { "eKodyRadku_ID", "eKodyDruhoveTrideni_ID", "ekodyUcelovyZnak_ID" })
				r[s] = Guid.NewGuid();
			foreach (string s in new string[] { "skutecnostProjektu", "prevodDoAgregace", "odvodDoSR", "minHodnota", "maxHodnota" })
				r[s] = 0m;
			r["R" + rok] = 1000m;
			invest.Rows.Add(r);

			// two saves of a project with one new budget row: each gets that one row
			MethodInfo pripravBilance = typ.GetMethod("PripravBilance", BindingFlags.NonPublic | BindingFlags.Instance);
			object[] parametry = { sId, (DBGuid)Guid.NewGuid().ToString(), invest, null, rok - 1, rok + 3, rok - 1, rok + 3, false };
			// If items piled up in the instance, the second call would return two of them, and
			// Single would fail.
			Assert.Single((Array)pripravBilance.Invoke(grid, parametry));
			Assert.Single((Array)pripravBilance.Invoke(grid, parametry));
		}

		[Fact]
		public void Projekt_ZamcenyJinymUzivatelemOdmitneZmenu()
		{
			int rok;
			string id = ulozNovyProjekt(kod(13), out rok);
			// An empty string from JeZamceno means the project has no lock.
			Assert.Equal("", cZamek.JeZamceno(id, sId));

			// another user locks the project
			cProjekt p = new cProjekt(sId);
			p.ClientLoad(id);
			// A random user id stands for another user, and the plain save stores it, as the next
			// assert shows.
			p.ZamklUzivatel_ID = (DBGuid)Guid.NewGuid().ToString();
			p.ClientSave();
			Assert.StartsWith(" Projekt zamknut uživatelem", cZamek.JeZamceno(id, sId));

			// the user edits the project and adds a schedule row
			p = new cProjekt(sId);
			// ServerLoadZaklad loads the project row alone, and the participant and the grids go
			// to UlozData as null.
			p.ServerLoadZaklad(id);
			p.Nazev = (DBString)(p.Nazev + " změna");
			Assert.Throws<AkceZamcenaException>(() =>
				cProjektSingle_Proxy.UlozData(sId, id, p, null, null, null, 0, 0, 0, 0, harmonogram(new DateTime(2025, 3, 1)), null, null, null, null, false));
			// the whole save was rolled back
			Assert.Equal(2, radky("_eHarmonogram", "eProjekt_id = '" + id + "'").Rows.Count);
			Assert.DoesNotContain("změna", radky("_eProjekt", "id = '" + id + "'").Rows[0]["nazev"].ToString());
		}
		#endregion

		#region Limitni prikaz
		[Fact]
		public void LimitPrikaz_DuplicitniCisloJednaciHlasiUzivateli()
		{
			string cisloEDS = kod();
			cLimitPrikaz lp = new cLimitPrikaz(sId);
			lp.CisloEDS = (DBString)cisloEDS;
			lp.CisloJednaci = (DBString)"1/2025";
			cLimitPrikazRadek radek = new cLimitPrikazRadek(sId);
			radek.KodRadku = (DBString)"1000";
			radek.Castka = (DBDecimal)150m;
			// No third-argument entries: an empty ArrayList. The one row is stored under the new
			// order's id.
			string id = cLimitPrikazSingl_Proxy.UlozLimitPrikaz(lp, new cLimitPrikazRadek[] { radek }, new ArrayList());
			Assert.Equal(1, radky("_eLimitPrikazRadek", "eLimitPrikaz_id = '" + id + "'").Rows.Count);

			cLimitPrikaz druhy = new cLimitPrikaz(sId);
			druhy.CisloEDS = (DBString)cisloEDS;
			druhy.CisloJednaci = (DBString)"1/2025";
			cLimitPrikazRadek radek2 = new cLimitPrikazRadek(sId);
			radek2.KodRadku = (DBString)"2000";
			// The second order has the same EDS number and the same reference number "1/2025", so
			// the proxy throws the user-facing OnlyMessageBoxException.
			OnlyMessageBoxException e = Assert.Throws<OnlyMessageBoxException>(() =>
				cLimitPrikazSingl_Proxy.UlozLimitPrikaz(druhy, new cLimitPrikazRadek[] { radek2 }, new ArrayList()));
			Assert.Equal("Zadaný kód čísla jednacího již existuje.", e.Message);
			// Only the first order has this EDS number, so the refused save left no header row
			// behind.
			Assert.Equal(1, radky("_eLimitPrikaz", "cisloEDS = '" + cisloEDS + "'").Rows.Count);
		}
		#endregion

		#region Ridici dokumentace
		/// <summary>
		/// Builds an unsaved governing document of the given type for a project, valid for
		/// evaluation. Its reference number is "RD/" plus the type.
		/// </summary>
		private cRidiciDokumentace novaDokumentace(string idProjektu, string typ, DateTime schvaleno)
		{
			cRidiciDokumentace rd = new cRidiciDokumentace(sId);
			rd.EProjekt_id = (DBGuid)idProjektu;
			rd.TypRD = (DBString)typ;
			rd.CisloJednaci = (DBString)("RD/" + typ);
			rd.DatumSchvaleni = (DBDateTime)schvaleno;
			rd.PlatnyProVyhodnoceni = DBBool.True;
			return rd;
		}

		/// <summary>
		/// Saves through the proxy with a new empty identification and no goals, indicators,
		/// parameters or deadlines, so only the balance rows differ between calls. It returns the
		/// saved document's id.
		/// </summary>
		private string ulozDokumentaci(cRidiciDokumentace rd, params cRidiciDokumentaceBilance[] bilance)
		{
			return cRidiciDokumentaceSingl_Proxy.UlozRidiciDokumentaci(null, rd, new cRidiciDokumentaceIdentifikace(sId),
				new cRidiciDokumentaceCil[0], new cRidiciDokumentaceIndikator[0], new cRidiciDokumentaceParametr[0],
				new cRidiciDokumentaceTerminy[0], bilance, null);
		}

		[Fact]
		public void RidiciDokumentace_DvaTypyADatumSchvaleni()
		{
			int rok;
			string idProjektu = ulozNovyProjekt(kod(13), out rok);
			DataRow radekBilance = radky("_eBilance", "eProjekt_ID = '" + idProjektu + "'").Rows[0];
			// The saved project has a balance row but no budget.
			Assert.True(cIsprofinMain_Proxy.ExistujeBilance(sId, idProjektu));
			Assert.False(cIsprofinMain_Proxy.ExistujeRozpocet(sId, idProjektu));

			// a decision with the amounts of the project's budget row: they become its documented amounts
			cRidiciDokumentaceBilance castky = new cRidiciDokumentaceBilance(sId);
			castky.KodRadku = (DBString)"1000";
			castky.EKodyRadku_id = (DBGuid)radekBilance["eKodyRadku_ID"].ToString();
			castky.EBilance_id = (DBGuid)radekBilance["id"].ToString();
			castky.Rpd = (DBString)"5169";
			castky.Spolufinancovani = (DBString)"N";
			castky.Zavaznost = (DBString)"A";
			// CastkaR is the amount for rok and CastkaR1 the amount for rok + 1, as the asserts
			// below read them back.
			castky.CastkaR = (DBDecimal)1200m;
			castky.CastkaR1 = (DBDecimal)2000m;
			castky.CastkaR2 = castky.CastkaR3 = castky.CastkaR4 = castky.CastkaR5 = (DBDecimal)0m;
			string prvni = ulozDokumentaci(novaDokumentace(idProjektu, "EA1", new DateTime(2024, 3, 1)), castky);
			// Filter prefix for the yearly rows of the project's balance; each check appends its
			// year.
			string roky = "eBilance_ID = '" + radekBilance["id"] + "' and rok = ";
			Assert.Equal(1200m, Convert.ToDecimal(radky("_eBilanceRoky", roky + rok).Rows[0]["dokumentace"]));
			Assert.Equal(2000m, Convert.ToDecimal(radky("_eBilanceRoky", roky + (rok + 1)).Rows[0]["dokumentace"]));

			// a later document of type N2 replaces it for evaluation and clears the documented amounts
			string druha = ulozDokumentaci(novaDokumentace(idProjektu, "N2", new DateTime(2024, 6, 1)));
			Assert.False((bool)radky("_eRidiciDokumentace", "id = '" + prvni + "'").Rows[0]["platnyProVyhodnoceni"]);
			Assert.True((bool)radky("_eRidiciDokumentace", "id = '" + druha + "'").Rows[0]["platnyProVyhodnoceni"]);
			// Worked case: the documented amount for rok was 1200 after the first document and is
			// 0 after the N2 one.
			Assert.Equal(0m, Convert.ToDecimal(radky("_eBilanceRoky", roky + rok).Rows[0]["dokumentace"]));

			cRidiciDokumentace rd = new cRidiciDokumentace(sId);
			rd.ClientLoad(druha);
			rd.DatumSchvaleni = (DBDateTime)new DateTime(2024, 6, 15);
			// OpravDatumSchvaleni stores the edited approval date of the loaded document, as the
			// read-back below shows.
			cRidiciDokumentaceSingl_Proxy.OpravDatumSchvaleni(rd, null);
			Assert.Equal(new DateTime(2024, 6, 15), Convert.ToDateTime(radky("_eRidiciDokumentace", "id = '" + druha + "'").Rows[0]["datumSchvaleni"]));
		}

		[Fact]
		public void RidiciDokumentace_CastkyCtvrtehoAPatehoRokuSeUlozi()
		{
			int rok;
			string idProjektu = ulozNovyProjekt(kod(13), out rok);
			DataRow radekBilance = radky("_eBilance", "eProjekt_ID = '" + idProjektu + "'").Rows[0];

			cRidiciDokumentaceBilance castky = new cRidiciDokumentaceBilance(sId);
			castky.KodRadku = (DBString)"1000";
			castky.EKodyRadku_id = (DBGuid)radekBilance["eKodyRadku_ID"].ToString();
			castky.EBilance_id = (DBGuid)radekBilance["id"].ToString();
			castky.Rpd = (DBString)"5169";
			castky.Spolufinancovani = (DBString)"N";
			castky.Zavaznost = (DBString)"A";
			// Years R to R3 are zero, so any amount found later comes from R4, R5 or PoR5.
			castky.CastkaR = castky.CastkaR1 = castky.CastkaR2 = castky.CastkaR3 = (DBDecimal)0m;
			castky.CastkaR4 = (DBDecimal)400m;
			castky.CastkaR5 = (DBDecimal)500m;
			castky.CastkaPoR5 = (DBDecimal)600m;
			string id = ulozDokumentaci(novaDokumentace(idProjektu, "EA1", new DateTime(2024, 3, 1)), castky);

			// the amounts of the fourth, fifth and later years are stored with the others
			cRidiciDokumentaceBilance ulozene = new cRidiciDokumentaceBilance(sId);
			// The stored balance row is found by the document id in _eRidiciDokumentaceBilance and
			// then loaded as an object.
			ulozene.ClientLoad(radky("_eRidiciDokumentaceBilance", "eRidiciDokumentace_id = '" + id + "'").Rows[0]["id"].ToString());
			Assert.Equal(400m, ulozene.CastkaR4.ToDecimal());
			Assert.Equal(500m, ulozene.CastkaR5.ToDecimal());
			Assert.Equal(600m, ulozene.CastkaPoR5.ToDecimal());
		}
		#endregion

		#region Ciselniky
		/// <summary>
		/// Uses cBaseDataCommunication.VratTabulkuZSQL, which takes named parameters in a
		/// Hashtable, here the user id that a picker view filters by.
		/// </summary>
		private DataTable radkyZ(string objekt, string where, Hashtable parametry)
		{
			return cBaseDataCommunication.VratTabulkuZSQL(objekt, sId, where, parametry);
		}

		/// <summary>
		/// Id of the system year row; the year must exist, or Rows[0] throws.
		/// </summary>
		private string systemovyRok(int rok)
		{
			return radky("_eKodySystemovyRok", "rok = " + rok).Rows[0]["id"].ToString();
		}

		[Fact]
		public void KodFp_UlozenyNactenyZmenenyAVymazany()
		{
			string k = kod(4);
			cKodFp fp = new cKodFp(sId);
			fp.Kod_fp = (DBString)k;
			fp.Popis = (DBString)"forma podpory";
			fp.PlatnostOd = (DBDateTime)new DateTime(2024, 1, 1);
			string id = fp.ClientSave();

			fp = new cKodFp(sId);
			fp.ClientLoad(id);
			Assert.Equal(k, fp.Kod_fp.ToString());
			Assert.Equal(new DateTime(2024, 1, 1), fp.PlatnostOd.ToDateTime());
			fp.Popis = (DBString)"jiná forma";
			fp.ClientSave();

			// the change is in the history under the object's history name, with the old and new value
			DataRow[] historie = CYVETODataCommunication.GetDataTableFromDataStore("cHistoryGeneral", sId, id, null, null).Select("property = 'Popis'");
			Assert.Equal(1, historie.Length);
			// The history object name "isp_KodyFp" differs from the table "_KodyFp" read further
			// down.
			Assert.Equal("isp_KodyFp", historie[0]["object"].ToString());
			Assert.Equal("forma podpory", historie[0]["staraHodnota"].ToString());
			Assert.Equal("jiná forma", historie[0]["novaHodnota"].ToString());

			fp = new cKodFp(sId);
			fp.ClientLoad(id);
			fp.ClientDelete();
			// ClientDelete is a soft delete: the row stays, with deleted set.
			Assert.True((bool)radky("_KodyFp", "id = '" + id + "'").Rows[0]["deleted"]);
		}

		[Fact]
		public void DruhoveTrideni_ZkopirovanoDoDalsihoRoku()
		{
			string rokOld = systemovyRok(2010), rokNew = systemovyRok(2011);
			// the target year is replaced by the copy
			cKodyDruhoveTrideni stary = new cKodyDruhoveTrideni(sId);
			stary.KodPolozky = (DBString)"9999";
			// A row "9999" already sits in the target year before the copy.
			stary.EKodySystemovyRok_id = (DBGuid)rokNew;
			stary.ClientSave();
			cKodyDruhoveTrideni trida = new cKodyDruhoveTrideni(sId);
			trida.KodPolozky = (DBString)"5";
			trida.NazevPolozky = (DBString)"Běžné výdaje";
			trida.Rok = (DBInt)2010;
			trida.EKodySystemovyRok_id = (DBGuid)rokOld;
			string idTrida = trida.ClientSave();
			cKodyDruhoveTrideni polozka = new cKodyDruhoveTrideni(sId);
			polozka.KodPolozky = (DBString)"5169";
			polozka.Rok = (DBInt)2010;
			polozka.EKodyDruhoveTrideni_id = (DBGuid)idTrida;
			polozka.EKodySystemovyRok_id = (DBGuid)rokOld;
			polozka.ClientSave();

			// The "DT" kind of Copy is reached through the branch-classification proxy. The count
			// check below shows it copies each non-deleted 2010 row into 2011.
			cKodyOdvetvoveTrideniSingl_Proxy.Copy(sId, "DT", rokOld, rokNew);

			DataTable kopie = radky("_eKodyDruhoveTrideni", "eKodySystemovyRok_id = '" + rokNew + "'");
			Assert.Equal(radky("_eKodyDruhoveTrideni", "eKodySystemovyRok_id = '" + rokOld + "' and not deleted").Rows.Count, kopie.Rows.Count);
			DataRow kopiePolozky = kopie.Select("kodPolozky = '5169'")[0];
			// The copied item's parent id leads to a row inside the copy, the class "5", so the
			// links point at the new rows.
			DataRow kopieTridy = kopie.Select("id = '" + kopiePolozky["eKodyDruhoveTrideni_id"] + "'")[0];
			Assert.Equal("5", kopieTridy["kodPolozky"].ToString());
			// The rok column follows the target year: 2010 becomes 2011.
			Assert.Equal(2011, Convert.ToInt32(kopiePolozky["rok"]));
			Assert.Empty(kopie.Select("kodPolozky = '9999'"));

			// a year without rows cannot be copied
			Assert.Throws<OnlyMessageBoxException>(() => cKodyOdvetvoveTrideniSingl_Proxy.Copy(sId, "OT", systemovyRok(2009), rokNew));
		}

		[Fact]
		public void Adresa_SKodemBankyABankovnimUctem()
		{
			cKodyBanky banka = new cKodyBanky(sId);
			banka.KodBanky = (DBString)kod(4);
			banka.Nazev = (DBString)"Banka";
			string idBanky = banka.ClientSave();

			cAdresa adresa = new cAdresa(sId);
			adresa.Ulice = (DBString)"Dlouhá";
			adresa.Obec = (DBString)"Praha";
			adresa.Psc = (DBString)"11000";
			cKodyBankyEAdresa vazba = new cKodyBankyEAdresa(sId);
			vazba.EKodyBanky_id = (DBGuid)idBanky;
			// UlozAdresu saves the address and its bank link together, and the link row gets the
			// new address id.
			string idAdresy = cAdresaSingl_Proxy.UlozAdresu(adresa, vazba);
			Assert.Equal(idAdresy, radky("_eKodyBankyEAdresa", "eKodyBanky_id = '" + idBanky + "'").Rows[0]["eAdresa_id"].ToString());

			// the first main account of the bank, then another one becomes the main account
			cBankovniUcet prvni = new cBankovniUcet(sId);
			prvni.Ucet = (DBString)"123456789";
			prvni.EKodyBanky_ID = (DBGuid)idBanky;
			prvni.HlavniUcet = DBBool.True;
			// Both accounts are saved as the bank's main account: the later one keeps the flag and
			// the first one loses it.
			string idPrvni = cBankovniUcetSingl_Proxy.UlozBankovniUcet(prvni, DBBool.False);
			cBankovniUcet druhy = new cBankovniUcet(sId);
			druhy.Ucet = (DBString)"987654321";
			druhy.EKodyBanky_ID = (DBGuid)idBanky;
			druhy.HlavniUcet = DBBool.True;
			string idDruhy = cBankovniUcetSingl_Proxy.UlozBankovniUcet(druhy, DBBool.False);
			Assert.False((bool)radky("_eBankovniUcet", "id = '" + idPrvni + "'").Rows[0]["hlavniUcet"]);
			Assert.True((bool)radky("_eBankovniUcet", "id = '" + idDruhy + "'").Rows[0]["hlavniUcet"]);

			// the main account stays
			cBankovniUcet hlavni = new cBankovniUcet(sId);
			hlavni.ClientLoad(idDruhy);
			// A hard delete of the main account throws a plain Exception.
			Assert.Throws<Exception>(() => hlavni.ClientHardDelete(idDruhy));

			// SmazAdresu takes the address id and the id of its link row, which is looked up by
			// the address.
			cAdresaSingl_Proxy.SmazAdresu(idAdresy, radky("_eKodyBankyEAdresa", "eAdresa_id = '" + idAdresy + "'").Rows[0]["id"].ToString(), sId);
			Assert.Equal(0, radky("_eAdresa", "id = '" + idAdresy + "'").Rows.Count);
		}

		[Fact]
		public void KapitolyUzivatele_PrirazeneAOdebrane()
		{
			cKodKa ka = new cKodKa(sId);
			ka.Kod_ka = (DBString)kod(3);
			ka.Popis = (DBString)"Kapitola";
			string idKa = ka.ClientSave();
			// The chapter is assigned to the logged-in user, so the picker view, filtered by that
			// user, can be checked.
			DBGuid uzivatel = Session.Current.CUzivatel_id;

			Hashtable kapitoly = new Hashtable();
			kapitoly.Add(idKa, "kapitola");
			// Keys are chapter ids. The returned collection has no entries when the assignment
			// succeeds.
			ExceptionCollection chyby = cKapitolyUzivatelSingl_Proxy.PriradKapitolyUzivateli(kapitoly, uzivatel, sId, new ExceptionCollection());
			Assert.Equal(0, chyby.Count);
			// the user's chapter picker offers it
			Hashtable parametry = new Hashtable();
			parametry.Add("cUzivatel_id", uzivatel.ToString());
			Assert.Equal(1, radkyZ("_eKodyKaDD", "kod_ka = '" + ka.Kod_ka.ToString() + "'", parametry).Rows.Count);

			// Removal takes the ids of the assignment rows, not the chapter ids.
			string idPrirazeni = radky("isp_kapitolyUzivatel", "kodyka_id = '" + idKa + "'").Rows[0]["id"].ToString();
			Hashtable odebrat = new Hashtable();
			odebrat.Add(idPrirazeni, "kapitola");
			cKapitolyUzivatelSingl_Proxy.OdeberKapitolyUzivateli(odebrat, sId, null);
			// After the removal the picker offers no row with that code.
			Assert.Equal(0, radkyZ("_eKodyKaDD", "kod_ka = '" + ka.Kod_ka.ToString() + "'", parametry).Rows.Count);
		}

		/// <summary>
		/// Saves a state-function title of type "E" with the given code and returns its id.
		/// </summary>
		private string novyTitul(string kodTitulu)
		{
			cKodyFunkceStatu titul = new cKodyFunkceStatu(sId);
			titul.Kod = (DBString)kodTitulu;
			titul.Popis = (DBString)"Titul";
			titul.Typ = (DBString)"E";
			return titul.ClientSave();
		}

		[Fact]
		public void VydajovyLimit_JedenNaTitulARok()
		{
			string idTitulu = novyTitul(kod(6));
			string rok = systemovyRok(cIsprofinMain.VratRok(sId));
			cTitulVydajovyLimit limit = new cTitulVydajovyLimit(sId);
			limit.EKodyFunkceStatu_id = (DBGuid)idTitulu;
			limit.EKodySystemovyRok_id = (DBGuid)rok;
			limit.Castka = (DBDecimal)1000000m;
			cTitulVydajovyLimitSingl_Proxy.SaveLimit(sId, limit);

			// a second new limit of the title for the same year is refused
			cTitulVydajovyLimit dalsi = new cTitulVydajovyLimit(sId);
			dalsi.EKodyFunkceStatu_id = (DBGuid)idTitulu;
			dalsi.EKodySystemovyRok_id = (DBGuid)rok;
			dalsi.Castka = (DBDecimal)5m;
			Assert.Throws<OnlyMessageBoxException>(() => cTitulVydajovyLimitSingl_Proxy.SaveLimit(sId, dalsi));

			// the limit itself can be changed
			DataTable limity = radky("_eTitulVydajovyLimit", "eKodyFunkceStatu_id = '" + idTitulu + "'");
			Assert.Equal(1, limity.Rows.Count);
			cTitulVydajovyLimit zmena = new cTitulVydajovyLimit(sId);
			zmena.ClientLoad(limity.Rows[0]["id"].ToString());
			zmena.Castka = (DBDecimal)1500000m;
			// An edit of the loaded limit is accepted, though a limit for this title and year
			// exists: it is that same row.
			cTitulVydajovyLimitSingl_Proxy.SaveLimit(sId, zmena);
			Assert.Equal(1500000m, Convert.ToDecimal(radky("_eTitulVydajovyLimit", "eKodyFunkceStatu_id = '" + idTitulu + "'").Rows[0]["castka"]));
		}

		[Fact]
		public void ZamekProgramu_NastavenyJinymUzivatelemJeVidet()
		{
			string kodTitulu = kod(6);
			string idTitulu = novyTitul(kodTitulu);
			// Empty for an unlocked title. A random id that is no title gives "Zamek".
			Assert.Equal("", cZamekProgram.JeZamceno(idTitulu, sId));
			Assert.Equal("Zamek", cZamekProgram.JeZamceno(Guid.NewGuid().ToString(), sId));

			// another user locks the programme
			Hashtable zamek = new Hashtable();
			zamek.Add("zamklUzivatel_ID", Guid.NewGuid().ToString());
			// The lock is set by calling the update procedure with only zamklUzivatel_ID, not
			// through the business object.
			cBaseDataCommunication.SpustSQLProceduru(idTitulu, "dsp__eKodyFunkceStatu_update", sId, null, zamek);

			Assert.StartsWith(" Titul zamknut uživatelem", cZamekProgram.JeZamceno(idTitulu, sId));
			// JeZamcenoNavrhem reports the same lock in its own wording.
			Assert.StartsWith(" Titul zamknuta uživatelem", cZamekProgram.JeZamcenoNavrhem(idTitulu, sId));
		}

		[Fact]
		public void ZamekProgramu_VlastniZamekNeblokuje()
		{
			string idTitulu = novyTitul(kod(6));

			// the user locks the programme himself
			Hashtable zamek = new Hashtable();
			// The lock holder is the session's own user from ServerSession.GetUserID.
			zamek.Add("zamklUzivatel_ID", ServerSession.GetUserID(sId).ToString());
			cBaseDataCommunication.SpustSQLProceduru(idTitulu, "dsp__eKodyFunkceStatu_update", sId, null, zamek);

			Assert.Equal("", cZamekProgram.JeZamceno(idTitulu, sId));
		}

		[Fact]
		public void RokKapitolyAVychoziMenaAStat()
		{
			cKodKa ka = new cKodKa(sId);
			ka.Kod_ka = (DBString)kod(3);
			string idKa = ka.ClientSave();
			int rok = cIsprofinMain_Proxy.vratRok(sId);
			// A chapter without a year of its own gets the global EDS year.
			Assert.Equal(rok, cIsprofinMain.VratRok(sId, (DBGuid)idKa));

			// a chapter with its own EDS year
			Hashtable rokKapitoly = new Hashtable();
			rokKapitoly.Add("isp_KodyKa_id", idKa);
			rokKapitoly.Add("rok", rok - 1);
			// The insert procedure stores rok - 1 for the chapter. VratRok with the chapter id
			// then returns that year instead of the global one.
			cBaseDataCommunication.SpustSQLProceduru("dsp_cEDSKapitolaRok_insert", sId, null, rokKapitoly);
			Assert.Equal(rok - 1, cIsprofinMain.VratRok(sId, (DBGuid)idKa));

			// the EDS client's settings: no budget proposals, approved projects locked to the first user
			Assert.False(caMain.NavrhyPovoleny);
			Assert.Equal(Session.Current.CUzivatel_id.ToString(), caMain.ZamknoutSchvalenaAkceUctem_ID);

			Assert.Equal(new Guid("0023606f-e733-414a-82da-4cb7156e818b"), cIsprofinMain_Proxy.vratDefaultMena(sId));
			Guid stat = cIsprofinMain_Proxy.vratDefaultStat(sId);
			// The default state id is checked through its short code in cCiselnikStat.
			Assert.Equal("CZ", radky("cCiselnikStat", "id = '" + stat + "'").Rows[0]["kodStatuZkraceny"].ToString());
		}

		[Fact]
		public void NovyParametr_UlozenANacten()
		{
			string klic = "Test" + kod(8);
			cParametr par = new cParametr(sId);
			// The parameter is addressed by organisation, module and key, and DejHodnotu reads it
			// by the same three.
			par.Organizace = (DBString)"OO";
			par.Modul = (DBString)"ISP";
			par.Key = (DBString)klic;
			par.Hodnota = (DBString)"hodnota 1";
			par.ClientSave();
			Assert.Equal("hodnota 1", cParametr.DejHodnotu("OO", "ISP", klic, sId));

			par = new cParametr(sId);
			par.Organizace = (DBString)"OO";
			par.Modul = (DBString)"ISP";
			// ClientLoad takes the key, so organisation and module are set on the object first.
			par.ClientLoad(klic);
			par.Hodnota = (DBString)"hodnota 2";
			par.ClientSave();
			Assert.Equal("hodnota 2", cParametr.DejHodnotu("OO", "ISP", klic, sId));
		}

		[Fact]
		public void Ciselniky_OdmitnouDuplicituASmazaniSystemovehoRadku()
		{
			cKodStavAkce a = new cKodStavAkce(sId);
			a.Kod_stavAkce = (DBString)kod(4);
			string idA = a.ClientSave();
			cKodStavAkce b = new cKodStavAkce(sId);
			b.Kod_stavAkce = (DBString)kod(4);
			string idB = b.ClientSave();
			cKodStavAkcePod prechod = new cKodStavAkcePod(sId);
			prechod.KodyStavAkce_pred_ID = (DBString)idA;
			prechod.KodyStavAkce_post_ID = (DBString)idB;
			// Two new state codes and one transition between them.
			prechod.ClientSave();

			cKodStavAkcePod znovu = new cKodStavAkcePod(sId);
			znovu.KodyStavAkce_pred_ID = (DBString)idA;
			znovu.KodyStavAkce_post_ID = (DBString)idB;
			// A second transition with the same pair is refused with the user message, and only
			// the first one stays stored.
			Assert.Equal("Kombinace kódů musí být unikátní.", Assert.Throws<OnlyMessageBoxException>(() => znovu.ClientSave()).Message);
			Assert.Equal(1, radky("_kodyStavAkceVazba", "kodyStavAkce_post_ID = '" + idB + "'").Rows.Count);

			cKodyHarmonogram systemovy = new cKodyHarmonogram(sId);
			systemovy.KodRadku = (DBString)kod(4);
			systemovy.Systemovy = DBBool.True;
			string idSys = systemovy.ClientSave();
			// A row flagged Systemovy refuses a hard delete with a plain Exception carrying the
			// message, and the row stays.
			Assert.Equal("Systémový řádek nelze smazat.", Assert.Throws<Exception>(() => systemovy.ClientHardDelete(idSys)).Message);
			Assert.Equal(1, radky("_eKodyHarmonogram", "id = '" + idSys + "'").Rows.Count);
		}
		#endregion

		#region Podrizene zaznamy mimo navrh
		/// <summary>
		/// A project's goal (_eCil) under the proposal-based lock check of
		/// cIsprofinPodAkceNeNavrhCommunication, which no class of the parts derives from yet.
		/// </summary>
		[Serializable]
		private class cCilMimoNavrh : cIsprofinPodAkceNeNavrhCommunication
		{
			public cCilMimoNavrh(DBGuid sId) : base(sId) { }

			public override string SQLObjectName
			{
				// The table name used for this object's load and delete.
				get { return "_eCil"; }
			}

			public override void ServerLoad(string guid)
			{
				// Reads the row only for its eProjekt_ID, which ties the goal to its project, and
				// sets ID. Other columns are not loaded.
				EProjekt_ID = LoadDataset(guid).Tables[0].Rows[0]["eProjekt_ID"].ToString();
				ID = guid;
			}
		}

		[Fact]
		public void PodrizenyZaznamMimoNavrh_SeSmazePriPovolenychNavrzich()
		{
			int rok;
			string id = ulozNovyProjekt(kod(13), out rok);
			cCil cil = new cCil(sId);
			cil.EProjekt_ID = id;
			cil.Cil = (DBString)"Opravit most";
			// The goal is saved through the ordinary cCil class; only the delete goes through the
			// subclass.
			string idCile = cil.ClientSave();

			// proposals on, the project in none of them: the proposal-based check lets the goal go
			PrihlasenaSession.sql("update dbo.cParametry set hodnota = 'true' where klic = 'PovolitNavrhyRozpoctu'");
			try
			{
				// ServerDelete on the subclass ends in a soft delete, as the deleted flag checked
				// below shows.
				new cCilMimoNavrh(sId).ServerDelete(idCile);
			}
			finally
			{
				// The setting is a shared cParametry row, so it is reset in finally even when the
				// delete throws; later tests see proposals off again.
				PrihlasenaSession.sql("update dbo.cParametry set hodnota = 'false' where klic = 'PovolitNavrhyRozpoctu'");
			}
			Assert.True(Convert.ToBoolean(radky("_eCil", "id = '" + idCile + "'").Rows[0]["deleted"]));
		}
		#endregion
	}
}
