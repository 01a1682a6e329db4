/*
 * Replaces the cUcelVyber records of one sestava: a stored procedure first deletes the existing
 * ones, then, if ok is true, one record is saved for each table row, with five columns copied and
 * the object reset between rows.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework 
{
    [ServerSide(ServerMode.OnServer)]
    internal class cUcelVyberSingl: cBaseForSingl
    {
        public cUcelVyberSingl()
        {
        }

        [MethodSingl]
        public void SaveSelectedUcel(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            // The delete runs before the try and regardless of ok, so a call with ok false only
            // clears the selection.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cUcelVyberObj_delete", sId, sestava);
            try
            {
                if (ok)
                {
                    cUcelVyber oUcelVyber = new cUcelVyber(sId);
                    foreach (DataRow oRow in tmpDataTable.Rows)
                    {
                        oUcelVyber.Sestava = oRow["sestava"].ToString();
                        oUcelVyber.Nazev = oRow["nazevUcelu"].ToString();
                        oUcelVyber.Kod = oRow["kodUcelu"].ToString();
                        oUcelVyber.CUcel_id = oRow["cUcel_id"].ToString();
                        oUcelVyber.CUzivatel_id = oRow["cUzivatel_id"].ToString();

                        oUcelVyber.ServerSave();
                        // Reset clears the ID and snapshot so the next row is not saved over the
                        // previous one.
                        oUcelVyber.Reset();
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
