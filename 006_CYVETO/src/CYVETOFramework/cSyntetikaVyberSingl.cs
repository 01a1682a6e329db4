/*
 * Replaces a stored selection of synthetic accounts on the server. A stored procedure first
 * deletes the selection for sId and sestava. Then, only when ok is true, one record is saved per
 * table row, reusing a single object.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.OnServer)]
    internal class cSyntetikaVyberSingl : cBaseForSingl
    {
        public cSyntetikaVyberSingl()
        {
        }

        /// <summary>
        /// Smaže uložený výběr syntetických účtů sestavy a s ok=true uloží řádky tabulky
        /// (sloupce sestava, cislo, cUzivatel_id).
        /// </summary>
        [MethodSingl]
        public void SaveSelectedSynt(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            cBaseDataCommunication.SpustSQLProceduru("dsp_cSyntetikaVyberObj_delete", sId, sestava);
            // The delete has already run, so ok=false simply leaves the selection empty.
            if (ok)
            {
                cSyntetikaVyber vyber = new cSyntetikaVyber(sId);
                foreach (DataRow row in tmpDataTable.Rows)
                {
                    // Sestava is taken from each row, not from the parameter.
                    vyber.Sestava = row["sestava"].ToString();
                    vyber.Cislo = row["cislo"].ToString();
                    vyber.CUzivatel_id = row["cUzivatel_id"].ToString();
                    vyber.ServerSave();
                    vyber.Reset();
                }
            }
        }
    }
}
