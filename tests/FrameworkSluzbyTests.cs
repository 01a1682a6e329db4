using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography.Pkcs;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Mail;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Custom;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Framework calls that read the session's settings - mail sent through SMTP (with a
	/// login, signed, signed and time-stamped) and delivery reports read over POP3, against servers
	/// that the tests start on 127.0.0.1 (the shipped settings point there); a list's saved layout
	/// deleted on PostgreSQL. The error window: its values under their labels, the error report
	/// mailed through frmMail.
	/// </summary>
	[Collection("Databaze")]
	public class FrameworkSluzbyTests
	{
		private readonly DBGuid sId;

		public FrameworkSluzbyTests(PrihlasenaSession session)
		{
			sId = session.SessionId;
		}

		#region pomocné

		/// <summary>
		/// Runs akce with the given settings (klíč, hodnota; a key starting with * is stored encrypted,
		/// as the classes read it decrypted) and puts the stored values back afterwards.
		/// </summary>
		private void sNastavenim(Action akce, params string[] klicHodnota)
		{
			Dictionary<string, string> puvodni = new Dictionary<string, string>();
			try
			{
				for (int i = 0; i < klicHodnota.Length; i += 2)
				{
					string klic = klicHodnota[i].TrimStart('*');
					if (!puvodni.ContainsKey(klic))
						puvodni.Add(klic, cParametry.DejHodnotu(klic, sId));
					cParametry.UlozHodnotu(klicHodnota[i].StartsWith("*"), klic, sId, klicHodnota[i + 1]);
				}
				akce();
			}
			finally
			{
				foreach (KeyValuePair<string, string> p in puvodni)
					cParametry.UlozHodnotu(p.Key, sId, p.Value);
			}
		}

		private static List<string> seznam(params string[] polozky)
		{
			return new List<string>(polozky);
		}

		/// <summary>
		/// The signed data (smime.p7m, base64) of a message as the SMTP server received it.
		/// </summary>
		private static SignedCms podpis(string data)
		{
			int zacatek = data.IndexOf("\r\n\r\n", data.IndexOf("application/pkcs7-mime")) + 4;
			int konec = data.IndexOf("\r\n--", zacatek);
			SignedCms cms = new SignedCms();
			cms.Decode(Convert.FromBase64String(data.Substring(zacatek, (konec < 0 ? data.Length : konec) - zacatek).Replace("\r\n", "")));
			cms.CheckSignature(true);
			return cms;
		}

		/// <summary>
		/// A delivery report (multipart/report) for the message whose id is uid.
		/// </summary>
		private static string dorucenka(string uid, bool dorucena)
		{
			return "Return-Path: <>\r\n"
				+ "Date: Mon, 15 Jan 2024 10:00:00 +0100\r\n"
				+ "From: Mail Delivery System <MAILER-DAEMON@localhost>\r\n"
				+ "To: podatelna@localhost\r\n"
				+ "Subject: Delivery Status Notification <" + uid + "@localhost>\r\n"
				+ "Content-Type: multipart/report; boundary=\"_000_dsn\"; report-type=delivery-status\r\n"
				+ "MIME-Version: 1.0\r\n"
				+ "\r\n"
				+ "--_000_dsn\r\n"
				+ "Content-Type: text/plain\r\n"
				+ "\r\n"
				+ "This is the mail system at host localhost. This is the report on your message.\r\n"
				+ "\r\n"
				+ "--_000_dsn\r\n"
				+ "Content-Type: message/delivery-status\r\n"
				+ "\r\n"
				+ "Reporting-MTA: dns; localhost\r\n"
				+ "Final-Recipient: rfc822; jan.novak@localhost\r\n"
				+ (dorucena ? "Action: delivered\r\nStatus: 2.0.0\r\n" : "Action: failed\r\nStatus: 5.1.1\r\n")
				+ "\r\n"
				+ "--_000_dsn--";
		}

		/// <summary>
		/// Runs akce, which shows a dialog, with a timer that every 300 ms closes a shown message box
		/// (its text noted in hlaseni) or else calls krok.
		/// </summary>
		private static void sCasovacem(Action akce, List<string> hlaseni, Action krok)
		{
			using (System.Windows.Forms.Timer casovac = new System.Windows.Forms.Timer { Interval = 300 })
			{
				casovac.Tick += delegate
				{
					foreach (Form f in new List<Form>(Okna.vsechnyFormy()))
						if (f.Visible && f.GetType().Name == "MessageBoxForm")
						{
							hlaseni.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
							f.Close();
							return;
						}
					krok();
				};
				casovac.Start();
				akce();
			}
		}

		/// <summary>
		/// The error report mailed as the error window mails it (Odeslání › E-mail: MailClient shows
		/// frmMail filled with the default receiver); kroky run one a tick on the shown mail form, which is
		/// then closed. An error window is noted in hlaseni and closed. Returns whether the report went out.
		/// </summary>
		private bool chybovaHlaska(List<string> hlaseni, params Action<frmMail>[] kroky)
		{
			bool odeslano = false;
			int krok = 0;
			sCasovacem(() => odeslano = new MailClient(sId, (DBString)"admin", true).SendMail("", "Error message", "Popis chyby", null), hlaseni, delegate
			{
				frmShowError chyba = Okna.viditelny<frmShowError>();
				frmMail mail = Okna.viditelny<frmMail>();
				if (chyba != null) { hlaseni.Add(chyba.Text); chyba.Close(); }
				else if (mail != null && krok < kroky.Length) kroky[krok++](mail);
				else if (mail != null) mail.Close();
			});
			return odeslano;
		}

		private static void odesli(frmMail mail)
		{
			mail.BeginInvoke(new MethodInvoker(Okna.pole<Button>(mail, "btnSend").PerformClick));
		}

		#endregion

		[Fact]
		public void Posta_OdeslaniSPrihlasenim()
		{
			string priloha = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			File.WriteAllText(priloha, "usnesení");
			using (SmtpServer smtp = new SmtpServer(25, "vypravna", "Heslo.1"))
			{
				sNastavenim(delegate
				{
					EmailSender posta = new EmailSender(sId);
					posta.Send("Dobrý den, posíláme rozhodnutí.", seznam("jan.novak@localhost"), null, "podatelna@localhost", "Rozhodnutí 1/2024");
					posta.SendWithoutNotification("Přílohou zasíláme usnesení.", seznam("eva.svobodova@localhost", "petr.maly@localhost"), seznam(priloha), "podatelna@localhost", "Usnesení");

					Assert.Equal(2, smtp.Zpravy.Count);
					Assert.Equal(seznam("jan.novak@localhost"), smtp.Zpravy[0].Prijemci);
					Assert.Equal(seznam("eva.svobodova@localhost", "petr.maly@localhost"), smtp.Zpravy[1].Prijemci);
					Assert.Contains(Path.GetFileName(priloha), smtp.Zpravy[1].Data);

					// a wrong password: the server refuses the login, and nothing goes out
					cParametry.UlozHodnotu("SMTPHesloVypravna", sId, "Heslo.2");
					Exception chyba = Assert.ThrowsAny<Exception>(() => posta.Send("Třetí", seznam("jan.novak@localhost"), null, "podatelna@localhost", "Třetí"));
					Assert.StartsWith("Chyba při odesílání emailu", chyba.Message);
					Assert.Equal(2, smtp.Zpravy.Count);
				}, "SMTPUzivatelVypravna", "vypravna", "SMTPHesloVypravna", "Heslo.1");
			}
		}

		/// <summary>
		/// The sender's certificate (podatelna.pfx, no password), issued by the framework's own
		/// certification authority; returns its file.
		/// </summary>
		private static string certifikatPodatelny()
		{
			string adresar = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(adresar);
			CertificationAuthority.GenerateCertificateAuthorityCertificate(adresar, "ca", new X509Name("CN=Testovaci CA"), DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), "ca-heslo", "http://127.0.0.1/crl");
			CertificationAuthority.IssueClientCertificate(adresar, "podatelna", "", Path.Combine(adresar, "ca.pfx"), "ca-heslo", DateTime.Now.AddDays(-1), DateTime.Now.AddYears(1), new X509Name("CN=Podatelna"));
			return Path.Combine(adresar, "podatelna.pfx");
		}

		[Fact]
		public void Posta_PodepsanaACasoveOrazitkovana()
		{
			string certifikat = certifikatPodatelny();

			using (SmtpServer smtp = new SmtpServer(25, null, null))
			using (CasovaAutorita tsa = new CasovaAutorita())
			{
				sNastavenim(delegate
				{
					EmailSender posta = new EmailSender(sId);
					EmailSender.EmailObject odeslana = posta.SendSigned("Podepsaná zpráva", seznam("jan.novak@localhost"), null, "podatelna@localhost", "Podepsáno");
					posta.SendSignedAndStamped("Podepsaná zpráva s razítkem", seznam("eva.svobodova@localhost"), null, "podatelna@localhost", "Orazítkováno");

					Assert.Equal(2, smtp.Zpravy.Count);
					Assert.Contains("Message-ID: <" + odeslana.Id + "@", smtp.Zpravy[0].Data);
					SignedCms podepsana = podpis(smtp.Zpravy[0].Data);
					Assert.Equal("CN=Podatelna", podepsana.SignerInfos[0].Certificate.Subject);
					Assert.Contains("jan.novak@localhost", System.Text.Encoding.ASCII.GetString(podepsana.ContentInfo.Content));
					Assert.Empty(podepsana.SignerInfos[0].UnsignedAttributes);
					SignerInfo orazitkovana = podpis(smtp.Zpravy[1].Data).SignerInfos[0];
					Assert.Equal("1.2.840.113549.1.9.16.2.14", orazitkovana.UnsignedAttributes[0].Oid.Value);

					// the authority refuses the stamp: the call says so, and nothing goes out
					tsa.Odmitat = true;
					Exception chyba = Assert.ThrowsAny<Exception>(() => posta.SendSignedAndStamped("Třetí", seznam("jan.novak@localhost"), null, "podatelna@localhost", "Třetí"));
					Assert.Equal("Časové razítko se nepodařilo získat.", chyba.Message);
					Assert.Equal(2, smtp.Zpravy.Count);
				}, "dirElektronickaZnackaVypravna", certifikat,
					"adresaProCasoveRazitkoVypravna", tsa.Adresa, "politikaProCasoveRazitkoVypravna", "1.2.3.4");
			}
		}

		/// <summary>
		/// Signed messages sent at the same time: each is signed over its own rendering, and each call
		/// gets back the message it sent.
		/// </summary>
		[Fact]
		public void Posta_PodepsaneNarazKazdaSvuj()
		{
			string certifikat = certifikatPodatelny();
			using (SmtpServer smtp = new SmtpServer(25, null, null))
			{
				sNastavenim(delegate
				{
					EmailSender.EmailObject[] odeslane = new EmailSender.EmailObject[8];
					System.Threading.Tasks.Parallel.For(0, odeslane.Length, i => odeslane[i] = new EmailSender(sId).SendSigned("Zpráva " + i, seznam("adresat" + i + "@localhost"), null, "podatelna@localhost", "Zpráva " + i));

					Assert.Equal(odeslane.Length, smtp.Zpravy.Count);
					foreach (SmtpServer.Zprava zprava in smtp.Zpravy)
						Assert.Contains("To: " + zprava.Prijemci[0], System.Text.Encoding.ASCII.GetString(podpis(zprava.Data).ContentInfo.Content));
					for (int i = 0; i < odeslane.Length; i++)
						Assert.Contains("To: adresat" + i + "@localhost", System.Text.Encoding.ASCII.GetString(odeslane[i].Message));
				}, "dirElektronickaZnackaVypravna", certifikat);
			}
		}

		/// <summary>
		/// A PDF signed and time-stamped on the server (SecCore, as ServerBasedTSAC calls it) carries a
		/// valid signature over SHA-256.
		/// </summary>
		[Fact]
		public void Pdf_PodpisNaServeruSha256()
		{
			MemoryStream dokument = new MemoryStream();
			Document pdf = new Document();
			PdfWriter.GetInstance(pdf, dokument);
			pdf.Open();
			pdf.Add(new Paragraph("Rozhodnutí 1/2024"));
			pdf.Close();

			using (CasovaAutorita tsa = new CasovaAutorita())
			{
				PdfReader reader = new PdfReader(dokument.ToArray());
				byte[] podepsany = new SecCore().SignSHA256(new System.Security.Cryptography.X509Certificates.X509Certificate2(certifikatPodatelny(), ""),
					true, ref reader, true, null, null, new iTextSharp.text.Rectangle(10, 20, 210, 70), tsa.Adresa, null, null, "1.2.3.4");

				AcroFields pole = new PdfReader(podepsany).AcroFields;
				PdfPkcs7 podpis = pole.VerifySignature(Assert.Single(pole.GetSignatureNames()));
				Assert.True(podpis.Verify());
				Assert.True(podpis.VerifyTimestampImprint());
				Assert.Equal("SHA256", podpis.GetHashAlgorithm());
			}
		}

		[Fact]
		public void Posta_DorucenkyZeSchrankyPop3()
		{
			string dorucena = Guid.NewGuid().ToString(), nedorucena = Guid.NewGuid().ToString();
			using (Pop3Server pop3 = new Pop3Server("vypravna", "Heslo.3", dorucenka(dorucena, true), "Subject: jina posta\r\n\r\ntext", dorucenka(nedorucena, false)))
			{
				sNastavenim(delegate
				{
					SmallPop3Client schranka = new SmallPop3Client(sId);
					schranka.Initialize();

					// the reports only, each message fetched once
					Assert.Equal(2, schranka.MailBoxMessages.Count);
					Assert.Equal(seznam("USER vypravna", "PASS Heslo.3", "STAT", "RETR 1", "RETR 2", "RETR 3", "QUIT"), pop3.Prikazy);
					Assert.True(schranka.DeliveryCheck(dorucena).delivered);
					MailObject vracena = schranka.DeliveryCheck(nedorucena);
					Assert.False(vracena.delivered);
					Assert.Equal("5.1.1", vracena.error);

					// a wrong password: the server's refusal comes back
					cParametry.UlozHodnotu(true, "POP3HesloVypravna", sId, "Heslo.4");
					Exception chyba = Assert.ThrowsAny<Exception>(() => new SmallPop3Client(sId).Initialize());
					Assert.Equal("POP3 Server vrátil chybu : invalid login", chyba.Message);
				}, "POP3PortVypravna", pop3.Port.ToString(), "POP3UzivatelVypravna", "vypravna", "*POP3HesloVypravna", "Heslo.3");
			}
		}

		/// <summary>
		/// A delivery report whose Content-Type names the boundary last, as mail servers commonly write it,
		/// is read as the others.
		/// </summary>
		[Fact]
		public void Posta_DorucenkaSHraniciNaKonciHlavicky()
		{
			string nedorucena = Guid.NewGuid().ToString();
			string zprava = dorucenka(nedorucena, false).Replace("multipart/report; boundary=\"_000_dsn\"; report-type=delivery-status",
				"multipart/report; report-type=delivery-status; boundary=\"_000_dsn\"");
			using (Pop3Server pop3 = new Pop3Server("vypravna", "Heslo.3", zprava))
			{
				sNastavenim(delegate
				{
					SmallPop3Client schranka = new SmallPop3Client(sId);
					schranka.Initialize();

					Assert.Equal(1, schranka.MailBoxMessages.Count);
					MailObject vracena = schranka.DeliveryCheck(nedorucena);
					Assert.False(vracena.delivered);
					Assert.Equal("5.1.1", vracena.error);
				}, "POP3PortVypravna", pop3.Port.ToString(), "POP3UzivatelVypravna", "vypravna", "*POP3HesloVypravna", "Heslo.3");
			}
		}

		[Fact]
		public void NastaveniSeznamu_SmazaniJenJehoUzlu()
		{
			// two lists' saved layouts; the key holds a backslash (AvSeznamColumnsSettings\<uid>)
			string prvni = "Test" + Guid.NewGuid().ToString("N"), druhy = "Test" + Guid.NewGuid().ToString("N");
			AvROGrid grid = new AvROGrid();
			// what earlier tests left unsaved in the client's cache is dropped, as at a new login
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			AvClientUserConfigSingl.SetProperty("AvSeznamColumnsSettings\\" + prvni + "\\ColumnsVisibleIndex", "0;1");
			AvClientUserConfigSingl.SetProperty("AvSeznamColumnsSettings\\" + druhy + "\\ColumnsVisibleIndex", "1;0");
			cXmlConfigClientCache.UlozNastaveni();
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			Assert.True(grid.OptionInXMLExists(prvni));

			grid.SmazNastaveniZXml(prvni);
			Assert.False(grid.OptionInXMLExists(prvni));
			// read again from the database: the first is gone there too, the second stays
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			Assert.False(grid.OptionInXMLExists(prvni));
			Assert.True(grid.OptionInXMLExists(druhy));

			// a list with no saved layout: nothing is deleted
			grid.SmazNastaveniZXml("Test" + Guid.NewGuid().ToString("N"));
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			Assert.True(grid.OptionInXMLExists(druhy));
			grid.SmazNastaveniZXml(druhy);
		}

		/// <summary>
		/// Deleting a list's saved layout leaves that of a list whose uid begins with the same text.
		/// </summary>
		[Fact]
		public void NastaveniSeznamu_SmazaniNechaSeznamSeStejnymZacatkem()
		{
			string prvni = "Test" + Guid.NewGuid().ToString("N"), druhy = prvni + "Archiv";
			AvROGrid grid = new AvROGrid();
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			AvClientUserConfigSingl.SetProperty("AvSeznamColumnsSettings\\" + prvni + "\\ColumnsVisibleIndex", "0;1");
			AvClientUserConfigSingl.SetProperty("AvSeznamColumnsSettings\\" + druhy + "\\ColumnsVisibleIndex", "1;0");
			cXmlConfigClientCache.UlozNastaveni();

			grid.SmazNastaveniZXml(prvni);
			// read again from the database: only the first is gone
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			Assert.False(grid.OptionInXMLExists(prvni));
			Assert.True(grid.OptionInXMLExists(druhy));
			grid.SmazNastaveniZXml(druhy);
		}

		/// <summary>
		/// A user setting created and changed again in one session, the settings written between (as the
		/// main window does, MainMdiContainer.UlozNastaveniPrubezne), is stored with its changed value.
		/// </summary>
		[Fact]
		public void Nastaveni_NoveAZnovuZmeneneVJedneRelaci()
		{
			string klic = "AvSeznamServerSideFilterSettings\\Test" + Guid.NewGuid().ToString("N") + "\\Nazev";
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			AvClientUserConfigSingl.SetProperty(klic, "|Beta|");
			cXmlConfigClientCache.UlozNastaveni();
			AvClientUserConfigSingl.SetProperty(klic, "|Beta|Gama|");
			cXmlConfigClientCache.UlozNastaveni();
			// read again from the database, as at the next start
			AvClientUserConfigSingl.VymazCacheNastaveniUzivatele();
			Assert.Equal("|Beta|Gama|", AvClientUserConfigSingl.GetProperty(klic, null));
		}

		/// <summary>
		/// The mail form stays open when its own check refuses the recipient, so it can be corrected.
		/// </summary>
		[Fact]
		public void Posta_FormularPoOdmitnutiAdresyZustaneOtevreny()
		{
			List<string> hlaseni = new List<string>();
			bool otevreny = false;
			Assert.False(chybovaHlaska(hlaseni, m => { Okna.pole<TextBox>(m, "txtTo").Text = "spravce"; odesli(m); }, m => otevreny = true));
			Assert.Equal(seznam("Neplatná e-mailová adresa příjemce."), hlaseni);
			Assert.True(otevreny);
		}

		/// <summary>
		/// The error report goes out as filled in: to the default receiver of the database, through the
		/// SMTP server of SMTPmailServer.
		/// </summary>
		[Fact]
		public void Posta_ChybovaHlaskaVychozimuPrijemci()
		{
			List<string> hlaseni = new List<string>();
			using (SmtpServer smtp = new SmtpServer(25, null, null))
			{
				Assert.True(chybovaHlaska(hlaseni, odesli));
				Assert.Empty(hlaseni);
				Assert.Equal(seznam(cParametr.DejHodnotu("OO", "GC", "DefaultMailReceiver", sId)), Assert.Single(smtp.Zpravy).Prijemci);
			}
		}

		/// <summary>
		/// A recipient whose domain ends in a name of more than three letters (.info) is taken and mailed to.
		/// </summary>
		[Fact]
		public void Posta_AdresaSDelsiKoncovkouDomeny()
		{
			List<string> hlaseni = new List<string>();
			using (SmtpServer smtp = new SmtpServer(25, null, null))
			{
				Assert.True(chybovaHlaska(hlaseni, m => { Okna.pole<TextBox>(m, "txtTo").Text = "jan.novak@urad.info"; odesli(m); }));
				Assert.Empty(hlaseni);
				Assert.Equal(seznam("jan.novak@urad.info"), Assert.Single(smtp.Zpravy).Prijemci);
			}
		}

		/// <summary>
		/// The error window shows the method, the file and the line of the error each under its label.
		/// </summary>
		[Fact]
		public void Chyba_MetodaSouborARadekPodSvymiPopisky()
		{
			string udaje = null;
			// a program run of an earlier test may have left its closing time set (no error window then)
			typeof(Enviroment).GetField("zaviraniAplikaceZahajeno", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.MaxValue);
			sCasovacem(delegate
			{
				try { throw new InvalidOperationException("Zkouška okna chyby"); }
				catch (Exception ex) { CYVETOError.UserErrors(ex, sId, (DBString)"admin"); }
			}, new List<string>(), delegate
			{
				frmShowError okno = Okna.viditelny<frmShowError>();
				if (okno == null) return;
				udaje = Okna.pole<TextBox>(Okna.najdi(okno, typeof(uExceptionGeneral)), "txtUdaje").Text;
				okno.Close();
			});
			string[] radky = udaje.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Contains(radky, r => r.StartsWith("Metoda: ") && r.Contains("Chyba_MetodaSouborARadekPodSvymiPopisky"));
			Assert.DoesNotContain(radky, r => !r.StartsWith("Metoda: ") && r.Contains("Chyba_MetodaSouborARadekPodSvymiPopisky"));
		}

		/// <summary>
		/// A yearly timed template on a weekday (the first Monday of March, 8:00) runs only in its month.
		/// The test database has no template procedures, so a run shows as the error of its count update.
		/// </summary>
		[Fact]
		public void CasovanaSablona_RocniVeDnuTydneJenVeSvemMesici()
		{
			System.Data.DataTable sablony = new System.Data.DataTable();
			foreach (string sloupec in new[] { "id", "cGsSablona_id", "cas", "typCasovani", "poradi1", "poradi2", "den", "mesic", "konecPocet", "pocetSpusteni", "zacatek" })
				sablony.Columns.Add(sloupec);
			sablony.Rows.Add(Guid.NewGuid(), Guid.NewGuid(), new DateTime(2026, 1, 1, 8, 0, 0), 'R', 1, null, "1000000", 3, -1, 0, new DateTime(2026, 1, 1));
			MethodInfo zpracuj = typeof(CasovanaSablona).GetMethod("proccesRows", BindingFlags.NonPublic | BindingFlags.Static);

			// the first Monday of February: nothing runs
			zpracuj.Invoke(null, new object[] { sablony, new DateTime(2026, 2, 2, 8, 0, 0) });
			// the first Monday of March: the template runs
			Exception spusteni = Assert.Throws<TargetInvocationException>(() => zpracuj.Invoke(null, new object[] { sablony, new DateTime(2026, 3, 2, 8, 0, 0) }));
			Assert.Contains("dsp_cGsCasSablonaUpdPocetSpusteni", spusteni.InnerException.Message);
		}
	}
}
