/*
 * A record in the deleted-records log. ServerLoad reads it back by id from the first row of the
 * first table that LoadDataset returns. ServerSave fills the single row of the dataset from
 * FillEmpty with the four data fields and hands it to SaveDataSet. The properties only expose
 * those fields.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Záznam protokolu smazaných záznamů (tabulka cDeletedRecords): kdy, kdo, z jakého objektu
    /// a obsah smazaného řádku. Zapisuje jej SmallBaseObjectUtils.WriteRecordToDB při tvrdém mazání.
    /// </summary>
    [Serializable()]
    public class cDeletedRecords : SmallBaseObject
    {
        private DBDateTime datum;
        private DBString loginName;
        private DBString sqlObjectName;
        private DBString columnsString;

        public cDeletedRecords(DBGuid sId)
            : base(sId)
        {
            // Set in every instance before any load or save, so the inherited flag is off for
            // these log entries whatever the base constructor left.
            WriteDeletedRecordToDB = false;
        }

        public override string SQLObjectName
        {
            get { return "cDeletedRecords"; }
        }

        public override void ServerLoad(string Guid)
        {
            // Only row 0 of table 0 is read. An id with no stored row leaves that table empty, so
            // Rows[0] throws. A DBNull column becomes an empty string through ToString before it
            // is assigned.
            DataSet ds = LoadDataset(Guid);
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            datum = ds.Tables[0].Rows[0]["datum"].ToString();
            loginName = ds.Tables[0].Rows[0]["loginName"].ToString();
            sqlObjectName = ds.Tables[0].Rows[0]["sqlObjectName"].ToString();
            columnsString = ds.Tables[0].Rows[0]["columnsString"].ToString();
        }

        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            // The id column is not written here; row 0 keeps whatever FillEmpty put there.
            row["datum"] = this.datum.Value;
            row["loginName"] = this.loginName.Value;
            row["sqlObjectName"] = this.sqlObjectName.Value;
            row["columnsString"] = this.columnsString.Value;
            SaveDataSet(ds);
        }

        #region Vlastnosti
        /// <summary>Datum smazání.</summary>
        public DBDateTime Datum
        {
            get { return datum; }
            set { datum = value; }
        }

        /// <summary>Přihlašovací jméno uživatele, který záznam smazal.</summary>
        public DBString LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        /// <summary>Jméno SQL objektu smazaného záznamu.</summary>
        public DBString SqlObjectName
        {
            get { return sqlObjectName; }
            set { sqlObjectName = value; }
        }

        /// <summary>Obsah smazaného řádku (sloupce a hodnoty).</summary>
        public DBString ColumnsString
        {
            get { return columnsString; }
            set { columnsString = value; }
        }
        #endregion
    }
}
