using System;
using System.Text;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using CYVETO.CYVETOFramework;


namespace CYVETO.Client {
	/// <summary>
	/// Mechanismus pro komunikaci s .net remoting pres proxy.
	/// </summary>
	public class NetKredence {
        /// <summary>
        /// Only static members are used, so the private constructor keeps instances from being
        /// created.
        /// </summary>
        private NetKredence() {
        }

        /// <summary>
        /// Server address last passed to OtestujProxy; it stays null until then.
        /// </summary>
        private static string url = null;
        public static string URL {
            get { return url; }
            set { url = value; }
        }

        private static string rozdelovnik = "<<<<>>>>";

        /// <summary>
		/// pomocna metoda vyvolana v metode PripojSeNaProxy pro overeni zda je kanal dobre casovan tak aby se mohl testovat
		/// pokud neni je vyvolana vyjimka
		/// </summary>
		private static void zkusVytvoritObjektNaServeru()
		{
			cServerGuid_Proxy.GetCurrentID();
		}

        /// <summary>
        /// Metoda vraci bud novy http klientsky kanal nebo stavajici pokysud je nove vytvoren
        /// </summary>
        /// <returns></returns>
        private static object getHttpClientChannel()
        {
            HttpClientChannel chanell = null;
            // A plain HttpClientChannel is registered only when no channel exists yet; otherwise
            // the first registered channel is reused.
            if (ChannelServices.RegisteredChannels.Length == 0)
            {
                ChannelServices.RegisterChannel(new HttpClientChannel());
            }
            if(ChannelServices.RegisteredChannels[0] is HttpClientChannel)
                chanell = (HttpClientChannel)ChannelServices.RegisteredChannels[0];
            else
            {
                // A first channel that is neither HttpClientChannel nor HttpChannel makes this
                // cast throw InvalidCastException.
                System.Runtime.Remoting.Channels.Http.HttpChannel httpChanell = (System.Runtime.Remoting.Channels.Http.HttpChannel)ChannelServices.RegisteredChannels[0];
                System.Reflection.FieldInfo fieldInfo;

                // The client half of HttpChannel is read by reflection from its private field
                // name; if the field is not found, GetField returns null and the next line throws.
                fieldInfo = typeof(System.Runtime.Remoting.Channels.Http.HttpChannel).GetField("_clientChannel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                chanell = (HttpClientChannel)fieldInfo.GetValue(httpChanell);
            }
            return chanell;          
        }
        /// <summary>
        /// Metoda smaze proxy, a klient komunikuje se serverem jako klient
        /// </summary>
        public static void SkipProxy()
        {
            Object o = getHttpClientChannel();
            if (o is HttpClientChannel)
            {
                ((HttpClientChannel)o).Properties["proxyName"] = null;
            }
        }

		/// <summary>
		/// Metoda otestuje proxy
		/// </summary>
		/// <param name="_url">adresa na server</param>
		public static void OtestujProxy(string _url)
		{
            url = _url;
            try
            {
                // Only a 407 answer is handled; every other exception from the probe is swallowed
                // here without a message.
                zkusVytvoritObjektNaServeru();
            }
            catch (Exception ex)
            {
                if (JeToChyba407(ex))
                {
                    frmAutentizaceDoProxy frmProxy = new frmAutentizaceDoProxy();
                    string userAndPassword = vratHesloZeSouboru();  //precte heslo ze souboru
                    // The saved credentials are used only when the separator is present; otherwise
                    // the form starts with empty fields.
                    if (userAndPassword != null && userAndPassword.IndexOf(rozdelovnik) != -1) // je to nactene heslo ???
                    {
                        frmProxy.Jmeno = userAndPassword.Substring(0, userAndPassword.IndexOf(rozdelovnik));
                        frmProxy.Heslo = userAndPassword.Substring(userAndPassword.IndexOf(rozdelovnik) + rozdelovnik.Length);
                    }                    
                    // The dialog is shown only when the automatic attempt with the prefilled
                    // values returns false.
                    if (!frmProxy.PrihlasAutomaticky(false))
                        frmProxy.ShowDialog();
                }
            }
		}

