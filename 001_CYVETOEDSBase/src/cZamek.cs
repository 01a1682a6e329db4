using System;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Zjišťuje, zda projekt je nebo není zamčen.
	/// </summary>
    public class cZamek : IsDataComunication
    {
        /// <summary>Projekt není v žádném návrhu.</summary>
        public const string NeniVNavrhu = " není v žádném návrhu.";

        /// <summary>Zjisti, zda je projekt zamcen nebo ne. Pokud je, vrati text, 
        /// kdo je zamkl.</summary>
        /// <param name="eProjekt_ID">Id projektu ke kontrole.</param>
		public static string JeZamceno(string eProjekt_ID)
		{
            // Uses the session of the current caller.
            return JeZamceno(eProjekt_ID, Session.Current.ID);
		}

        /// <summary>Zjisti, zda je projekt zamcen nebo ne. Pokud je, vrati text, 
		/// kdo je zamkl.</summary>
		/// <param name="eProjekt_ID">Id projektu ke kontrole.</param>
        /// <param name="sessionId">SessionId daneho uzivatele</param>
        public static string JeZamceno(string eProjekt_ID, DBGuid sessionId)
        {
            string param = "_eProjektZamek";
            string[,] podminky = new string[1, 2];
            podminky[0, 0] = "eProjekt_ID"; 
            podminky[0, 1] = eProjekt_ID;
            return vratUzivatele(param, podminky, sessionId);
        }

        /// <summary>Spolecna metoda pro zjisteni kdo zamkl projekt
        /// </summary>
        private static string vratUzivatele(string param, string[,] podminky, DBGuid sessionId)
        {
            // An empty string means the caller may edit. Any other text is a message. "Zamek"
            // means no lock row was found.
            DataTable dt = IsDataComunication.GetTable(param, sessionId, podminky);
            if (dt.Rows.Count > 0)
            {
                // param is always "_eProjektZamek" when called from JeZamceno, so this branch
                // depends only on whether proposals are enabled.
                if (param == "_eProjektZamek" && cIsprofinMain.NavrhyPovoleny(sessionId))
                {
                    // Matches only an empty string. A DBNull login is not treated as empty here.
                    if (dt.Rows[0]["login"].Equals(""))
                    {
                        return ". Projekt " + dt.Rows[0]["cisloEDS"].ToString().Trim() + NeniVNavrhu;
                    }

                    // A project locked by the account configured for approved actions must be
                    // edited through its proposal.
                    if (dt.Rows[0]["login"].ToString().ToLower().Trim() == cIsprofinMain.ZamknoutSchvalenaAkceUctem(sessionId).ToLower().Trim())
                    {
                        return ". Projekt " + dt.Rows[0]["cisloEDS"].ToString().Trim() + " editujte v návrhu " + dt.Rows[0]["cislo"].ToString().Trim() + ".";
                    }

                    // The caller's own lock does not block.
                    if (dt.Rows[0]["zamklUzivatel_ID"].ToString() == ServerSession.GetUserID(sessionId).ToString())
                    {
                        return "";
                    }

                    return " Projekt zamknut uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";
                }
                else
                {
                    // An empty user id, including DBNull converted to text, means the project is
                    // not locked.
                    string zamklUzivatelID = dt.Rows[0]["zamklUzivatel_ID"].ToString();
                    if (zamklUzivatelID != null && zamklUzivatelID != "" && zamklUzivatelID != ServerSession.GetUserID(sessionId).ToString())
                    {
                        return " Projekt zamknut uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            else
            {
                return "Zamek";
            }
        }

        /// <summary>Vždy vrací prázdný text.</summary>
		/// <param name="eProjekt_ID">Id projektu ke kontrole.</param>
        public static string JeZamcenoNavrhem(string eProjekt_ID)
        {
            // Ignores its argument and always returns an empty string.
            return ""; 
        }

        /// <summary>Zjistí, zda projekt je nebo není zamknut návrhem</summary>
        /// <param name="eProjekt_ID">Id projektu ke kontrole.</param>
        /// <param name="sessionId">SessionId daneho uzivatele</param>
        public static string JeZamcenoNavrhem(string eProjekt_ID, DBGuid sessionId)
        {
            string param = "_eProjektZamek";
            string[,] podminky = new string[1, 2];
            podminky[0, 0] = "eProjekt_ID"; podminky[0, 1] = eProjekt_ID;
            DataTable dt = IsDataComunication.GetTable(param, sessionId, podminky);

            if (dt.Rows.Count > 0)
            {
                string cislo = dt.Rows[0]["cislo"].ToString().Trim();
                string zamklUzivatelID = dt.Rows[0]["zamklUzivatel_ID"].ToString();
                // If the project is unlocked or locked by the caller and has no proposal number,
                // it is editable.
                if (zamklUzivatelID == null || zamklUzivatelID == "" || zamklUzivatelID == ServerSession.GetUserID(sessionId).ToString())
                {
                    if (cislo.Equals(""))
                    {
                        return ""; 
                    }
                }

                if (cislo.Equals(""))
                {
                    return " Projekt zamknut uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";
                }

                // A proposal number always blocks editing, even for the user who holds the lock.
                return " Nelze editovat, je v návrhu " + cislo + ".";
            }
            else
            {
                return "Zamek";
            }
        }
    }
}
