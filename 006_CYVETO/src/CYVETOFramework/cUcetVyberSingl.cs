/*
 * Rewrites a saved account selection on the server. It deletes the old selection for sId and
 * sestava with a stored procedure. When ok is true, it saves each row of the table, with its
 * number, name, account id and user, through one reused object.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.OnServer)]
    internal class cUcetVyberSingl : cBaseForSingl
    {
        public cUcetVyberSingl()
        {
        }

        /// <summary>
        /// Smaže uložený výběr účtů sestavy a s ok=true uloží řádky tabulky
        /// (sloupce sestava, cislo, nazev, cUcet_id, cUzivatel_id).
        /// </summary>
        [MethodSingl]
        public void SaveSelectedUcet(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            // This always runs first, so calling with ok=false only clears the selection.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cUcetVyberObj_delete", sId, sestava);
            if (ok)
            {
                cUcetVyber vyber = new cUcetVyber(sId);
                foreach (DataRow row in tmpDataTable.Rows)
                {
                    vyber.Sestava = row["sestava"].ToString();
                    vyber.Cislo = row["cislo"].ToString();
                    vyber.Nazev = row["nazev"].ToString();
                    vyber.CUcet_id = row["cUcet_id"].ToString();
                    vyber.CUzivatel_id = row["cUzivatel_id"].ToString();
                    vyber.ServerSave();
                    // Reset follows each ServerSave so the same object, built once with sId, can
                    // be filled and saved again for the next row.
                    vyber.Reset();
                }
            }
        }
    }
}
