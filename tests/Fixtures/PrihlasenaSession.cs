using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Rights;
using Xunit;

namespace CYVETO.Tests
{
	/// <summary>
	/// Local mode (server code in this process, as StartUpUtils sets it without remoting) and a
	/// session of the user admin (db/setup.sh) logged in through cLogin.
	/// Needs the database: sh 008_CYVETOCYVETOFrameworkCYVETODataP/db/setup.sh
	/// </summary>
	public class PrihlasenaSession
	{
		private static readonly object zamek = new object();

		public PrihlasenaSession()
		{
			lock (zamek)
			{
				if (!Session.Current.ID.IsNull)
					return;
				Enviroment.NastavNEBEZIMClientServer();
				Session.IsClient = true;
				Cipher sifra = new Cipher();
				cLogin login = new cLogin();
				login.Login = (DBString)sifra.Encrypt("admin");
				// the client sends the password as its hash (Password.Hash), as AutoLogin does
				login.Heslo = (DBString)sifra.Encrypt(new Password("admin").Hash.ToString());
				login.DbServerName = (DBString)"127.0.0.1";
				login.DbName = (DBString)"cyveto";
				login.Trusted = (DBBool)false;
				string id = login.ClientSave();
				Session.Current.NastavSiNoveSessionID((DBGuid)id, "CYVETO.Tests.PrihlasenaSession");
			}
		}

		public DBGuid SessionId
		{
			get { return Session.Current.ID; }
		}
	}

	[CollectionDefinition("Databaze")]
	public class DatabazeKolekce : ICollectionFixture<PrihlasenaSession>
	{
	}
}
