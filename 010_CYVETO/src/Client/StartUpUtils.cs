/*
 * Runs the client's start-up sequence in two stages. InitApplication connects WinForms
 * implementations to CYVETOAplication, installs certificate and unhandled-exception handlers, and
 * parses command-line arguments. It may then block until the scheduled automat start time.
 * InitApplicationPriSplashSc runs behind the splash screen: it loads additional config, network
 * configuration, visual style and culture formats, and starts a worker thread that preloads
 * components and may launch further instances. Both stages share static state in Enviroment,
 * AvTrace and MainMdiContainer, so the instance counters that ZpracujArgumenty sets are the ones
 * SpustDalsiInstanceApp later reads on the worker thread.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Text;
using System.Security.Cryptography;
using System.Data;
using System.Diagnostics;
using System.Resources;
using System.Globalization;
using System.Runtime.Remoting;
using System.Threading;
using System.Runtime.Serialization;

using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Utils;
using CYVETO.WinControls.Custom.Grids;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.Client
{
	/// <summary>
	/// Holds only static members; the private constructor stops anyone from creating an instance.
	/// </summary>
	public class StartUpUtils
	{
		private static System.Net.Security.RemoteCertificateValidationCallback ci;

		private StartUpUtils()
		{}

		/// <summary>
		/// First start-up stage. args may be null or empty because ZpracujArgumenty checks for
		/// both. The method can block for a long time when AvTrace.Automat.CasSpusteniApplikace
		/// lies in the future.
		/// </summary>
		public static void InitApplication(string[] args)
		{
			HookAssembly.HookAssemblyResolve();
			Session.IsClient = true;

			// Navázání WinForm metod na DLL prvky
			CYVETOAplication.Instance.SetMessageBoxObject(new WinMessageBox());
			CYVETOAplication.Instance.SetCekaciOknoObject(new WinCekaciOkno());
			CYVETOAplication.Instance.SetCYVETOErrorsObject(new WinCYVETOErrors());
			CYVETOAplication.Instance.SetInfoWindowObject(new WinInfoWindow());
			CYVETOAplication.Instance.SetDataGridAgenda(new WinDataGridAgenda());
			CYVETOAplication.Instance.SetTreeViewAgenda(new WinTreeViewAgenda());
			CYVETOAplication.Instance.SetShowReportObject(new WinReportGrid());
			CYVETOAplication.Instance.SetMainAppFormObject(MainMdiContainer.HlavniOknoAplikace);

			// Both the legacy CertificatePolicy and the validation callback are set. The callback
			// returns true only when SslPolicyErrors is None, so a name mismatch, a chain error or
			// a missing server certificate makes it reject the connection.
			System.Net.ServicePointManager.CertificatePolicy = new CYVETOCertificatePolicy();
			
			System.Net.ServicePointManager.ServerCertificateValidationCallback += 
				delegate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
				{
					return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
				};

			// Both handlers feed OnNeosetrenaVyjimka. The AppDomain event covers exceptions
			// escaping non-UI threads, and Application.ThreadException covers exceptions escaping
			// the WinForms message loop.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnNeosetrenaNeThreadVyjimka);
            Application.ThreadException += new ThreadExceptionEventHandler(OnNeosetrenaThreadVyjimka);

			AvTrace.WriteToTrace("Runing...");

			try
			{
				// Resets CYVETODbConfig.xml to Normal attributes, clearing for example read-only.
				// Any IO or permission failure is swallowed so start-up continues.
				if (File.Exists(Enviroment.GetAppPath()+"\\CYVETODbConfig.xml"))
				{
					File.SetAttributes( Enviroment.GetAppPath()+"\\CYVETODbConfig.xml", FileAttributes.Normal);
				}
			}catch{}

			// potrebne pro spravne ukonceni aplikace
			Control.CheckForIllegalCrossThreadCalls = false;

			// zpracuje argumenty
			ZpracujArgumenty(args);

			// Polls every 5 seconds until the configured start time has passed. For a start time
			// 12 seconds ahead this sleeps three times before returning. The cursor is reset first
			// so no wait cursor shows during the pause.
			if (AvTrace.Automat.CasSpusteniApplikace > DateTime.Now)
			{
				Cursor.Current = Cursors.Default;
				while (AvTrace.Automat.CasSpusteniApplikace > DateTime.Now)
				{
					// kvuli restartu na Letiste
					System.Threading.Thread.Sleep(5000);
				}
			}

			// kontrola aktualnosti 
			if (Enviroment.JsemNaProseku() && AvTrace.UserType != AvTrace.UserTypeEnum.Normalni) 
				if (false==StartUpUtils.KontrolaMapyTrid())
					CYVETOAplication.MessageBox.Show("Datum aktuálního DLLka a mapy tříd se neshodují!","Kontrola",CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Warning);
		}

		/// <summary>
		/// Second start-up stage, run while the splash screen is shown. The AvApplicationDoEvents
		/// calls let the splash repaint between slow steps. The worker thread started here runs
		/// alongside the remaining steps, including the culture setup below.
		/// </summary>
		public static void InitApplicationPriSplashSc()
		{
			ZpracujAdditionalConfig();
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();

			// nactu remoting a kontroluju client/server
			StartUpUtils.NactiRemotingAZkontrolujClientServer(Sys.AvTrace.OneProxyWCF);		
			NetKredence.OtestujProxy(null); // musi jit za NactiRemotingAZkontrolujClientServer

			CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.GetServerInfo();

			// natahne si styl
			SetVisualStyle();

			// zdrzovacky ve vedlejsim threadu
			Thread spustZdrzovacky = new Thread(new ThreadStart(zdrzovackyVJinymVlakne));
			// A new Thread is a foreground thread by default, so this preloading work keeps the
			// process alive until it ends. It is never joined here.
			spustZdrzovacky.Start();

			//Tohle musi byt pred agendy, vytvoreni filtru, ale furt je to take asi v servisni vrstve a ne tady
			Enviroment.ClientCultureFormat = new CultureInfo(1029, false);
			// Uses LCID 1029 with user overrides disabled. The decimal separator comes from
			// MathEx, and the percent separator is copied from it so numbers and percentages parse
			// alike.
			Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator = MathEx.GetOddelovacDesMist();
			Enviroment.ClientCultureFormat.NumberFormat.PercentDecimalSeparator = Enviroment.ClientCultureFormat.NumberFormat.NumberDecimalSeparator;
			
			Enviroment.ServerCultureFormat = new CultureInfo(1029, false);
			// The short date pattern gives day and month without leading zeros and a four-digit
			// year, separated by dots.
			Enviroment.DateTimeFormat.DateSeparator = ".";
			Enviroment.DateTimeFormat.ShortDatePattern = "d.M.yyyy";

			// musi byt az dole!
			ZkontrolujAgenta();

			kontrolaDBStateServer();
		}

		/// <summary>
		/// Runs only when JsemNaProseku is true. It reads the Alias of the first
		/// CYVETODataProviderConnectionParams element in CYVETODb.config.xml. A missing file,
		/// element or attribute produces no message, while XML or IO errors go to
		/// CYVETOErrors.UserErrors.
		/// </summary>
		private static void kontrolaDBStateServer()
		{
			#region DBSTATE HACK
			if (Enviroment.JsemNaProseku())
			{
				try
				{
					string dbConfigFile = Path.Combine(global::CYVETO.Sys.SharedFramework.GetAppPath(), "CYVETODb.config.xml");
					if (File.Exists(dbConfigFile))
					{
						XmlDocument xmlNastaveni = new XmlDocument();
						xmlNastaveni.Load(dbConfigFile);

						XmlNodeList xmlParameters = xmlNastaveni.GetElementsByTagName("CYVETODataProviderConnectionParams");
						if (xmlParameters.Count > 0)
							if (xmlParameters[0].Attributes != null)
								if (xmlParameters[0].Attributes["Alias"] != null)
								{
									string alias = xmlParameters[0].Attributes["Alias"].Value;
									// The comparison ignores case and looks for a substring, so an
									// alias such as "Develop_Test" passes and any alias without
									// "develop" triggers the warning.
									if (alias.ToLower().IndexOf("develop") == -1)
									{
										MessageBox.Show("Vypadá to, že máš v konfigu jako první databázi něco jinýho než DEVELOP."
											+ " To může způsobovat problémy se state serverem.");
									}
								}
					}
				}
				catch (Exception exception)
				{
					CYVETOErrors.UserErrors(exception);
				}
			}
			#endregion
		}

		// pracuji ve vedlejsim threadu
		private static void zdrzovackyVJinymVlakne()
		{
			// Body of the worker thread. A thread abort is handled apart from other errors, which
			// are reported together with the current session ID and login name.
			try
			{
				NaloudujDllKTiskuAGrid();
				SpustDalsiInstanceApp();
			}
			catch(ThreadAbortException)
			{
				SharedFramework.ResetAbort();
			}
			catch(Exception error)
			{
				CYVETOErrors.UserErrors(error, Session.Current.ID,Session.Current.LoginName);
			}
		}

		/// <summary>
		/// TypeInitializationException wraps the real cause, so the inner exception's message is
		/// preferred when there is one. The user is told the application will end and can ask for a
		/// second box with message, source, target site and stack trace.
		/// </summary>
		public static void OsetriTypeInitializationException(TypeInitializationException e)
		{
			Cursor.Current = Cursors.Default;
			SplashScreen.HideForm();

			string zprava = "Nepodařilo se navázat spojení se serverem :\n\r";
			if( e.InnerException != null)
			{
				zprava += e.InnerException.Message.Trim();
			}
			else
			{
				zprava += e.Message.Trim();
			}

			// Guarantees the text ends with a period: "Timeout" becomes "Timeout.", while
			// "Refused." is left as it is. The fixed prefix keeps the string non-empty, so
			// Substring never fails.
			if (zprava.Substring(zprava.Length - 1) != ".")
			{
				zprava += ".";
			}

			if (AvMessageBox.Show(zprava + "\n\r\n\rAplikace bude ukončena.\n\r\n\rChcete zobrazit podrobnosti?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
			{
				if( e.InnerException != null)
				{
					zprava = e.InnerException.Message + "\n\r\n\r" + e.InnerException.Source + "\n\r" + e.InnerException.TargetSite + "\n\r" + e.InnerException.StackTrace;
				}
				else
				{
					zprava=e.Message + "\n\r\n\r" + e.Source + "\n\r" + e.TargetSite + "\n\r" + e.StackTrace;
				}

				AvMessageBox.Show(zprava, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}			
		}
		
		public static void OnNeosetrenaThreadVyjimka(object sender, ThreadExceptionEventArgs e)
		{
			OnNeosetrenaVyjimka(sender, e.Exception);
		}

		public static void OnNeosetrenaNeThreadVyjimka (object sender, UnhandledExceptionEventArgs e)
		{
			// UnhandledExceptionEventArgs exposes the exception as object, hence the cast.
			OnNeosetrenaVyjimka(sender, (Exception) (e.ExceptionObject));
		}

		/// <summary>
		/// Reports only when JsemNaProseku is true; elsewhere the exception is dropped at this
		/// point. If showing or logging it throws, a plain MessageBox reports that secondary
		/// exception instead.
		/// </summary>
		public static void OnNeosetrenaVyjimka(object sender, Exception e)
		{
			try
			{
				if (Enviroment.JsemNaProseku())
				{
					String str = "";

					if (e != null)
						str = e.ToString();

					AvMessageBox.Show("Toto hlášení vyskakuje pouze v doméně Almefen. Nastala neošetřená vyjímka, je potřeba nahlásit na vývoj!\r\n"+str);
					CYVETOErrors.UserErrors(e, Session.Current.ID,Session.Current.LoginName);
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(string.Format("Nepodařilo se zachytit vyjímku a to vyvolalo další vyjímku: {0}.", ee.ToString()), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Missing installation files (FileNotFoundException) get their own warning; any other
		/// failure is shown with its message. Neither stops the caller.
		/// </summary>
		public static void ZkontrolujANainstalujCrystalReports()
		{
			try
			{
				ReportUtility.ZjistiVerziCrystaluANainstalujVyssi(Application.ExecutablePath);
			}
			catch(FileNotFoundException)
			{
				AvMessageBox.Show("Soubory potřebné pro instalaci CrystalReports nebyly nalezeny.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch(Exception e)
			{
				AvMessageBox.Show("Při instalaci CrystalReports nastala výjimka: "+e.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Null or empty input returns "". Otherwise the Base64 text is decoded and decrypted with
		/// TripleDES using a 128-bit key, so 16 ASCII bytes, and an 8-byte IV, which matches the
		/// cipher's block size. Malformed Base64 throws FormatException.
		/// </summary>
		private static string decrypt(string data)
		{
			if (data == null || data == "") return "";

			ASCIIEncoding ascEncoding = new ASCIIEncoding();
			byte[] encPassword4 = ascEncoding.GetBytes("KEY_PLACEHOLDER0"); //cryptionDataKey
			byte[] encInitVector4 = ascEncoding.GetBytes("IV_PLACE"); //cryptionInitvector
			int keySize=128;

			byte[] inputBuffer = Convert.FromBase64String(data);
 
			System.IO.MemoryStream ms = new System.IO.MemoryStream(inputBuffer.Length);
			
			TripleDES encAlgorithm = new TripleDESCryptoServiceProvider();

			encAlgorithm.KeySize = keySize;

			CryptoStream cs = new CryptoStream(ms, encAlgorithm.CreateDecryptor(encPassword4, encInitVector4), CryptoStreamMode.Read);

			// The CryptoStream reads from ms, so the ciphertext must be written first and the
			// position rewound to 0, otherwise the reader would see no data.
			ms.Write(inputBuffer, 0, inputBuffer.Length);
			ms.Position = 0;
			
			// StreamReader decodes the plaintext as UTF-8 by default.
			string outputData = new StreamReader(cs).ReadToEnd();

			cs.Close();

			return outputData;
		}

		/// <summary>
		/// Picks the config section by transport: system.serviceModel for WCF,
		/// system.runtime.remoting otherwise. A missing file or section switches the client to non
		/// client-server mode. Remoting channels are configured from the file only in the remoting
		/// case. The checks that follow may end start-up by throwing InvisibleException, which this
		/// method does not catch.
		/// </summary>
		public static void NactiRemotingAZkontrolujClientServer(bool beziNaWCF)
		{
			SplashScreen.PisText("Načítání síťové konfigurace pro aplikaci.");
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();

			try
			{
				if (File.Exists(Path.Combine(Enviroment.GetAppPath(), AvTrace.FileNameClientConfigApplicationIdentifier)))
				{
					XmlDocument xmlNastaveni = new XmlDocument();
					xmlNastaveni.Load(Path.Combine(Enviroment.GetAppPath(), AvTrace.FileNameClientConfigApplicationIdentifier));

					XmlNodeList xmlSekceRemoting = xmlNastaveni.GetElementsByTagName(beziNaWCF ? "system.serviceModel" : "system.runtime.remoting");

					if (xmlSekceRemoting == null || xmlSekceRemoting.Count == 0)
					{
						Enviroment.NastavNEBEZIMClientServer();
					}
					else
					{
						if (!beziNaWCF)
						{
							RemotingConfiguration.Configure(Path.Combine(Enviroment.GetAppPath(), AvTrace.FileNameClientConfigApplicationIdentifier));
						}
					}
				}
				else
				{
					Enviroment.NastavNEBEZIMClientServer();
				}
				//tady se kontroluje, ze kdyz se nejede na dev nebo na program server spustit normalni aplikace a nenajde se dll server ani 
				//nejsou se nastaveny parametry u vzdalenych kanalu, tedy ocito bezim client/server je false, pak se hlasi chyba, ze
				// 	aplikace neni nastavena pro spusteni
				if (AvTrace.UserType != AvTrace.UserTypeEnum.Normalni && AvTrace.UserType != AvTrace.UserTypeEnum.Letiste && Enviroment.BezimClientServer && File.Exists("CYVETOServerClasses.dll"))
				{
					// Reached for users other than Normalni and Letiste when client-server mode is
					// on but CYVETOServerClasses.dll also exists. File.Exists with a bare file
					// name checks the current working directory, not the application path.
					AvMessageBox.Show("Při načítání síťové konfigurace došlo k chybě.\n\rLokální verze aplikace nemůže být připojena k aplikačnímu serveru.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException("konec");
				}

				// When a database is needed, the application must be either client-server or have
				// the local server DLL. Non-Normalni users running locally outside an outputdlls
				// folder also get the Crystal Reports check, with the splash screen taken off
				// TopMost so installer dialogs stay visible.
				if (!Enviroment.BezimBezDatabaze)
				{
					if (!Enviroment.BezimClientServer && !File.Exists("CYVETOServerClasses.dll"))
					{
						AvMessageBox.Show("Při načítání síťové konfigurace došlo k chybě.\n\rAplikace není nastavena pro připojení k aplikačnímu serveru ani pro lokální provoz, bude tedy ukončena.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
						throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException("konec");
					}

					if (AvTrace.UserType != AvTrace.UserTypeEnum.Normalni && !Enviroment.BezimClientServer &&
						!Enviroment.BezimBezDatabaze && !Enviroment.GetAppPath(true).ToLower().Contains("\\outputdlls"))
					{
						SplashScreen.IsTopMost = false;
						ZkontrolujANainstalujCrystalReports();
						SplashScreen.IsTopMost = true;
					}
				}
			}
			catch(RemotingException re)
			{
				SplashScreen.IsTopMost = true;
				if (AvTrace.UserType !=  AvTrace.UserTypeEnum.Normalni && AvTrace.UserType != AvTrace.UserTypeEnum.Letiste)
					AvMessageBox.Show("Při načítání síťové konfigurace došlo k chybě.\n\r"+re.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The default additional config is checked before it is read and applied.
		/// </summary>
		public static void ZpracujAdditionalConfig()
		{
			AvAdditionalConfig.ZkontrolujDefaultniAddConfig();
			AvAdditionalConfig.NactiANastavAdditionalConfig();
		}

		/// <summary>
		/// Ray enables visual styles and SunbutHayek only changes grid colours; any other value
		/// changes nothing. Failures are logged, and DoEvents runs regardless.
		/// </summary>
		public static void SetVisualStyle()
		{
			try
			{
				switch(Enviroment.VisualStyleClient)
				{
					case Enviroment.VisualStyleEnum.Ray:
						CYVETO.WinControls.Utils.Utils.AvApplicationEnableVisualStyles();
						break;
					case Enviroment.VisualStyleEnum.SunbutHayek:
						ZaltevexGridStyle.SoftWarning = System.Drawing.Color.LightCyan;
						ZaltevexGridStyle.Warning = System.Drawing.Color.Teal;
						ZaltevexGridStyle.EvenLines = System.Drawing.Color.Silver;
						break;
				}
			}
			catch(Exception error)
			{
				CYVETOErrors.UserErrors(error, Session.Current.ID,Session.Current.LoginName);
			}
			
			CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
		}
		
		/// <summary>
		/// Does nothing if batakName does not exist. Otherwise it runs it maximised with root and
		/// path joined by spaces, unquoted, and blocks until it exits. All errors are swallowed.
		/// </summary>
		public static void SpustBatak( string batakName, string root, string path)
		{
			try
			{
				FileInfo info = new FileInfo(batakName);
				if (info.Exists)
				{
					Process p = new Process();
					p.StartInfo.FileName = batakName;
					p.StartInfo.Arguments = " " + root + " " + path;
					p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
					p.Start();
					p.WaitForExit();
					p.CloseMainWindow();
					p.Close();	
				}
			}
			catch{}
		}
		
		/// <summary>
		/// Only the first instance, with restart flag 1, for a Letiste user with more than one
		/// configured instance, launches the others. With PocetInstanciApp = 3 it starts
		/// nTaInstance:3, waits 5 seconds, then starts nTaInstance:2. Launched instances get a
		/// number other than 1, so they never launch more.
		/// </summary>
		public static void SpustDalsiInstanceApp()
		{		
			try
			{
				if (MainMdiContainer.NTaSpustenaInstanceApp == 1 && MainMdiContainer.NTaRestartApp == 1
					&& AvTrace.UserType == AvTrace.UserTypeEnum.Letiste && AvTrace.Automat.PocetInstanciApp > 1)
				{

					//jdu odzadu aby se spousteli v dalsim poradi
					for(int i = AvTrace.Automat.PocetInstanciApp - 1; i > 0; i--)
					{
						Process p = new Process();
						p.StartInfo.FileName = Application.ExecutablePath;
						p.StartInfo.Arguments = " nTaInstance:" + (i+1).ToString();
						p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
						p.Start();
						// Close only releases this Process object's handle; the started instance
						// keeps running.
						p.CloseMainWindow();
						p.Close();
		
						System.Threading.Thread.Sleep(5000);
					}
				}
			}
			catch(Exception e)
			{
				AvMessageBox.Show("Při spouštění dalších instancí aplikace došlo k chybě:n\r\n\r"+e.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Warms up components before they are first used: the report engine for non-Normalni users
		/// when Crystal Reports is present, then a throwaway AvSeznamSCudly. Every failure is
		/// swallowed, so preloading never stops start-up.
		/// </summary>
		public static void NaloudujDllKTiskuAGrid()
		{
			SplashScreen.PisText("Načítání zobrazovacích prvků.");

			// nutne loudnout grid..
			if (AvTrace.UserType != AvTrace.UserTypeEnum.Normalni && ReportUtility.IsCrystalReports())
			{
				try
				{
					SplashScreen.PisText("Načítám .NET komponenty pro  tiskové sestavy.");
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
					TryLoudReport();
				}
				catch {}
			}

			try
			{
				using (new AvSeznamSCudly())
				{
				}
			}catch
			{
			}
		}

		/// <summary>
		/// Loads General.rpt from the location returned by ReadServerFiles, binds a one-row,
		/// one-column DataSet and passes it to MakeStatUpReport. The preview form and data objects
		/// are then disposed.
		/// </summary>
		private static void TryLoudReport()
		{
			CYVETO.WinControls.Utils.ReadServerFiles reader;
			reader = new CYVETO.WinControls.Utils.ReadServerFiles();
			CrystalDecisions.CrystalReports.Engine.ReportDocument defaultReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
			defaultReport.Load(reader.ReturnLocation("General.rpt", "TempRPT", "SablonyRPT"));
			System.Data.DataSet tabulka = new System.Data.DataSet();
			System.Data.DataTable table = new DataTable();
			table.Columns.Add("0",System.Type.GetType("System.String"));
			System.Data.DataRow row=table.NewRow();
			row["0"]="di tam";
			table.Rows.Add(row);
			tabulka.Tables.Add(table);
			defaultReport.SetDataSource(tabulka);
			frmReportPreviewRpt reportview = new frmReportPreviewRpt();
			reportview.MakeStatUpReport(ref defaultReport);
			reportview.Dispose();
			reportview = null;
			table.Dispose();
			tabulka.Dispose();
			tabulka = null;
			table = null;
			row = null;
		}

		public static void NactiTextyXML()
		{
			Texty.InitNacitaniPopZTextyXml();
		}

		/// <summary>
		/// Looks for LanbeVanAgent.exe in the parent of the application folder. If its major
		/// version is below 2, it fetches a new copy into Temp and swaps it in, making up to three
		/// attempts one second apart while the file may still be locked.
		/// </summary>
		public static void ZkontrolujAgenta()
		{
			int wantVersionAgent = 2;
			try
			{
				string pathClient = Enviroment.GetAppPath();
				// The guard skips paths whose last backslash is near the root: for "C:\App" the
				// index is 2, so nothing is checked.
				if (pathClient.LastIndexOf("\\") > 3)
				{
					pathClient = pathClient.Substring(0, pathClient.LastIndexOf("\\"));
				
					if (File.Exists(pathClient + "\\LanbeVanAgent.exe"))
					{
						string pathAgent = pathClient + "\\LanbeVanAgent.exe";
						int version = FileVersionInfo.GetVersionInfo(pathAgent).FileMajorPart;
						if (version < wantVersionAgent)
						{
							//zkopiruju si do temp adresare novy agent a pote stareho smazu a zkopiruju toho noveho
							ReadServerFiles reader = new ReadServerFiles();
							reader.ReturnLocation("LanbeVanAgent.exe", "Temp", "");
							string pathAgentTemp = Enviroment.GetAppPath() + "\\Temp\\LanbeVanAgent.exe";
							
							//da se provest nekolikrat, kdyby byl soubor jeste zamceny
							for(int i=0; i<3; i++)
							{
								try
								{
									FileUtils.OdstranROAtribut(pathAgent);
									if (File.Exists(pathAgent) && File.Exists(pathAgentTemp))
									{
										File.Delete(pathAgent);
									}
									// If the temp copy is missing, the delete is skipped and Move
									// throws. After three failed attempts the old agent stays in
									// place without any message.
									File.Move(pathAgentTemp, pathAgent);
									break;
								}
								catch
								{
									System.Threading.Thread.Sleep(1000);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Při kontrole verze agenta došlo k chybě. Tato chyba nemá vliv na běh programu.\r\n" + e.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Each argument is lowercased and split at its first colon: "nTaInstance:3" gives name
		/// "ntainstance" and value "3". The value is lowercased too. Each argument has its own try,
		/// so one bad argument does not stop the rest; Automat users see no error box.
		/// </summary>
		public static void ZpracujArgumenty(string[] args)
		{
			if(args != null &&  args.Length > 0)
			{
				try
				{
					for(int i=0; i<args.Length; i++)
					{
						try
						{
							string parametr = args[i].ToLower().Trim();
							if (parametr.IndexOf(":") > -1)
							{
								parametr = parametr.Substring(0, parametr.IndexOf(":")).Trim();
							}
							string argument = args[i].ToLower().Trim().Replace(parametr + ":", "").Trim();					
														
							switch (parametr)
							{
								case "ntainstance":
									// If Convert.ToInt32 throws, the value assigned just before
									// (-1 here, 1 for the restart flag) remains. An argument
									// without a colon keeps its whole text as the value, so
									// "ntainstance" alone fails to parse and leaves -1.
									MainMdiContainer.NTaSpustenaInstanceApp = -1;
									MainMdiContainer.NTaSpustenaInstanceApp = Convert.ToInt32(argument);
									break;
								case "ntarestartapp":
									MainMdiContainer.NTaRestartApp = 1;
									MainMdiContainer.NTaRestartApp = Convert.ToInt32(argument);
									break;
                                case "parzwebu":
									SSOOracleUtils.ZpracujParametryZWebuSSO(argument);
									break;
							}
						}
						catch(Exception e)
						{
							if (AvTrace.UserType != AvTrace.UserTypeEnum.Automat)
								AvMessageBox.Show("Při čtení zaváděcích parametrů došlo k chybě:n\r\n\r"+e.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
				}
				catch(Exception e)
				{
					if (AvTrace.UserType != AvTrace.UserTypeEnum.Automat)
						AvMessageBox.Show("Při čtení zaváděcích parametrů došlo k chybě:n\r\n\r"+e.Message, "Info", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// kontrola datumu klienta a mapy urceni trid
		/// </summary>
		public static bool KontrolaMapyTrid()
		{
			// Compares only the calendar dates of the entry executable's and mda_mapa_trid.xml's
			// last write times, so different times on the same day still match. A missing map file
			// returns false.
			bool flag = false;
			Assembly executable = Assembly.GetEntryAssembly();
			FileInfo ei = new FileInfo(executable.Location);

			String sMapaPath = System.IO.Path.Combine(Enviroment.GetAppPath(),"mda_mapa_trid.xml");
			if (File.Exists(sMapaPath))
			{
				FileInfo mapaInfo = new FileInfo(sMapaPath);
				DateTime datumClient = ei.LastWriteTime;
				DateTime datum = datumClient.Date;
				if (datum.CompareTo(mapaInfo.LastWriteTime.Date) == 0)
				{
					flag = true;
				}	
			}
			return flag;
		}
	}
}
