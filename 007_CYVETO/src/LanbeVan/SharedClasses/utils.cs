using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
	/// <summary>
	/// Třída obsahující uživatlské metody
	/// </summary>
	public class Utils
	{
		#region "Zachování / zrušení platnosti povinné platební předkontace"

		/// <summary>
		/// Metoda, která zjistí zda je dokladna tvrdě navázána a v příslušném druhu, má zrušit platnost povinné předkontace.
		/// </summary>
		/// <param name="id">Id nadřazeného dokladu (cPokladniDoklad, cBankAvizo, apod.).</param>
		/// <param name="typ">Typ nadřazeného dokladu (cPokladniDoklad, cBankAvizo, apod.).</param>
		/// <param name="kodDruh">Kód druhu dokladu, pro který se stav zjišťuje.</param>
		/// <param name="typDruh">Typ druhu dokladu, pro který se stav zjišťuje.</param>
		/// <returns>True nebo false podle hodnoty parametru navazani - předkontace s IdSablony pro daný druh dokladu a zachovanou povinnou předkontací.</returns>
		public static bool ZachovatPovinnouPlatebniPredkontaci(string id, string typ, string kodDruh, string typDruh)
		{
			// Defaults to true, so with no row returned for the document kind the pre-posting is
			// cancelled.
			bool vratit = true; 
			Hashtable parametry = new Hashtable();
			parametry.Add("typ", typDruh);
			parametry.Add("kod", kodDruh);
			parametry.Add("cObject_name", typ);
			// id is not passed to the query; only the document type and the kind's type and code
			// select the row.
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cRoZrusPkInfo", Session.Current.ID, null, parametry);

			if ((dt != null) && (dt.Rows.Count > 0))
			{   // ověřeno že druh existuje
				// The first column must hold text bool.Parse accepts ("True"/"False"); a DBNull or
				// other text throws FormatException.
				if (bool.Parse(dt.Rows[0][0].ToString()) == true)
				{   // druh má být zachován
					vratit = false;
				}
			}
			return vratit;
		}

		/// <summary>
		/// Metoda, která zjistí zda je dokladna tvrdě navázána a v příslušném druhu, nemá zrušit platnost povinné předkontace.
		/// </summary>
		/// <param name="id">Id nadřazeného dokladu (cPokladniDoklad, cBankAvizo, apod.).</param>
		/// <param name="typ">Typ nadřazeného dokladu (cPokladniDoklad, cBankAvizo, apod.).</param>
		/// <param name="kodDruh">Kód druhu dokladu, pro který se stav zjišťuje.</param>
		/// <param name="typDruh">Typ druhu dokladu, pro který se stav zjišťuje.</param>
		/// <returns>True nebo false podle hodnoty parametru navazani - předkontace s IdSablony pro daný druh dokladu a zachovanou povinnou předkontací.</returns>
		public static bool ZrusitPovinnouPlatebniPredkontaci(string id, string typ, string kodDruh, string typDruh)
		{
			// Always the exact negation of ZachovatPovinnouPlatebniPredkontaci for the same
			// arguments.
			return !ZachovatPovinnouPlatebniPredkontaci(id, typ, kodDruh, typDruh);
		}
		#endregion

        /// <summary>
        /// Reads parameter specialniNavaznostPredkontaci for module SO and organisation OO.
        /// </summary>
        public static bool ParametrOOSOspecialniNavaznostPredkontaci()
        {
            bool vratit = false;
            cParametr prm = new cParametr(Session.Current.ID);
            prm.Modul = (DBString)"SO";
            prm.Organizace = (DBString)"OO";
            prm = (cParametr)prm.ClientLoad("specialniNavaznostPredkontaci");

            // Case-sensitive compare, so only the exact text "true" turns the option on; "True"
            // leaves it off.
            if (prm.Hodnota.ToString().Equals("true"))
            {
                vratit = true;
            }
            return vratit;
        }
    }


	




}
