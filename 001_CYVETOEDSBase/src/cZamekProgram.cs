/*
 * Decides whether a program record, identified by eProgram_ID, may be edited. It returns an empty
 * string when editing is allowed and a message fragment otherwise. Both lookups query
 * _eProgramZamek with eProgram_ID as the only condition, and an empty result yields "Zamek".
 * JeZamceno reads the row differently depending on whether budget proposals are enabled.
 * JeZamcenoNavrhem looks at the proposal number.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;


namespace CYVETO.EDS.Base
{
	public class cZamekProgram : IsDataComunication
	{
		static public string JeZamceno(string eProgram_ID)
		{
			// Uses the current session's ID.
			return JeZamceno(eProgram_ID, Session.Current.ID);
		}

		static public string JeZamceno(string eProgram_ID, DBGuid sessionId)
		{
			string param = "_eProgramZamek";
			string[,] podminky = new string[1, 2];
			podminky[0, 0] = "eProgram_ID";
			podminky[0, 1] = eProgram_ID;
            return vratUzivatele(param, podminky, sessionId);
		}

		public const string NeniVNavrhu = " není v žádném návrhu.";
		private static string vratUzivatele(string param, string[,] podminky, DBGuid sessionId)
		{
			DataTable tempDt = GetTable(param, sessionId, podminky);
           
            if (tempDt.Rows.Count > 0)
			{	
                if (param == "_eProgramZamek" && cIsprofinMain.NavrhyPovoleny(sessionId))
                {
                    // With proposals enabled, an empty login means the title is not in any
                    // proposal.
                    if (tempDt.Rows[0]["login"].Equals("")) return ". Titul " + tempDt.Rows[0]["kodFunkceStatu"].ToString().Trim() + NeniVNavrhu;
                    // A lock held by the configured approved-action account, compared trimmed and
                    // case-insensitively, sends the user to the proposal numbered in cislo.
                    if (tempDt.Rows[0]["login"].ToString().ToLower().Trim() == cIsprofinMain.ZamknoutSchvalenaAkceUctem(sessionId).ToLower().Trim())
                        return ". Titul " + tempDt.Rows[0]["kodFunkceStatu"].ToString().Trim() + " editujte v návrhu " + tempDt.Rows[0]["cislo"].ToString().Trim() + ".";
                    // A lock held by the caller's own user allows editing.
                    if (tempDt.Rows[0]["zamklUzivatel_ID"].ToString() == ServerSession.GetUserID(sessionId).ToString()) return "";
                    return" Titul zamknut uživatelem " + tempDt.Rows[0]["login"].ToString().Trim() + ".";

                }
                else
                {
                    string zamklUzivatel_ID = tempDt.Rows[0]["zamklUzivatel_ID"].ToString();
                    // Without proposals only the locker counts: no locker or the caller gives "",
                    // and anyone else gives the login message.
                    if (zamklUzivatel_ID == null || zamklUzivatel_ID == "" || zamklUzivatel_ID == ServerSession.GetUserID(sessionId).ToString()) return "";
                    return " Titul zamknut uživatelem " + tempDt.Rows[0]["login"].ToString().Trim() + ".";
                }
			}

			// No matching row returns this non-empty marker, which callers testing Length treat as
			// locked.
			return "Zamek";
		}
        static public string JeZamcenoNavrhem(string eProgram_ID)
        {
            return "";
        }
        static public string JeZamcenoNavrhem(string eProgram_ID, DBGuid sessionId)
        {
            string param = "_eProgramZamek";
            string[,] podminky = new string[1, 2];
            podminky[0, 0] = "eProgram_ID";
            podminky[0, 1] = eProgram_ID;

            DataTable tempDt = GetTable(param, sessionId, podminky);
            if (tempDt.Rows.Count > 0)
            {
                string cislo = tempDt.Rows[0]["cislo"].ToString().Trim();
                string zamklUzivatel_ID = tempDt.Rows[0]["zamklUzivatel_ID"].ToString();
                // An empty string comes back only when the title is unlocked or self-locked and
                // also has no proposal number.
                if ((zamklUzivatel_ID == null) || (zamklUzivatel_ID == "") || (zamklUzivatel_ID == ServerSession.GetUserID(sessionId).ToString()))
                {
                    if (cislo.Equals("")) return "";
                }
                
                if (cislo.Equals("")) return " Titul zamknuta uživatelem " + tempDt.Rows[0]["login"].ToString().Trim() + ".";
                // A proposal number always blocks editing, even under the caller's own lock; for
                // example, cislo "12" gives " Nelze editovat, je v návrhu 12."
                return " Nelze editovat, je v návrhu " + cislo + ".";
            }

            return "Zamek";
        }
	}
}
