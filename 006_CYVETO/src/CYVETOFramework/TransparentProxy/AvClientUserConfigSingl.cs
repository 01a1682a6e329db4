using System;
using System.Collections;
using System.Data;
using System.Management;
using CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
    /// <summary>
    /// Zajišťuje základní prácí s AvClientUserConfig (client side), tj. uživatelovo nastavení
    /// </summary>
    public class AvClientUserConfigSingl
    {
        #region public Properties
        /// <summary>
        /// Nastaví, jestli se mají ukládat uživatelské nastavení
        /// </summary>
        public static bool UkladatUzivatelskeNastaveni
        {
            get { return ukladatUzivatelskeNastaveni; }
            set { ukladatUzivatelskeNastaveni = value; }
        }

        /// <summary>
        /// Starts as true, so SetProperty writes by default until a caller turns saving off.
        /// </summary>
        private static bool ukladatUzivatelskeNastaveni = true;

        #endregion


        #region Sledování změn v UserConfig
        private static bool sledovatZmenyVUserConfig = false;
        /// <summary>
        /// Nastavuje, jestli se mají ukládat zvlášť změněné hodnoty, spolu s tímto produduje nebo odstraňuje hashtable pro seledování.
        /// </summary>
        public static bool SledovatZmenyVUserConfig
        {
            // Turning tracking on creates the table only once; turning it off keeps the table and
            // what it has collected.
            set
            {
                sledovatZmenyVUserConfig = value;
                if (sledovatZmenyVUserConfig && ukladaneZmeneneParametry == null)
                {
                    // SetProperty indexes this table whenever tracking is on, so it must exist
                    // before the first tracked write.
                    ukladaneZmeneneParametry = new Hashtable();
                }
            }
            get { return sledovatZmenyVUserConfig; }
        }

        private static Hashtable ukladaneZmeneneParametry;
        /// <summary>
        /// Vrací hashtable se změnami provedenými v nastavení usera v rámci posledního uzavření modulu.
        /// </summary>
        /// <returns>Hastable DictionaryEntry [fullBodePath, value].</returns>
        public static Hashtable VratSledovaneZmeny()
        {
           // Can return null if tracking was never switched on or VymazSledovaneZmeny has run, so
           // callers must check.
           return ukladaneZmeneneParametry;
        }

        /// <summary>
        /// Odebere změnu z hashtable s nastaveními uživatele.
        /// </summary>
        /// <param name="id">id ke smazání</param>
        public static void OdeberSledovaneZmeny(string id)
        {
            if (ukladaneZmeneneParametry != null
                && ukladaneZmeneneParametry.Count > 0)
            {
                // Goes through the array overload, which repeats the same null and empty check.
                OdeberSledovaneZmeny(new string[]{id});
            }
        }

        /// <summary>
        /// Odeberé změnu z hashtable s nastaveními uživatele.
        /// </summary>
        /// <param name="ids">seznam id ke smazání</param>
        public static void OdeberSledovaneZmeny(string[] ids)
        {
            if (ukladaneZmeneneParametry != null
                && ukladaneZmeneneParametry.Count > 0)
            {
                // Ids that are not in the table are skipped, so duplicate or unknown ids do
                // nothing.
                foreach(string id in ids)
                {
                    if (ukladaneZmeneneParametry.ContainsKey(id))
                    {
                        ukladaneZmeneneParametry.Remove(id);
                    }
                }
            }
        }


        /// <summary>
        /// Vymaže Hashtable se sledovanými změnami nastavení uživatele.
        /// </summary>
        public static void VymazSledovaneZmeny()
        {
            // After this call, switching tracking on again, calling
            // VynulujVsechnySledovaneZmeny, or the next tracked SetProperty brings the table back.
            ukladaneZmeneneParametry = null;
        }

        /// <summary>
        /// Vynuluje Hashtable se sledovanými změnami nastavení uživatele.
        /// </summary>
        public static void VynulujVsechnySledovaneZmeny()
        {
            // Unlike VymazSledovaneZmeny, this always leaves an empty table, so tracked writes
            // keep working afterwards.
            if (ukladaneZmeneneParametry == null)
            {
                ukladaneZmeneneParametry = new Hashtable();
            }
            else
            {
                ukladaneZmeneneParametry.Clear();
            }
        }
        #endregion


        /// <summary>
        /// Vymaže Cash s nastaveními uživatele. Proto se při mytí stoestá znova při prvním čtení nastavení.
        /// </summary>
        public static void VymazCacheNastaveniUzivatele()
        {
            // Resetting these fields together with the cache lets the next read load the settings
            // again from scratch.
            cXmlConfigClientCache.SmazCache();
            pro_cUzivatel_id = null;
            zacalJsemNacitat = false;
        }

        #region  GetProperty and SetProperty

        /// <summary>
        /// Získá požadovaný parametr nebo vrací default textu.
        /// </summary>
        /// <param name="FullNodePath"></param>
        /// <param name="DefaultText"></param>
        /// <returns></returns>
        public static string GetProperty(string FullNodePath, string DefaultText)
        {
            // The user id is lowercased, so keys in the cache do not depend on how the Guid's
            // letters are cased.
            string sUzivatel_id = Session.Current.CUzivatel_id.ToString().ToLower();
            return cXmlConfigClientCache.GetProperty(sUzivatel_id, FullNodePath, DefaultText, null);
        }

        /// <summary>
        /// Nastaví nový text pro daný parametr.
        /// </summary>
        /// <param name="FullNodePath"></param>
        /// <param name="NewText"></param>
        public static void SetProperty(string FullNodePath, string NewText)
        {
            // A single write respects UkladatUzivatelskeNastaveni; it is skipped when saving is
            // switched off.
            SetProperty(FullNodePath, NewText, false, false);
        }

        /// <summary>
        /// Nastaví nový text pro daný parametr.
        /// </summary>
        /// <param name="FullNodePath"></param>
        /// <param name="NewText"></param>
        /// <param name="zapisVzdy">Pokud je "false" a zároveň není nakonfigurováno ukládat uživatelské nastavení, tak se zápis neprovede.</param>
        /// <param name="volanoHromadne">Jestliže metodu volá SetProperty s polem v parametrech, tak je "true".</param>
        public static void SetProperty(string FullNodePath, string NewText, bool zapisVzdy, bool volanoHromadne)
        {
            // zapisVzdy overrides the switch, for writes that must persist even when user settings
            // are not being saved.
            if(ukladatUzivatelskeNastaveni
                || zapisVzdy==true)
            {
                string sUzivatel_id = Session.Current.CUzivatel_id.ToString().ToLower();

                // Tracking only runs for writes that pass the gate above, so skipped writes are
                // never recorded as changes.
                if(sledovatZmenyVUserConfig)
                {
                    // The sentinel tells "parameter absent" apart from any real value, including
                    // an empty string.
                    string hodnota = GetProperty(FullNodePath, "!$!neobsahujeToCoHledam!$!");

                    // A write is recorded when the value differs or the key is new. Writing the
                    // same value again is not recorded. The check reads back through GetProperty,
                    // so it uses the current session user, as the write does.
                    if(hodnota != NewText
                        || hodnota=="!$!neobsahujeToCoHledam!$!")//kdyby nebyl parametr nastaveny
                    {
                        // Only the latest value per path is kept; writing the same path twice
                        // replaces the earlier entry.
                        if (ukladaneZmeneneParametry == null)
                        {
                            ukladaneZmeneneParametry = new Hashtable();
                        }
                        if(ukladaneZmeneneParametry.ContainsKey(FullNodePath))
                        {
                            ukladaneZmeneneParametry[FullNodePath] = NewText;
                        }
                        else
                        {
                            ukladaneZmeneneParametry.Add(FullNodePath, NewText);
                        }
                    }
                }

                // The cache is written even when the value is unchanged. Tracking affects only the
                // change table.
                cXmlConfigClientCache.SetProperty(sUzivatel_id, FullNodePath, NewText, null);
            }
        }

        /// <summary>
        /// Nastaví nové hodnoty pro dané nody.
        /// </summary>
        /// <param name="FullNodePaths">Pole s full node path daných nodů.</param>
        /// <param name="NewTexts">Pole s novými texty.</param>
        public static void SetProperty(string[] FullNodePaths, string[] NewTexts)
        {
            // Bulk writes also respect UkladatUzivatelskeNastaveni unless the three-argument
            // overload is given true.
            SetProperty(FullNodePaths, NewTexts, false);
        }


        /// <summary>
        /// Nastaví nové hodnoty pro dané nody.
        /// </summary>
        /// <param name="FullNodePaths">Pole s full node path daných nodů.</param>
        /// <param name="NewTexts">Pole s novými texty.</param>
        /// <param name="zapisVzdy">Pokud je "false" a zároveň není nakonfigurováno ukládat uživatelské nastavení, tak se zápis neprovede.</param>
        public static void SetProperty(string[] FullNodePaths, string[] NewTexts, bool zapisVzdy)
        {
            // If either array is null, the call does nothing and throws nothing.
            if(FullNodePaths !=null
                && NewTexts!=null)
            {
                if(FullNodePaths.Length!=NewTexts.Length)
                {
                    // A length mismatch throws before anything is written, so a partial pair set
                    // is never applied.
                    throw new  OnlyInformationException("Pole předaná do metody SetProperty musí mít shodnou délku.");
                }
                else
                {
                    for(int i=0; i<FullNodePaths.Length; i++)
                    {
                        // Entries are written one at a time in array order. If a later entry
                        // fails, the earlier ones stay written.
                        SetProperty(FullNodePaths[i], NewTexts[i], zapisVzdy, true);
                    }
                }
            }
        }



        /// <summary>
        /// Nastaví nové hodnoty pro nody.
        /// </summary>
        /// <param name="dtNastaveni">Datatable, kde je kod a hodnota pro nody.</param>
        /// <param name="zapisVzdy">Pokud je "false" a zároveň není nakonfigurováno ukládat uživatelské nastavení, tak se zápis neprovede.</param>
        public static void SetProperty(DataTable dtNastaveni, bool zapisVzdy)
        {
            //poznámka, kod by k uživateli neměl být ukládán, mohly by vzniknout konflikty, ale nechávám to tam.

            if(dtNastaveni!=null && dtNastaveni.Rows.Count>0)
            {
                foreach(DataRow row in dtNastaveni.Rows)
                {
                    // Each row needs "kod" and "hodnota" columns. A DBNull value is written as an
                    // empty string through ToString.
                    SetProperty(row["kod"].ToString(), row["hodnota"].ToString(), zapisVzdy, true);
                }
            }
        }
      

        #endregion  // GetProperty and SetProperty


        /// <summary>
        /// Vrací, jestli uživatel, který je předán jako parametr, má udělána nějaká své vlastní nastavení.
        /// True = má nějaká nastavení, False = nemá nastavení.
        /// </summary>
        /// <param name="cUzivatel_id">uživatel pro kterého se zjišťuje, zda máá nastavení</param>
        /// <returns>bool - True = má nějaká nastavení, False = nemá nastavení.</returns>
        public static bool MaUzivatelNastaveni(DBGuid cUzivatel_id)
        {
            // Always passes the current session ID along, whichever user is being queried.
            return cXmlConfig_NewSingl_Proxy.MaUzivatelNastaveni(Session.Current.ID, cUzivatel_id);
        }


        /// <summary>
        /// Vrací datatable s nastavením uživatele nebo defaultním.
        /// </summary>
        /// <param name="cUzivatel_id">Id uživatele pro kterého se zjišťuje nastavení, je-li předáno prázdné guid, tak se vrací defaultní nastavení.</param>
        /// <returns>Datatable s uživatelovým nastavením, je-li předáno prázdné guid, tak se vrací defaultní nastavení.</returns>
        public static DataTable VratNastaveniUzivatele(DBGuid cUzivatel_id)
        {
            if(cUzivatel_id.IsNull)
            {
                // A null user id becomes the empty Guid, which here means the default settings
                // rather than any user.
                cUzivatel_id = (DBGuid)Guid.Empty;
            }
            DataTable result = cXmlConfig_NewSingl_Proxy.VratNastaveniUzivatele(Session.Current.ID, cUzivatel_id);
            return result;
        }

        /// <summary>
        /// Nahradí nastavení vybraného uživatele daným nastavením
        /// </summary>
        /// <param name="dtNastaveni">datatable s novým nastavením</param>
        /// <param name="cUzivatel_id">id uživatele ekterého má být toto nastavení použito</param>
        public static void NahradNastaveniUzivatele(DataTable dtNastaveni, DBGuid cUzivatel_id)
        {
            if(cUzivatel_id.IsNull)
            {
                // As in VratNastaveniUzivatele, a null id targets the default settings stored
                // under the empty Guid.
                cUzivatel_id = (DBGuid)Guid.Empty;
            }
            cXmlConfig_NewSingl_Proxy.NahradNastaveniUzivatele(Session.Current.ID, dtNastaveni, cUzivatel_id);
        }


        /// <summary>
        /// Nahradí nastavení vybraného uživatele jiným nastavením
        /// </summary>
        /// <param name="cUzivatel_id_zdroj">id uživatele zdroje nastavení - uživatele kterého se nastavení použíje</param>
        /// <param name="cUzivatel_id_cil">id uživatele kterému se nastavení nastaví</param>
        public static void NahradNastavUzivateleNastavJinehoUziv(string cUzivatel_id_zdroj, string cUzivatel_id_cil)
        {
            // The string ids are cast to DBGuid here, so a string that is not a valid Guid fails
            // at the cast, before the server call.
            cXmlConfig_NewSingl_Proxy.NahradNastavUzivateleNastavJinehoUziv(Session.Current.ID, (DBGuid)cUzivatel_id_zdroj, (DBGuid)cUzivatel_id_cil);
        }
        

        /// <summary>
        /// Zjistí nastavení uživatele a to stejné nastaví i jinýým uživatelům
        /// </summary>
        /// <param name="ciloviUzivatele">uživatelé kterým se má poslat nastavení</param>
        /// <param name="cUzivatel_id_zdroj">uživatel jehož nastavení se zjistí</param>
        /// <param name="pouzeAlespon1PrihlUzivatelum">předat true v případě, že se nastavení má posílat pouze uživatelům, kteří jsou aspoň jednou přihlášeni v systému.</param>
        /// <param name="cUzivatel_id_prihl">přihlášený uživatel, který pouští metodu. Pokud "pouzeAlespon1PrihlUzivatelum == true", tak by neměl být v hastable ciloviUzivatele (předpokládá se, že nastaveni jsou načtena přes proxy.</param>
        public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniUzivateleUzivatelum(DBGuid cUzivatel_id_zdroj, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, ExceptionCollection exCollection)
        {
            // Only adds the session ID; filtering and per-user errors are handled by the proxy and
            // reported through the returned object and exCollection.
            return cXmlConfig_NewSingl_Proxy.NastaveniUzivateleUzivatelum(cUzivatel_id_zdroj, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, Session.Current.ID, exCollection);
        }


        /// <summary>
        /// Zjistí nastavení z ditatable,  jde o konfiguraci uživatele.
        /// </summary>
        /// <param name="dtNastaveni">datatable s nastavením</param>
        /// <param name="jdeOZmeny">změny false = jde o existující nastavení, true = jde o zcela nové nastavení</param>
        /// <param name="ciloviUzivatele">uživatelé kterým se má poslat nastavení</param>
        /// <param name="pouzeAlespon1PrihlUzivatelum">předat true v případě, že se nastavení má posílat pouze uživatelům, kteří jsou aspoň jednou přihlášeni v systému.</param>
        /// <param name="cUzivatel_id_prihl">přihlášený uživatel, který pouští metodu. Pokud "pouzeAlespon1PrihlUzivatelum == true", tak by neměl být v hastable ciloviUzivatele (předpokládá se, že nastaveni jsou načtena přes proxy.</param>
        public static NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniZeSouboruUzivatelum(DataTable dtNastaveni, bool jdeOZmeny, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum,  DBGuid cUzivatel_id_prihl, ExceptionCollection exCollection)
        {
            return cXmlConfig_NewSingl_Proxy.NastaveniZeSouboruUzivatelum(dtNastaveni, jdeOZmeny, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum,  cUzivatel_id_prihl, Session.Current.ID, exCollection);
        }

        /// <summary>
        /// Provede karkétní nastavení vybraným uživatelům.
        /// </summary>
        /// <param name="nastaveniUser">Nastavení jde základě klíče do nastavení uživatele.</param>
        /// <param name="nastaveniUserMachine">Nastavení jde základě klíče do nastavení uživatele a počítače.</param>
        /// <param name="ciloviUzivatele">uživatelé kterým se má poslat nastavení</param>
        /// <param name="pouzeAlespon1PrihlUzivatelum">předat true v případě, že se nastavení má posílat pouze uživatelům, kteří jsou aspoň jednou přihlášeni v systému.</param>
        /// <param name="cUzivatel_id_prihl">přihlášený uživatel, který pouští metodu. Pokud "pouzeAlespon1PrihlUzivatelum == true", tak by neměl být v hastable ciloviUzivatele (předpokládá se, že nastaveni jsou načtena přes proxy.</param>
        public static NH_Bool_DataTable_String_Int_ExceptionCollection ProvedKonkretniNastaveniUzivatelum(Hashtable nastaveniUser, Hashtable nastaveniUserMachine, Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, ExceptionCollection exCollection)
        {
            return cXmlConfig_NewSingl_Proxy.ProvedKonkretniNastaveniUzivatelum(nastaveniUser, nastaveniUserMachine, ciloviUzivatele, pouzeAlespon1PrihlUzivatelum, cUzivatel_id_prihl, Session.Current.ID, exCollection);
        }

        /// <summary>
        /// Smaže konkretní nastavení podle tabulky předané jako parametr! (tarbulka bude buď nastavení uživatele nebo jeho nastavení pro specifický stroj!) => je nutné předat row state DataRowState.Deleted !!!
        /// </summary>
        /// <param name="deleted">Tabulka se smazanými řádky.</param>
        public static void SmazNastaveni(DataTable deleted)
        {
            // The server deletes first, then the local cache drops the same rows. The rows must be
            // in the Deleted state for both steps to find them.
            cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, deleted);
            cXmlConfigClientCache.SmazKonkretniNastaveniZCache(deleted);
        }

        /// <summary>
        /// Smaže jen jedno nastavení uživatele
        /// </summary>
        /// <param name="cUzivatel_id">uživatel kterému se má nastavení smazat</param>
        public static void SmazNastaveniUzivatele(DBGuid cUzivatel_id)
        {
            // The local cache only holds the session user's settings, so it is cleared only when
            // that user is the target.
            cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, cUzivatel_id);
            //smaže cache pokud se jedná o uživatele
            if((cUzivatel_id == Session.Current.CUzivatel_id).IsTrue)
            {
                // The whole cache is dropped, including application settings, and is loaded again
                // on the next read.
                cXmlConfigClientCache.SmazCache();
            }
        }

        /// <summary>
        /// Smaže jen jedno konkrétní nastavení uživatele
        /// </summary>
        /// <param name="kod">kód nastavení</param>
        /// <param name="cUzivatel_id">uživatel kterému se má nastavení smazat</param>
        public static void SmazKonkrNastavUzivatele(string kod, DBGuid cUzivatel_id)
        {
            // The rows the server returns are the ones removed from the local cache, so the cache
            // drops exactly what the server deleted.
            DataTable dt = cXmlConfig_NewSingl_Proxy.SmazNastaveni(Session.Current.ID, cUzivatel_id, kod);
            //smaže cache pokud se jedná o uživatele
            if((cUzivatel_id == Session.Current.CUzivatel_id).IsTrue)
            {
                // IsTrue is used because comparing two DBGuids gives a DBBool, and a null
                // comparison must count as false.
                cXmlConfigClientCache.SmazKonkretniNastaveniZCache(dt);
            }
        }


        #region promenne pro ochranu proti vicenasobnemu zatezovani serveru

        /// <summary>
        /// Počet pokusu o načtení, po dosažení určitého počtu pokusů dojde k zablokování další pokusu.
        /// </summary>
        private static int pocPokusuNacteni = 0;

        /// <summary>
        /// Příznak indikuje, že bylo odstartováno načtení (ochrana proti nekonečné smyčce).
        /// </summary>
        private static bool zacalJsemNacitat = false;

        #endregion


        /// <summary>
        /// Cleared together with zacalJsemNacitat when the user cache is dropped.
        /// </summary>
        private static string pro_cUzivatel_id = null;

    }


    /// <summary>
    /// Slouží k zaveládání polí (name, value) do klienstké strany kvůli efektivnějšímu volání proxy metody.
    /// </summary>
    public class PoleProSetProperty
    {
        // na name je 0 a na value 1 v poli!
        private System.Collections.ArrayList poleProSetProperty = new System.Collections.ArrayList();


        /// <summary>
        /// Konstruktor.
        /// </summary>
        public PoleProSetProperty() {}

        /// <summary>
        /// Vymaže pole ze vstupními paramenety pro SetProperty.
        /// </summary>
        public void VynulujPoleProSetProperty()
        {
            // Lets one instance be reused for the next batch without building a new one.
            poleProSetProperty.Clear();
        }

        /// <summary>
        /// Přidá nové pole do pole s polemi.
        /// </summary>
        /// <param name="fullNodePath">cesta nodu</param>
        /// <param name="newText">nové nastavení</param>
        public void PridejDoPoleProSetProperty(string fullNodePath, string newText)
        {
            // Each pair is stored as a two-item array: index 0 is the path, index 1 is the text.
            string[] p = new string[2];
            p[0] = fullNodePath;
            p[1] = newText;
            poleProSetProperty.Add(p);
        }

        /// <summary>
        /// Převede vnitřní pole do formy pole do pole pro danou proxy metodu.
        /// </summary>
        public object[] VratPoleProSetProperty()
        {
            // Both output arrays have the same length and order, which matches the pairing the
            // string[][] SetProperty overload checks for.
            string[] nodePath = new string[poleProSetProperty.Count];
            string[] text = new string[poleProSetProperty.Count];

            int i = 0;
            foreach (object o in poleProSetProperty)
            {
                string[] p = (string[])o;
                nodePath[i] = p[0];
                text[i] = p[1];
                i++;
            }

            // Element 0 is the path array and element 1 is the text array, ready to be passed as
            // the proxy call's two arguments.
            return new object[] { nodePath, text };
        }
    }


	/// <summary>
	/// Slouží k nstavení property ve vlákně pro uživatele.
	/// </summary>
	internal class zapisNastaveniVThreadu
	{
        /// <summary>
        /// Slouží k nstavení property ve vlákně pro uživatele.
        /// </summary>
        public zapisNastaveniVThreadu()
        {}

		/// <summary>
		/// Zapíše nastavení do aplikačního serveru.
		/// </summary>
		public void VrazTamNastaveni()
		{
            try
            {
                // Locking on the cache type keeps this flush from running at the same time as
                // other code that locks the same type.
                lock (typeof(cXmlConfigClientCache))
                {
                    // Both buckets are flushed: application settings under the empty Guid, then
                    // the current user's.
                    string[] nad = new string[] { Guid.Empty.ToString(), Session.Current.CUzivatel_id.ToString().ToLower() };
                    foreach (string sUzivatel_id in nad)
                    {
                        DataTable dtNastaveni = cXmlConfigClientCache.GetDV(sUzivatel_id).Table;

                        // Only added and modified rows go to the server. Deleted rows are sent
                        // through SmazNastaveni instead.
                        if (dtNastaveni != null && dtNastaveni.GetChanges() != null && dtNastaveni.GetChanges().Rows.Count > 0)
                        {
                            cXmlConfig_NewSingl_Proxy.UlozNastaveniUzivatele(Session.Current.ID, dtNastaveni.GetChanges(DataRowState.Added), dtNastaveni.GetChanges(DataRowState.Modified));
                        }
                        // Marks the rows as saved so the next flush does not send them again. It
                        // also runs when there was nothing to send.
                        dtNastaveni.AcceptChanges();
                    }
                }
            }
            catch(Exception ex)
            {
                // On the client, the error is shown to the user and the thread continues. Anywhere
                // else it is thrown again to the caller.
                if(Session.IsClient)
                {
                    CYVETOError.UserErrors(ex);
                }
                else
                {
                    throw;
                }
            }
		}
	}
}
