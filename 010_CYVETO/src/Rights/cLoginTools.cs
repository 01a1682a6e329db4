/*
 * Logs the user into and out of the shared Session.Current and keeps the active-users registry in
 * step with it. Without a database, Login just gives the session a new random GUID as its ID.
 * Otherwise it asks SSOOracleUtils for an automatic identity, sets up frmLogin and accepts an
 * automatic login. Failing that, it shows the dialog repeatedly. In every path success means
 * Session.Current.ID is not null, and a successful login is registered through
 * cActiveUsersSingl_Proxy.NewUser. Logout undoes this, and it must run while the session ID is
 * still set.
 */
using System;
using CYVETO.CYVETOFramework;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;
using CYVETO.Sys;

namespace CYVETO.Rights
{
    public class cLoginTools
    {
        public cLoginTools()
        {
        }

        /// <summary>
        /// Metoda prihlasi uzivatele
        /// </summary>
        /// <returns>Vraci true je-li login uspesny</returns>
        public static bool Login(bool autologin)
        {
            // Stays false if an exception is thrown before the final session check, because the
            // catch reports the error instead of rethrowing it.
            bool prihlaseno = false;

            if (Enviroment.BezimBezDatabaze)
            {
                // A non-null session ID is what the rest of Login treats as logged in, so this
                // mode needs no form and no SSO call.
                Session.Current.NastavSiNoveSessionID((DBGuid)Guid.NewGuid(),"CYVETO.Rights.cLoginTools.Login.BezimBezDatabaze[NewGuid]");
                SplashScreen.HideForm();

                prihlaseno = true;//true abz jsme se pripojili k databazi
            }
            else
            {
                string user = null;
                string[] roles = null;
                // Fills user and roles by ref; its result switches the form into LDAP mode.
                bool automat = CYVETO.Client.SSOOracleUtils.PrihlasitAutomaticky(ref user, ref roles);

                try
                {
                    bool autoZkusit = false;
                    int i = 0;

                    frmLogin formLogin = new frmLogin();
                    formLogin.AutoLogin = autologin;
                    formLogin.LDAPLogin = automat;
                    if (automat) {
                        formLogin.LDAPUser = user;
                        // Roles are handed over comma-separated, e.g. {"A","B"} becomes "A,B".
                        formLogin.LDAPRoles = String.Join(",",roles);
                    }
                    formLogin.NactiLogin();            
                    SplashScreen.HideForm();

                    // kdyz je autologin a podarilo se nam nahodit login - mohu jit rovnou
                    if (formLogin.IsAutoLogin || (AvTrace.UserType == AvTrace.UserTypeEnum.BATCHLOG &&  AvTrace.Automat.AutomatickyZalogovat))
                    {
                        // Skipping the dialog depends only on whether loading the form already
                        // produced a session ID.
                        prihlaseno = !Session.Current.ID.IsNull;//true abz jsme se pripojili k databazi
                    }

                    // jestli jeste pouzivam login, kdyz se nepodarilo automaticky, tak se zeptam
                    autoZkusit = !prihlaseno;
                    // Repeats only while the dialog returns OK but no session ID was set. With i
                    // at 0, 1 and 2 it retries, and at 3 it stops, so the dialog shows at most
                    // four times. Any other result ends the loop at once.
                    while (autoZkusit)
                    {
                        if (formLogin.ShowAsDialog() == DialogResult.OK && Session.Current.ID.IsNull)
                            autoZkusit = i < 3; // vraceno true - nezadali jsme uzivatele - zkusime znovu, pocet pokusu je omezen
                        else
                            autoZkusit = false;
                        i++;
                    }

                    prihlaseno = !Session.Current.ID.IsNull;//true abz jsme se pripojili k databazi

                    //tady to uvolnim z pameti
                    formLogin.OdstranSeZPameti();
                    if (prihlaseno)
                    {
                        // Registers the session with the login, employee and department data plus
                        // the Windows domain, machine and user names.
                        CYVETOFramework.cActiveUsersSingl_Proxy.NewUser(Session.Current.ID.ToString(),
                            Session.Current.LoginName.ToString(),
                            Session.Current.CUzivatel_id.ToString(),
                            Session.Current.JmenoZamestnance.ToString(),
                            Session.Current.CisloStrediska.ToString(),
                            Session.Current.NazevStrediska.ToString(),
                            Environment.UserDomainName,
                            Environment.MachineName,
                            Environment.UserName);
                    }                    
                }
                catch (Exception ex)
                {
                    // Reports with the current session values, which may still be null if login
                    // failed.
                    CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
                }
            }
            return prihlaseno;
        }       

        /// <summary>
        /// Metoda odlasi uzivatele
        /// </summary>
        public static void Logout()
        {
            // Does nothing in no-database mode or when no session exists.
            if (!Enviroment.BezimBezDatabaze)
            {
                if (!Session.Current.ID.IsNull)
                {
                    cActiveUsersSingl_Proxy.AkcePriDeleteKillUser(Session.Current.ID.ToString(), false);

                    // The login record is loaded and deleted by the session ID, so the session is
                    // cleared only after these calls.
                    cLogin obj = new cLogin();
                    obj = (cLogin)obj.ClientLoad(Session.Current.ID.ToString());
                    obj.ClientDelete(Session.Current.ID.ToString());
                    cActiveUsersSingl_Proxy.DeleteUser(Session.Current.ID.ToString());
                    Session.Current.NastavSiNoveSessionID((DBGuid) null, "CYVETO.Rights.cLoginTools.Logout");
                    Session.Current.DbAlias = (DBString)null;
                    obj = null;
                }
            }
        }
    }
}
