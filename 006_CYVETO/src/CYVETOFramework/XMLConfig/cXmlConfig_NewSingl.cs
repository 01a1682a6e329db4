/*
 * Reads, writes, copies and deletes per-user configuration rows held in the cXmlConfig table. Each
 * row is keyed by user GUID, an optional pcname and a backslash-separated kod path, and the
 * default user is stored under the empty GUID. Lookups build WHERE fragments for
 * cBaseDataCommunication.VratTabulkuZSQL, with apostrophes doubled by textDoSql, and writes go row
 * by row through cXmlConfig_New.ServerSave, ServerLoad and ServerHardDelete. The bulk methods loop
 * over a Hashtable of target users, pass each one to the replace or save methods, and collect
 * per-user failures instead of stopping. PrevedStaryConfigDoDB imports AvConfig.xml by walking its
 * UserArea element recursively into rows, while the static duplicitniHlasky list, shared by every
 * call, throttles duplicate-key error reports.
 */
using System;
using System.Data;
using System.Xml;
using System.Security;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework.XMLConfig
{
    /// <summary>
    /// Summary description for cXMLConfig_NewSingl.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    class cXmlConfig_NewSingl : cBaseForSingl
    {
        /// <summary>
        /// Holds the codes already reported as duplicate-key failures and is shared by all calls
        /// because it is static. The first failure for a code raises OnlyErrorLogException, and
        /// later failures for the same code are swallowed. Once it reaches 10000 entries it is
        /// emptied, so a code can be reported again after that.
        /// </summary>
        private static System.Collections.Generic.List<string> duplicitniHlasky = new System.Collections.Generic.List<string>();

        public cXmlConfig_NewSingl()
        {
        }

        /// <summary>
        /// zdvoji apostrofy v hodnote vkladane do SQL
        /// </summary>
        /// <param name="hodnota"></param>
        /// <returns></returns>
        private static string textDoSql(object hodnota)
        {
            // Convert.ToString turns the value, a DBGuid included, into text, and doubling each
            // apostrophe keeps it inside a quoted SQL literal: O'Neil becomes O''Neil. Every
            // filter in this class passes through it.
            return Convert.ToString(hodnota).Replace("'", "''");
        }

        /// <summary>
        /// vrati nastaveni setrizene podle uzivatele (debugging)
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <returns></returns>
        [MethodSingl]
        public DataTable VratNastaveniUzivatele(DBGuid sId, DBGuid cUzivatel_id)
        {
            string whereSLADBASESqlPart = string.Format(" cUzivatel_id='{0}' ", textDoSql(cUzivatel_id));
            DataTable returnTableSetting = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, whereSLADBASESqlPart);
            return returnTableSetting;
        }

        /// <summary>
        /// vrati nastaveni default uzivatele (debugging)
        /// </summary>
        /// <param name="sId"></param>
        /// <returns></returns>
        [MethodSingl]
        public DataTable VratNastaveniDefaultUzivatele(DBGuid sId)
        {
            // The default user's rows are stored with cUzivatel_id equal to the empty GUID, the
            // same value zalozUzivatele maps DefaultUser to.
            return VratNastaveniUzivatele(sId, Guid.Empty.ToString());
        }

        /// <summary>
        /// Zapsani zmen v nastaveni uzivatele
        /// ulozi nastaveni uzivatele podle id a pcname
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="dtNastaveni"></param>
        [MethodSingl]
        public void UlozNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni)
        {
            // A null or empty table does nothing, and the three-argument overload is then not
            // called.
            if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
            {
                DataTable vlozene = null;
                DataTable zmenene = null;
                DataTable tabLoad = null;

                foreach (DataRow dr in dtNastaveni.Rows)
                {
                    // Looks up an existing row with the same user, pcname and kod. An empty pcname
                    // is matched with is null rather than with an empty string, so a row for
                    // machine PC1 gives pcname='PC1' and a row with no machine gives pcname is
                    // null.
                    tabLoad = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, string.Format(" cUzivatel_id='{0}' and pcname{1} and kod='{2}' ", textDoSql(dr["cUzivatel_id"].ToString()), string.IsNullOrEmpty(dr["pcname"].ToString()) ? " is null" : "='" + textDoSql(dr["pcname"].ToString()) + "'", textDoSql(dr["kod"].ToString())));
                    if (vlozene == null)
                    {
                        // The first lookup result supplies the schema for both split tables, so
                        // they carry the database columns rather than the caller's; ImportRow then
                        // copies the caller's values into the columns with matching names.
                        vlozene = tabLoad.Clone();
                        zmenene = tabLoad.Clone();
                    }

                    if (tabLoad.Rows.Count > 0)
                    {
                        // Writing the found id back into the caller's row also changes dtNastaveni
                        // itself; the update path of the three-argument overload reads this id to
                        // load the existing record.
                        dr["id"] = tabLoad.Rows[0]["id"];

                        zmenene.ImportRow(dr);
                    }
                    else
                    {
                        // Clearing the id marks the row as new, even when the caller sent an id,
                        // so it goes down the insert branch.
                        dr["id"] = DBNull.Value;
                        vlozene.ImportRow(dr);
                    }
                }

                // Runs only after the whole table is split, so every lookup happens before any
                // write.
                UlozNastaveniUzivatele(sId, vlozene, zmenene);
            }
        }

        /// <summary>
        /// Zapsani zmen v nastaveni uzivatele
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="vlozene"></param>
        /// <param name="zmenene"></param>
        [MethodSingl]
        public void UlozNastaveniUzivatele(DBGuid sId, DataTable vlozene, DataTable zmenene)
        {
            // When AvTrace.BezimBezDatabaze is true the method writes nothing and both tables are
            // ignored.
            if (!AvTrace.BezimBezDatabaze)
            {
                if (vlozene != null)
                {
                    foreach (DataRow dr in vlozene.Rows)
                    {
                        // Each inserted row builds a fresh object from cUzivatel_id, kod, hodnota
                        // and pcName only; any id column in the row is not used.
                        cXmlConfig_New objVlozeny = new cXmlConfig_New(sId);
                        objVlozeny.CUzivatel_id = dr["cUzivatel_id"].ToString();
                        objVlozeny.Kod = dr["kod"].ToString();
                        objVlozeny.Hodnota = dr["hodnota"].ToString();
                        objVlozeny.Pcname = dr["pcName"].ToString();
                        try
                        {
                            objVlozeny.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException r)
                        {
                            // Only a SQL error whose message names the unique index on user, kod
                            // and pcname is handled here. Any other SQL error propagates and stops
                            // the remaining rows.
                            if (r.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;

                            if (duplicitniHlasky.Count >= 10000) duplicitniHlasky.Clear();
                            // The throw below ends the loop, so a newly reported duplicate also
                            // skips the rows after it. A code already in the list is skipped
                            // silently and the loop continues.
                            if (!duplicitniHlasky.Contains(objVlozeny.Kod.ToString()))
                            {
                                duplicitniHlasky.Add(objVlozeny.Kod.ToString());
                                throw new OnlyErrorLogException("UlozNastaveniUzivatele: cXmlConfig_New: INSERT: key: " + objVlozeny.Kod.ToString() + " value: " + objVlozeny.Hodnota.ToString());
                            }
                        }
                    }
                }
                if (zmenene != null)
                {
                    foreach (DataRow dr in zmenene.Rows)
                    {
                        cXmlConfig_New objZmeneny = new cXmlConfig_New(sId);
                        // A row that reaches the update table without an id, which can happen when
                        // a caller passes its own table, is saved as a new record built from its
                        // key columns.
                        if (string.IsNullOrEmpty(dr["id"].ToString()))
                        {
                            //pokud se vlozi nove, nejde to zmenit a objekt je stale novy
                            objZmeneny.CUzivatel_id = dr["cUzivatel_id"].ToString();
                            objZmeneny.Kod = dr["kod"].ToString();
                            objZmeneny.Pcname = dr["pcName"].ToString();
                        }
                        else
                        {
                            // Loading by id first keeps the stored record's other fields, so only
                            // hodnota is replaced.
                            objZmeneny.ServerLoad(dr["id"].ToString());
                        }
                        objZmeneny.Hodnota = dr["hodnota"].ToString();
                        try
                        {
                            objZmeneny.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException s)
                        {
                            // Handles duplicates the same way as the insert loop, but the log text
                            // says UPDATE.
                            if (s.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;

                            if (duplicitniHlasky.Count >= 10000) duplicitniHlasky.Clear();
                            if (!duplicitniHlasky.Contains(objZmeneny.Kod.ToString()))
                            {
                                duplicitniHlasky.Add(objZmeneny.Kod.ToString());
                                throw new OnlyErrorLogException("UlozNastaveniUzivatele: cXmlConfig_New: UPDATE: key: " + objZmeneny.Kod.ToString() + " value: " + objZmeneny.Hodnota.ToString());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// vrati ze serveru seznam nastaveni uzivatele podle uzivatele a kodu nastaveni
        /// pokud ma pcName, hleda podle toho
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <param name="FullNodePath"></param>
        /// <returns></returns>
        [MethodSingl]
        public DataTable VratSeznamNastaveni(DBGuid sId, string cUzivatel_id, string FullNodePath)
        {
            // Matches every pcname for that user and exact kod, so the result can hold the
            // machine-independent row plus one row per machine.
            string whereSLADBASESqlPart = string.Format(" cUzivatel_id='{0}' and kod='{1}' ", textDoSql(cUzivatel_id), textDoSql(FullNodePath));
            DataTable returnTableSetting = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, whereSLADBASESqlPart);
            return returnTableSetting;
        }

        /// <summary>
        /// vrati nastaveni uzivatele podle kodu vcetne podrizenych
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <param name="FullNodePath"></param>
        /// <returns></returns>
        public DataTable VratSeznamNastaveniSPodrizenyma(DBGuid sId, string cUzivatel_id, string FullNodePath)
        {
            // Presna shoda vrati uzel sam, shodny zacatek s oddelovacem vrati podrizene uzly. Bez
            // like, takze znaky %, _ a [ v kodu se berou doslova.
            string whereSLADBASESqlPart = string.Format(" cUzivatel_id='{0}' and (kod='{1}' or left(kod, {2})='{1}\\') ", textDoSql(cUzivatel_id), textDoSql(FullNodePath), FullNodePath.Length + 1);
            // For FullNodePath A\B the length is 3, so left(kod, 4)='A\B\' matches A\B\C and
            // A\B\C\D but not A\BC. The length is taken from the unescaped path, which still fits
            // because a doubled apostrophe in the SQL literal stands for one character.
            DataTable returnTableSetting = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, whereSLADBASESqlPart);
            return returnTableSetting;
        }

        /// <summary>
        /// vrati GUID zaznamu nastaveni podle uzivatele, pcName a kod nastaveni
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <param name="pcname"></param>
        /// <param name="kod"></param>
        /// <returns></returns>
        [MethodSingl]
        public DBGuid VratIDZaznamu(DBGuid sId, string cUzivatel_id, string pcname, string kod)
        {
            // Stays the DBGuid made from a null string when no row matches. If several rows match,
            // only the first one's id is returned.
            DBGuid nalezenoID = (DBGuid)(string)null;

            // Uses the same key filter as the lookup in UlozNastaveniUzivatele, including is null
            // for an empty pcname.
            DataTable tabLoad = cBaseDataCommunication.VratTabulkuZSQL("cXmlConfig", sId, string.Format(" cUzivatel_id='{0}' and pcname{1} and kod='{2}' ", textDoSql(cUzivatel_id), string.IsNullOrEmpty(pcname) ? " is null" : "='" + textDoSql(pcname) + "'", textDoSql(kod)));
            if (tabLoad.Rows.Count > 0)
            {
                nalezenoID = tabLoad.Rows[0]["id"].ToString();
            }

            return nalezenoID;
        }

        /// <summary>
        /// Smaze zaznam nastaveni
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="deleted"></param>
        [MethodSingl]
        public void SmazNastaveni(DBGuid sId, DataTable deleted)
        {
            if (!AvTrace.BezimBezDatabaze)
            {
                // Each row is loaded by its id before ServerHardDelete, so only the id column of
                // the passed table matters; nothing happens when AvTrace.BezimBezDatabaze is true.
                foreach (DataRow dr in deleted.Rows)
                {
                    cXmlConfig_New objDelete = new cXmlConfig_New(sId);
                    objDelete.ServerLoad(dr["id"].ToString());
                    objDelete.ServerHardDelete(objDelete.ID);
                }
            }
        }

        /// <summary>
        /// Smaze konkretniho uzivatele
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        [MethodSingl]
        public void SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id)
        {
            // A null user is turned into the empty GUID, so passing null clears the default user's
            // settings.
            if (cUzivatel_id.IsNull) cUzivatel_id = (DBGuid)Guid.Empty;

            System.Collections.Hashtable parameters = new System.Collections.Hashtable();
            parameters.Add("cUzivatel_id", cUzivatel_id.ToGuid());
            // The removal is handed to the stored procedure dsp_cXmlConfig_delete, with the user
            // GUID as its only parameter. Unlike the row-based overload, this runs even when
            // AvTrace.BezimBezDatabaze is true.
            cBaseDataCommunication.SpustSQLProceduru((string)null, "dsp_cXmlConfig_delete", sId, (string)null, parameters);
        }

        /// <summary>
        /// Smaze konkretni nastaveni uzivatele vcetne podrizenych
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <param name="kod"></param>
        /// <returns></returns>
        [MethodSingl]
        public DataTable SmazNastaveni(DBGuid sId, DBGuid cUzivatel_id, string kod)
        {
            if (cUzivatel_id.IsNull) cUzivatel_id = (DBGuid)Guid.Empty;

            // The node and all its descendants are read first and then deleted one by one. The
            // returned table is that read, so the caller gets the rows that were removed.
            DataTable tabLoad = VratSeznamNastaveniSPodrizenyma(sId, cUzivatel_id.ToString(), kod);
            SmazNastaveni(sId, tabLoad);
            return tabLoad;
        }

        /// <summary>
        /// Kontroluje jestli ma konkretni uzivatel aspon jedno nastaveni ulozene v XMLConfig tabulce
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id"></param>
        /// <returns></returns>
        [MethodSingl]
        public bool MaUzivatelNastaveni(DBGuid sId, DBGuid cUzivatel_id)
        {
            if (cUzivatel_id.IsNull) cUzivatel_id = (DBGuid)Guid.Empty;

            // Any row at all counts, whatever its pcname or kod.
            DataTable dtUzivatelNastaveni = VratNastaveniUzivatele(sId, cUzivatel_id);
            return dtUzivatelNastaveni != null && dtUzivatelNastaveni.Rows.Count > 0;
        }

        /// <summary>
        /// Doplni do tabulky nastaveni sloupce
        /// </summary>
        /// <param name="dtNastaveni"></param>
        private void doplnSloupce(DataTable dtNastaveni)
        {
            // A null table is left alone. Otherwise the id and cUzivatel_id columns exist
            // afterwards and are DBNull in every row, so callers can stamp the target user and no
            // row keeps an id from another record.
            if (dtNastaveni != null)
            {
                //id nejspis nebude pouzito, ale pro jistotu vynulujeme, pokud bude pouzito
                if (dtNastaveni.Columns.Contains("id"))
                {
                    foreach (DataRow dr in dtNastaveni.Rows)
                    {
                        dr["id"] = DBNull.Value;
                    }
                }
                else
                {
                    // The column is added as Guid, and DataTable fills the existing rows with
                    // DBNull.
                    dtNastaveni.Columns.Add("id", typeof(Guid));
                }

                if (dtNastaveni.Columns.Contains("cUzivatel_id"))
                {
                    foreach (DataRow dr in dtNastaveni.Rows)
                    {
                        dr["cUzivatel_id"] = DBNull.Value;
                    }
                }
                else
                {
                    dtNastaveni.Columns.Add("cUzivatel_id", typeof(Guid));
                }
            }
        }

        /// <summary>
        /// Zkopiruje nastaveni jednoho uzivatele jinemu uzivateli. Puvodni nastaveni smaze
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="cUzivatel_id_zdroj">Uzivatel, od ktereho se vezme konfigurace</param>
        /// <param name="cUzivatel_id_cil">Uzivatel, ktery se nahradi</param>
        [MethodSingl]
        public void NahradNastavUzivateleNastavJinehoUziv(DBGuid sId, DBGuid cUzivatel_id_zdroj, DBGuid cUzivatel_id_cil)
        {
            // Null users become the empty GUID, so null as source or target means the default
            // user.
            if (cUzivatel_id_zdroj.IsNull) cUzivatel_id_zdroj = (DBGuid)Guid.Empty;
            if (cUzivatel_id_cil.IsNull) cUzivatel_id_cil = (DBGuid)Guid.Empty;

            // The source is read before the target is cleared, so copying a user onto itself
            // rewrites the same rows instead of losing them.
            DataTable dtNastaveni = VratNastaveniUzivatele(sId, cUzivatel_id_zdroj);
            if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
            {
                foreach (DataRow dr in dtNastaveni.Rows)
                {
                    // Rows are retargeted only in memory. Their old ids stay in the table, but the
                    // insert path of UlozNastaveniUzivatele ignores them.
                    dr["cUzivatel_id"] = cUzivatel_id_cil.ToGuid();
                }
            }

            // The target is cleared even when the source has no settings, which leaves the target
            // empty. Saving with the second table null sends every row down the insert path, which
            // fits because the target was just emptied.
            SmazNastaveni(sId, cUzivatel_id_cil);
            if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
            {
                UlozNastaveniUzivatele(sId, dtNastaveni, null);
            }
        }

        /// <summary>
        /// Nastaveni konkretnimu uzivateli. Nejdrive se smaze nastaveni tohoto uzivatele, pak se uzivateli priradi nova nastaveni z dodaneho DataTable
        /// </summary>
        /// <param name="sId"></param>
        /// <param name="dtNastaveni"></param>
        /// <param name="cUzivatel_id"></param>
        [MethodSingl]
        public void NahradNastaveniUzivatele(DBGuid sId, DataTable dtNastaveni, DBGuid cUzivatel_id)
        {
            if (cUzivatel_id.IsNull) cUzivatel_id = (DBGuid)Guid.Empty;

            // doplnSloupce runs before the user is stamped, so a table without cUzivatel_id or id
            // columns still works and any ids it carries are dropped.
            doplnSloupce(dtNastaveni);

            if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
            {
                foreach (DataRow dr in dtNastaveni.Rows)
                {
                    dr["cUzivatel_id"] = cUzivatel_id.ToGuid();
                }
            }

            // Follows the same delete-then-insert order as NahradNastavUzivateleNastavJinehoUziv.
            SmazNastaveni(sId, cUzivatel_id);
            if (dtNastaveni != null && dtNastaveni.Rows.Count > 0)
            {
                UlozNastaveniUzivatele(sId, dtNastaveni, null);
            }
        }

        /// <param name="cUzivatel_id_zdroj"></param>
        /// <param name="ciloviUzivatele">klic - GUID uzivatele, hodnota - popis uzivatele</param>
        /// <param name="sId"></param>
        /// <returns>dtResult - popisy uspesne zpracovanych uzivatelu, ExCollection - neuspesne, Boolean/nalezeno - byl aktualni uzivatel mezi cil.uziv.?, Int32/PocetUspesnych mezi cil.uziv.</returns>
        [MethodSingl]
        public TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniUzivateleUzivatelum(DBGuid cUzivatel_id_zdroj, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {
            // Copies the source user's settings onto each target in ciloviUzivatele, whose keys
            // are user GUID strings and whose values are descriptions. With
            // pouzeAlespon1PrihlUzivatelum set, only targets that already have at least one
            // setting are touched; the others are skipped without being listed or counted. A
            // failure for one target is wrapped in HromadnaZmenaException with its description,
            // added to exCollection, and the loop moves on.
            if (cUzivatel_id_zdroj.IsNull) cUzivatel_id_zdroj = (DBGuid)Guid.Empty;

            Boolean zarazenNalezen = false;
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(" ");
            Int32 pocetUspesnych = 0;
            string hlaska = "";
            int i = 1;
            // Hashtable order is unspecified, so targets, dtResult rows and hlaska lines come in
            // no set order.
            foreach (System.Collections.DictionaryEntry de in ciloviUzivatele)
            {
                try
                {
                    bool proved = false;

                    if (pouzeAlespon1PrihlUzivatelum && MaUzivatelNastaveni(sId, (DBGuid)de.Key.ToString()))
                    {
                        proved = true;
                    }

                    // Example: with three targets and the filter on, where one target has no
                    // settings and one throws during the copy, PocetUspesnych is 1, dtResult has
                    // one row and exCollection gains one entry.
                    if (proved || !pouzeAlespon1PrihlUzivatelum)
                    {
                        NahradNastavUzivateleNastavJinehoUziv(sId, cUzivatel_id_zdroj, (DBGuid)de.Key.ToString());

                        // A target is counted only after NahradNastavUzivateleNastavJinehoUziv
                        // returns, so a target that throws is not counted.
                        pocetUspesnych++;
                        // Compared as lower-case text, so GUID strings that differ only in case
                        // still match the logged-in user.
                        if (de.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower()) zarazenNalezen = true;

                        DataRow dr = dtResult.NewRow();
                        dr[" "] = de.Value.ToString();
                        dtResult.Rows.Add(dr);
                        hlaska += de.Value.ToString() + "\r\n";
                    }
                }
                catch (Exception ee)
                {
                    HromadnaZmenaException hromadnaZmenaException = new HromadnaZmenaException(de.Value.ToString(), ee, sId);
                    exCollection.Add(hromadnaZmenaException);
                }
                i++;
            }

            // Returns the same exCollection that was passed in, now holding the new entries,
            // together with the one-column dtResult (its column is named with a single space) and
            // hlaska, which holds the same descriptions separated by CR LF.
            return new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection() { Nalezeno = zarazenNalezen, DtResult = dtResult, ExCollection = exCollection, Hlaska = hlaska, PocetUspesnych = pocetUspesnych };
        }

        /// <param name="dtNastaveni">nastaveni</param>
        /// <param name="ciloviUzivatele">klic - GUID uzivatele, hodnota - popis uzivatele</param>
        /// <param name="sId"></param>
        /// <returns>dtResult - popisy uspesne zpracovanych uzivatelu, ExCollection - neuspesne, Boolean - byl aktualni uzivatel mezi cil.uziv.?, Int32 - PocetUspesnych mezi cil.uziv.</returns>
        [MethodSingl]
        public TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection NastaveniZeSouboruUzivatelum(DataTable dtNastaveni, bool jdeOZmeny, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {
            // Writes one supplied table to each target user. With jdeOZmeny the rows are merged
            // through the two-argument UlozNastaveniUzivatele, which updates matching keys and
            // inserts the rest; otherwise NahradNastaveniUzivatele clears the user first and
            // inserts every row. Filtering, counting and error collection work as in
            // NastaveniUzivateleUzivatelum.
            Boolean zarazenNalezen = false;
            int i = 1;
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(" ");
            Int32 pocetUspesnych = 0;
            string hlaska = "";
            // Runs once up front so that the cUzivatel_id column exists before the per-user
            // stamping below.
            doplnSloupce(dtNastaveni);

            foreach (System.Collections.DictionaryEntry de in ciloviUzivatele)
            {
                try
                {
                    // The same dtNastaveni is reused for every target. Each pass overwrites
                    // cUzivatel_id, and in the merge branch the lookup also rewrites id, so
                    // nothing from the previous user remains. This stamping happens before the
                    // filter check, even for users who are then skipped.
                    foreach (DataRow dr in dtNastaveni.Rows)
                    {
                        dr["cUzivatel_id"] = de.Key.ToString();
                    }

                    bool proved = false;

                    if (pouzeAlespon1PrihlUzivatelum && MaUzivatelNastaveni(sId, (DBGuid)de.Key.ToString()))
                    {
                        proved = true;
                    }

                    if (proved || !pouzeAlespon1PrihlUzivatelum)
                    {
                        if (jdeOZmeny)
                        {
                            UlozNastaveniUzivatele(sId, dtNastaveni);
                        }
                        else
                        {
                            NahradNastaveniUzivatele(sId, dtNastaveni, (DBGuid)de.Key.ToString());
                        }

                        pocetUspesnych++;
                        if (de.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower()) zarazenNalezen = true;

                        DataRow dr = dtResult.NewRow();
                        dr[" "] = de.Value.ToString();
                        dtResult.Rows.Add(dr);
                        hlaska += de.Value.ToString() + "\r\n";
                    }
                }
                catch (Exception ee)
                {
                    HromadnaZmenaException hromadnaZmenaException = new HromadnaZmenaException(de.Value.ToString(), ee, sId);
                    exCollection.Add(hromadnaZmenaException);
                }
                i++;
            }

            return new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection() { Nalezeno = zarazenNalezen, DtResult = dtResult, ExCollection = exCollection, Hlaska = hlaska, PocetUspesnych = pocetUspesnych };
        }

        /// <param name="nastaveniUser">klic - kod nastaveni, hodnota - hodnota nastaveni uzivatele</param>
        /// <param name="nastaveniUserMachine">klic - kod nastaveni na konkretnim vstupu, hodnota - hodnota nastaveni uzivatele na konkretnim vstupu</param>
        /// <param name="ciloviUzivatele">klic - GUID uzivatele, hodnota - popis uzivatele</param>
        /// <param name="sId"></param>
        /// <returns>dtResult - popisy uspesne zpracovanych uzivatelu, ExCollection - neuspesne, Boolean/nalezeno - byl aktualni uzivatel mezi cil.uziv.?, Int32/PocetUspesnych mezi cil.uziv.</returns>
        [MethodSingl]
        public TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection ProvedKonkretniNastaveniUzivatelum(System.Collections.Hashtable nastaveniUser, System.Collections.Hashtable nastaveniUserMachine, System.Collections.Hashtable ciloviUzivatele, bool pouzeAlespon1PrihlUzivatelum, DBGuid cUzivatel_id_prihl, DBGuid sId, ExceptionCollection exCollection)
        {
            // Applies single settings to each target user. Entries in nastaveniUser become
            // machine-independent rows, entries in nastaveniUserMachine overwrite the values the
            // user already has on specific machines, and the built rows are merged through the
            // two-argument UlozNastaveniUzivatele.
            Boolean zarazenNalezen = false;
            DataTable dtCil = null;
            int i = 1;
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(" ");
            Int32 pocetUspesnych = 0;
            string hlaska = "";
            // Fetched only once, for its cXmlConfig column layout; its rows are cleared for every
            // target before new ones are added.
            DataTable tempTable = VratNastaveniDefaultUzivatele(sId);

            foreach (System.Collections.DictionaryEntry u in ciloviUzivatele)
            {
                try
                {
                    bool proved = false;

                    if (pouzeAlespon1PrihlUzivatelum && MaUzivatelNastaveni(sId, (DBGuid)u.Key.ToString()))
                    {
                        proved = true;
                    }

                    if (proved || !pouzeAlespon1PrihlUzivatelum)
                    {
                        tempTable.Rows.Clear();
                        if (nastaveniUser != null)
                        {
                            foreach (System.Collections.DictionaryEntry d in nastaveniUser)
                            {
                                //load z datatable user nastaveni
                                DataRow rr1 = tempTable.NewRow();
                                // No pcname and no id are set, so the lookup during the save
                                // matches pcname is null and either updates the user's existing
                                // machine-independent row or inserts a new one.
                                rr1["cUzivatel_id"] = u.Key.ToString();
                                rr1["kod"] = d.Key.ToString();
                                rr1["hodnota"] = d.Value.ToString();
                                tempTable.Rows.Add(rr1);
                            }
                        }
                        if (nastaveniUserMachine != null)
                        {
                            foreach (System.Collections.DictionaryEntry userMachine in nastaveniUserMachine)
                            {
                                //load z datatable user + machine nastaveni
                                dtCil = VratSeznamNastaveni(sId, u.Key.ToString(), userMachine.Key.ToString());
                                if (dtCil != null && dtCil.Rows.Count > 0)
                                {
                                    foreach (DataRow dr in dtCil.Rows)
                                    {
                                        if (!string.IsNullOrEmpty(dr["pcname"].ToString()))
                                        {
                                            DataRow rr = tempTable.NewRow();
                                            rr["id"] = dr["id"].ToString();
                                            rr["cUzivatel_id"] = u.Key.ToString();
                                            rr["pcname"] = dr["pcname"].ToString();
                                            rr["kod"] = userMachine.Key.ToString();
                                            rr["hodnota"] = userMachine.Value.ToString();
                                            tempTable.Rows.Add(rr);
                                        }
                                    }
                                }
                            }
                        }

                        // pocetUspesnych counts only users for whom at least one row was built.
                        // The lines below list every processed user, so dtResult and hlaska can
                        // hold more entries than the count.
                        if (tempTable.Rows.Count > 0)
                        {
                            UlozNastaveniUzivatele(sId, tempTable);
                            pocetUspesnych++;
                        }

                        //nalezen prihlaseny uzivatel?
                        if (u.Key.ToString().ToLower() == cUzivatel_id_prihl.ToString().ToLower()) zarazenNalezen = true;

                        DataRow dr2 = dtResult.NewRow();
                        dr2[" "] = u.Value.ToString();
                        dtResult.Rows.Add(dr2);
                        hlaska += u.Value.ToString() + "\r\n";
                    }
                }
                catch (Exception ee)
                {
                    HromadnaZmenaException hromadnaZmenaException = new HromadnaZmenaException(u.Value.ToString(), ee, sId);
                    exCollection.Add(hromadnaZmenaException);
                }
                i++;
            }

            return new TransparentProxy.NH_Bool_DataTable_String_Int_ExceptionCollection() { Nalezeno = zarazenNalezen, DtResult = dtResult, ExCollection = exCollection, Hlaska = hlaska, PocetUspesnych = pocetUspesnych };
        }

        /// <summary>
        /// Prevede Stary config do databaze
        /// </summary>
        [MethodSingl]
        public void PrevedStaryConfigDoDB(DBGuid sId)
        {
            string appName = null;
            // The source is AvConfig.xml in the directory returned by SharedFramework.GetAppPath.
            // If the file is absent, nothing is deleted or imported.
            string applicationPath = SharedFramework.GetAppPath();
            if (appName == null)
                appName = applicationPath + "\\AvConfig.xml";

            if (System.IO.File.Exists(appName))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external DTDs or entities that
                // the file refers to.
                xmlDoc.XmlResolver = null;

                int i = 0;
                // Az 10 pokusu s pauzou 500 ms, napr. kdyz je soubor docasne zamceny. Pri uspechu
                // i=100 cyklus ukonci. Kdyz selzou vsechny pokusy, chyba se posle dal a nic se
                // nemaze.
                while (i < 10)
                {
                    try
                    {
                        i++;
                        xmlDoc.Load(appName);
                        i = 100;
                    }
                    catch { if (i >= 10) throw; System.Threading.Thread.Sleep(500); }
                }

                XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("UserArea");

                // The import runs only when there is exactly one UserArea element; with none or
                // several, the table is left as it is.
                if (xmlNodeList.Count == 1)
                {
                    // dsp_cXmlConfigAll_delete is called before any row is written, so the import
                    // replaces the stored configuration instead of merging into it.
                    cBaseDataCommunication.SpustSQLProceduru("dsp_cXmlConfigAll_delete", sId);

                    foreach (XmlNode xmlNode in xmlNodeList[0].ChildNodes)
                    {
                        // Only element children are treated as users; text, comments and other
                        // nodes directly under UserArea are skipped.
                        if (xmlNode is XmlElement)
                        {
                            zalozUzivatele(sId, (XmlElement)xmlNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits an element name into a user GUID and an optional pcname, then starts the
        /// recursive walk with an empty path. Example: U_ followed by a 36-character GUID, one
        /// separator and PC01 becomes a 41-character string after Replace; the first 36 characters
        /// are the user and PC01 is the pcname, with the separator skipped. U_DefaultUser becomes
        /// DefaultUser, which is too short to split and is then mapped to the empty GUID. Replace
        /// removes every U_ in the name, not only the leading one.
        /// </summary>
        private void zalozUzivatele(DBGuid sId, XmlElement jedenU)
        {
            string cUzivatel_id = jedenU.Name.Replace("U_", "");
            string pcName = null;
            if (cUzivatel_id.Length > Guid.Empty.ToString().Length)
            {
                pcName = cUzivatel_id.Substring(Guid.Empty.ToString().Length + 1);
                cUzivatel_id = cUzivatel_id.Substring(0, Guid.Empty.ToString().Length);
            }

            if (cUzivatel_id == "DefaultUser")
                cUzivatel_id = Guid.Empty.ToString();

            zalozRadekRec(sId, cUzivatel_id, pcName, jedenU, "");
        }

        /// <summary>
        /// Walks an element depth-first, appending each child element's name and a backslash to
        /// parentName, and turns each text node into one setting whose kod is that path without the
        /// trailing backslash. Example: for a user element containing A, which contains B with the
        /// text " 5 ", B's text is reached with parentName A\B\, giving kod A\B and hodnota 5 after
        /// Trim.
        /// </summary>
        private void zalozRadekRec(DBGuid sId, string cUzivatel_id, string pcName, XmlElement radek, string parentName)
        {
            foreach (XmlNode elNode in radek.ChildNodes)
            {
                if (elNode is XmlElement) zalozRadekRec(sId, cUzivatel_id, pcName, (XmlElement)elNode, parentName + elNode.Name + "\\");

                if (elNode is XmlText)
                {
                    string hodnota = ((XmlText)elNode).Value.Trim();
                    string kod = parentName;
                    // Text under any path containing one of these SeznamDetail prefixes is dropped
                    // by setting hodnota to null, so such codes are never imported.
                    // Whitespace-only text is dropped as well.
                    if (kod.IndexOf("AvMainMdiContainer\\SeznamDetail\\Bankovni_ucty_") != -1
                        || kod.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_P_") != -1
                        || kod.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_U_") != -1
                        || kod.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_P_") != -1
                        || kod.IndexOf("AvMainMdiContainer\\SeznamDetail\\PodAgendaPredDoklad_U_") != -1)
                    {
                        hodnota = null;
                    }

                    if (!string.IsNullOrEmpty(hodnota))
                    {
                        cXmlConfig_New jednoN = new cXmlConfig_New(sId);
                        jednoN.CUzivatel_id = cUzivatel_id;
                        jednoN.Kod = kod.Substring(0, kod.Length - 1);
                        jednoN.Hodnota = hodnota;
                        jednoN.Pcname = pcName;
                        try
                        {
                            jednoN.ServerSave();
                        }
                        catch (System.Data.SqlClient.SqlException r)
                        {
                            // A duplicate of the unique user, kod and pcname key is ignored
                            // without any report, so the first value written for a key wins; other
                            // SQL errors propagate.
                            if (r.Message.IndexOf("IX_UNQ_cXmlConfig$cUzivatel_id$kod$pcname") == -1) throw;
                        }
                    }
                }
            }
        }

    }
}
