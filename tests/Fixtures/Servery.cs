using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Org.BouncyCastle.Asn1.Cmp;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;

namespace CYVETO.Tests
{
	/// <summary>
	/// Servers on 127.0.0.1 that the mail and signing calls talk to: each answers one client at a
	/// time on its own thread and notes what it was told.
	/// </summary>
	public abstract class Server : IDisposable
	{
		private readonly TcpListener listener;
		/// <summary>
		/// Every line read through prikaz, in arrival order, over all connections; lines read
		/// directly with r.ReadLine (AUTH credentials, DATA bodies, HTTP bodies) are not recorded
		/// here.
		/// </summary>
		public readonly List<string> Prikazy = new List<string>();

		protected Server(int port)
		{
			// Port 0 lets the system choose a free port, which Port then reports; SmtpServer
			// passes the fixed port its caller gives.
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			// A background thread does not keep the test process alive once the tests end.
			new Thread(obsluha) { IsBackground = true }.Start();
		}

		public int Port
		{
			// After Start the endpoint holds the bound port, so a listener created with 0 reports
			// its real port here.
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		private void obsluha()
		{
			while (true)
			{
				TcpClient klient;
				// AcceptTcpClient blocks until a client connects; after Dispose stops the listener
				// it throws, and the thread returns.
				try { klient = listener.AcceptTcpClient(); }
				catch (SocketException) { return; }
				catch (ObjectDisposedException) { return; }
				// stopped (Dispose) while this thread was between two connections: Mono throws "Not listening",
				// which, unhandled on this thread, opened an error window in the next test
				catch (InvalidOperationException) { return; }
				using (klient)
				{
					NetworkStream s = klient.GetStream();
					// AutoFlush sends each reply before the next ReadLine waits; an IOException
					// from a client that drops is swallowed and the loop accepts the next client.
					try { rozhovor(new StreamReader(s, Latin1), new StreamWriter(s, Latin1) { AutoFlush = true, NewLine = "\r\n" }); }
					catch (IOException) { }
				}
			}
		}

		/// <summary>
		/// One byte is one character, so a binary body reads as it was sent.
		/// </summary>
		protected static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

		protected abstract void rozhovor(StreamReader r, StreamWriter w);

		protected string prikaz(StreamReader r)
		{
			// ReadLine returns null at end of stream, and that null is not recorded.
			string radek = r.ReadLine();
			if (radek != null)
				lock (Prikazy) Prikazy.Add(radek);
			return radek;
		}

		protected static string base64(string text)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(text.Trim()));
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}

	/// <summary>
	/// SMTP: with a user given it asks for a login (AUTH LOGIN or PLAIN) before MAIL FROM, as a
	/// server that relays only for its users does, and keeps every message it accepts.
	/// </summary>
	public class SmtpServer : Server
	{
		public class Zprava
		{
			public List<string> Prijemci = new List<string>();
			public string Data;
		}

		private readonly string uzivatel, heslo;
		public readonly List<Zprava> Zpravy = new List<Zprava>();

		public SmtpServer(int port, string uzivatel, string heslo) : base(port)
		{
			this.uzivatel = uzivatel;
			this.heslo = heslo;
		}

