/*
 * Row differences are found without sending whole tables: each row is reduced to an MD5 checksum
 * keyed by its lowercased id, and only rows whose id or checksum does not match travel back as
 * column-value dictionaries. All three transfer steps read their table list from
 * cDefiniceSynchroDat, ordered by poradi, and load data through the server-only provider, either
 * from a forced procedure or from the whole object. The same StringBuilder log is passed through
 * the steps and collects one line per table, and UlozLog writes it together with any exception
 * into adm_zurnal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.CYVETODataProviders;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using static CYVETO.CYVETOFramework.CYVETODataCommunication;
using CYVETO.Sys.Data;

namespace CYVETO.Sys.SynchroDat
{
    /// <summary>
    /// Výpočty pro synchronizaci dat mezi zdrojem a cílem podle definic cDefiniceSynchroDat.
    /// Strana, která tabulku importuje (typPrenosu IMPORT), pošle kontrolní součty svých řádků (tabulka -> id -> součet);
    /// strana, která ji exportuje (typPrenosu EXPORT), vrátí řádky, které tam chybějí nebo se liší
    /// (tabulka -> id -> sloupec -> hodnota), a ty se u importující strany vloží nebo přepíší.
    /// </summary>
    public class cSynchroDatUtils
    {
        /// <summary>
        /// Passed as the caller name to every LoadDataSet and SaveDataSet call in this class.
        /// </summary>
        private const string nazevTridy = "cSynchroDatUtils";

        #region Kontrolní součty
        /// <summary>
        /// Spočítá kontrolní součty řádků všech tabulek, které tato databáze importuje.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> PripravKontrolniSouctyProImport(DBGuid sId, StringBuilder log)
        {
            Dictionary<string, Dictionary<string, string>> kSoucty = new Dictionary<string, Dictionary<string, string>>();
            // Tables are handled in poradi order; if two definitions name the same object, the
            // later one overwrites the earlier entry in kSoucty.
            foreach (DataRow definice in vratDefinice(sId, PrevodniTabulka.cDefiniceSynchroDat.TypPrenosu.IMPORT))
            {
                string objekt = definice["objektProPrenos"].ToString();
                DataTable data = nactiData(sId, definice);
                Dictionary<string, string> soucty = new Dictionary<string, string>();
                foreach (DataRow dr in data.Rows)
                {
                    // Ids are compared as lowercased text so both sides produce the same key
                    // regardless of letter case; if two rows lowercase to the same id, the last
                    // one's checksum wins.
                    soucty[dr["id"].ToString().ToLower()] = kontrolniSoucet(dr);
                }
                kSoucty[objekt] = soucty;
                log.AppendLine(String.Format("{0}: kontrolní součty {1} řádků", objekt, soucty.Count));
            }
            return kSoucty;
        }
        #endregion

        #region Export
        /// <summary>
        /// Pro tabulky, které tato databáze exportuje a druhá strana importuje (jsou v kSoucty), vrátí řádky,
        /// které druhá strana nemá nebo je má s jiným kontrolním součtem.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, object>>> PripravaDatProExport(DBGuid sId, StringBuilder log, Dictionary<string, Dictionary<string, string>> kSoucty)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, object>>> diffData = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();
            foreach (DataRow definice in vratDefinice(sId, PrevodniTabulka.cDefiniceSynchroDat.TypPrenosu.EXPORT))
            {
                string objekt = definice["objektProPrenos"].ToString();
                // A null kSoucty skips every table, so the result is an empty dictionary.
                if (kSoucty == null || !kSoucty.ContainsKey(objekt))
                {
                    log.AppendLine(String.Format("{0}: druhá strana tabulku neimportuje", objekt));
                    continue;
                }
                Dictionary<string, string> soucty = kSoucty[objekt];
                DataTable data = nactiData(sId, definice);
                Dictionary<string, Dictionary<string, object>> radky = new Dictionary<string, Dictionary<string, object>>();
                foreach (DataRow dr in data.Rows)
                {
                    string id = dr["id"].ToString().ToLower();
                    string soucet;
                    // A row is sent when its id is unknown on the other side or its checksum
                    // differs; rows that exist only on the importing side are never reported, so
                    // synchronisation adds and overwrites but does not delete.
                    if (soucty.TryGetValue(id, out soucet) && soucet == kontrolniSoucet(dr))
                        continue;

                    Dictionary<string, object> hodnoty = new Dictionary<string, object>();
                    foreach (DataColumn dc in data.Columns)
                    {
                        // DBNull becomes plain null so the dictionary holds ordinary values;
                        // NaimportujDataDoDB converts null back to DBNull.
                        hodnoty[dc.ColumnName] = dr.IsNull(dc) ? null : dr[dc];
                    }
                    radky[id] = hodnoty;
                }
                // A table with no differing rows still gets an empty entry, so the importing side
                // can tell that it was checked.
                diffData[objekt] = radky;
                log.AppendLine(String.Format("{0}: k exportu {1} řádků", objekt, radky.Count));
            }
            return diffData;
        }
        #endregion

        #region Import
        /// <summary>
        /// Vloží nebo přepíše (podle id) přijaté řádky v tabulkách, které tato databáze importuje.
        /// </summary>
        public static void NaimportujDataDoDB(DBGuid sId, StringBuilder log, Dictionary<string, Dictionary<string, Dictionary<string, object>>> dataKUlozeni)
        {
            if (dataKUlozeni == null)
                return;

            foreach (DataRow definice in vratDefinice(sId, PrevodniTabulka.cDefiniceSynchroDat.TypPrenosu.IMPORT))
            {
                string objekt = definice["objektProPrenos"].ToString();
                Dictionary<string, Dictionary<string, object>> radky;
                // Tables that are absent or empty in the received data are skipped without loading
                // or saving anything.
                if (!dataKUlozeni.TryGetValue(objekt, out radky) || radky.Count == 0)
                    continue;

                CYVETODataProviderServerOnly provider = new CYVETODataProviderServerOnly(sId, false);
                // The whole table is loaded so that received ids can be matched against existing
                // rows in memory.
                DataSetMain ds = provider.LoadDataSet(objekt, (DBGuid)(string)null, nazevTridy, null, null, null);
                DataTable tabulka = ds.Tables[0];
                Dictionary<string, DataRow> existujici = new Dictionary<string, DataRow>();
                foreach (DataRow dr in tabulka.Rows)
                {
                    // Keys are lowercased the same way as on the exporting side, so received keys
                    // match them directly.
                    existujici[dr["id"].ToString().ToLower()] = dr;
                }

                int vlozeno = 0, zmeneno = 0;
                foreach (KeyValuePair<string, Dictionary<string, object>> radek in radky)
                {
                    DataRow dr;
                    // Example: a received key "ab12" that matches an existing row overwrites that
                    // row, while a key with no match creates a new row.
                    bool novy = !existujici.TryGetValue(radek.Key, out dr);
                    if (novy)
                        dr = tabulka.NewRow();
                    foreach (KeyValuePair<string, object> hodnota in radek.Value)
                    {
                        // Received columns the local table lacks are ignored; local columns
                        // missing from the received row keep their current value, or their default
                        // on a new row.
                        if (tabulka.Columns.Contains(hodnota.Key))
                            dr[hodnota.Key] = hodnota.Value ?? DBNull.Value;
                    }
                    if (novy)
                    {
                        tabulka.Rows.Add(dr);
                        vlozeno++;
                    }
                    else
                    {
                        // Every matched row is counted as overwritten, even when no value actually
                        // changes.
                        zmeneno++;
                    }
                }
                // Each table is saved in a single call after all its rows have been applied.
                provider.SaveDataSet(objekt, ref ds, nazevTridy, tabulka.TableName, true);
                log.AppendLine(String.Format("{0}: vloženo {1}, přepsáno {2} řádků", objekt, vlozeno, zmeneno));
            }
        }
        #endregion

        #region Log
        /// <summary>
        /// Zapíše průběh synchronizace (a případnou chybu) do adm_zurnal.
        /// </summary>
        public static void UlozLog(DBGuid sId, StringBuilder log, string udalost, Exception ex)
        {
            // Any failure while logging is caught and handed to CYVETOError, so a logging error
            // never replaces the caller's own outcome.
            try
            {
                CYVETODataProviderParameters parametry = new CYVETODataProviderParameters();
                parametry.Add("udalost", "SynchroDat: " + udalost);
                // The full exception text goes into the parametry column, and the collected log
                // goes into poznamka.
                parametry.Add("parametry", ex == null ? null : ex.ToString());
                parametry.Add("poznamka", log == null ? null : log.ToString());

                CYVETODataProviderRequestParams requestParams = new CYVETODataProviderRequestParams();
                requestParams.CommandType = CYVETODataProviderRequestParams.CYVETOCommandTypeEnum.Procedure;
                requestParams.ObjectName = "adm_zurnal_insert";
                requestParams.Parameters = parametry;

                new CYVETODataProviderServerOnly(sId, false).ExecuteNonQuery(requestParams);
            }
            catch (Exception exLog)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(exLog);
            }
        }
        #endregion

        #region Pomocné metody
        /// <summary>
        /// Definice se zadaným typem přenosu, seřazené podle pořadí.
        /// </summary>
        private static List<DataRow> vratDefinice(DBGuid sId, string typPrenosu)
        {
            // Definitions are reloaded on every call and filtered by typPrenosu in memory.
            DataSetMain ds = new CYVETODataProviderServerOnly(sId, false).LoadDataSet("cDefiniceSynchroDat", (DBGuid)(string)null, nazevTridy, null, null, null);
            List<DataRow> definice = new List<DataRow>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (dr["typPrenosu"].ToString() == typPrenosu)
                    definice.Add(dr);
            }
            definice.Sort(delegate(DataRow a, DataRow b)
            {
                // A null poradi sorts as 0; List.Sort is not stable, so definitions with equal
                // poradi have no guaranteed order.
                int pa = a.IsNull("poradi") ? 0 : Convert.ToInt32(a["poradi"]);
                int pb = b.IsNull("poradi") ? 0 : Convert.ToInt32(b["poradi"]);
                return pa.CompareTo(pb);
            });
            return definice;
        }

        /// <summary>
        /// Data tabulky: vynucenou procedurou, je-li zadána, jinak celý objekt.
        /// </summary>
        private static DataTable nactiData(DBGuid sId, DataRow definice)
        {
            string procedura = definice["vynucenaProceduraProNacteni"].ToString();
            // Only the first table of the procedure's result is used, and it must have an id
            // column because every caller reads dr["id"].
            if (!String.IsNullOrEmpty(procedura))
                return cBaseDataCommunication.VratDataSetZSQL(procedura, sId).Tables[0];
            return new CYVETODataProviderServerOnly(sId, false).LoadDataSet(definice["objektProPrenos"].ToString(), (DBGuid)(string)null, nazevTridy, null, null, null).Tables[0];
        }

        /// <summary>
        /// MD5 ze všech hodnot řádku (invariantní formát).
        /// </summary>
        private static string kontrolniSoucet(DataRow dr)
        {
            StringBuilder sb = new StringBuilder();
            // Each column adds "name=value|"; for example, id 5 and nazev "A" give
            // "id=5|nazev=A|". Because column names are included, different column sets or column
            // order on the two sides make every checksum differ, and null produces the same text
            // as an empty string.
            foreach (DataColumn dc in dr.Table.Columns)
            {
                sb.Append(dc.ColumnName).Append('=');
                if (!dr.IsNull(dc))
                    sb.Append(Convert.ToString(dr[dc], CultureInfo.InvariantCulture));
                sb.Append('|');
            }
            using (MD5 md5 = MD5.Create())
            {
                // The 16-byte hash is encoded as a 24-character Base64 string.
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())));
            }
        }
        #endregion
    }
}