        /// <summary>
        /// Metoda vzuzije pro autentizaci Windows credential.
        /// </summary>
        /// <param name="defaultC"></param>
        /// <returns></returns>
        public static bool PripojSeNaProxy(bool defaultC) {
          // Name and password are null, so this overload depends on defaultC being true; with
          // false, the name parsing below throws NullReferenceException.
          return PripojSeNaProxy(null, null, false, defaultC, true);
        }

        /// <summary>
        /// Pripojeni pres proxy se zadanym jmenem a heslem
        /// </summary>
        /// <param name="jmeno">Uzivatelske jmeno</param>
        /// <param name="heslo">Heslo</param>
        /// <param name="ulozitHeslo">true - pokud se bude zkouset ulozit</param>
        /// <returns>true - pokud se vse povedlo</returns>
        public static bool PripojSeNaProxy(string jmeno, string heslo, bool ulozitHeslo) {
          return PripojSeNaProxy(jmeno, heslo, ulozitHeslo, false, true);
        }

        /// <summary>
        /// Zde se server otestuje na mozna odpirani a pokud vse probehlo bez aretace vrati true
        /// </summary>
        /// <param name="jmeno">
        /// Uzivatelske jmeno
        /// </param>
        /// <param name="heslo">
        /// Heslo
        /// </param>
        /// <param name="ulozitHeslo">
        /// true - pokud se bude zkouset ulozit
        /// </param>
        /// <param name="defaultC">
        /// </param>
        /// <param name="zobrazEx">
        /// true - pokud se ma zobrazovat okno s informaci o technicke chybe
        /// </param>
        /// <returns>
        /// true - pokud se vse povedlo
        /// </returns>
        public static bool PripojSeNaProxy(string jmeno, string heslo, bool ulozitHeslo, bool defaultC, bool zobrazEx)
        {
            HttpClientChannel chanell = null;
            // Same lookup as getHttpClientChannel but without registering, so a channel must
            // already be registered or RegisteredChannels[0] throws.
            if (ChannelServices.RegisteredChannels[0] is HttpClientChannel)
                chanell = (HttpClientChannel)ChannelServices.RegisteredChannels[0];
            else
            {
				System.Runtime.Remoting.Channels.Http.HttpChannel httpChanell = (System.Runtime.Remoting.Channels.Http.HttpChannel)ChannelServices.RegisteredChannels[0];
                System.Reflection.FieldInfo fieldInfo;

                fieldInfo = typeof(System.Runtime.Remoting.Channels.Http.HttpChannel).GetField("_clientChannel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                chanell = (HttpClientChannel)fieldInfo.GetValue(httpChanell);
            }
			// The private proxy object of the client channel is replaced, so the new credentials
			// apply to every later call on this channel.
			System.Reflection.FieldInfo fi = typeof(System.Runtime.Remoting.Channels.Http.HttpClientChannel).GetField("_proxyObject", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			// Host and port come from the system default proxy, so a proxy address must be
			// configured for this line to succeed.
			System.Net.IWebProxy p = new System.Net.WebProxy(System.Net.WebProxy.GetDefaultProxy().Address.Host, System.Net.WebProxy.GetDefaultProxy().Address.Port);
			if (defaultC)
				p.Credentials = System.Net.CredentialCache.DefaultCredentials;
			else
			{                
                if (jmeno.IndexOf("\\") == -1)
                    p.Credentials = new System.Net.NetworkCredential(jmeno, heslo);
                else {
                    string domain = jmeno.Substring(0, jmeno.IndexOf("\\"));
                    string usernick = jmeno.Substring(jmeno.IndexOf("\\") + 1);
                    p.Credentials = new System.Net.NetworkCredential(usernick, heslo, domain);
                }
            }
			// The proxy must be set before the probe in jeToPruchozi so that the probe goes
			// through it.
			fi.SetValue(chanell, p);
            // The credentials are saved before the connection is verified, so rejected credentials
            // are stored as well.
            if(ulozitHeslo)
                ulozHesloDoSouboru(jmeno + rozdelovnik + heslo);
			return jeToPruchozi(zobrazEx);
		}

		/// <summary>
		/// Metoda vraci cestu k rezervni uloze hesla
		/// </summary>
		/// <returns></returns>
		private static string getCestuKUlozeni() {
			return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\tempinf.log";		
		}

		/// <summary>
		/// Metoda ulozi heslo
		/// </summary>
		/// <param name="coUlozit"></param>
		private static void ulozHesloDoSouboru(string coUlozit) {
			// FileMode.Create truncates the file before encryption, so a failure inside the try
			// leaves an empty file behind.
			System.IO.FileStream fs = new System.IO.FileStream(getCestuKUlozeni(),System.IO.FileMode.Create,System.IO.FileAccess.Write);
			try {
				CopyCipher cc = new CopyCipher("proxy");
				string ss = cc.Encrypt(coUlozit);
				byte[] barr = System.Text.Encoding.Default.GetBytes(ss);
				fs.Write(barr,0,barr.Length);
			}
			catch (Exception ex) {
				// Errors are swallowed; saving is best effort and never reaches the caller.
				string s = ex.Message;
			}
			finally {
				fs.Close();
			}
		}

		/// <summary>
		/// pokusi se precist z rezervni uloziste heslo
		/// </summary>
		/// <returns>
		/// hodnota hesla
		/// </returns>
		private static string vratHesloZeSouboru() {		
			string heslo = null;
			if (System.IO.File.Exists(getCestuKUlozeni())) {
				System.IO.FileStream fs = new System.IO.FileStream(getCestuKUlozeni(),System.IO.FileMode.Open,System.IO.FileAccess.Read);
				try {
					CopyCipher cc = new CopyCipher("proxy");
					byte[] barr = new byte[fs.Length];
					fs.Read(barr,0,barr.Length);
					heslo = cc.Decrypt(System.Text.Encoding.Default.GetString(barr,0,barr.Length));
				}
				catch (Exception ex) {
					// Any read, Base64 or decryption failure returns null, the same as a missing
					// file.
					string s = ex.Message;
				}
				finally {
					fs.Close();
				}
			}
			return heslo;
		}		

        /// <summary>
        /// Metoda urci zda preneseny exception je zpusoben chybou "The remote server returned an error: (407) Proxy Authentication Required."
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static bool JeToChyba407(Exception e)
        {
            bool jeChyba = false;
            System.Net.WebException we = null;
            if (e is System.Net.WebException)
                we = (System.Net.WebException)e;
            // When both the outer and the inner exception are WebExceptions, the inner one is
            // checked.
            if (e.InnerException != null && e.InnerException is System.Net.WebException)
                we = (System.Net.WebException)e.InnerException;
            // Both conditions are required: "407" in the message and a Proxy-Authenticate header
            // in the response.
            if (we != null && we.Message.IndexOf("407") != -1 && we.Response.Headers["Proxy-Authenticate"] != null)
                jeChyba = true;

            return jeChyba;


        }


        /// <summary>
        /// Metoda zda se server pres proxy uspechne pripojil
        /// </summary>
        /// <param name="zobrazExce">
        /// true - pokud se se ma zobrazovat informace o chybe
        /// </param>
        /// <returns>
        /// true - vse je v poradku
        /// </returns>
        private static bool jeToPruchozi(bool zobrazExce) {
			bool vratit = true;
			try {
				zkusVytvoritObjektNaServeru();				
			}  catch (Exception e) {
                // Only a 407 makes the result false; any other error still returns true after the
                // optional message.
                if (JeToChyba407(e))
                    vratit = false;
				if (zobrazExce) {
					// Only one level is unwrapped, showing the inner message when there is one.
					if (e.InnerException != null)
						e = e.InnerException;
					System.Windows.Forms.MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
				}
			}
			return vratit;
		}
	}


	/// <summary>
	/// Trida slouzi pro sifrovani a desifrovani stringu pomoci triple des
	/// </summary>
	public class CopyCipher {
		/// <summary>
		/// klic pro sifrovani
		/// </summary>
		private byte[] desKey;
		/// <summary>
		/// initial vektor tripple des
		/// </summary>
		private byte[] desIV;

		/// <summary>
		/// ASCII encoding turns every non-ASCII character into '?' before encryption, so such
		/// characters do not survive a round trip.
		/// </summary>
		System.Text.ASCIIEncoding asce = new System.Text.ASCIIEncoding();

		/// <summary>
		/// A 128-bit key means 16 key bytes; TripleDES also needs an 8-byte IV.
		/// </summary>
		int keySize = 128;


		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="jakyKlic"></param>
		/// sso - klic pro sifrovani kreditu pro sso, proxy - sifrovani kreditu do proxy
		public CopyCipher(string jakyKlic) {
			// Any other value leaves the key and IV null.
			switch (jakyKlic) {
				case "sso" :					
					this.desKey = asce.GetBytes("SSO_KEY_PLACEHLD");
					this.desIV = asce.GetBytes("SSO_IV_0");
					break;
				case "proxy" :					
					this.desKey = asce.GetBytes("PROXY_KEY_PLACEH");
					this.desIV = asce.GetBytes("PRX_IV_0");
					break;
			}
		}

		/// <summary>
		/// sifruje
		/// </summary>
		/// <param name="data">
		/// string ktery chceme sifrovat
		/// </param>
		/// <returns>
		/// Zasifrovany string
		/// </returns>
		public string Encrypt(string data) {
			// Null and empty input both give "" without encrypting; Decrypt maps "" back to "".
			if ((data == null)||(data == ""))
				return "";
			System.IO.MemoryStream memStr = new System.IO.MemoryStream();
			Byte[] byteData = asce.GetBytes(data);
			System.Security.Cryptography.TripleDES tripleD = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
			tripleD.KeySize = this.keySize;
			System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(memStr, tripleD.CreateEncryptor(desKey, desIV), System.Security.Cryptography.CryptoStreamMode.Write);
			cs.Write(byteData, 0, byteData.Length);
			// FlushFinalBlock writes the padded last block, so Position then equals the ciphertext
			// length; for example, 10 bytes pad to 16, which is 24 Base64 characters.
			cs.FlushFinalBlock();
			byte[] byteResult = new byte[memStr.Position];
			memStr.Position = 0;
			memStr.Read(byteResult, 0, byteResult.Length);
			cs.Close();
			string result = Convert.ToBase64String(byteResult, 0, byteResult.Length);
			return result;		
		}

		/// <summary>
		/// desifruje
		/// </summary>
		/// <param name="data">
		/// Zasifrovany string
		/// </param>
		/// <returns>
		/// Desifrovany string
		/// </returns>
		public string Decrypt(string data) {
			if ((data == null) || (data == ""))
				return "";
			// Input that is not valid Base64 throws FormatException here.
			byte[] procSifru = Convert.FromBase64String(data);
			System.IO.MemoryStream memStr = new System.IO.MemoryStream(procSifru.Length);
			System.Security.Cryptography.TripleDES tripleD = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
			tripleD.KeySize = this.keySize;
			System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(memStr, tripleD.CreateDecryptor(desKey, desIV), System.Security.Cryptography.CryptoStreamMode.Read);
			memStr.Write(procSifru, 0, procSifru.Length);
			// The decrypting stream reads memStr from its current position, so the ciphertext must
			// be written and rewound first.
			memStr.Position = 0;
			string result = new System.IO.StreamReader(cs).ReadToEnd();
			cs.Close();
			return result;
		}
	}
}//end of namespace
