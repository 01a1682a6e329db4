using System;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Rights;
using Npgsql;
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
				string id = prihlasAdmina();
				Session.Current.NastavSiNoveSessionID((DBGuid)id, "CYVETO.Tests.PrihlasenaSession");
			}
		}

		/// <summary>
		/// Logs the user admin in through cLogin and returns the new session's id.
		/// </summary>
		public static string prihlasAdmina()
		{
			Cipher sifra = new Cipher();
			cLogin login = new cLogin();
			login.Login = (DBString)sifra.Encrypt("admin");
			// the client sends the password as its hash (Password.Hash), as AutoLogin does
			login.Heslo = (DBString)sifra.Encrypt(new Password("admin").Hash.ToString());
			login.DbServerName = (DBString)"127.0.0.1";
			login.DbName = (DBString)"cyveto";
			login.Trusted = (DBBool)false;
			return login.ClientSave();
		}

		public DBGuid SessionId
		{
			get { return Session.Current.ID; }
		}

		/// <summary>
		/// Runs a statement with parameters @p0, @p1 ... on the database (the rows a test needs) and
		/// returns its first value.
		/// </summary>
		public static object sql(string prikaz, params object[] hodnoty)
		{
			using (NpgsqlConnection spojeni = new NpgsqlConnection("Host=127.0.0.1;Database=cyveto;Username=cyveto;Password=cyveto"))
			{
				spojeni.Open();
				NpgsqlCommand cmd = new NpgsqlCommand(prikaz, spojeni);
				for (int i = 0; i < hodnoty.Length; i++)
					cmd.Parameters.AddWithValue("p" + i, hodnoty[i] ?? DBNull.Value);
				return cmd.ExecuteScalar();
			}
		}
	}

	[CollectionDefinition("Databaze")]
	public class DatabazeKolekce : ICollectionFixture<PrihlasenaSession>
	{
	}
}
