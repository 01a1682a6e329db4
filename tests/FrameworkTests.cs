using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Threading;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Excel;
using CertificationAuthority = CYVETO.CYVETOFramework.Security.CertificationAuthority;
using CYVETO.Sys;
using CYVETO.WinControls.Crypto.UI;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using Xunit;
using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;

namespace CYVETO.Tests
{
	/// <summary>
	/// The framework's own rules - Excel save and load, zip with password, the null rules
	/// of the DB types the data layer rests on, rounding (MathEx).
	/// The framework's calls - Excel read of a part or one cell, certificates issued by its
	/// certification authority, time stamps, the smart card, DBF files, bank account and IČO checks.
	/// The server's shared tables - code-list versions, sessions - under requests at once.
	/// </summary>
	public class FrameworkTests
	{
		private static string novyAdresar()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void Excel_UlozeniANacteniSesitu()
		{
			CYVETOWorkbook sesit = new CYVETOWorkbook();
			CYVETOWorksheet list = new CYVETOWorksheet("Data");
			list.CellCollection["A1"] = new CYVETOCell("Název");
			list.CellCollection["B1"] = new CYVETOCell("Částka");
			list.CellCollection["A2"] = new CYVETOCell("první");
			list.CellCollection["B2"] = new CYVETOCell(12.5);
			sesit.Worksheets.Add(list);
			string soubor = Path.Combine(novyAdresar(), "sesit.xls");

			sesit.SaveAs(soubor);

			CYVETOWorkbook nacteny = CYVETOWorkbook.Load(soubor);
			Assert.Equal("Data", nacteny.Worksheets[0].Name);
			CYVETOCellCollection bunky = nacteny.Worksheets[0].CellCollection;
			Assert.Equal("Název", bunky["A1"].Value.ToString());
			Assert.Equal("první", bunky["A2"].Value.ToString());
			Assert.Equal(12.5, Convert.ToDouble(bunky["B2"].Value));
		}

		[Fact]
		public void Zip_SHeslemTamAZpet()
		{
			string zdroj = novyAdresar();
			Directory.CreateDirectory(Path.Combine(zdroj, "pod"));
			File.WriteAllText(Path.Combine(zdroj, "a.txt"), "obsah a");
			File.WriteAllText(Path.Combine(zdroj, "pod", "b.txt"), "obsah b");
			string zip = Path.Combine(novyAdresar(), "archiv.zip");

			Utils.CompressHF(zdroj, zip, Compression.OriznoutCestuEnum.Ano);

			// without the password the archive does not open
			Assert.ThrowsAny<Exception>(() => Compression.ZipDecompress(null, false, zip, novyAdresar(), null, false, Compression.PrepsatSouborEnum.Ano));
			string cil = novyAdresar();
			Utils.DecompressHF(zip, cil);
			Assert.Equal("obsah a", File.ReadAllText(Path.Combine(cil, "a.txt")));
			Assert.Equal("obsah b", File.ReadAllText(Path.Combine(cil, "pod", "b.txt")));

			// OriznoutCestu.Ne keeps the directory's own name in the archive
			string zip2 = Path.Combine(novyAdresar(), "archiv2.zip");
			Utils.CompressHF(zdroj, zip2, Compression.OriznoutCestuEnum.Ne);
			string cil2 = novyAdresar();
			Utils.DecompressHF(zip2, cil2);
			Assert.True(File.Exists(Path.Combine(cil2, Path.GetFileName(zdroj), "pod", "b.txt")));
		}

