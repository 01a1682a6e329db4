using System;
using System.Collections;

namespace CYVETO
{
	/// <summary>
	/// Doplnkove popisky k modulum a agendam (podle UID), ktere seznam agend ukazuje ve stavovem
	/// radku, napr. u ucetniho skladu "Přihlášen ke skladu : ...".
	/// </summary>
	public class AvDefinicePopiskuKModulumAgendam
	{
		private static Hashtable popisky = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Nastavi (prepise) popisek k UID.
		/// </summary>
		public static void NastavPopisek(string uid, string popisek)
		{
			popisky[uid] = popisek;
		}

		/// <summary>
		/// Vrati popisek k UID, nebo prazdny retezec.
		/// </summary>
		public static string VratPopisek(string uid)
		{
			if (uid != null && popisky.ContainsKey(uid))
				return (string)popisky[uid];
			return "";
		}

		/// <summary>
		/// Ma UID nastaveny popisek.
		/// </summary>
		public static bool ObsahujeUID(string uid)
		{
			return uid != null && popisky.ContainsKey(uid);
		}

		/// <summary>
		/// Odebere vsechny popisky (pri odhlaseni).
		/// </summary>
		public static void OdeberVsechnyPopisky()
		{
			popisky.Clear();
		}
	}
}
