/*
 * Hosts the edit form for one row of the host document's line table. The form works on a copy, so
 * the original row changes only after a successful save. Nacti receives the row, where null means
 * add, copies it and passes the copy to NactiRadek. Saving creates a row if none exists and calls
 * UlozRadek. It then adds a new row to RadkyTable, or copies the values back into the original,
 * and asks the grid to refresh that row by id. DokladForm must be set before a row is created or
 * saved.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.XAMLControls.Interfaces;

namespace CYVETO.XAMLControls.BasicForms
{
    /// <summary>
    /// Summary for usrDetailRadkuG.
    /// </summary>
    public class usrDetailRadkuG<T> : CYVETOFormUlozAPridej<T>, IusrDetailRadku, CYVETO.WinControls.Interfaces.IDetailForm
        where T : CYVETOFramework.SmallBaseObject
    {
        /// <summary>
        /// This is the working copy the form edits. Null means no row exists yet, and one is
        /// created on save.
        /// </summary>
        protected DataRow currentDataRow = null;
        /// <summary>
        /// This is the row passed to Nacti. It is null when adding, and otherwise receives the
        /// edited values after a save.
        /// </summary>
        protected DataRow currentDataRow_boundedOriginal = null;
        //podformular, ktery je hostitelem
        private IfrmDoklad dokladForm;
        private bool bylaZmena=false;

        public usrDetailRadkuG(CYVETOFramework.PraAgenda agenda)
            : base(agenda)
        {
        }

        public bool Nacteno
        { get; set; }

        //zajistuje kopii dat mezi dvema radky tabulek
        private void copyDataRowsData(DataRow drSource, DataRow drDest)
        {
            //copy all columns
            foreach (DataColumn dc in drSource.Table.Columns)
            {
                // Values are assigned by the source table's DataColumn, so both rows need the same
                // columns. In this class both rows always come from one table.
                drDest[dc] = drSource[dc];
            }
        }

        private DataRow copyDataRow(DataRow dr)
        {
            // NewRow gives a detached row with the table's schema, which is not in Rows until
            // added.
            DataRow drDest = dr.Table.NewRow();
            copyDataRowsData(dr, drDest);
            return drDest;
        }

        protected override void createNewBusObject()
        {
            base.createNewBusObject();
            // Clearing the working copy makes the next save create a fresh row instead of reusing
            // the previous one.
            this.currentDataRow = null;
        }

        public IfrmDoklad DokladForm { get => dokladForm; set => dokladForm = value; }

        protected virtual void createNewCurrentDataRow()
        {
            currentDataRow = DokladForm.RadkyTable.NewRow();
            // A new Guid lets the grid later refresh this row by its id.
            if (DokladForm.RadkyTable.Columns.Contains("id"))
                currentDataRow["id"] = System.Guid.NewGuid();
        }
        //If I created new currentDataRow, I need to add it into DataRowCollection
        private void addOrReplaceCurrentDataRowIntoTable()
        {
            //If I create new dataRow in table then nothing to origianl because original was not delivered
            if (currentDataRow_boundedOriginal == null)
            {
                // New rows join the table only here, after UlozRadek succeeds, so a failed save
                // leaves Rows unchanged.
                DokladForm.RadkyTable.Rows.Add(currentDataRow);
            }
            else
            {
                // The original is overwritten column by column, not replaced, so it keeps its
                // place in the table.
                copyDataRowsData(currentDataRow, currentDataRow_boundedOriginal);
            }
        }

        public  CYVETOFramework.SmallBaseObject GetSmallBaseProtozeBug()
        {
            return (CYVETOFramework.SmallBaseObject)BusObject;
        }

        public void Nacti(string uid, DataRow dr)
        {
            try
            {
                this.currentDataRow_boundedOriginal = dr;

                if (dr == null)
                    currentDataRow = null;
                else
                    currentDataRow = this.copyDataRow(dr);

                if (currentDataRow == null)
                    NadpisNadForm = "Přidání nového řádku";
                else
                    NadpisNadForm = "Oprava řádku";

                // Subclasses fill their controls from the copy, or from null for a new row.
                NactiRadek(uid, currentDataRow);
                Nacteno = true;
            }
            catch (Exception ex)
            {
                Nacteno = false;
                CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(ex, CYVETOFramework.Session.Current.ID, CYVETOFramework.Session.Current.LoginName);
            }
        }

        public override void NactiDoTextBoxuNewBusiness(object sender, CancelEventArgs e)
        {
            Nacti(null, null);
        }

        protected override bool ulozObjektARefreshGridVTryCatch(DataDoFormuPoUlozitAPridatEnum jak)
        {
            bool result = false;
            try
            {
                if (currentDataRow == null)
                {
                    createNewCurrentDataRow();
                }

                // UlozRadek is the subclass hook that writes the form into the working row. A
                // false result skips adding and refreshing.
                result = UlozRadek(currentDataRow);

                if (result)
                {
                    addOrReplaceCurrentDataRowIntoTable();
                    // The grid is refreshed by id, so this runs only when RefreshObject implements
                    // the grid interface and the table has an id column.
                    if (RefreshObject != null && RefreshObject is CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma && DokladForm.RadkyTable.Columns.Contains("id"))
                        ((CYVETO.Prizpusobeni.IDataGridProAgendu)(CYVETO.WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma)RefreshObject).RefreshRow(currentDataRow["id"].ToString());
                }

            }
            catch (Exception exc)
            {
                // Exceptions are reported, not rethrown, and result keeps the value it had when
                // the exception occurred.
                CYVETO.Prizpusobeni.CYVETOAplication.CYVETOErrors.UserErrors(exc);
            }

            return result;
        }

        [DefaultValue(false)]
        public virtual bool BylaZmena
        {
            get
            {
                return bylaZmena;
            }

            set
            {
                bylaZmena = value;
            }
        }

        /// <summary>
        /// By default this does nothing; override it to load controls from the row.
        /// </summary>
        public virtual void NactiRadek(string id, DataRow dr)
        {
        }

        /// <summary>
        /// By default this accepts every row unchanged, so saving adds or copies the row as it is.
        /// </summary>
        public virtual bool UlozRadek(DataRow _dr)
        {
            return true;
        }

    }
}