		[Fact]
		public void DBTypy_PravidlaNull()
		{
			// values read from a DataRow through ToString(): DBNull gives "", a bit column "True"/"False"
			Assert.True(((DBBool)"").IsNull);
			Assert.Equal(DBNull.Value, ((DBBool)"").Value);
			Assert.True(((DBBool)"True").IsTrue);
			Assert.True(((DBBool)"0").IsFalse);
			Assert.True(((DBString)"").IsNull);
			Assert.Equal(DBNull.Value, ((DBString)"").Value);
			Assert.True(((DBGuid)"").IsNull);
			Assert.Equal(DBNull.Value, ((DBGuid)"").Value);

			// three-valued logic: Null compares to Null, false wins over Null in &, true in |
			Assert.True((DBBool.Null == true).IsNull);
			Assert.True((DBBool.Null & false).IsFalse);
			Assert.True((DBBool.Null | true).IsTrue);
			Assert.True((DBBool.Null & true).IsNull);
			Assert.True((((DBString)"a") == DBString.Null).IsNull);
			Assert.True((((DBString)"a") + DBString.Null).IsNull);
			Assert.Throws<InvalidOperationException>(() => (bool)DBBool.Null);

			// DBGuid: Null equals Null (two-valued), and the empty Guid stands for Null where a value is required
			Assert.True((DBGuid.Null == (string)null).IsTrue);
			Assert.True((((DBGuid)Guid.NewGuid()) == DBGuid.Null).IsFalse);
			Assert.Equal("00000000-0000-0000-0000-000000000000", DBGuid.GetNotNullValue(DBGuid.Null).ToString());
			Assert.True(DBGuid.GetNullValue((DBGuid)"00000000-0000-0000-0000-000000000000").IsNull);
		}

		[Fact]
		public void MathEx_ZaokrouhleniSeZnamenkem()
		{
			CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
			try
			{
				foreach (string kultura in new[] { "cs-CZ", "en-US" })
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(kultura);
					// Round: half away from zero
					Assert.Equal(3m, MathEx.Round(2.5m, 0));
					Assert.Equal(-3m, MathEx.Round(-2.5m, 0));
					Assert.Equal(-1.3m, MathEx.Round(-1.25m, 1));
					Assert.Equal(-0.3m, MathEx.Round(-0.25m, 1));
					Assert.Equal(1.2m, MathEx.Round(1.249m, 1));
					Assert.Equal(2m, MathEx.Round(1.95m, 1));
					Assert.Equal(-1m, MathEx.Round(-0.95m, 1));
					Assert.Equal(1.1m, MathEx.Round(1.095m, 2));
					Assert.Equal(2.68, MathEx.Round(2.675, 2));
					// RoundUp: away from zero
					Assert.Equal(1.3m, MathEx.RoundUp(1.21m, 1));
					Assert.Equal(-1.3m, MathEx.RoundUp(-1.21m, 1));
					Assert.Equal(1.2m, MathEx.RoundUp(1.2m, 1));
					Assert.Equal(2m, MathEx.RoundUp(1.99m, 1));
					Assert.Equal(-2m, MathEx.RoundUp(-1.5m, 0));
					// RoundDown: toward zero
					Assert.Equal(-1.2m, MathEx.RoundDown(-1.29m, 1));
					Assert.Equal(-0.2m, MathEx.RoundDown(-0.29m, 1));
					Assert.Equal(-1m, MathEx.RoundDown(-1.5m, 0));
					Assert.Equal(1.2m, MathEx.RoundDown(1.29m, 1));
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = puvodni;
			}
		}

		[Fact]
		public void Excel_JednaBunkaAVyrezListu()
		{
			CYVETOWorkbook sesit = new CYVETOWorkbook();
			CYVETOWorksheet souhrn = new CYVETOWorksheet("Souhrn");
			souhrn.CellCollection["A1"] = new CYVETOCell(42.0);
			CYVETOWorksheet data = new CYVETOWorksheet("Data");
			foreach (string bunka in new[] { "A1", "B1", "C1", "A2", "B2", "C2", "A3", "B3", "C3" })
				data.CellCollection[bunka] = new CYVETOCell(bunka);
			sesit.Worksheets.Add(souhrn);
			sesit.Worksheets.Add(data);
			string soubor = Path.Combine(novyAdresar(), "sesit.xls");
			sesit.SaveAs(soubor);

			// a sheet of one cell, and the first two rows and columns of a sheet of three
			CYVETOWorkbook nacteny = CYVETOWorkbook.Load(soubor, 2, 2);
			Assert.Equal(42.0, Convert.ToDouble(nacteny.Worksheets[0].CellCollection["A1"].Value));
			CYVETOCellCollection vyrez = nacteny.Worksheets[1].CellCollection;
			Assert.Equal(2, vyrez.Rows.Count);
			Assert.Equal(2, vyrez.Rows[1].Cells.Count);
			Assert.Equal("B2", vyrez["B2"].Value.ToString());

			Assert.Throws<FileNotFoundException>(() => CYVETOWorkbook.Load(Path.Combine(novyAdresar(), "neni.xls")));
		}

