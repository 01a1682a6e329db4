using System;

namespace CYVETO.Client
{
	/// <summary>
	/// Prihlaseni pres jednotne prihlaseni (SSO) z webu: aplikace spustena z webove stranky dostane
	/// parametr "parzwebu:uzivatel|role1,role2" a prihlasi uzivatele s temito rolemi bez zadani
	/// hesla. Bez parametru se automaticky neprihlasuje.
	/// </summary>
	public class SSOOracleUtils
	{
		private static string uzivatel;
		private static string[] role;

		/// <summary>
		/// Zpracuje parametr z webu ve tvaru "uzivatel|role1,role2".
		/// </summary>
		public static void ZpracujParametryZWebuSSO(string argument)
		{
			uzivatel = null;
			role = null;
			if (argument == null || argument.Trim() == "")
				return;
			string[] casti = argument.Split('|');
			uzivatel = casti[0].Trim();
			role = casti.Length > 1 && casti[1].Trim() != "" ? casti[1].Split(',') : new string[0];
			for (int i = 0; i < role.Length; i++)
				role[i] = role[i].Trim();
		}

		/// <summary>
		/// Vrati true a uzivatele s rolemi, prisel-li z webu parametr SSO.
		/// </summary>
		public static bool PrihlasitAutomaticky(ref string user, ref string[] roles)
		{
			if (uzivatel == null || uzivatel == "")
				return false;
			user = uzivatel;
			roles = role;
			return true;
		}
	}
}
