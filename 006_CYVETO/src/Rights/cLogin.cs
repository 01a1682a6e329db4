/*
 * A persisted login record. Saving it decrypts the submitted credentials and hashes the password.
 * For trusted (domain) logins it also checks the Windows identity against the directory and strips
 * the domain from the login name. The row is then written through CYVETODataProviderServerOnly to
 * the server and database given by DbServerName and DbName. ServerLoad fills the fields from the
 * stored row, and ServerDelete also drops the session's cached access rights. Before ServerSave,
 * callers set Login and Heslo (encrypted, since they are passed to Cipher.Decrypt), DbServerName,
 * DbName, Trusted, LDAPRoles and, for trusted logins, Identity.
 */
using System;
using System.Collections.Generic;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

using System.Security.Principal;
using System.Data;
using System.Windows.Forms;

using CYVETO.Sys;
using CYVETO.Sys.Data;


using System.Security.Cryptography;




 namespace CYVETO.Rights {

     [Serializable]
     public class cLogin
      : SmallBaseObject
     {

        #region Private values
        private DBString login;
        private DBString heslo;
        private DBString hesloOld;
        private DBDateTime lastLogin;
        private DBDateTime lastActivity;
        private DBBool trusted;
        private DBString dbServerName;
        /// <summary>
        /// Windows account name; for trusted logins ServerSave requires it to equal the decrypted
        /// login, ignoring case.
        /// </summary>
        private String wndIdentity;
        private DBString dbName;
        private DBString ldapRoles;

        #endregion Private values


        /// <summary>
        /// Stores the server and database for session _sId in the server-only cache, with both
        /// flags of SessionConnectPublicInfo set to false.
        /// </summary>
        public static void TempZalogujAppleServerCast(Guid _sId, string _jmeno, string _heslo, string _databaze, string _server, string _alias,bool _winUser) {
            CYVETODataProviderServerOnlyCache.Instance.AddSessionConnectInfoToCollection(new SessionConnectPublicInfo(_server, _databaze, false, false), _sId);
        }



        public cLogin()
         : base() 
         {

             this.WriteDeletedRecordToDB = false;
         }


       #region Class Properties

        public override  string SQLObjectName
        {
	        get { return "cLogin";}
        }


        protected override bool permanentConnection {
            get { return false; }
        }

        #endregion Class Properties


        /// <summary>
        /// The argument is both the session ID and the key passed to LoadDataset. Only the first
        /// row is read, and with no rows the fields stay as they were; the server name, database
        /// name and identity are never loaded here.
        /// </summary>
        public override  void ServerLoad(string Guid)
        {
            SessionId = Guid;
            DataSet dsRec = LoadDataset(Guid);
            if (dsRec.Tables[0].Rows.Count > 0)
            {
                this.ID = dsRec.Tables[0].Rows[0]["id"].ToString();
                this.login = dsRec.Tables[0].Rows[0]["login"].ToString();
                this.heslo = dsRec.Tables[0].Rows[0]["heslo"].ToString();
                this.hesloOld = dsRec.Tables[0].Rows[0]["hesloOld"].ToString();
                this.lastLogin = dsRec.Tables[0].Rows[0]["lastLogin"].ToString();
                this.trusted = dsRec.Tables[0].Rows[0]["trusted"].ToString();
                this.lastActivity = dsRec.Tables[0].Rows[0]["lastActivity"].ToString();
                this.ldapRoles = dsRec.Tables[0].Rows[0]["ldapRoles"].ToString();
            }
        }

        public override void ServerSave()
        {
            CYVETODataProviderServerOnly dp = new CYVETODataProviderServerOnly(false);

            // Loads the login schema for the target server and database, then adds one empty row
            // that the rest of the method fills.
            DataSetMain dsSave = dp.LoginLoadSchema(this.dbServerName.ToString(), this.dbName.ToString());
            dsSave.Tables[0].Rows.Add(dsSave.Tables[0].NewRow());

            DataRow dRowLogin = dsSave.Tables[0].Rows[0];

            CYVETOFramework.Security.Cipher chiper = new CYVETOFramework.Security.Cipher();
            DBString decHeslo = null;
            DBString hashHeslo = null;
            DBString decLogin = null;
            // The hash is made from the decrypted password with the full decrypted login as the
            // second input, so it covers the domain prefix that is stripped from the stored login
            // further down.
            decHeslo = chiper.Decrypt(this.heslo.ToString());
            decLogin = chiper.Decrypt(this.login.ToString());


            CYVETOFramework.Security.PasswordTools pwdTool = new CYVETOFramework.Security.PasswordTools();
            hashHeslo = pwdTool.GetHash(decHeslo.ToString(), decLogin.ToString());

            // Trusted (domain) users are checked against the directory using wndIdentity, which
            // must match the decrypted login. The decrypted login has to contain exactly one backslash.
            if (this.trusted.IsTrue)
            {
                string separator = "\\";
                char[] separator2;
                separator2 = separator.ToCharArray();
                string[] proxyUser = decLogin.ToString().Split(separator2);
                string[] currentUser = WindowsIdentity.GetCurrent().Name.Split(separator2);

                if (proxyUser.Length == 2)
                {
                    if (!string.Equals(this.wndIdentity, decLogin.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        throw new Exception("Uživatele nelze ověřit oproti doménovému serveru.");
                    }

                    // The checks run in order: identity match, directory authentication, then
                    // account flags; the first failure throws and nothing is saved.
                    if (!cOverHesloSingl_Proxy.Authenticate(this.wndIdentity))
                    {
                        throw new Exception("Uživatele nelze ověřit oproti doménovému serveru.");
                    }

                    //Check for values that indicates lock on Active Directory
                    switch (cOverHesloSingl_Proxy.GetUserAccountFlagStatus(this.wndIdentity))
                    {
                        case UserAccountControlFlags.LOCKOUT:
                            throw new Exception("Uživatelský účet je uzamčen administrátorem.");
                        case UserAccountControlFlags.PASSWORD_EXPIRED:
                            throw new Exception("Vaše heslo vypršelo.");
                    }

                }
                else { throw new Exception("Nelze získat informace o aktuálně používané doméně."); }


            }



            // The domain part is dropped by splitting at the first backslash. If the remaining
            // name is a letter followed only by digits, the letter is removed too, so "DOM\a12345"
            // is stored as "12345" while "DOM\jnovak" stays "jnovak". A one-letter name becomes
            // empty.
            if (this.trusted.IsTrue) {
                string separator = "\\";
                char[] separator2 = separator.ToCharArray();
                string[] proxyUser = decLogin.ToString().Split(separator2,2);

                if (proxyUser.GetLength(0) == 2) {
                    decLogin = proxyUser[1];
                }
                string loginString = decLogin.ToString();
                bool isLetter=char.IsLetter(loginString,0);
                int cnv = 1;
                bool isNumberBool = true;
                
                for (cnv = 1; cnv < loginString.Length; cnv++) {
                    if (!char.IsNumber(loginString,cnv)) {
                        isNumberBool = false;
                    }
                }

                if (isLetter) {
                    if (isNumberBool) {
                        decLogin = loginString.Remove(0, 1);
                    }
                }
            }


            // For trusted logins the stored login no longer matches the value the hash was
            // computed from.
            dRowLogin["login"] = decLogin.Value;

            dRowLogin["heslo"] = hashHeslo.Value;
            // Both password columns receive the new hash.
            dRowLogin["hesloOld"] = hashHeslo.Value;

            dRowLogin["trusted"] = this.trusted.Value;
            // Both timestamps use the local machine clock.
            dRowLogin["lastLogin"] = System.DateTime.Now;
            dRowLogin["lastActivity"] = System.DateTime.Now;

            dRowLogin["ldapRoles"] = this.ldapRoles.Value;

            AvTrace.WriteToTrace("Begin Save Login" + SQLObjectName.ToString() + ")");


            dp.LoginSave(this.dbServerName.ToString(), this.dbName.ToString(), ref dsSave);
            // The ID is taken from the row's id column after LoginSave has written dsSave back by
            // reference.
            this.ID = dsSave.Tables[0].Rows[0]["id"].ToString();          
            
        }

        public override void ServerDelete(string guid)
        {
            SessionId = guid;
            // Cached access rights for the session are removed before the base delete runs.
            CYVETO.CYVETOFramework.Security.AccessRightsStack.RemoveAccessRights(guid);
            base.ServerDelete(guid);
        }






        ///  Login
        public DBString Login
        {
            get { return login; }
            set { login = value; }
        }

        ///  Heslo
        public DBString Heslo
        {
            // Holds the encrypted password, which ServerSave decrypts before hashing.
            get { return heslo; }
            set { heslo = value; }
        }

        ///  LastLogin
        public DBDateTime LastLogin
        {
            get { return lastLogin; }
            set { lastLogin = value; }
        }

        ///  LastActivity
        public DBDateTime LastActivity
        {
            get { return lastActivity; }
            set { lastActivity = value; }
        }

        ///  Trusted
        public DBBool Trusted
        {
            get { return trusted; }
            set { trusted = value; }
        }

        ///  DbServerName
        public DBString DbServerName
        {
            get { return dbServerName; }
            set { dbServerName = value; }
        }


        //User identity
        public string Identity
        {
            get { return wndIdentity; }
            set { wndIdentity = value; }
        }

        ///  DbName
        public DBString DbName
        {
            get { return dbName; }
            set { dbName = value; }
        }
         ///  LDAPRoles
        public DBString LDAPRoles
        {
            get { return ldapRoles; }
            set { ldapRoles = value; }
        }

    }
 }