		/// <summary>
		/// A cell with a formula and its value keeps the formula in the saved file; a number keeps its value
		/// under the programs' Czech culture.
		/// </summary>
		[Fact]
		public void Excel_VzorecZustaneVUlozenemSesitu()
		{
			CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
				CYVETOWorkbook sesit = new CYVETOWorkbook();
				CYVETOWorksheet list = new CYVETOWorksheet("Data");
				list.CellCollection["A1"] = new CYVETOCell(12.5);
				list.CellCollection["A2"] = new CYVETOCell(25.0, "=A1*2");
				sesit.Worksheets.Add(list);
				string soubor = Path.Combine(novyAdresar(), "sesit.xls");
				sesit.SaveAs(soubor);

				CYVETOCellCollection bunky = CYVETOWorkbook.Load(soubor).Worksheets[0].CellCollection;
				Assert.Equal(12.5, Convert.ToDouble(bunky["A1"].Value));
				Assert.Equal("=A1*2", bunky["A2"].Formula);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = puvodni;
			}
		}

		[Fact]
		public void CertifikacniAutorita_KlientskeCertifikaty()
		{
			string adresar = novyAdresar();
			CertificationAuthority.GenerateCertificateAuthorityCertificate(adresar, "ca", new X509Name("CN=Testovaci CA"), DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), "ca-heslo", "http://127.0.0.1/crl");
			X509CertificateParser parser = new X509CertificateParser();
			X509Certificate ca = parser.ReadCertificate(File.ReadAllBytes(Path.Combine(adresar, "ca.cer")));
			Assert.True(new X509Certificate2(Path.Combine(adresar, "ca.pfx"), "ca-heslo").HasPrivateKey);
			List<AsymmetricKeyParameter> klice = new List<AsymmetricKeyParameter> { ca.GetPublicKey() };

