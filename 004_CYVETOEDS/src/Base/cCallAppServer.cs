/*
 * Logs the client in to the application server under a fixed anonymous account and logs it out
 * again, keeping all its state in static fields. The server and database names are read once from
 * the client config file's sava node and reused by later logins. Before each login the current
 * Session values are saved, so a rejected login can put the previous session ID back before
 * throwing NeprihlasenoException. A successful login installs the new ID, login name and alias in
 * Session.Current, which OdhlasSe later uses to delete the login and clear them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using System.IO;


using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.Rights;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;

using CYVETO.Sys;

namespace CYVETO.EDS.Base
{
    /// <summary>
    /// Shrnutí pro cCallAppServer.
    /// </summary>
    public class cCallAppServer
    {
        public cCallAppServer()
        {
        }

        /// <summary>
        /// Filled lazily by nactiConfig; a null server is what triggers the config read.
        /// </summary>
        static String databaze = null;
        static String server = null;

		/// <summary>
		/// Snapshot of Session.Current taken by schovejSession just before each login attempt.
		/// </summary>
		static DBGuid _id ;
        static DBGuid _cUzivatel_id ;

        
        static DBString _loginName ;
        static DBString _dbAlias ;


        /// <summary>
        /// The alias is server, two spaces, database; for example srv APP1 and db EDS give "APP1
        /// EDS". The Windows-user flag is false, so the Windows identity is never used on this
        /// path.
        /// </summary>
        public static void LoginAppServer()
        {

 			if (server == null)
				nactiConfig();

            LoginAppServer("EDSAnonymniKlient", "ANONYMOUS_CLIENT_PASSWORD", databaze, server, server + "  " + databaze, false);
        }

        #region Private methods
        static void schovejSession()
        {
            _id = Session.Current.ID;
            _cUzivatel_id = Session.Current.CUzivatel_id;
            _loginName = Session.Current.LoginName;
            _dbAlias = Session.Current.DbAlias;

        }

        /// <summary>
        /// Only the saved ID is written back to the session; LoginName and DbAlias are then read
        /// from the session into the static fields rather than restored.
        /// </summary>
        static void obnovSession()
        {
            Session.Current.NastavSiNoveSessionID(_id, "CYVETO.EDS.Base.cCallAppServer.obnovSession");
            _loginName = Session.Current.LoginName;
            _dbAlias = Session.Current.DbAlias;
        }

	    static void LoginAppServer(String _jmeno, String _heslo, String _databaze, String _server, String _alias, Boolean _winUser)
        {
            cLogin iLogin = null;
            try
            {
                schovejSession();

		        iLogin = new cLogin();

                // The password is turned into its hash and that hash text is then encrypted, so
                // Heslo carries neither the plain password nor the bare hash.
                CYVETOFramework.Security.Cipher iCipher = new CYVETOFramework.Security.Cipher();
                String zasifrovaneHeslo = _heslo;
                CYVETOFramework.Security.Password iPassword = new CYVETOFramework.Security.Password(zasifrovaneHeslo);
                zasifrovaneHeslo = iPassword.Hash.ToString();
                zasifrovaneHeslo = iCipher.Encrypt(zasifrovaneHeslo);
                iCipher.Encrypt(_heslo);

                iLogin.Login = iCipher.Encrypt(_jmeno);
                String spravneLogin = _jmeno;
                // For a trusted login, an authenticated Windows identity replaces the given name
                // both in the encrypted Login and in the name later stored in the session.
                if (_winUser)
                {
                    // pokud je provazani pres Win do zjistime aktualniho uzivatele a ulozime jeho jmeno
                    System.Security.Principal.WindowsIdentity winUser = System.Security.Principal.WindowsIdentity.GetCurrent();
                    if (winUser.IsAuthenticated)
                    {
                        iLogin.Login = iCipher.Encrypt(winUser.Name);
                        spravneLogin = winUser.Name;
                    }
                }

                iLogin.Heslo = zasifrovaneHeslo;
                iLogin.Trusted = _winUser;
                iLogin.DbName = _databaze;
                iLogin.DbServerName = _server;

                // Kontrola jestli si user zada neplatna data
                try
                {
                    // ClientSave returns the new login ID, which becomes the session ID; the login
                    // name and alias are set only after that call succeeds.
                    iLogin.ID = iLogin.ClientSave();
                    CYVETOFramework.Session.Current.NastavSiNoveSessionID((DBGuid)iLogin.ID, "CYVETO.EDS.Base.cCallAppServer.LoginAppServer.try");
                    CYVETO.CYVETOFramework.Session.Current.LoginName = spravneLogin;
                    CYVETO.CYVETOFramework.Session.Current.DbAlias = _alias;
                }

              		// Logon not successful
              	
                catch (System.Exception e)
                {
                    // The error is recognised by substring search in the exception message, so
                    // these texts must match the server's wording exactly; anything else is shown
                    // with its raw message.
                    if (e.Message.IndexOf("User does not exists or invalid password") > -1)
                        CYVETOAplication.MessageBox.Show("Přihlášení nebylo úspěšné: špatně zadané uživatelské jméno nebo heslo.", "Chyba při přihlášení", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
                    else if (e.Message.IndexOf("SQL Server does not exist or access denied") > -1)
                        CYVETOAplication.MessageBox.Show("Přihlášení nebylo úspěšné: SQL server neexistuje nebo k němu nemáte přístup.", "Chyba při přihlášení", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
                    else if (e.Message.IndexOf("Timeout expired") > -1)
                        CYVETOAplication.MessageBox.Show("Přihlášení nebylo úspěšné: časový limit pro odezvu ze serveru vypršel.", "Chyba při přihlášení", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);
                    else
                        CYVETOAplication.MessageBox.Show("Přihlášení nebylo úspěšné: " + e.Message, "Chyba při přihlášení", CYVETOMessageBoxButtons.OK, CYVETOMessageBoxIcon.Error);

                    // The session is restored before the throw, so the caller sees it as it was
                    // before the attempt.
                    obnovSession();
                    throw new NeprihlasenoException();
                }
            }
            catch (NeprihlasenoException)
            {
                // Rethrown unchanged so the general handler below does not swallow a rejected
                // login.
                throw;
            }
            catch (System.Exception e)
            {
                // Any other failure is only displayed and not rethrown, so the caller returns
                // normally without a new session.
                CYVETOAplication.MessageBox.Show(e.ToString());
            }
        }
        #endregion

        #region Public methods
        public static void OdhlasSe()
        {
            // Nothing happens when running without a database or when no session ID is set.
            if (!Enviroment.BezimBezDatabaze)
            {
                if (Session.Current.ID.IsNull == false)
                {
                    #region Uvolneni AktiviUserSingl
                    cLogin iLogin;
                    CYVETOFramework.cActiveUsersSingl_Proxy.AkcePriDeleteKillUser(CYVETOFramework.Session.Current.ID.ToString(), false);
                    iLogin = new cLogin();
                    iLogin = (cLogin)iLogin.ClientLoad(CYVETO.CYVETOFramework.Session.Current.ID.ToString());
                    iLogin.ClientDelete(Session.Current.ID.ToString());
                    cActiveUsersSingl_Proxy.DeleteUser(Session.Current.ID.ToString());
                    #endregion

                    // The session ID is cleared only here, after every call above that uses it as
                    // its key.
                    Session.Current.NastavSiNoveSessionID(null, "CYVETO.EDS.Base.cCallAppServer.OdhlasSe");
                    Session.Current.DbAlias = null;
                    iLogin = null;
                }
            }
        }

        static void nactiConfig()
        {

            // A missing config file is reported with its full path.
            if (!File.Exists(Path.Combine(Enviroment.GetAppPath(), Sys.AvTrace.FileNameClientConfigApplicationIdentifier)))
                throw new Exception("Chybí soubor: " + Path.Combine(Enviroment.GetAppPath(), Sys.AvTrace.FileNameClientConfigApplicationIdentifier));

            XmlNode configNode = null;
            XmlDocument isproConfigDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the config file are not
            // fetched.
            isproConfigDoc.XmlResolver = null;

            isproConfigDoc.Load(Path.Combine(Enviroment.GetAppPath(), Sys.AvTrace.FileNameClientConfigApplicationIdentifier));

            // Only the first sava element is read; the XmlNodeList indexer yields null when there
            // is none, which the next check turns into an exception.
            configNode = isproConfigDoc.GetElementsByTagName("sava")[0];

            if (configNode == null)
                throw new Exception("Chybí node sava");

            // Both srv and db are required, and their values are trimmed.
            if (configNode.Attributes["srv"] != null)
                server = configNode.Attributes["srv"].Value.Trim();
            else
                throw new Exception("Chybí atribut srv");

            if (configNode.Attributes["db"] != null)
                databaze = configNode.Attributes["db"].Value.Trim();
            else
                throw new Exception("Chybí atribut db");
        }
        #endregion
    }
}
