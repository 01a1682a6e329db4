/*
 * Logs a user in to a database chosen by an alias, using auto-login parameters held in a
 * server-side cache. Login hashes the stored password, saves a login row through a server-only
 * data provider, takes the session id that save produces, reads the user's details for that
 * session and registers the user as active. GetActionInfo returns the same parameters without
 * logging in. Logout undoes a login in three steps: the delete action on the active-user registry,
 * the login delete through a provider bound to the session, and removal from the registry.
 */
namespace CYVETO.CYVETOFramework
{
	using System;
	using System.Data;

	using CYVETO.Sys;
	using CYVETO.Sys.Data;

	using CYVETO.CYVETOFramework.Security;
	using CYVETO.CYVETOFramework.CYVETODataProviders;
	using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;

	/// <summary>
	/// Summary description for AutoLogin.
	/// </summary>
	public class AutoLogin
	{

		/// <summary>
		/// Prihlasi (autologin a Setting.txt v AppPath) na zaklade aliasu (obou z Setting.txt) uzivatele do DB, do ktere je na zaklade aliasu ukazano.
		/// </summary>
		/// <param name="alias">Alias dat.</param>
		/// <returns>Vraci sessionid.</returns>
		public static string Login(string alias)
		{
			// Stays null when the alias is unknown, so callers get null instead of an exception.
			string cur2_id = null;

			CYVETODataProviderAutoLoginParams ap = CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersAutoLoginParamsCollection.Get(alias);
			if (ap!=null)
			{							
				// prihlaseni
				string pwd = ap.Password;
				// A null or empty password is replaced by a fixed non-empty string before hashing.
				if (String.IsNullOrEmpty(pwd))
				{
					pwd = "EmptyPH";
				}
				Password pass = new Password(pwd);
				string pwdHash = pass.Hash.ToString();
				PasswordTools pt = new PasswordTools();
				// The password hash is hashed again together with the user name, and that result
				// is what goes into the heslo column.
				pwdHash = pt.GetHash(pwdHash, ap.UserName);

				CYVETODataProviderServerOnly npo = new CYVETODataProviderServerOnly(false);

				DataSetMain dsm = npo.LoginLoadSchema(ap.DBServerName, ap.DBName);
				DataRow dr = dsm.Tables[0].NewRow();
				DBString hesloStr = pwdHash;
				DBString loginStr = ap.UserName;
				dr["login"] = loginStr.Value;
				dr["heslo"] = hesloStr.Value;
				// The saved login is marked not trusted, with no old password and no LDAP roles.
				dr["hesloOld"] = DBNull.Value;
				dr["trusted"] = false;
				dr["lastLogin"] = DateTime.Now;
				dr["lastActivity"] = DateTime.Now;
				dr["ldapRoles"] = DBNull.Value;
				dsm.Tables[0].Rows.Add(dr);

				AvTrace.WriteToTrace("Begin Save AutoLogincLogin)");
				// npo.SessionId is read only after this save, because the new session comes from
				// it.
				npo.LoginSave(ap.DBServerName, ap.DBName, ref dsm);

				cur2_id = npo.SessionId.ToString();

				DataTable dti;

				// Reads the user info for the new session; Rows[0] expects at least one row.
				dti = 
					CYVETODataCommunication.GetDataTableFromDataStore(
					"cUserInfo", npo.SessionId, npo.SessionId.ToString(), "B");


				// Domain, machine and user name come from the process running this code.
				cActiveUsersSingl_Proxy.NewUser(
					npo.SessionId.ToString(),
					ap.UserName,
					dti.Rows[0]["cUzivatel_id"].ToString(),
					dti.Rows[0]["jmenoZamestnance"].ToString(),
					dti.Rows[0]["cisloStrediska"].ToString(),
					dti.Rows[0]["nazevStrediska"].ToString(),
					Environment.UserDomainName,
					Environment.MachineName,
					Environment.UserName);
			}
			return cur2_id;
		}

		/// <summary>
		/// Informace o aliasu.
		/// </summary>
		/// <param name="alias"></param>
		/// <returns></returns>
		public static ActionInfo GetActionInfo(string alias)
		{
			ActionInfo ai = null;
			
			CYVETODataProviderAutoLoginParams ap = CYVETODataProviderServerOnlyCache.Instance.DefinedCYVETODataProvidersAutoLoginParamsCollection.Get(alias);
			if (ap!=null)
			{
				ai = new ActionInfo();
				ai.UserName = ap.UserName;
				ai.DbServer = ap.DBServerName;
				ai.DbName = ap.DBName;
			}
			return ai;
		}

		public class ActionInfo
		{
			public string UserName;
			public string DbServer;
			public string DbName;
		}

		/// <summary>
		/// Odhlaseni AutoLoginu a Login Komandnute.
		/// </summary>
		/// <param name="sessionid"></param>
		/// <returns></returns>
		public static bool Logout(string sessionid)
		{
			// The order matters: the registry's delete action runs first with nasilne false, then
			// the login row is deleted, and the user is removed from the registry last.
			cActiveUsersSingl_Proxy.AkcePriDeleteKillUser(
				sessionid, false);

			CYVETODataProviders.CYVETODataProviderServerOnly dp = 
				new CYVETODataProviders.CYVETODataProviderServerOnly(
				(DBGuid)sessionid, false);

			dp.LoginDelete();

			cActiveUsersSingl_Proxy.DeleteUser(sessionid);

			// Always true; failures surface only as exceptions.
			return true;
		}
	}
}