			foreach (string jmeno in new[] { "Jan Novak", "Eva Svobodova" })
			{
				CertificationAuthority.IssueClientCertificate(adresar, jmeno, "heslo", Path.Combine(adresar, "ca.pfx"), "ca-heslo", DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), new X509Name("CN=" + jmeno));
				X509Certificate2 pfx = new X509Certificate2(Path.Combine(adresar, jmeno + ".pfx"), "heslo");
				Assert.True(pfx.HasPrivateKey);
				X509Certificate klient = parser.ReadCertificate(pfx.RawData);
				klient.Verify(ca.GetPublicKey());
				// the chain is found through the CA's key identifier
				Assert.Equal(new SubjectKeyIdentifierStructure(ca.GetPublicKey()).GetKeyIdentifier(),
					AuthorityKeyIdentifier.GetInstance(X509ExtensionUtilities.FromExtensionValue(klient.GetExtensionValue(X509Extensions.AuthorityKeyIdentifier))).GetKeyIdentifier());
				// a key of its own
				Assert.DoesNotContain(klient.GetPublicKey(), klice);
				klice.Add(klient.GetPublicKey());
			}

			// the CA's password mistyped: nothing is issued
			Assert.ThrowsAny<Exception>(() => CertificationAuthority.IssueClientCertificate(adresar, "Petr", "heslo", Path.Combine(adresar, "ca.pfx"), "spatne", DateTime.Now, DateTime.Now.AddYears(1), new X509Name("CN=Petr")));
			Assert.False(File.Exists(Path.Combine(adresar, "Petr.pfx")));
		}

		/// <summary>
		/// A signing certificate (podpis.pfx) issued by the framework's own certification authority.
		/// </summary>
		private static X509Certificate2 certifikatPodpisu()
		{
			string adresar = novyAdresar();
			CertificationAuthority.GenerateCertificateAuthorityCertificate(adresar, "ca", new X509Name("CN=Testovaci CA"), DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), "ca-heslo", "http://127.0.0.1/crl");
			CertificationAuthority.IssueClientCertificate(adresar, "podpis", "heslo", Path.Combine(adresar, "ca.pfx"), "ca-heslo", DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), new X509Name("CN=Podpis"));
			return new X509Certificate2(Path.Combine(adresar, "podpis.pfx"), "heslo");
		}

		[Fact]
		public void CasoveRazitko_OdmitnutiPonechaPodpis()
		{
			X509Certificate2 certifikat = certifikatPodpisu();
			CryptoComponentRev2 podpis = new CryptoComponentRev2();
			byte[] podepsana = null, orazitkovana;
			SignedCms cms = new SignedCms();

			using (CasovaAutorita tsa = new CasovaAutorita())
			{
				foreach (string obsah in new[] { "Smlouva 1/2024", "Dodatek 2/2024" })
				{
					Assert.True(podpis.SignData(Encoding.UTF8.GetBytes(obsah), certifikat, out podepsana, true));
					Assert.True(podpis.TimeStampData(podepsana, out orazitkovana, TimeStampMethod.HTTP, "1.2.3.4", tsa.Adresa, "", "", null));
					cms.Decode(orazitkovana);
					cms.CheckSignature(true);
					Assert.Equal("1.2.840.113549.1.9.16.2.14", cms.SignerInfos[0].UnsignedAttributes[0].Oid.Value);
				}

				// the authority refuses: the call says so and the signature stays, without a stamp
				tsa.Odmitat = true;
				Assert.False(podpis.TimeStampData(podepsana, out orazitkovana, TimeStampMethod.HTTP, "1.2.3.4", tsa.Adresa, "", "", null));
				cms.Decode(orazitkovana);
				cms.CheckSignature(true);
				Assert.Single(cms.SignerInfos);
				Assert.Empty(cms.SignerInfos[0].UnsignedAttributes);
			}
		}

		[Fact]
		public void CasoveRazitko_DalsiRazitkoPonechaPredchozi()
		{
			CryptoComponentRev2 podpis = new CryptoComponentRev2();
			byte[] podepsana, orazitkovana, podruhe;
			Assert.True(podpis.SignData(Encoding.UTF8.GetBytes("Smlouva 1/2024"), certifikatPodpisu(), out podepsana, true));

			// a stamped signature stamped once more: the earlier stamp stays beside the new one
			using (CasovaAutorita tsa = new CasovaAutorita())
			{
				Assert.True(podpis.TimeStampData(podepsana, out orazitkovana, TimeStampMethod.HTTP, "1.2.3.4", tsa.Adresa, "", "", null));
				Assert.True(podpis.TimeStampData(orazitkovana, out podruhe, TimeStampMethod.HTTP, "1.2.3.4", tsa.Adresa, "", "", null));
			}
			SignedCms cms = new SignedCms();
			cms.Decode(podruhe);
			cms.CheckSignature(true);
			int razitek = 0;
			foreach (System.Security.Cryptography.CryptographicAttributeObject atribut in cms.SignerInfos[0].UnsignedAttributes)
				if (atribut.Oid.Value == "1.2.840.113549.1.9.16.2.14")
					razitek += atribut.Values.Count;
			Assert.Equal(2, razitek);
		}

		[Fact]
		public void CipovaKarta_BezCteckyOdpovedKodu()
		{
			// no PC/SC service runs here: the code's own answer (winscard.dll is libpcsclite under Mono)
			Exception chyba = Assert.ThrowsAny<Exception>(() => new SmartCardAPIRev2().Readers);
			Assert.Equal("Vzniknul problém při pokusu o komunikaci s SCR.", chyba.Message);
		}

		[Fact]
		public void DBF_ZapisACteniMimoCeskouKulturu()
		{
			DataTable akce = new DataTable();
			akce.Columns.Add("NAZEV", typeof(string));
			akce.Columns.Add("CASTKA", typeof(decimal));
			akce.Columns.Add("DATUM", typeof(DateTime));
			akce.Columns.Add("SCHVALENO", typeof(bool));
			akce.Rows.Add("Oprava mostu", 125000.50m, new DateTime(2024, 3, 1), true);
			akce.Rows.Add("Chodník", 980.25m, new DateTime(2023, 11, 30), false);
			List<FieldDescription> pole = new List<FieldDescription> {
				new FieldDescription("NAZEV", "NAZEV", 'C', 30), new FieldDescription("CASTKA", "CASTKA", 'N', 12, 2),
				new FieldDescription("DATUM", "DATUM", 'D', 8), new FieldDescription("SCHVALENO", "SCHVALENO", 'L', 1) };
			string adresar = "test" + Guid.NewGuid().ToString("N");
			CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
				DBF_worker_Proxy.VytvorSoubor(akce, "akce.dbf", adresar, pole, Encoding.GetEncoding(1250));
				DataTable nactena = DBF_worker_Proxy.VratTabulkuZDBF(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar, "akce.dbf"), true, null, false);

				Assert.Equal(2, nactena.Rows.Count);
				Assert.Equal("Chodník", nactena.Rows[1]["NAZEV"]);
				Assert.Equal(125000.50m, nactena.Rows[0]["CASTKA"]);
				Assert.Equal(980.25m, nactena.Rows[1]["CASTKA"]);
				Assert.Equal(new DateTime(2023, 11, 30), nactena.Rows[1]["DATUM"]);
				Assert.Equal(true, nactena.Rows[0]["SCHVALENO"]);
				Assert.Equal(false, nactena.Rows[1]["SCHVALENO"]);

				// a name leading out of the program's folder is refused
				Exception chyba = Assert.ThrowsAny<Exception>(() => DBF_worker_Proxy.VytvorSoubor(akce, "../../akce.dbf", adresar, pole, Encoding.GetEncoding(1250)));
				Assert.Equal("Cesta k souboru DBF je mimo povolený adresář.", chyba.Message);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = puvodni;
				Directory.Delete(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar), true);
			}
		}

		[Fact]
		public void Kontroly_IBANAICO()
		{
			Assert.True(UserFunction.KontrolaBankovniUcetIBAN("CZ6508000000192000145399"));
			// letters in the account part, written in groups
			Assert.True(UserFunction.KontrolaBankovniUcetIBAN("GB29 NWBK 6016 1331 9268 19"));
			Assert.False(UserFunction.KontrolaBankovniUcetIBAN("GB29 NWBK 6016 1331 9268 18"));
			Assert.False(UserFunction.KontrolaBankovniUcetIBAN("CZ65-0800"));

			Assert.True(UserFunction.KontrolaICO("25596641"));
			Assert.True(UserFunction.KontrolaICO("00064581"));
			Assert.False(UserFunction.KontrolaICO("25596642"));
			Assert.False(UserFunction.KontrolaICO("1234-567"));
		}

		/// <summary>
		/// A domestic account with a prefix (předčíslí-číslo), as the bank-account sub-form of part 007
		/// checks it before saving.
		/// </summary>
		[Fact]
		public void Kontrola_BankovniUcetSPredcislim()
		{
			Assert.True(UserFunction.KontrolaBankovniUcet("19-2000145399"));
			Assert.False(UserFunction.KontrolaBankovniUcet("19-2000145398"));
		}

		/// <summary>
		/// An attendance time (HHmm, part 006 Vis) that passes the check is one the record can be built
		/// from: a time with letters is refused, not read as 00.
		/// </summary>
		[Fact]
		public void Kontrola_CasDochazkyJenCislice()
		{
			Assert.True(CYVETO.LanbeVan.Vis.cVisOfficeUtils.IsValidCas("0830"));
			Assert.Equal(new DateTime(2024, 3, 1, 8, 30, 0), CYVETO.LanbeVan.Vis.cVisOfficeUtils.SpojDatumICas(new DateTime(2024, 3, 1), "0830"));
			Assert.False(CYVETO.LanbeVan.Vis.cVisOfficeUtils.IsValidCas("ab30"));
			Assert.False(CYVETO.LanbeVan.Vis.cVisOfficeUtils.IsValidCas("08xx"));
		}

		/// <summary>
		/// The client's settings (client.config) are reloaded when the file is written, not when it is
		/// read: a read, the reload's own among them, leaves a user type set since then as it is.
		/// </summary>
		[Fact]
		public void Nastaveni_ZnovuNactenaPriZapisuNeCteni()
		{
			AvTrace.UserTypeEnum puvodni = AvTrace.UserType;
			string soubor = Path.Combine(SharedFramework.GetAppPath(), AvTrace.FileNameClientConfigApplicationIdentifier);
			try
			{
				AvTrace.WriteToTrace("Nastaveni_ZnovuNactenaPriZapisuNeCteni", null, "");
				AvTrace.UserType = AvTrace.UserTypeEnum.AutomaticRobot;
				File.ReadAllText(soubor);
				Thread.Sleep(1000);
				Assert.Equal(AvTrace.UserTypeEnum.AutomaticRobot, AvTrace.UserType);

				// client.config names userType="user"
				File.WriteAllText(soubor, File.ReadAllText(soubor));
				for (int i = 0; i < 50 && AvTrace.UserType != AvTrace.UserTypeEnum.User; i++)
					Thread.Sleep(100);
				Assert.Equal(AvTrace.UserTypeEnum.User, AvTrace.UserType);
			}
			finally
			{
				AvTrace.UserType = puvodni;
			}
		}

		/// <summary>
		/// The code lists' version table is listed whole while another request changes and adds
		/// versions: the list is read in one piece, each row with its object and version.
		/// </summary>
		[Fact]
		public void CiselnikVerze_SeznamPriSoubeznychZmenach()
		{
			CiselnikCacheCislaVerziServer verze = CiselnikCacheCislaVerziServer.Instance;
			Exception chybaZmen = null;
			Thread zmeny = new Thread(() =>
			{
				try
				{
					for (int i = 0; i < 3000; i++)
						verze.ZmenVerzi("_KodySoubeh" + (i % 1000));
				}
				catch (Exception e) { chybaZmen = e; }
			});
			zmeny.Start();
			while (zmeny.IsAlive)
			{
				DataTable seznam = verze.GetSeznamObjektu(-1);
				foreach (DataRow radek in seznam.Rows)
				{
					Assert.False(radek.IsNull("objektID"));
					Assert.True((int)radek["verze"] >= 1);
				}
			}
			zmeny.Join();
			Assert.Null(chybaZmen);
		}

		/// <summary>
		/// Two requests at once for a session the server has not seen yet both get its user.
		/// </summary>
		[Fact]
		public void ServerSession_DvaSoubezneDotazyNaNovouSession()
		{
			DBGuid sId = new PrihlasenaSession().SessionId;
			DBGuid novaSession = (DBGuid)PrihlasenaSession.prihlasAdmina();
			DBGuid[] uzivatele = new DBGuid[2];
			try
			{
				using (Barrier start = new Barrier(2))
				{
					Thread[] dotazy = new Thread[2];
					for (int i = 0; i < 2; i++)
					{
						int j = i;
						dotazy[j] = new Thread(() => { start.SignalAndWait(); uzivatele[j] = ServerSession.GetUserID(novaSession); });
						dotazy[j].Start();
					}
					foreach (Thread dotaz in dotazy)
						dotaz.Join();
				}
			}
			finally
			{
				Session.Current.NastavSiNoveSessionID(sId, "CYVETO.Tests.FrameworkTests");
			}
			string admin = ServerSession.GetUserID(sId).ToString();
			Assert.Equal(admin, uzivatele[0].ToString());
			Assert.Equal(admin, uzivatele[1].ToString());
		}
	}
}
