using System;
using System.Data;
using System.Text;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Grid cílů záměru (tabulka _eCil: ID, poradoveCislo, cil).
    /// </summary>
    public class GridZamer : GridPredek
    {
        /// <summary>
        /// Grid ukazuje sloupec cíl; ostatní sloupce tabulky jsou skryté.
        /// </summary>
        public GridZamer()
        {
            this.AddMetaDataInfo("cil", "Cíl", false, null);
        }

        /// <summary>
        /// Přidá prázdný cíl s novým ID a dalším pořadovým číslem.
        /// </summary>
        public override void PridatRadek()
        {
            DataTable dt = this.GetDataTable();
            if (dt == null)
            {
                return;
            }
            int poradi = 0;
            foreach (DataRow r in dt.Rows)
            {
                if (r.RowState != DataRowState.Deleted && r["poradoveCislo"] != DBNull.Value)
                {
                    poradi = Math.Max(poradi, Convert.ToInt32(r["poradoveCislo"]));
                }
            }
            DataRow dr = dt.NewRow();
            dr["ID"] = Guid.NewGuid().ToString();
            dr["poradoveCislo"] = poradi + 1;
            dt.Rows.Add(dr);
        }

        public override void SmazatRadek()
        {
            this.smazatRadek();
        }

        /// <summary>
        /// Každý řádek musí mít vyplněný cíl.
        /// </summary>
        public override bool ValidateAll(ref StringBuilder sb)
        {
            DataTable dt = this.GetDataTable();
            if (dt == null)
            {
                return true;
            }
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted && dr["cil"].ToString().Trim().Length == 0)
                {
                    sb.Append(" Je třeba vyplnit cíl na řádku " + dr["poradoveCislo"] + ".");
                    return false;
                }
            }
            return true;
        }
    }
}