		protected override void rozhovor(StreamReader r, StreamWriter w)
		{
			w.WriteLine("220 localhost ESMTP");
			// With no user configured the session counts as logged in from the start.
			bool prihlasen = uzivatel == null;
			// A message exists even before the first MAIL FROM, so RCPT TO always has one to add
			// to.
			Zprava zprava = new Zprava();
			string radek;
			while ((radek = prikaz(r)) != null)
			{
				string p = radek.ToUpperInvariant();
				// A multi-line reply, where "250-" marks the lines that continue and "250 " the
				// last one.
				if (p.StartsWith("EHLO"))
					w.Write("250-localhost\r\n250-AUTH LOGIN PLAIN\r\n250 DSN\r\n");
				else if (p.StartsWith("AUTH LOGIN"))
				{
					w.WriteLine("334 VXNlcm5hbWU6");
					string u = base64(r.ReadLine());
					w.WriteLine("334 UGFzc3dvcmQ6");
					prihlasen = prihlas(w, u, base64(r.ReadLine()));
				}
				else if (p.StartsWith("AUTH PLAIN"))
				{
					// "AUTH PLAIN" is 10 characters; the rest is the optional initial response,
					// and if it is empty the server prompts for it.
					string odpoved = radek.Substring(10).Trim();
					if (odpoved.Length == 0)
					{
						w.WriteLine("334 ");
						odpoved = r.ReadLine();
					}
					// The decoded PLAIN payload is authzid, user and password separated by NUL,
					// e.g. "\0vypravna\0Heslo.1" splits into "", "vypravna", "Heslo.1".
					string[] casti = base64(odpoved).Split('\0');
					prihlasen = prihlas(w, casti[1], casti[2]);
				}
				else if (p.StartsWith("MAIL FROM"))
				{
					zprava = new Zprava();
					w.WriteLine(prihlasen ? "250 OK" : "530 5.7.0 Authentication required");
				}
				else if (p.StartsWith("RCPT TO"))
				{
					// Takes the text between the angle brackets, e.g. "RCPT
					// TO:<jan.novak@localhost>" gives jan.novak@localhost.
					zprava.Prijemci.Add(radek.Substring(radek.IndexOf('<') + 1, radek.IndexOf('>') - radek.IndexOf('<') - 1));
					w.WriteLine("250 OK");
				}
				else if (p == "DATA")
				{
					w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
					StringBuilder data = new StringBuilder();
					// The body runs until a line holding only "."; a leading dot added by the
					// client is removed, and each line gets its CRLF back.
					while ((radek = r.ReadLine()) != ".")
						data.Append(radek.StartsWith(".") ? radek.Substring(1) : radek).Append("\r\n");
					zprava.Data = data.ToString();
					// Locked because the test thread reads Zpravy while this thread adds to it.
					lock (Zpravy) Zpravy.Add(zprava);
					w.WriteLine("250 OK queued");
				}
				else if (p == "QUIT")
				{
					w.WriteLine("221 Bye");
					return;
				}
				else
					w.WriteLine("250 OK");
			}
		}

		private bool prihlas(StreamWriter w, string u, string h)
		{
			bool ok = u == uzivatel && h == heslo;
			w.WriteLine(ok ? "235 2.7.0 Authentication successful" : "535 5.7.8 Authentication credentials invalid");
			return ok;
		}
	}

	/// <summary>
	/// POP3 mailbox of one user holding the given messages; it greets first, as POP3 servers do.
	/// </summary>
	public class Pop3Server : Server
	{
		private readonly string uzivatel, heslo;
		private readonly string[] zpravy;

		public Pop3Server(string uzivatel, string heslo, params string[] zpravy) : base(0)
		{
			this.uzivatel = uzivatel;
			this.heslo = heslo;
			this.zpravy = zpravy;
		}

		protected override void rozhovor(StreamReader r, StreamWriter w)
		{
			w.WriteLine("+OK POP3 ready");
			string u = null;
			bool prihlasen = false;
			string radek;
			while ((radek = prikaz(r)) != null)
			{
				string[] p = radek.Split(' ');
				int cislo;
				switch (p[0].ToUpperInvariant())
				{
					case "USER": u = p[1]; w.WriteLine("+OK"); break;
					case "PASS":
						// The password is checked against the name given by the most recent USER.
						prihlasen = u == uzivatel && p[1] == heslo;
						w.WriteLine(prihlasen ? "+OK logged in" : "-ERR invalid login");
						break;
					case "STAT":
						int velikost = 0;
						// The size is the sum of the message lengths in characters, e.g. messages
						// of 10 and 20 characters give "+OK 2 30".
						foreach (string z in zpravy) velikost += z.Length;
						w.WriteLine(prihlasen ? "+OK " + zpravy.Length + " " + velikost : "-ERR not logged in");
						break;
					case "RETR":
						// Message numbers start at 1, so RETR 1 returns zpravy[0].
						if (!prihlasen || !int.TryParse(p[1], out cislo) || cislo < 1 || cislo > zpravy.Length)
						{
							w.WriteLine("-ERR no such message");
							break;
						}
						w.WriteLine("+OK " + zpravy[cislo - 1].Length + " octets");
						foreach (string z in zpravy[cislo - 1].Split(new string[] { "\r\n" }, StringSplitOptions.None))
							w.WriteLine(z.StartsWith(".") ? "." + z : z);
						w.WriteLine(".");
						break;
					case "QUIT": w.WriteLine("+OK bye"); return;
					default: w.WriteLine(prihlasen ? "+OK" : "-ERR not logged in"); break;
				}
			}
		}
	}

