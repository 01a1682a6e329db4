/*
 * Holds the state that the tab panels of one project form share: the form data object, the hosting
 * form, project and participant ids, chapter and subsidy title ids, and a flag asking for the
 * balance to be checked. The balance tab stores its two grids in the nested Bilance instance, and
 * IsVyplnenaBilance reads them back to tell whether any amount has been entered.
 */
namespace CYVETO.EDS.Akce
{
    #region

    using System;
    using System.Data;

    using CYVETO.CYVETOFramework;
    using CYVETO.EDS.Base;
    using CYVETO.WinControls.Custom;

    #endregion

    /// <summary>
    /// Data sdílená záložkami (panely) jednoho formuláře projektu.
    /// </summary>
    public class cDataZalozek
    {
        /// <summary>
        /// Gridy finanční bilance (investiční a neinvestiční); vyplní je záložka bilance.
        /// </summary>
        public class Bilance
        {
            public GridPredek GridBilancePanelI;
            public GridPredek GridBilancePanelN;
        }

        private cDataFormu dataFormu;
        private DBGuid projektID;
        private DBGuid projektUcastnikID;
        private string kapitola_id;
        private string dotacniTitul_id;
        private bool zkontrolujBilanci;
        private AvFormBasedOnUserControl frmNaKteremLezim;

        /// <summary>
        /// Created together with the object, so IsVyplnenaBilance can always reach it; its grid
        /// fields stay null until the balance tab sets them, and a null grid counts as not filled.
        /// </summary>
        public Bilance bilance = new Bilance();

        public cDataFormu DataFormu
        {
            get { return dataFormu; }
            set { dataFormu = value; }
        }

        /// <summary>
        /// Formulář, na kterém záložky leží (nadpis formuláře).
        /// </summary>
        public AvFormBasedOnUserControl FrmNaKteremLezim
        {
            get { return frmNaKteremLezim; }
            set { frmNaKteremLezim = value; }
        }

        public DBGuid eProjektID
        {
            get { return projektID; }
            set { projektID = value; }
        }

        public DBGuid eProjektUcastnikID
        {
            get { return projektUcastnikID; }
            set { projektUcastnikID = value; }
        }

        public string Kapitola_id
        {
            get { return kapitola_id; }
            set { kapitola_id = value; }
        }

        public string DotacniTitul_id
        {
            get { return dotacniTitul_id; }
            set { dotacniTitul_id = value; }
        }

        /// <summary>
        /// Po změně kapitoly nebo dotačního titulu je třeba zkontrolovat finanční bilanci.
        /// </summary>
        public bool ZkontrolujBilanci
        {
            get { return zkontrolujBilanci; }
            set { zkontrolujBilanci = value; }
        }

        /// <summary>
        /// Bilance je vyplněna, pokud některý grid bilance obsahuje nenulovou částku.
        /// </summary>
        public bool IsVyplnenaBilance()
        {
            // Short-circuits: the investment grid is checked first, and the non-investment grid
            // only when the first has no nonzero amount.
            return jeVyplnena(bilance.GridBilancePanelI) || jeVyplnena(bilance.GridBilancePanelN);
        }

        private static bool jeVyplnena(GridPredek grid)
        {
            if (grid == null)
            {
                return false;
            }
            DataTable dt = grid.GetDataTable();
            if (dt == null)
            {
                return false;
            }
            foreach (DataRow dr in dt.Rows)
            {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                if (dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only decimal columns count; a null or zero cell is ignored, while any other
                    // value, negative included, makes the grid filled. For example, a row holding
                    // 0 and DBNull gives false, and a row holding -3.5 gives true.
                    if (dc.DataType == typeof(decimal) && dr[dc] != DBNull.Value && Convert.ToDecimal(dr[dc]) != 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
