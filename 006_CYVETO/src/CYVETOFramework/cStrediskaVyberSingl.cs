/*
 * Replaces the stored cStrediskaVyber rows for one sId and sestava with the rows of a DataTable.
 */
namespace CYVETO.CYVETOFramework
{
    using CYVETO.CYVETOFramework.Attribute;
    using System;
    using System.Data;

    [ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.Artemon)]
    internal class cStrediskaVyberSingl : cBaseForSingl
    {
        [MethodSinglAttribute]
        public void SaveSelectedStred(DBGuid sId, DataTable tmpDataTable, string sestava, bool ok)
        {
            // The delete runs first and also when ok is false, so ok false only clears the
            // selection. Nothing here undoes the delete or earlier saves if a later row throws.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cStrediskaVyberObj_delete", sId, sestava);
            try
            {
                if (ok)
                {
                    // One object is reused for every row: its fields are set from the row, it is
                    // saved, and then it is Reset before the next row.
                    cStrediskaVyber vyber = new cStrediskaVyber(sId);
                    foreach (DataRow row in tmpDataTable.Rows)
                    {
                        vyber.Sestava = row["sestava"].ToString();
                        vyber.Nazev = row["nazev"].ToString();
                        vyber.Cislo = row["cislo"].ToString();
                        vyber.CStredisko_id = row["cStredisko_id"].ToString();
                        vyber.CUzivatel_id = row["cUzivatel_id"].ToString();
                        vyber.ServerSave();
                        vyber.Reset();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