	/// <summary>
	/// Time-stamp authority (RFC 3161 over HTTP): grants a token signed with its own certificate,
	/// or refuses every request when Odmitat is set.
	/// </summary>
	public class CasovaAutorita : Server
	{
		public bool Odmitat;
		private readonly TimeStampResponseGenerator generator;
		/// <summary>
		/// Serial number of the granted tokens, counting 1, 2, … within this instance.
		/// </summary>
		private int poradi;

		public CasovaAutorita() : base(0)
		{
			RsaKeyPairGenerator kpg = new RsaKeyPairGenerator();
			kpg.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
			AsymmetricCipherKeyPair klice = kpg.GenerateKeyPair();
			X509V3CertificateGenerator cg = new X509V3CertificateGenerator();
			cg.SetSerialNumber(BigInteger.One);
			cg.SetIssuerDN(new X509Name("CN=Casova autorita"));
			cg.SetSubjectDN(new X509Name("CN=Casova autorita"));
			cg.SetNotBefore(DateTime.UtcNow.AddDays(-1));
			cg.SetNotAfter(DateTime.UtcNow.AddDays(1));
			cg.SetPublicKey(klice.Public);
			// The critical time-stamping extended key usage, which RFC 3161 requires on the
			// signing certificate.
			cg.AddExtension(X509Extensions.ExtendedKeyUsage, true, new ExtendedKeyUsage(KeyPurposeID.id_kp_timeStamping));
			X509Certificate certifikat = cg.Generate(new Asn1SignatureFactory("SHA256WITHRSA", klice.Private));
			TimeStampTokenGenerator tg = new TimeStampTokenGenerator(klice.Private, certifikat, TspAlgorithms.Sha256, "1.2.3.4");
			// The certificate goes into each token, so a verifier can check the signature from the
			// response alone.
			tg.SetCertificates(CollectionUtilities.CreateStore(new List<X509Certificate> { certifikat }));
			generator = new TimeStampResponseGenerator(tg, TspAlgorithms.Allowed);
		}

		public string Adresa
		{
			get { return "http://127.0.0.1:" + Port + "/"; }
		}

		protected override void rozhovor(StreamReader r, StreamWriter w)
		{
			int delka = 0;
			string radek;
			// Headers are read up to the blank line that ends them.
			while (!string.IsNullOrEmpty(radek = prikaz(r)))
			{
				if (radek.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					delka = int.Parse(radek.Substring(15).Trim());
				if (radek.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase))
					w.Write("HTTP/1.1 100 Continue\r\n\r\n");
			}
			char[] telo = new char[delka];
			// Read may return fewer characters than asked for, so it repeats until the whole body
			// is in.
			for (int precteno = 0; precteno < delka; )
				precteno += r.Read(telo, precteno, delka - precteno);
			// Latin-1 maps each character back to the byte it came from, so the DER request
			// survives intact.
			byte[] dotaz = Latin1.GetBytes(telo);
			TimeStampResponse odpoved = Odmitat
				? generator.GenerateFailResponse(PkiStatus.Rejection, PkiFailureInfo.BadRequest, "odmitnuto")
				: generator.Generate(new TimeStampRequest(dotaz), BigInteger.ValueOf(++poradi), DateTime.UtcNow);
			byte[] b = odpoved.GetEncoded();
			// The headers go through the auto-flushing writer before the raw bytes go to the base
			// stream, so they reach the client first.
			w.Write("HTTP/1.0 200 OK\r\nContent-Type: application/timestamp-reply\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
			w.BaseStream.Write(b, 0, b.Length);
		}
	}
}
