/*
 * Validation checks that return an empty string when a check passes and a Czech message when it
 * fails. Most of them read the predkontace state of a document through VratStavPredkontace, which
 * runs the stored query cStavPredkontaceInt for a document ID and the character "P" or "Z". They
 * then read predkontaceInt in the first row, where the messages treat -1 as not created, 0 as not
 * confirmed and any other value as confirmed. JenJednaPlatba instead counts cPlatbaObject rows for
 * the ID.
 */
using System;
using System.Collections;
using System.Data;


namespace CYVETO.CYVETOFramework
{
    public class Predkontace
    {
        public Predkontace()
        {
        }

        //Zkontroluje zda je platba v systemu jednou
        public static string JenJednaPlatba(string ID, DBGuid sessionID)
        {

            string textVysledku = "";
            int cnt = 0;
            string bo = "cPlatbaObject";
            DBGuid sID = sessionID;
            // Single quotes in the ID are doubled so the value stays inside the filter literal; a
            // null ID yields an empty literal.
            string Fi = "cObject_id = '" + (ID == null ? null : ID.Replace("'", "''")) + "'";

            cnt = CYVETO.CYVETOFramework.CYVETODataCommunication.GetResultRowCountFromDataStore(bo, sID, Fi, null);

            // Only more than one matching payment fails the check; zero or one row passes.
            if (cnt > 1)
            {
                textVysledku = "Existuje více plateb.";
            }
            return textVysledku;
        }

        //Potvrzeni zauctovaci predkontace
        public static string ExistujePotvrzenaZuctovaci(string IDPrvDok, DBGuid sessionID)
        {
            string textVysledku = "";
            DataTable dt = VratStavPredkontace(IDPrvDok, "Z", sessionID);
            // Rows[0] must exist, so an empty result throws. The values -1 and 0 get different
            // messages, and any other value passes.
            if (dt.Rows[0]["predkontaceInt"].ToString() == "-1")
            {
                textVysledku = "Zúčtovací předkontace nebyla vytvořena.";
            } else if (dt.Rows[0]["predkontaceInt"].ToString() == "0")  {
                textVysledku = "Zúčtovací předkontace nebyla potvrzena.";
            }
            return textVysledku;
        }

        //Lze pridat doklad
        public static string LzePridatDoklad(string IDPrvDok, bool platebni, DBGuid sessionID)
        {
            string textVysledku = "";
            DataTable dt;
            // platebni selects character "P", otherwise "Z".
            if (platebni)
            {
                dt = VratStavPredkontace(IDPrvDok, "P", sessionID);
            } else {
                dt = VratStavPredkontace(IDPrvDok, "Z", sessionID);
            }
            // Passes only while the predkontace is not yet confirmed (-1 or 0); any other value
            // blocks adding the document.
            if (dt.Rows[0]["predkontaceInt"].ToString() != "-1" && dt.Rows[0]["predkontaceInt"].ToString() != "0") {
                textVysledku = "Předkontace již byla potvrzena.";
            }
            return textVysledku;
        }

        //Lze potvrdit
        public static string LzePotvrdit(string IDPrvDok, bool platebni, DBGuid sessionID)
        {
            // Applies the same test as LzePridatDoklad, but the message says which kind of
            // predkontace is already confirmed.
            string textVysledku = "";
            DataTable dt;
            if (platebni)
            {
                dt = VratStavPredkontace(IDPrvDok, "P", sessionID);
                if (dt.Rows[0]["predkontaceInt"].ToString() != "-1" && dt.Rows[0]["predkontaceInt"].ToString() != "0")
                {
                    textVysledku = "Platební předkontace již byla potvrzena.";
                }
            }
            else
            {
                dt = VratStavPredkontace(IDPrvDok, "Z", sessionID);
                if (dt.Rows[0]["predkontaceInt"].ToString() != "-1" && dt.Rows[0]["predkontaceInt"].ToString() != "0")
                {
                    textVysledku = "Zúčtovací předkontace již byla potvrzena.";
                }
            }
            return textVysledku;
        }

        //Vrati tabulku se stavem predkontace
        public static DataTable VratStavPredkontace(String IDPrvDok, String charakter, DBGuid sessionID)
        {
            // The document ID and character are passed as named parameters to the query looked up
            // by the name cStavPredkontaceInt; the third argument is null.
            Hashtable parametry = new Hashtable();
            parametry.Add("cObject_id", IDPrvDok);
            parametry.Add("charakter", charakter);
            DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cStavPredkontaceInt", sessionID, null, parametry);
            return dt;
        }
    }
}
