using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Issue 7: the EDS server classes (parts 001-003) against the database in local mode: row codes
	/// (cKodyRadkuSingl), projects with their children (cProjektSingle, cZamek) and limit orders
	/// (cLimitPrikazSingl). Needs the tables of 003_CYVETOEDSAkce/db/eds.sql (db/setup.sh loads them).
	/// </summary>
	[Collection("Databaze")]
	public class EdsServerTests
	{
		private readonly DBGuid sId;

		public EdsServerTests(PrihlasenaSession session)
		{
			sId = session.SessionId;
		}

		private static string kod(int delka = 10)
		{
			return Guid.NewGuid().ToString("N").Substring(0, delka).ToUpper();
		}

		private DataTable radky(string tabulka, string where)
		{
			return CYVETODataCommunication.GetDataTableFromDataStore(tabulka, sId, where, (CYVETODataCommunication.CYVETODataProviderParameters)null);
		}

		#region Kody radku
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

		private DateTime platnost(string id, string sloupec)
		{
			return Convert.ToDateTime(radky("_eKodyRadku", "id = '" + id + "'").Rows[0][sloupec]);
		}

		[Fact]
		public void KodyRadku_PosunutaPlatnostSePredaPodrizenym()
		{
			DateTime od = new DateTime(2020, 1, 1), doKdy = new DateTime(2030, 12, 31);
			string rodic = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, od, doKdy), null, null, null);
			string dite = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, od, doKdy), null, null, null);
			string vnuk = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(dite, od, null), null, null, null);
			// a child that already starts after the new start and ends before the new end keeps its dates
			string uvnitr = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, new DateTime(2023, 5, 1), new DateTime(2024, 4, 30)), null, null, null);

			// the form loads the code, edits it and passes the dates it had before editing
			cKodyRadku k = new cKodyRadku(sId);
			k.ClientLoad(rodic);
			DBDateTime puvodniOd = k.PlatnostOd, puvodniDo = k.PlatnostDo;
			k.PlatnostOd = (DBDateTime)new DateTime(2022, 4, 3);
			k.PlatnostDo = (DBDateTime)new DateTime(2025, 6, 30);
			cKodyRadkuSingl_Proxy.UlozKodyRadku(k, k.KodRadku, puvodniOd, puvodniDo);

			foreach (string id in new string[] { rodic, dite, vnuk })
			{
				Assert.Equal(new DateTime(2022, 4, 3), platnost(id, "platnostOd"));
				Assert.Equal(new DateTime(2025, 6, 30), platnost(id, "platnostDo"));
			}
			Assert.Equal(new DateTime(2023, 5, 1), platnost(uvnitr, "platnostOd"));
			Assert.Equal(new DateTime(2024, 4, 30), platnost(uvnitr, "platnostDo"));
		}

		[Fact]
		public void KodyRadku_ZrusenyZacatekPrevezmouJenPodrizeneSeStejnymZacatkem()
		{
			DateTime od = new DateTime(2020, 1, 1), doKdy = new DateTime(2030, 12, 31);
			string rodic = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, od, doKdy), null, null, null);
			string stejny = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, od, new DateTime(2025, 12, 31)), null, null, null);
			string pozdejsi = cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(rodic, new DateTime(2021, 1, 1), null), null, null, null);

			cKodyRadku k = new cKodyRadku(sId);
			k.ClientLoad(rodic);
			DBDateTime puvodniOd = k.PlatnostOd, puvodniDo = k.PlatnostDo;
			k.PlatnostOd = (DBDateTime)(string)null;
			cKodyRadkuSingl_Proxy.UlozKodyRadku(k, k.KodRadku, puvodniOd, puvodniDo);

			// the child that began with the parent loses its start too and takes the parent's end
			DataRow r = radky("_eKodyRadku", "id = '" + stejny + "'").Rows[0];
			Assert.Equal(DBNull.Value, r["platnostOd"]);
			Assert.Equal(doKdy, Convert.ToDateTime(r["platnostDo"]));
			Assert.Equal(new DateTime(2021, 1, 1), platnost(pozdejsi, "platnostOd"));
			Assert.Equal(DBNull.Value, radky("_eKodyRadku", "id = '" + pozdejsi + "'").Rows[0]["platnostDo"]);
		}
		#endregion

		#region Projekt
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
			DataTable invest = cBilanceGridSingle_Proxy.VytvorPrazdnouTabulku(rok);
			DataRow r = invest.NewRow();
			// the row points at code-list rows (the project history shows their codes)
			cKodyUcelovyZnak znak = new cKodyUcelovyZnak(sId);
			znak.KodUcelovyZnak = (DBString)kod();
			cKodyDruhoveTrideni polozka = new cKodyDruhoveTrideni(sId);
			polozka.KodPolozky = (DBString)"5169";
			r["eKodyRadku_ID"] = new Guid(cKodyRadkuSingl_Proxy.UlozKodyRadku(novyKod(null, null, null), null, null, null));
			r["eKodyDruhoveTrideni_ID"] = new Guid(polozka.ClientSave());
			r["ekodyUcelovyZnak_ID"] = new Guid(znak.ClientSave());
			r["SR"] = "A";
			r["spolufinancovani"] = "N";
			r["nnpv"] = "N";
			r["zavaznost"] = "A";
			foreach (string s in new string[] { "skutecnostProjektu", "prevodDoAgregace", "odvodDoSR", "minHodnota", "maxHodnota" })
				r[s] = 0m;
			for (int i = rok - 1; i <= rok + 3; i++)
				r["R" + i] = 0m;
			r["R" + rok] = 1000m;
			r["R" + (rok + 1)] = 2500m;
			invest.Rows.Add(r);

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
			p.ServerLoadKomplet(id);
			Assert.Equal(cisloEDS, p.CisloEDS.ToString());
			Assert.Equal("Příjemce " + cisloEDS, p.Ucastnik.ObchodniJmeno.ToString());
			// the first and last year with an amount
			Assert.Equal(rok, (int)p.Zacatek);
			Assert.Equal(rok + 1, (int)p.Konec);

			Assert.Equal(2, radky("_eHarmonogram", "eProjekt_id = '" + id + "'").Rows.Count);
			DataTable bilance = radky("_eBilance", "eProjekt_ID = '" + id + "'");
			Assert.Equal(1, bilance.Rows.Count);
			DataTable roky = radky("_eBilanceRoky", "eBilance_ID = '" + bilance.Rows[0]["id"] + "' and rok >= " + rok);
			Assert.Equal(2, roky.Rows.Count);
			Assert.Equal(3500m, Convert.ToDecimal(roky.Compute("sum(castka)", null)));
		}

		[Fact]
		public void Projekt_ZamcenyJinymUzivatelemOdmitneZmenu()
		{
			int rok;
			string id = ulozNovyProjekt(kod(13), out rok);
			Assert.Equal("", cZamek.JeZamceno(id, sId));

			// another user locks the project
			cProjekt p = new cProjekt(sId);
			p.ClientLoad(id);
			p.ZamklUzivatel_ID = (DBGuid)Guid.NewGuid().ToString();
			p.ClientSave();
			Assert.StartsWith(" Projekt zamknut uživatelem", cZamek.JeZamceno(id, sId));

			// the user edits the project and adds a schedule row
			p = new cProjekt(sId);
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
			string id = cLimitPrikazSingl_Proxy.UlozLimitPrikaz(lp, new cLimitPrikazRadek[] { radek }, new ArrayList());
			Assert.Equal(1, radky("_eLimitPrikazRadek", "eLimitPrikaz_id = '" + id + "'").Rows.Count);

			cLimitPrikaz druhy = new cLimitPrikaz(sId);
			druhy.CisloEDS = (DBString)cisloEDS;
			druhy.CisloJednaci = (DBString)"1/2025";
			cLimitPrikazRadek radek2 = new cLimitPrikazRadek(sId);
			radek2.KodRadku = (DBString)"2000";
			OnlyMessageBoxException e = Assert.Throws<OnlyMessageBoxException>(() =>
				cLimitPrikazSingl_Proxy.UlozLimitPrikaz(druhy, new cLimitPrikazRadek[] { radek2 }, new ArrayList()));
			Assert.Equal("Zadaný kód čísla jednacího již existuje.", e.Message);
			Assert.Equal(1, radky("_eLimitPrikaz", "cisloEDS = '" + cisloEDS + "'").Rows.Count);
		}
		#endregion
	}
}
